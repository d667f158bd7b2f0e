/*
 * Plays the case-opening screen through a Scene, using the same tap, wait and show commands as the
 * console host, then checks the save list, the statistics counters and the texts on screen. Some
 * tests reach private fields such as itemz and chances through Scene.Field, either to read the
 * item database or to rig the odds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CaseTests
{
    [Fact]
    public void OpeningACaseAddsTheItemUnderTheMarker()
    {
        Scene s = new Scene();
        s.Do("tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1");
        Assert.Contains("itemName: AWP", s.Do("show possibledrops"));
        Assert.Equal(0, s.th.currentCase);
        s.Do("tap startButton");
        // While the strip is spinning, the menu text is expected to take no tap, and Do returns
        // that reply.
        Assert.Equal("nothing to tap at JackpotText\n", s.Do("tap JackpotText"));
        s.Do("wait 10");
        // Assert.Single checks that exactly one item was added and returns it.
        saveInfo won = Assert.Single(s.th.gameSave);
        Assert.True(s.Active("winScreen"));
        Assert.Contains(s.Field<itemsDatabase2>(s.th, "itemz").WeaponsDatabase[won.id].name, s.Text("winFooter"));
        Assert.Equal(1, s.th.s_totalOpened[0]);
        Assert.Equal(1, s.th.s_totalCase);
        Assert.Equal(1, s.th.s_totalSkins);
        s.Do("tap startButton", "tap InventoryText");
        Assert.False(s.Active("winScreen"));
        Weapon w = s.Field<itemsDatabase2>(s.th, "itemz").WeaponsDatabase[won.id];
        // Inventory tiles are named by uniqueid, and the skin label is the part of the item name
        // after "| ".
        Assert.Contains("itemSkin: " + w.name.Substring(w.name.IndexOf("|") + 2), s.Do("show InventoryTiles/" + won.uniqueid));
    }

    [Fact]
    public void TheAwardIsTheTileUnderTheMarkerWhereverTheCameraIs()
    {
        Scene s = new Scene(5);
        // The camera is moved away during the spin; the award must still be the strip tile nearest
        // x = 0.
        s.Do("tap selectCaseCaseIcon", "tap case1", "tap startButton", "wait 1", "tap InventoryText", "tap PlayerAvatar", "wait 9");
        Assert.Equal(new Vector3(10, 10, -9), Camera.main.transform.position);
        Transform marked = GameObject.Find("dropStrip").transform.Cast<Transform>().OrderBy(t => System.Math.Abs(t.position.x)).First();
        int won = Assert.Single(s.th.gameSave).id;
        Assert.Equal(int.Parse(marked.name), won);
        // The exact item is checked, since this Scene setup makes the outcome fixed.
        Assert.Equal("MP7 | Skulls", s.Field<itemsDatabase2>(s.th, "itemz").WeaponsDatabase[won].name);
    }

    [Fact]
    public void StartButtonIsHeldUntilACaseIsPickedAndTheCreditKeyOpensTheAuthorsPage()
    {
        Scene s = new Scene();
        // Before a case is picked, startButtonGray takes the tap and no spin starts.
        Assert.Equal("covered by startButtonGray\n", s.Do("tap startButton"));
        Assert.False(s.th.spinning);
        s.Do("tap selectCaseCaseIcon", "tap spec1");
        Assert.Contains("itemName: Case Simulator 2", s.Do("show selectCaseKeyIcon"));
        // OpenURL is expected to be written to standard output, so Console.Out is swapped out for
        // the tap and then restored.
        System.IO.StringWriter console = new System.IO.StringWriter();
        System.IO.TextWriter stdout = System.Console.Out;
        System.Console.SetOut(console);
        s.Do("tap selectCaseKeyIcon");
        System.Console.SetOut(stdout);
        Assert.Contains("OpenURL: http://steamcommunity.example/", console.ToString());
    }

    static bool StripHasStatTrak(Scene s)
    {
        // Passing true includes inactive tiles, so hidden strip entries are checked too.
        return UnityEngine.GameObject.Find("dropStrip").GetComponentsInChildren<TextMesh>(true).Any(t => t.name == "itemName" && t.text.StartsWith("StatTrak"));
    }

    [Fact]
    public void SouvenirsNeverRollStatTrakButCasesDo()
    {
        Scene s = new Scene(3);
        s.Do("tap selectCaseCaseIcon", "tap case1", "tap startButton");
        Assert.True(StripHasStatTrak(s));
        // The first spin must end and its win screen be closed before the souvenir case is picked.
        s.Do("wait 10", "tap startButton", "tap selectCaseCaseIcon", "tap souvenir1", "tap startButton");
        Assert.False(StripHasStatTrak(s));
        s.Do("wait 10");
        Assert.Equal(1, s.th.s_totalSouvenir);
        Assert.Equal(2, s.th.gameSave.Count);
        // Index 1 is the souvenir item, which was added after the case item.
        Assert.False(s.th.gameSave[1].stattrak);
    }

    [Fact]
    public void RarePlaceholderBecomesARealItemOfItsGroup()
    {
        Scene s = new Scene();
        s.Do("tap selectCaseCaseIcon", "tap case10");
        int[] chances = s.Field<int[]>(s.th, "chances");
        // Zeroing the first six weights and setting index 6 to 100000 makes the last tier the only
        // one that can roll; the won item must then be a real Butterfly knife of rarity 6.
        for (int i = 0; i < 6; i++)
            chances[i] = 0;
        chances[6] = 100000;
        s.Do("tap startButton", "wait 10");
        Weapon won = s.Field<itemsDatabase2>(s.th, "itemz").WeaponsDatabase[Assert.Single(s.th.gameSave).id];
        Assert.StartsWith("Butterfly |", won.name);
        Assert.Equal(6, won.quality);
        Assert.Equal(1, s.th.s_totalRare);
    }
}
