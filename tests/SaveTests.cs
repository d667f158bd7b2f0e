/*
 * Checks that a restart in the same save folder restores items, profile and statistics. The first
 * scene opens one case, gains a second item and changes avatar and name. A fresh scene on that
 * folder must read the same values back. Then a play-time save after a minute of waiting must
 * write a changed gem count.
 */
using System.Linq;
using Xunit;

public class SaveTests
{
    static string Items(touchHandler th)
    {
        // Joins every saved item's id, type, quality, wear and StatTrak flag into one string, so
        // two inventories compare in a single assertion.
        return string.Join(" ", th.gameSave.Select(i => i.uniqueid + ":" + i.id + ":" + i.quality + ":" + i.worn + ":" + i.stattrak));
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Scene s = new Scene();
        Assert.Equal("Player", s.th.p_nickname);
        Assert.Equal(88, s.th.p_currentAvatar);
        Assert.Equal(0, s.th.p_currentLevel);
        Assert.Empty(s.th.gameSave);

        // Opens one case through the case screen, which gives the first item.
        s.Do("wait 3", "tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1", "tap startButton", "wait 10", "tap startButton");
        s.Give(13, 0, true);
        s.th.p_currentGem = 1234;
        s.th.p_currentLevel = 5;
        s.th.p_currentXP = 321;
        s.th.s_totalRoulette = 3;
        s.Do("tap InventoryText", "tap PlayerAvatar", "tap ChangeAvatarRight", "tap AvatarTiles/7",
            "tap NameChangeStripe", "type Saved", "enter", "tap NamechangeConfirm");
        string items = Items(s.th);

        // A new scene on the same folder loads what the first one saved.
        Scene r = new Scene(1, s.folder);
        Assert.Equal(items, Items(r.th));
        // One item came from the case and one from Give, so the count is 2.
        Assert.Equal(2, r.th.openedCases);
        Assert.Equal("Saved", r.th.p_nickname);
        Assert.Equal(7, r.th.p_currentAvatar);
        Assert.Equal(1234, r.th.p_currentGem);
        Assert.Equal(5, r.th.p_currentLevel);
        Assert.Equal(321, r.th.p_currentXP);
        Assert.Equal(3, r.th.s_totalRoulette);
        Assert.Equal(1, r.th.s_totalOpened[0]);
        Assert.Equal(1, r.th.s_totalSkins);
        Assert.Equal("2 items", r.Text("ItemsText"));

        r.th.p_currentGem = 99; // the play-time save each minute
        r.Do("wait 61");
        Assert.Equal(99, new Scene(1, s.folder).th.p_currentGem);
    }
}
