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
        Assert.Equal("nothing to tap at JackpotText\n", s.Do("tap JackpotText"));
        s.Do("wait 10");
        saveInfo won = Assert.Single(s.th.gameSave);
        Assert.True(s.Active("winScreen"));
        Assert.Contains(s.Field<itemsDatabase2>(s.th, "itemz").WeaponsDatabase[won.id].name, s.Text("winFooter"));
        Assert.Equal(1, s.th.s_totalOpened[0]);
        Assert.Equal(1, s.th.s_totalCase);
        Assert.Equal(1, s.th.s_totalSkins);
        s.Do("tap startButton", "tap InventoryText");
        Assert.False(s.Active("winScreen"));
        Weapon w = s.Field<itemsDatabase2>(s.th, "itemz").WeaponsDatabase[won.id];
        Assert.Contains("itemSkin: " + w.name.Substring(w.name.IndexOf("|") + 2), s.Do("show InventoryTiles/" + won.uniqueid));
    }

    [Fact]
    public void StartButtonIsHeldUntilACaseIsPicked()
    {
        Scene s = new Scene();
        Assert.Equal("covered by startButtonGray\n", s.Do("tap startButton"));
        Assert.False(s.th.spinning);
    }
}
