/*
 * Drives the coinflip screens through Scene taps and waits, then checks the save list and the win,
 * loss and earnings counters. Join is shared by the win and loss tests. Seed 1 is expected to win
 * the joined flip and seed 2 to lose it, so the seed picks the outcome.
 */
using System.Linq;
using Xunit;

public class CoinflipTests
{
    // Joins offer 2 with one of two skins (one taken back after picking both) and flips.
    static Scene Join(int seed, out saveInfo staked, out int botSkins)
    {
        Scene s = new Scene(seed);
        saveInfo first = s.Give(96, 0), second = s.Give(88, 2);
        s.Do("tap JackpotText", "tap CoinflipButton", "tap c_JoinButton2");
        // The bot's skin count is read before joining. Offer 2 is replaced by a fresh one once the
        // game starts, as the NotSame check below confirms.
        botSkins = s.th.c_CflipWeapons[2].Count;
        CoinflipOffer offer = s.th.c_CflipPlayers[2];
        // Tapping slot 0 twice stakes both skins, and tapping tile 1 hands one back, leaving a
        // single stake.
        s.Do("tap CoinflipOfferJoinButton", "tap CoinflipContractInventory/0", "tap CoinflipContractInventory/0", "tap CoinflipTiles/1", "tap CoinflipButtonRight");
        staked = Assert.Single(s.game.coinflip.c_CurrentPlayer);
        s.Do("tap CoinflipMainStartButton");
        Assert.NotSame(offer, s.th.c_CflipPlayers[2]);
        s.Do("wait 8", "tap CoinflipMainConfirmButton");
        Assert.Equal(1, s.th.s_totalCoinflip);
        // An empty result means the header can be tapped again once the flip is confirmed.
        Assert.Equal("", s.Do("tap CasesText"));
        return s;
    }

    [Fact]
    public void WonFlipAddsTheBotsSkins()
    {
        saveInfo staked; int botSkins;
        Scene s = Join(1, out staked, out botSkins);
        Assert.Equal(1, s.th.s_totalCoinflipwin);
        // The two own skins plus the bot's: for example, 3 bot skins give 5 saves, each with its
        // own uniqueid.
        Assert.Equal(2 + botSkins, s.th.gameSave.Count);
        Assert.Equal(2 + botSkins, s.th.gameSave.Select(i => i.uniqueid).Distinct().Count());
        Assert.True(s.th.s_totalCoinflipearn > 0);
    }

    [Fact]
    public void LostFlipTakesTheStake()
    {
        saveInfo staked; int botSkins;
        Scene s = Join(2, out staked, out botSkins);
        Assert.Equal(1, s.th.s_totalCoinfliplose);
        Assert.DoesNotContain(s.th.gameSave, i => i.uniqueid == staked.uniqueid);
        Assert.Single(s.th.gameSave);
        // Index 4 - worn picks the plain (non-StatTrak) price, so a stake at worn 2 reads
        // p_price[2].
        Assert.Equal(s.Field<prices>(s.th, "pricez").PricesDatabase[staked.id].p_price[4 - staked.worn], s.th.s_totalCoinfliplost, 6);
    }

    [Fact]
    public void CreatedGameIsPlayedOnTheChosenSide()
    {
        Scene s = new Scene(3);
        s.Give(96, 0);
        s.Do("tap JackpotText", "tap CoinflipButton", "tap CoinflipCreateButton", "tap CoinflipContractInventory/0", "tap CoinflipButtonRight");
        // Accepting before a side is picked is refused. CoinTIcon then picks the side, which
        // CoinflipPlayerSide reports as true.
        Assert.Equal("nothing to tap at CoinflipSideAcceptButton\n", s.Do("tap CoinflipSideAcceptButton"));
        s.Do("tap CoinTIcon", "tap CoinflipSideAcceptButton", "tap CoinflipMainStartButton", "wait 8");
        Assert.True(s.game.coinflip.CoinflipPlayerSide);
        Assert.Equal(1, s.th.s_totalCoinflipwin + s.th.s_totalCoinfliplose);
        Assert.Contains("You", s.Text("CoinflipMainResult"));
    }
}
