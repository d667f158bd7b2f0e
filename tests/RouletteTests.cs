/*
 * Checks roulette payouts, experience, statistics and bet limits by driving the roulette screen
 * with taps and typed amounts. Each spin is read back through the last drawn number, which decides
 * the colour the test expects to pay. The bets stay placed between spins, so one setup serves many
 * draws. The second test walks the limits: the typed cap, the balance cap, a bet split across
 * colours, and the bets kept or dropped after a spin.
 */
using System;
using System.Linq;
using Xunit;

public class RouletteTests
{
    [Fact]
    public void SpinsPayTheColourOfTheDrawnNumberAndRecordIt()
    {
        Scene s = new Scene();
        s.th.p_currentGem = 10000;
        s.th.p_currentLevel = 18;
        // Stakes 100 on red, 50 on black and 20 on green, 170 in all; an empty result means no tap
        // was covered.
        Assert.Equal("", s.Do("tap JackpotText", "tap RouletteButton", "tap Roulette100", "tap RouletteRedButton", "tap RouletteBet", "type 50", "enter",
            "tap RouletteBlackButton", "tap RouletteBet", "type 20", "enter", "tap RouletteGreenButton"));
        // Staked gems are only subtracted in the shown balance, not yet from the held gems: 10,000
        // − 170 = 9,830.
        Assert.Equal("9,830", s.Text("RouletteBalanceNumber"));
        bool[] seen = new bool[3];
        int earned = 0, lost = 0;
        // Spins until green, red and black have each come up, giving up after 30 spins.
        for (int spin = 1; spin <= 30 && !seen.All(x => x); spin++)
        {
            int gems = s.th.p_currentGem, xp = s.th.p_currentXP;
            s.Do("tap RouletteSpinButton");
            if (spin == 1)
                Assert.Equal("covered by RouletteSpinGray\n", s.Do("tap RouletteSpinButton"));
            s.Do("wait 10");
            int n = s.th.RouletteLastBetList[0];
            // Zero is green, 1 to 7 red, anything higher black.
            int colour = n == 0 ? 0 : n <= 7 ? 1 : 2;
            seen[colour] = true;
            // Net result is the winning stake times its multiplier less all 170 staked: green 280
            // − 170 = +110, red 200 − 170 = +30, black 100 − 170 = −70.
            int won = new[] { 20 * 14, 100 * 2, 50 * 2 }[colour] - 170;
            Assert.Equal(gems + won, s.th.p_currentGem);
            Assert.Contains(won >= 0 ? "You win!" : "You lose!", s.Text("RouletteResultText"));
            Assert.Equal((won >= 0 ? "+" : "") + won.ToString("N0"), s.Text("RouletteResultNumber"));
            Assert.Equal(-0.032f + s.Field<TextSize>(s.th, "RouletteFont40").GetTextWidth(s.Text("RouletteResultNumber")), s.th.RouletteResultGem.transform.localPosition.x, 5);
            Assert.Equal(n.ToString(), s.Text("RouletteLastText0"));
            Assert.Equal((s.th.p_currentGem - 170).ToString("N0"), s.Text("RouletteBalanceNumber"));
            // Experience rounds up a thirty-third of a win or a sixty-sixth of a loss: +110 gives
            // 142/33 = 4, +30 gives 1, −70 gives 135/66 = 2.
            Assert.Equal(xp + (won >= 0 ? (won + 32) / 33 : (-won + 65) / 66), s.th.p_currentXP);
            Assert.Equal(spin, s.th.s_totalRoulette);
            // The list of recent numbers grows by one per spin and stops at nine.
            Assert.Equal(Math.Min(spin, 9), s.th.RouletteLastBetList.Count);
            earned += Math.Max(won, 0);
            lost += Math.Max(-won, 0);
        }
        Assert.True(seen.All(x => x));
        Assert.Equal(earned, s.th.s_totalRouletteearn);
        Assert.Equal(lost, s.th.s_totalRoulettelost);
    }

    [Fact]
    public void BetsAreCappedByTheBalanceAndTheLimitAndNeedTenGems()
    {
        Scene s = new Scene();
        s.th.p_currentGem = 1000000;
        Assert.Equal("", s.Do("tap JackpotText", "tap JackpotButton", "tap PlayRouletteButton"));
        // The typed bet is capped at 100,000 even with a million gems.
        Assert.Equal("Your bet (10 - 100000)", s.Text("RouletteBetText"));
        Assert.Equal("", s.Do("tap RouletteBet", "type 500000", "enter"));
        Assert.Equal("100,000", s.Text("RouletteBetText"));
        s.th.p_currentGem = 250;
        s.Do("tap RouletteClear");
        // With the bet cleared and only 250 gems, the colour and spin buttons are covered.
        Assert.Equal("covered by RouletteBetGray\n", s.Do("tap RouletteRedButton"));
        Assert.Equal("covered by RouletteSpinGray\n", s.Do("tap RouletteSpinButton"));
        s.Do("tap Roulette1000");
        // The 1000 preset is cut down to the 250 gems held.
        Assert.Equal(250, s.th.currentBet);
        // 100 on red, then the rest of a 250 bet fits black only in part, and green gets nothing.
        Assert.Equal("", s.Do("tap RouletteBet", "type 100", "enter", "tap RouletteRedButton", "tap RouletteMax", "tap RouletteBlackButton", "tap RouletteGreenButton"));
        Assert.Equal(new[] { 100, 150, 0 }, new[] { s.th.currentBetRed, s.th.currentBetBlack, s.th.currentBetGreen });
        Assert.Equal("0", s.Text("RouletteBalanceNumber"));
        Assert.Equal(250, s.th.p_currentGem);
        s.Do("tap RouletteSpinButton", "wait 10");
        // Bets the new balance can't cover are dropped.
        bool kept = s.th.p_currentGem >= 250;
        Assert.Equal(kept ? new[] { 100, 150 } : new[] { 0, 0 }, new[] { s.th.currentBetRed, s.th.currentBetBlack });
        s.Do("tap Roulettex2");
        // Doubling is capped at 500 and at the balance after the spin.
        Assert.Equal(Math.Min(500, s.th.p_currentGem), s.th.currentBet);
        Assert.Equal("", s.Do("tap Roulette1/2"));
        Assert.Equal(Math.Min(500, s.th.p_currentGem) / 2, s.th.currentBet);
    }
}
