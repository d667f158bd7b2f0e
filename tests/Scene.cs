// Builds the host's scene in a save folder of its own and drives it with the host's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine.errors and GameObject.all are shared statics, so tests run one at a time.
/// </summary>
public class Scene
{
    public readonly Game game;
    public readonly string folder;
    public touchHandler th { get { return game.handler; } }

    public Scene(int seed = 1, string folder = null)
    {
        // Each new scene gets its own folder so saves never leak between tests; passing a folder
        // reopens an earlier save.
        this.folder = folder ?? Path.Combine(Path.GetTempPath(), "cs2test-" + Guid.NewGuid().ToString("N"));
        Debug.quiet = true;
        game = Game.Build(this.folder, seed);
        // Building the scene must raise no script errors.
        Assert.Empty(Engine.errors);
    }

    // Runs commands, one a line; fails on any script exception.
    public string Do(params string[] lines)
    {
        string output = string.Concat(lines.Select(game.Run));
        Assert.Empty(Engine.errors);
        return output;
    }

    public T Field<T>(object script, string name)
    {
        // Reads a field whatever its access; with a wrong name GetField returns null and this
        // throws NullReferenceException.
        return (T)script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(script);
    }

    /// <summary>
    /// Takes the first object with that name.
    /// </summary>
    public string Text(string name) { return GameObject.all.First(g => g.name == name).GetComponent<TextMesh>().text; }

    public bool Active(string name) { return Game.Find(name) != null; }

    // Gives the player an item, as the game's own lists hold them.
    public saveInfo Give(int id, int worn = 2, bool stattrak = false)
    {
        // uniqueid comes from openedCases, so each given item also counts as an opened case.
        th.openedCases++;
        // Quality comes from the weapons database so the item matches what the game would store.
        saveInfo item = new saveInfo(th.openedCases, id, Field<itemsDatabase2>(th, "itemz").WeaponsDatabase[id].quality, worn, stattrak);
        th.gameSave.Add(item);
        return item;
    }
}
