/*
 * Checks game data and inventory filtering through a live Scene. It tests each case button's draw
 * chances against the item list that button loads, the inventory's type, rarity and third filter
 * dropdowns against the tiles left active, and the grouping of knives and gloves under Rare
 * placeholder entries. Tap requires every tap to succeed, and Shown reads the uniqueids of the
 * active inventory tiles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void EveryCaseHasAnItemInEachTierItCanDraw()
    {
        Scene s = new Scene();
        s.Do("wait 3");
        // There are 22 case, 4 spec and 7 souvenir buttons, 33 in all, and each is loaded in turn
        // from the case selector.
        IEnumerable<string> buttons = Enumerable.Range(1, 22).Select(i => "case" + i)
            .Concat(Enumerable.Range(1, 4).Select(i => "spec" + i)).Concat(Enumerable.Range(1, 7).Select(i => "souvenir" + i));
        foreach (string button in buttons)
        {
            Assert.Equal("", s.Do("tap selectCaseCaseIcon", "wait 1", "tap " + button, "wait 1"));
            int[] chances = s.Field<int[]>(s.th, "chances");
            int below = 0; // a tier is drawn when the roll falls past the tiers below it (specs keep a stale chances[6])
            // A tier is checked only while the running total below it is under 100000. For
            // example, with chances of 80000 and 20000 in tiers 0 and 1, below reaches 100000
            // after tier 1 and every later tier is skipped, whatever it holds.
            for (int tier = 0; tier < 7 && below < 100000; below += chances[tier], tier++)
                if (chances[tier] > 0)
                    Assert.True(s.th.list.Any(w => w.quality == tier), button + " has no item of quality " + tier);
        }
    }

    [Fact]
    public void InventoryTypeAndRarityFiltersKeepExactlyTheMatchingItems()
    {
        Scene s = new Scene();
        int glock = s.Give(3, 2, true).uniqueid; // StatTrak pistol, blue
        int deagle = s.Give(15).uniqueid;    // pistol, purple
        int galil = s.Give(0).uniqueid;      // rifle, purple
        int serpent = s.Give(219).uniqueid;  // rifle, red (Covert)
        int awp = s.Give(13).uniqueid;       // sniper rifle, red
        int karambit = s.Give(417).uniqueid; // knife, gold
        s.Do("wait 3", "tap InventoryText");
        Assert.Equal(new[] { glock, deagle, galil, serpent, awp, karambit }.OrderBy(i => i), Shown(s));

        // FilterQualityMain1 picks the type and FilterQualityMain2 the rarity. Each pick narrows
        // the tiles together with the other dropdown's current choice.
        Tap(s, "FilterQualityMain1", "FilterQuality3");
        Assert.Equal("Rifles", s.Text("FilterQualityText1"));
        Assert.Equal(new[] { galil, serpent }.OrderBy(i => i), Shown(s));
        Tap(s, "FilterQualityMain2", "FilterQuality7");
        Assert.Equal("Red", s.Text("FilterQualityText2"));
        Assert.Equal(new[] { serpent }, Shown(s));
        // Option 1 of the type dropdown clears it and leaves only the red filter, so both red
        // items show.
        Tap(s, "FilterQualityMain1", "FilterQuality1");
        Assert.Equal(new[] { serpent, awp }.OrderBy(i => i), Shown(s));
        Tap(s, "FilterQualityMain1", "FilterQuality8");
        Assert.Empty(Shown(s));
        // When no tile matches, the info text is shown in their place.
        Assert.True(s.Active("InventoryInfoText"));
        Tap(s, "FilterQualityMain2", "FilterQuality8");
        Assert.Equal(new[] { karambit }, Shown(s));
        Tap(s, "FilterQualityMain2", "FilterQuality1");
        Assert.Equal("Rarity", s.Text("FilterQualityText2"));
        Tap(s, "FilterQualityMain1", "FilterQuality2");
        Assert.Equal("Pistols", s.Text("FilterQualityText1"));
        Assert.Equal(new[] { glock, deagle }.OrderBy(i => i), Shown(s));
        // The FilterQualityMain dropdown splits the pistols: option 2 keeps the StatTrak one and
        // option 3 keeps the other.
        Tap(s, "FilterQualityMain", "FilterQuality2");
        Assert.Equal(new[] { glock }, Shown(s));
        Tap(s, "FilterQualityMain", "FilterQuality3");
        Assert.Equal(new[] { deagle }, Shown(s));
    }

    [Fact]
    public void EveryKnifeAndGloveBelongsToExactlyOneRarePlaceholder()
    {
        Scene s = new Scene();
        List<Weapon> db = s.Field<itemsDatabase2>(s.th, "itemz").WeaponsDatabase;
        // The placeholders are exactly these nine ids, in database order.
        Assert.Equal(new[] { 455, 456, 457, 458, 490, 572, 592, 642, 740 }, db.Where(w => w.name.StartsWith("Rare |")).Select(w => w.id));
        // Every quality 6 item that is not a placeholder must share its collection with exactly
        // one placeholder.
        foreach (Weapon w in db.Where(w => w.quality == 6 && !w.name.StartsWith("Rare |")))
            Assert.True(db.Count(r => r.name.StartsWith("Rare |") && r.collection == w.collection) == 1, w.name);
    }

    static void Tap(Scene s, params string[] names)
    {
        foreach (string name in names)
            Assert.Equal("", s.Do("tap " + name));
    }

    static IEnumerable<int> Shown(Scene s)
    {
        // Tile names are uniqueids. Sorting and ToList give a fixed sequence that Assert.Equal can
        // compare with a sorted expectation.
        return s.th.InventoryTiles.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => int.Parse(t.name)).OrderBy(i => i).ToList();
    }
}
