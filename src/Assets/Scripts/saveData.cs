/*
 * Keeps the player's progress by reflection over touchHandler's public fields. Awake finds the
 * touchHandler on mainCamera, sets a default nickname, avatar and level, then Load overwrites them
 * with any saved values. Save writes every field that IsSaved selects into a dictionary keyed by
 * field name, serialized to playerInfo.dat under persistentDataPath. Load reads that dictionary
 * back field by field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class saveData : MonoBehaviour
{
    public GameObject mainCamera;
    touchHandler handlerScript;

    //the player's progress: inventory, unique id counter, profile (p_*) and statistics (s_*)
    bool IsSaved(FieldInfo field)
    {
        return field.Name == "gameSave" || field.Name == "openedCases" || field.Name.StartsWith("p_") || field.Name.StartsWith("s_");
    }

    void Awake()
    {
        // mainCamera must already hold the object carrying touchHandler when Awake runs.
        handlerScript = mainCamera.GetComponent<touchHandler>();
        handlerScript.p_nickname = "Player";
        handlerScript.p_currentAvatar = 88;
        handlerScript.p_currentLevel = 0;
        // Defaults are set first, so a missing file or a missing key keeps them.
        Load();
    }

    public void Save()
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        foreach (FieldInfo field in typeof(touchHandler).GetFields())
        {
            if (IsSaved(field))
            {
                data[field.Name] = field.GetValue(handlerScript);
            }
        }
        BinaryFormatter bf = new BinaryFormatter();
        using (FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat"))
        {
            bf.Serialize(file, data);
        }
    }

    public void Load()
    {
        if (!File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            return;
        }
        BinaryFormatter bf = new BinaryFormatter();
        Dictionary<string, object> data;
        using (FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open))
        {
            data = (Dictionary<string, object>)bf.Deserialize(file);
        }
        foreach (FieldInfo field in typeof(touchHandler).GetFields())
        {
            // Fields absent from the file keep their current values, and saved names that match no
            // field are ignored.
            if (IsSaved(field) && data.ContainsKey(field.Name))
            {
                field.SetValue(handlerScript, data[field.Name]);
            }
        }
    }
}
