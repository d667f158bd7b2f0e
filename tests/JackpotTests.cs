/*
 * Plays jackpot rounds with fixed seeds and checks the pot, the save list and the win and loss
 * counters. Seed 6 is expected to win and seed 1 to lose. Round stakes one of two skins, records
 * the other as kept, and waits 60 for the spin to end before any result is read.
 */
using System.Linq;
using Xunit;

public class JackpotTests
{
    // Stakes two skins, takes one back, starts and waits for the pot of 50 to spin out.
    static Scene Round(int seed, out saveInfo staked, out saveInfo kept, string nickname = "Player")
    {
        Scene s = new Scene(seed);
        s.th.p_nickname = nickname;
        saveInfo first = s.Give(96, 0), second = s.Give(88, 2);
        s.Do("tap JackpotText", "tap JackpotButton", "tap JackpotAddButton", "tap JackpotContractInventory/0", "tap JackpotContractInventory/0", "tap JackpotTiles/1");
        staked = Assert.Single(s.th.contractSelectedItems);
        // kept is whichever skin tile 1 handed back.
        kept = staked == first ? second : first;
        s.Do("tap JackpotButtonRight", "tap JackpotDiffButton", "tap JackpotStartButton", "wait 60");
        Assert.False(s.th.jackpotSpinning);
        Assert.Equal(1, s.th.s_totalJackpot);
        return s;
    }

    [Fact]
    public void WonPotAddsTheBotsSkinsUnderFreshIds()
    {
        saveInfo staked, kept;
        Scene s = Round(6, out staked, out kept);
        Assert.Equal("WIN!", s.Text("JackpotSkinsAmount"));
        JackpotScript j = s.game.jackpot;
        Assert.Equal(50, j.JackpotList.Count);
        // The kept skin plus all 50 pot entries, including the player's own stake, make 51 saves
        // with distinct uniqueids.
        Assert.Equal(51, s.th.gameSave.Count);
        Assert.Equal(51, s.th.gameSave.Select(i => i.uniqueid).Distinct().Count());
        Assert.Contains(s.th.gameSave, i => i.uniqueid == staked.uniqueid);
        Assert.Equal(1, s.th.s_totalJackpotwin);
        // Earnings are the pot total minus the price of the player's own entries.
        Assert.Equal(j.totalPrice - j.JackpotList.Where(k => k.uniqueid == staked.uniqueid).Sum(k => k.price), s.th.s_totalJackpotearn, 6);
        s.Do("tap JackpotConfirmButton");
        Assert.Empty(s.th.contractSelectedItems);
        Assert.False(s.Active("JackpotEnded"));
    }

    [Fact]
    public void LostPotTakesTheStake()
    {
        saveInfo staked, kept;
        Scene s = Round(1, out staked, out kept);
        Assert.Equal("LOSE", s.Text("JackpotSkinsAmount"));
        Assert.Equal(kept.uniqueid, Assert.Single(s.th.gameSave).uniqueid);
        Assert.Equal(1, s.th.s_totalJackpotlose);
        // The loss equals the stake's plain price at index 4 - worn, and the ended text shows it
        // with two decimals.
        Assert.Equal(s.Field<prices>(s.th, "pricez").PricesDatabase[staked.id].p_price[4 - staked.worn], s.th.s_totalJackpotlost);
        Assert.Contains(s.th.s_totalJackpotlost.ToString("F"), s.Text("JackpotEndedText"));

        // every bot draws tiles, the last one too
        JackpotScript j = s.game.jackpot;
        UnityEngine.TextMesh[] names = s.Field<UnityEngine.TextMesh[]>(j, "jackpotSpinitemName");
        UnityEngine.SpriteRenderer[] pics = s.Field<UnityEngine.SpriteRenderer[]>(j, "jackpotSpinitemPic");
        // Each bot's name and picture must appear together on at least one spin tile.
        Assert.All(j.JackpotPlayers, bot => Assert.Contains(Enumerable.Range(0, names.Length), i => names[i].text == bot.name && pics[i].sprite == bot.pic));

        // the same round, with the player named as the bot that takes the pot, is still lost
        string bot = names[56].text;
        // Seed 1 replays the same round, and the out values are overwritten with the new scene's
        // skins.
        Scene named = Round(1, out staked, out kept, bot);
        Assert.Equal("LOSE", named.Text("JackpotSkinsAmount"));
        Assert.Equal(kept.uniqueid, Assert.Single(named.th.gameSave).uniqueid);
    }
}
