/*
 * One owned item as plain fields: a unique id kept apart from the item id, plus quality, wear and
 * a StatTrak flag. Serializable, as BinaryFormatter requires.
 */
using UnityEngine;

[System.Serializable]
public class saveInfo
{
    public int uniqueid;
    public int id;
    public int quality;
    public int worn; //0 - Factory New, 1 - Minimal Wear, 2 - Field-Tested, 3 - Well-Worn, 4 - Battle-Scarred
    public bool stattrak;

    public saveInfo(int uniqueid, int id, int quality, int worn, bool stattrak)
    {
        this.uniqueid = uniqueid;
        this.id = id;
        this.quality = quality;
        this.worn = worn;
        this.stattrak = stattrak;
    }
}
