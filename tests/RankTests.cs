/*
 * Checks rank-ups through play: opening a case and betting on roulette add XP. Passing a level's
 * XP need raises p_currentLevel, carries the excess over, shows the rank-up notification and pays
 * a gem reward.
 */
using Xunit;

public class RankTests
{
    [Fact]
    public void EnoughXPRaisesTheRankShowsItAndPaysTheReward()
    {
        Scene s = new Scene();
        s.th.p_currentXP = 49;
        s.th.p_currentGem = 100;
        s.Do("tap selectCaseCaseIcon", "wait 1", "tap case1", "wait 1", "tap startButton", "wait 10");
        saveInfo won = Assert.Single(s.th.gameSave);
        Assert.Equal(1, s.th.p_currentLevel);
        // XP per drop depends on quality, and level 0 needs 50, so a quality 0 drop leaves 49 + 3
        // - 50 = 2.
        Assert.Equal(49 + new[] { 3, 4, 5, 7, 7, 10, 10 }[won.quality] - 50, s.th.p_currentXP);
        Assert.True(s.Active("Notification"));
        Assert.Equal("Silver 2", s.Text("RankupText"));
        Assert.Equal("r2", s.th.RankupIcon.sprite.name);
        int reward = int.Parse(s.Text("RewardNumber").TrimStart('+'));
        Assert.Equal(100 + reward, s.th.p_currentGem);
        // The reward is a multiple of 10 from 100 to 350.
        Assert.True(reward >= 100 && reward <= 350 && reward % 10 == 0, "reward " + reward);
        s.Do("wait 11", "tap startButton", "tap InventoryText");
        Assert.False(s.Active("Notification"));
        Assert.Equal(("Silver 2", "XP: " + s.th.p_currentXP + "/200"), (s.Text("RankText"), s.Text("XPText")));
    }

    [Fact]
    public void PastTheGlobalEliteEachLevelTakes3000XP()
    {
        Scene s = new Scene();
        s.th.p_currentLevel = 16;
        s.Do("tap JackpotText", "tap RouletteButton");
        // A 1,000 gem bet on red earns 15 XP whether it wins or loses.
        // Level 16 needs 2,300 XP, level 17 2,475, and every level after that 3,000.
        foreach (var (xp, level, left, rank) in new[] { (2290, 17, 5, "The Global Elite"), (2470, 18, 10, "The Global Elite 1"), (2480, 18, 2495, "The Global Elite 1"), (2990, 19, 5, "The Global Elite 2") })
        {
            // Traced: 2290 + 15 = 2305 leaves 5 at level 17, and 2470 + 15 = 2485 leaves 10 at 18.
            // 2480 + 15 = 2495 stays under 3000, so level 18 keeps 2495 and the notification keeps
            // its last text. 2990 + 15 = 3005 leaves 5 at 19.
            s.th.p_currentXP = xp;
            s.th.p_currentGem = 1000;
            Assert.Equal("", s.Do("tap RouletteClear", "tap RouletteMax", "tap RouletteRedButton", "tap RouletteSpinButton", "wait 10"));
            Assert.Equal((level, left), (s.th.p_currentLevel, s.th.p_currentXP));
            Assert.Equal(rank, s.Text("RankupText"));
            // Every Global Elite level shows the r18 icon.
            Assert.Equal("r18", s.th.RankupIcon.sprite.name);
        }
        s.Do("wait 11", "tap RouletteBackButton", "tap InventoryText");
        // Level 19 shows as The Global Elite 2, with 3000 needed.
        Assert.Equal(("The Global Elite 2", "XP: 5/3000"), (s.Text("RankText"), s.Text("XPText")));
    }
}
