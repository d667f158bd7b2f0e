/*
 * Drives the inventory page: paging through the tiles, the value and balance texts, and the
 * details panel's sell, remove and close buttons. Price and Value rebuild the expected figures
 * from the price table, and Tiles lists the names of a container's active children. The tests then
 * compare these against what the page shows.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    static string[] Tiles(string container)
    {
        Transform t = Game.Find(container).transform;
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name).ToArray();
    }

    static double Price(Scene s, saveInfo i)
    {
        // StatTrak prices sit five entries after the plain ones, and wear runs backwards. A
        // StatTrak item at worn 1 reads p_price[5 + 4 - 1], which is p_price[8].
        return s.Field<prices>(s.th, "pricez").PricesDatabase[i.id].p_price[(i.stattrak ? 5 : 0) + 4 - i.worn];
    }

    static string Value(Scene s)
    {
        float total = 0;
        // Prices of zero or below stand for no price and are left out of the total, which is
        // formatted with two decimals.
        foreach (saveInfo i in s.th.gameSave)
            if (Price(s, i) > 0)
                total += (float)Price(s, i);
        return "<color=#FADB47>$" + total.ToString("F") + "</color>";
    }

    [Fact]
    public void PagesShowTheValueAndAnItemCanBeSoldRemovedOrClosed()
    {
        Scene s = new Scene();
        s.th.p_currentGem = 1234;
        for (int i = 0; i < 13; i++)
            s.Give(13 + i, i % 5);
        // Tiles are expected best quality first, then most expensive first, twelve to a page, so
        // 13 items make two pages.
        string[] order = s.th.gameSave.OrderByDescending(i => i.quality).ThenByDescending(i => Price(s, i)).Select(i => i.uniqueid.ToString()).ToArray();
        s.Do("tap InventoryText");
        Assert.Equal(order.Take(12), Tiles("InventoryTiles"));
        Assert.Equal(("Page 1/2", "13 items", Value(s), "1,234"), (s.Text("PageText"), s.Text("ItemsText"), s.Text("InvValue"), s.Text("InvBalanceText")));
        Assert.False(s.Active("FadeLeft"));
        s.Do("tap FadeRight");
        Assert.Equal(order.Skip(12), Tiles("InventoryTiles"));
        Assert.Equal("Page 2/2", s.Text("PageText"));
        Assert.False(s.Active("FadeRight"));
        s.Do("tap FadeLeft");
        Assert.Equal(order.Take(12), Tiles("InventoryTiles"));

        saveInfo lore = s.th.gameSave[0];
        // Selling pays ten gems per dollar, truncated: $12.345 gives 123.
        int gems = (int)(Price(s, lore) * 10);
        Assert.Equal("", s.Do("tap InventoryTiles/" + lore.uniqueid));
        Assert.True(s.Active("InventoryDetails"));
        // gameSave[0] is the first given item, id 13 at worn 0 (since 0 % 5 is 0), so it shows as
        // Factory New.
        Assert.Equal(("AWP | Dragon Lore", "Factory New", "$" + Price(s, lore).ToString("F"), gems.ToString("N0")),
            (s.Text("ItemName"), s.Text("QualityText"), s.Text("PriceText"), s.Text("InvSellNumber")));
        Assert.Equal("", s.Do("tap InvSellButton"));
        Assert.Equal(1234 + gems, s.th.p_currentGem);
        Assert.DoesNotContain(lore, s.th.gameSave);
        Assert.False(s.Active("InventoryDetails"));
        Assert.Equal(("12 items", Value(s), (1234 + gems).ToString("N0")), (s.Text("ItemsText"), s.Text("InvValue"), s.Text("InvBalanceText")));

        // Remove drops the item without paying any gems, unlike sell.
        Assert.Equal("", s.Do("tap InventoryTiles/" + order[1], "tap InvRemoveButton"));
        Assert.DoesNotContain(s.th.gameSave, i => i.uniqueid.ToString() == order[1]);
        Assert.Equal(1234 + gems, s.th.p_currentGem);
        Assert.Equal("", s.Do("tap InventoryTiles/" + order[2], "tap invX"));
        Assert.False(s.Active("InventoryDetails"));
        Assert.Equal(11, s.th.gameSave.Count);
    }

    [Fact]
    public void ItemsUnderTenCentsOrWithoutAPriceCantBeSoldAndDontCount()
    {
        Scene s = new Scene();
        saveInfo cheap = s.Give(25, 2);          // $0.06
        saveInfo unpriced = s.Give(19, 2, true); // no StatTrak price
        s.Do("tap InventoryText");
        // Only the cheap item counts toward the value; the unpriced StatTrak one adds nothing.
        Assert.Equal("<color=#FADB47>$0.06</color>", s.Text("InvValue"));
        foreach (saveInfo item in new[] { cheap, unpriced })
        {
            s.Do("tap InventoryTiles/" + item.uniqueid);
            Assert.True(s.Active("InvSellGray"));
            Assert.Equal("covered by InvSellGray\n", s.Do("tap InvSellButton"));
            s.Do("tap invX");
        }
        // The last details opened were the unpriced item's, so the price text reads n/a.
        Assert.Equal("n/a", s.Text("PriceText"));
        Assert.Equal(2, s.th.gameSave.Count);
        Assert.Equal(0, s.th.p_currentGem);
    }
}
