/*
 * Exercises trade-up contracts. Items are given to the save, a tier menu fills conSorted, taps
 * move items into contractSelectedItems, and cButtonRight signs. The tests check several results:
 * ten inputs are consumed for one item of the next quality from one of their collections, StatTrak
 * inputs give a StatTrak result, and the win screen blocks a second signing.
 */
using System.Linq;
using Xunit;

public class ContractTests
{
    [Fact]
    public void TenItemsOfATierTradeUpForOneOfTheNextTierFromAnInputsCollection()
    {
        Scene s = new Scene();
        itemsDatabase2 db = s.Field<itemsDatabase2>(s.th, "itemz");
        // 11 Consumer grade items of two collections (7 and 9), plus an Industrial one that stays.
        int[] ids = db.WeaponsDatabase.Where(w => w.quality == 0 && (w.collection == 7 || w.collection == 9)).Select(w => w.id).ToArray();
        // ids[i % ids.Length] cycles through the matching ids, so eleven items come out even when
        // fewer ids match.
        for (int i = 0; i < 11; i++)
            s.Give(ids[i % ids.Length]);
        saveInfo other = s.Give(19);
        s.Do("tap ContractsText", "tap menu8");
        Assert.Equal(11, s.th.conSorted.Count);
        // FadeRight pages on before slot 10 is tapped, and FadeLeft pages back afterwards. That
        // item becomes the first selection, which contractSelectedItems[0] checks.
        Assert.Equal("", s.Do("tap ContractFadeRight"));
        saveInfo last = s.th.conSorted[10];
        Assert.Equal("", s.Do("tap ContractInventory/10", "tap ContractFadeLeft"));
        for (int i = 0; i < 9; i++)
            Assert.Equal("", s.Do("tap ContractInventory/0"));
        Assert.Equal(10, s.th.contractSelectedItems.Count);
        Assert.Equal(last, s.th.contractSelectedItems[0]);
        // Tapping a contract tile hands that item back, so nine remain and the sign button stays
        // covered by its gray twin.
        Assert.Equal("", s.Do("tap ContractTiles/0"));
        Assert.Equal(9, s.th.contractSelectedItems.Count);
        Assert.Equal("covered by cButtonRightGray\n", s.Do("tap cButtonRight"));
        // Nothing has been consumed yet: the eleven given items plus the Industrial one still make
        // twelve.
        Assert.Equal(12, s.th.gameSave.Count);
        s.Do("tap ContractInventory/0");
        saveInfo[] picked = s.th.contractSelectedItems.ToArray();
        s.Do("tap cButtonRight");

        saveInfo won = s.th.gameSave.Last();
        Weapon w = db.WeaponsDatabase[won.id];
        // 12 - 10 picked + 1 won leaves 3: the unpicked Consumer item, the Industrial one and the
        // winnings.
        Assert.Equal(3, s.th.gameSave.Count);
        Assert.DoesNotContain(s.th.gameSave, g => picked.Contains(g));
        Assert.Contains(other, s.th.gameSave);
        Assert.Equal(1, w.quality);
        Assert.False(won.stattrak);
        Assert.Contains(picked, p => db.WeaponsDatabase[p.id].collection == w.collection);
        Assert.Equal(1, s.th.s_totalContract);
        Assert.Equal(1, s.th.s_totalSkins);
        Assert.Equal(4, s.th.p_currentXP);
        Assert.True(s.Active("cWinScreen"));
        Assert.Equal(w.name, s.Text("cwinFooter"));
        // Worn values 0 to 4 map to Factory New through Battle-Scarred. StartsWith allows extra
        // text after the wear name.
        Assert.StartsWith(new[] { "Factory New", "Minimal Wear", "Field-Tested", "Well-Worn", "Battle-Scarred" }[won.worn], s.Text("cwinWorn"));
        s.Do("tap ContractMiddle");
        Assert.False(s.Active("cWinScreen"));
        Assert.Empty(s.th.contractSelectedItems);
    }

    [Fact]
    public void ATierListsOnlyItsQualityAndStatTrakKindTakesTenAndAStatTrakContractGivesStatTrak()
    {
        Scene s = new Scene();
        itemsDatabase2 db = s.Field<itemsDatabase2>(s.th, "itemz");
        saveInfo[] st = Enumerable.Range(0, 11).Select(i => s.Give(32 + i % 5, 1, true)).ToArray();
        s.Give(19);
        s.Give(37, 1, true);
        s.Give(0); // a banned Restricted item
        s.Do("tap ContractsText", "tap menu4");
        // The menu4 tier finds nothing to list here, so the info text shows instead of tiles.
        Assert.Empty(s.th.conSorted);
        Assert.True(s.Active("ConInvInfoText"));
        s.Do("tap cButtonLeft", "tap menu1");
        Assert.False(s.Active("ConInvInfoText"));
        // Only the eleven items in st are listed; item 19 and the StatTrak item 37 are left out.
        // Ordering both sides by uniqueid makes the comparison ignore display order.
        Assert.Equal(st.OrderBy(i => i.uniqueid), s.th.conSorted.OrderBy(i => i.uniqueid));
        for (int i = 0; i < 11; i++)
            s.Do("tap ContractInventory/0");
        // The eleventh tap adds nothing because a contract holds ten, so one item stays listed.
        Assert.Equal(10, s.th.contractSelectedItems.Count);
        Assert.Single(s.th.conSorted);
        s.Do("tap cButtonRight");

        saveInfo won = s.th.gameSave.Last();
        Assert.True(won.stattrak);
        Assert.Equal(2, db.WeaponsDatabase[won.id].quality);
        Assert.Equal(9, db.WeaponsDatabase[won.id].collection);
        Assert.Equal("StatTrak™ " + db.WeaponsDatabase[won.id].name, s.Text("cwinFooter"));
        // A StatTrak contract raises s_totalStattrakContract and s_totalStattrak but leaves
        // s_totalContract at 0.
        Assert.Equal(1, s.th.s_totalStattrakContract);
        Assert.Equal(0, s.th.s_totalContract);
        Assert.Equal(1, s.th.s_totalStattrak);
    }

    [Fact]
    public void ASignedContractCantBeSignedAgainFromItsWinScreen()
    {
        Scene s = new Scene();
        for (int i = 0; i < 10; i++)
            s.Give(23 + i % 5);
        s.Do("tap ContractsText", "tap menu8");
        for (int i = 0; i < 10; i++)
            s.Do("tap ContractInventory/0");
        s.Do("tap cButtonRight");
        // A non-empty result means the sign tap was refused, both over the win screen and after
        // tapping it. The single save and the one contract count show that only one signing went
        // through.
        Assert.NotEqual("", s.Do("tap cButtonRight"));
        s.Do("tap cWinScreen");
        Assert.NotEqual("", s.Do("tap cButtonRight"));
        Assert.Single(s.th.gameSave);
        Assert.Equal(1, s.th.s_totalContract);
    }
}
