/*
 * Checks the profile pages reached from the inventory's avatar: the name, rank and XP texts,
 * avatar paging and choice, nickname entry, and the ranks and stats tabs. Values are set directly
 * on th before the pages open. The stats test changes s_totalOpened between taps to show which
 * taps refresh the texts.
 */
using UnityEngine;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void ProfileShowsThePlayerAndChangesAvatarAndNickname()
    {
        Scene s = new Scene();
        s.th.p_currentLevel = 2;
        s.th.p_currentXP = 120;
        s.Do("wait 3", "tap InventoryText");
        Assert.Equal("Player", s.Text("PlayerName"));
        // Level 2 with 120 XP shows as Silver 3, with 500 XP needed.
        Assert.Equal("Silver 3", s.Text("RankText"));
        Assert.Equal("XP: 120/500", s.Text("XPText"));
        s.Do("tap PlayerAvatar");
        Assert.Equal(new Vector3(10, 10, -9), Camera.main.transform.position);
        Assert.True(s.Active("ProfilePage"));
        Assert.False(s.Active("Page2"));
        Assert.Equal("Change Nickname - Player", s.Text("ChangeNickname"));

        // avatar 88 sits on the last page (76..88); paging wraps round
        Assert.Equal("76", s.th.AvatarTiles.transform.GetChild(0).name);
        // Pages hold fifteen avatars, so the last page starts at 5 × 15 + 1 = 76. Its thirteen
        // entries end at 88, which leaves child 13 hidden.
        Assert.True(s.Active("AvatarTiles/88"));
        Assert.False(s.th.AvatarTiles.transform.GetChild(13).gameObject.activeSelf);
        s.Do("tap ChangeAvatarRight");
        Assert.Equal("1", s.th.AvatarTiles.transform.GetChild(0).name);
        Assert.Equal("15", s.th.AvatarTiles.transform.GetChild(14).name);
        s.Do("tap AvatarTiles/7");
        Assert.Equal(7, s.th.p_currentAvatar);
        // Only the chosen avatar's tile shows its first child.
        Assert.True(Game.Find("AvatarTiles/7").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Game.Find("AvatarTiles/8").transform.GetChild(0).gameObject.activeSelf);
        s.Do("tap ChangeAvatarLeft");
        Assert.Equal("76", s.th.AvatarTiles.transform.GetChild(0).name);

        s.Do("tap NameChangeStripe", "type NewName");
        // Typed text replaces the tip, but the nickname changes only after enter and confirm.
        Assert.Equal("NewName", s.Text("ChangeNicknameTip"));
        s.Do("enter", "tap NamechangeConfirm");
        Assert.Equal("NewName", s.th.p_nickname);
        Assert.Equal("Change Nickname - NewName", s.Text("ChangeNickname"));
        s.Do("tap homeIcon");
        Assert.Equal("NewName", s.Text("PlayerName"));
        Assert.Equal("7", s.th.PlayerAvatar.sprite.name);
    }

    [Fact]
    public void NicknameMustNotBeEmptyAndIsCutAt16()
    {
        Scene s = new Scene();
        s.Do("wait 3", "tap InventoryText", "tap PlayerAvatar", "tap NameChangeStripe", "type ");
        // Empty input keeps the tip text, and the nickname stays Player.
        Assert.Equal("Type new nickname (max 16 characters)", s.Text("ChangeNicknameTip"));
        s.Do("enter", "tap NamechangeConfirm");
        Assert.Equal("Player", s.th.p_nickname);
        s.Do("tap NameChangeStripe", "type ABCDEFGHIJKLMNOPQRSTU", "enter", "tap NamechangeConfirm");
        // Twenty-one letters are cut to the first 16.
        Assert.Equal("ABCDEFGHIJKLMNOP", s.th.p_nickname);
    }

    [Fact]
    public void RanksAndStatsPagesShowTheCounts()
    {
        Scene s = new Scene();
        s.th.s_totalTime = 1501;
        s.th.s_totalRare = 2;
        s.th.s_totalJackpotearn = 12.5;
        s.Do("wait 3", "tap InventoryText", "tap PlayerAvatar", "tap RanksText");
        Assert.True(s.Active("RanksPage"));
        Assert.False(s.Active("ProfilePage"));
        s.th.s_totalOpened[21] = 5;
        s.Do("tap StatsText");
        Assert.True(s.Active("StatsPage"));
        Assert.False(s.Active("RanksPage"));
        // Read as minutes, 1501 is 1440 + 60 + 1, which shows as 1d 1h 1m.
        Assert.Equal("1d 1h 1m", s.th.t_CasesText[0].text);
        // s_totalOpened[21] appears in slot 25 of the cases texts. Setting a new count before each
        // tap shows that StatsText, LabelCases and StatsButton all reread it.
        Assert.Equal("5", s.th.t_CasesText[25].text);
        s.th.s_totalOpened[21] = 6;
        s.Do("tap LabelCases");
        Assert.Equal("6", s.th.t_CasesText[25].text);
        s.th.s_totalOpened[21] = 7;
        s.Do("tap StatsButton");
        Assert.Equal("7", s.th.t_CasesText[25].text);
        s.Do("tap LabelSkins");
        Assert.True(s.Active("SkinsTab"));
        Assert.False(s.Active("CasesTab"));
        Assert.Equal("2", s.th.t_SkinsText[7].text);
        s.Do("tap LabelGambling");
        Assert.True(s.Active("GamblingTab"));
        // Gambling earnings show as dollars with two decimals: 12.5 reads $12.50.
        Assert.Equal("$12.50", s.th.t_GamblingText[1].text);
        s.Do("tap OptionsText");
        Assert.True(s.Active("ProfilePage"));
        Assert.False(s.Active("StatsPage"));
    }
}
