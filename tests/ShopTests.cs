/*
 * Checks the shop's skin pages, its buy confirmation, the prices of each wear row and the rows it
 * refuses. Expected prices are worked out from the price table with the same dollar-to-gem rule
 * the shop shows. Pages show skins in order of quality, twelve to a page. A purchase takes gems
 * and starts a cool-down in shop experience that blocks later buys. The knife tab adds a level
 * gate on top of that.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static string[] Tiles(string container)
    {
        Transform t = Game.Find(container).transform;
        // Only active children count, so hidden tiles on a short page are left out.
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name).ToArray();
    }

    /// <summary>
    /// Sixteen gems per dollar, truncated, and never less than 50: 42.25 dollars gives 676 gems, 2
    /// dollars gives 50.
    /// </summary>
    static int Gems(double dollars) { return Math.Max(50, (int)(dollars * 16)); }

    [Fact]
    public void BuyingASkinInAWearTakesItsPriceAndStartsTheCoolDown()
    {
        Scene s = new Scene();
        itemsDatabase2 db = s.Field<itemsDatabase2>(s.th, "itemz");
        prices pr = s.Field<prices>(s.th, "pricez");
        s.th.p_currentGem = 100000;
        Assert.Equal("", s.Do("tap JackpotText", "tap ShopButton", "tap shopcase4"));
        // Skins of crate 10 are listed from highest quality down; there are 15, so the first page
        // holds 12 and the second 3.
        string[] list = db.WeaponsDatabase.Where(w => w.crate == 10).OrderByDescending(w => w.quality).Select(w => w.id.ToString()).ToArray();
        Assert.Equal(15, list.Length);
        Assert.Equal(list.Take(12), Tiles("ShopSkinTiles"));
        Assert.False(s.Active("ChangeShopPageLeft"));
        s.Do("tap ChangeShopPageRight");
        Assert.Equal(list.Skip(12), Tiles("ShopSkinTiles"));
        Assert.False(s.Active("ChangeShopPageRight"));
        s.Do("tap ChangeShopPageLeft");
        Assert.Equal(list.Take(12), Tiles("ShopSkinTiles"));

        Weapon w = db.WeaponsDatabase.First(x => x.crate == 10 && x.quality == 3);
        // Price slot 3 is the one sold in the second wear row, shown as MW and saved with wear 1.
        int price = Gems(pr.PricesDatabase[w.id].p_price[3]);
        Assert.Equal("", s.Do("tap ShopSkinTiles/" + w.id, "tap quality1"));
        Assert.Equal(w.name, s.Text("ShopBuyPicName"));
        Assert.Equal("Are you sure you want to buy:\n" + w.name + " (MW)\nfor " + price.ToString("N0"), s.Text("BuyConfirmText"));
        Assert.Equal("-" + price.ToString("N0"), s.Text("BuyConfirmPriceNumber"));
        Assert.Equal((100000 - price).ToString("N0"), s.Text("BuyConfirmNewBalanceNumber"));
        s.Do("tap BuyConfirmNo");
        Assert.False(s.Active("BuyConfirm"));
        Assert.Empty(s.th.gameSave);
        // Saying no closes the dialog without buying, so the row is tapped again before
        // confirming.
        Assert.Equal("", s.Do("tap quality1", "tap BuyConfirmYes"));

        Assert.Equal(100000 - price, s.th.p_currentGem);
        saveInfo bought = Assert.Single(s.th.gameSave);
        Assert.Equal((w.id, 1, false), (bought.id, bought.worn, bought.stattrak));
        // A purchase sets a 150 XP cool-down, and the shop stays open under the block.
        Assert.Equal(150, s.th.p_shopXP);
        Assert.True(s.Active("ShopMenu"));
        Assert.True(s.Active("ShopBlock"));
        Assert.Equal("You will be able to buy another item in:\n150 XP", s.Text("ShopBlockText"));
    }

    [Fact]
    public void EachWearRowSellsTheWearAndPriceItShows()
    {
        Scene s = new Scene();
        prices pr = s.Field<prices>(s.th, "pricez");
        s.th.p_currentGem = 100000;
        string[] wears = { "Battle-Scarred", "Well-Worn", "Field-Tested", "Minimal Wear", "Factory New" };
        string[] shortWears = { "BS", "WW", "FT", "MW", "FN" };
        s.Do("tap JackpotText", "tap ShopButton", "tap shopcase1", "tap ShopSkinTiles/95");
        for (int row = 0; row < 10; row++)
        {
            // Each row's fields come back as "Name: value" lines.
            string[] shown = s.Do("show quality" + row).Split('\n');
            string name = shown.Single(l => l.StartsWith("QualityName: ")).Substring(13);
            // A StatTrak row's name carries a 12-character prefix that is cut off before the wear
            // is looked up.
            bool st = name.StartsWith("Stattrak™ | ");
            int wear = Array.IndexOf(wears, st ? name.Substring(12) : name);
            // StatTrak prices sit five slots after the plain ones, in the wear order
            // Battle-Scarred to Factory New.
            string price = Gems(pr.PricesDatabase[95].p_price[(st ? 5 : 0) + wear]).ToString("N0");
            Assert.Contains("QualityPrice: " + price, shown);
            Assert.Equal("", s.Do("tap quality" + row));
            Assert.Equal("Are you sure you want to buy:\n" + (st ? "Stattrak™ " : "") + "SG 553 | Ultraviolet (" + shortWears[wear] + ")\nfor " + price, s.Text("BuyConfirmText"));
            s.Do("tap BuyConfirmNo");
        }
        s.Do("tap quality5", "tap BuyConfirmYes");
        // Row 5 is the StatTrak Battle-Scarred row, at 42.25 dollars, so 676 gems.
        Assert.Equal(100000 - Gems(42.25), s.th.p_currentGem);
        saveInfo bought = Assert.Single(s.th.gameSave);
        Assert.Equal((95, 0, true), (bought.id, bought.worn, bought.stattrak));
    }

    [Fact]
    public void RowsThatCantBeBoughtTooFewGemsTheCoolDownAndTheKnifeLevelAreRefused()
    {
        Scene s = new Scene();
        // 60 gems cover only the 50-gem minimum, and level 16 is below the knife tab's level gate.
        s.th.p_currentGem = 60;
        s.th.p_currentLevel = 16;
        s.Do("tap JackpotText", "tap ShopButton", "tap shopsouvenir7", "tap ShopSkinTiles/13");
        for (int row = 0; row < 10; row++)
            Assert.Contains("QualityName: Drop exclusive", s.Do("show quality" + row));
        // Drop-exclusive rows answer a tap with output and open no dialog.
        Assert.NotEqual("", s.Do("tap quality2"));
        Assert.False(s.Active("BuyConfirm"));
        s.Do("tap ShopBuyBackButton", "tap ShopSkinTiles/14");
        Assert.Contains("QualityName: Drop exclusive", s.Do("show quality0"));
        // The tap goes through, but 3,144 gems are more than the 60 held, so no dialog opens.
        Assert.Equal("", s.Do("tap quality1")); // 3,144 gems
        Assert.False(s.Active("BuyConfirm"));
        s.Do("tap ShopBuyBackButton", "tap ShopSkinTiles/19");
        Assert.Contains("QualityPrice: n/a", s.Do("show quality9"));
        Assert.NotEqual("", s.Do("tap quality9"));
        Assert.False(s.Active("BuyConfirm"));
        Assert.Equal(60, s.th.p_currentGem);
        Assert.Empty(s.th.gameSave);

        // This row costs the 50-gem minimum, leaving 10 gems and starting the cool-down.
        s.Do("tap quality4", "tap BuyConfirmYes");
        Assert.Equal(10, s.th.p_currentGem);
        Assert.True(s.Active("ShopBlock"));
        string blockedCases = s.Do("tap shopcase1");
        s.Do("tap KnivesLabel");
        // Below level 17 the knife tab shows the level block instead of the cool-down block.
        Assert.True(s.Active("ShopBlockLevel"));
        Assert.False(s.Active("ShopBlock"));
        string lockedKnives = s.Do("tap knifeshop1");
        s.th.p_currentLevel = 17;
        s.Do("tap KnivesLabel");
        Assert.False(s.Active("ShopBlockLevel"));
        Assert.True(s.Active("ShopBlock"));
        // Both taps were made while their blocks were up and landed on them.
        Assert.Equal(("covered by ShopBlock\n", "covered by ShopBlockLevel\n"), (blockedCases, lockedKnives));
    }

    [Fact]
    public void AListOfTwelveSkinsHasNoEmptySecondPage()
    {
        Scene s = new Scene();
        s.Do("tap JackpotText", "tap ShopButton", "tap shopcase3");
        // Exactly twelve skins fill one page, so no page-right arrow appears.
        Assert.Equal(12, Tiles("ShopSkinTiles").Length);
        Assert.False(s.Active("ChangeShopPageRight"));
    }
}
