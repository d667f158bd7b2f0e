/*
 * Checks that the header, casino, shop and coinflip buttons move the main camera to each screen
 * and switch the matching panels on and off. The expected coordinates follow the layout: cases at
 * (0,0), inventory at (0,10), contracts at (0,20) and the casino menu at (20,10). The jackpot,
 * coinflip and roulette screens lie below, and the shop screens lie to the right.
 */
using UnityEngine;
using Xunit;

public class NavigationTests
{
    static Vector3 Cam() { return Camera.main.transform.position; }

    [Fact]
    public void HeaderAndCasinoButtonsMoveTheCameraAndSwapTheScreens()
    {
        Scene s = new Scene();
        s.Do("wait 3", "tap InventoryText");
        Assert.Equal(new Vector3(0, 10, -10), Cam());
        Assert.True(s.Active("Page2"));
        s.Do("tap ContractsText");
        Assert.Equal(new Vector3(0, 20, -10), Cam());
        Assert.True(s.Active("ContractMenu"));
        Assert.False(s.Active("Page2"));
        s.Do("tap JackpotText");
        Assert.Equal(new Vector3(20, 10, -9), Cam());
        Assert.True(s.Active("GamblingMenu"));
        Assert.False(s.Active("ContractMenu"));

        s.Do("tap JackpotButton");
        Assert.Equal(new Vector3(0, -20, -9), Cam());
        Assert.True(s.Active("Jackpot"));
        Assert.False(s.Active("GamblingMenu"));
        Assert.False(s.Active("casesBackground"));
        s.Do("tap CasesText");
        Assert.Equal(new Vector3(0, 0, -10), Cam());
        Assert.False(s.Active("Jackpot"));
        Assert.True(s.Active("casesBackground"));
        // Going back through the casino header returns to the last game screen, here the jackpot,
        // rather than to the casino menu.
        s.Do("tap JackpotText"); // the casino menu remembers the jackpot
        Assert.Equal(new Vector3(0, -20, -9), Cam());
        Assert.True(s.Active("Jackpot"));
        s.Do("tap CoinflipJackpotBackButton");
        Assert.Equal(new Vector3(20, 10, -9), Cam());
        Assert.False(s.Active("Jackpot"));
        Assert.True(s.Active("GamblingMenu"));
        // The header reads CASINO on the menu and takes the game's name, such as COINFLIP, while a
        // game is open.
        Assert.Equal("CASINO", s.Text("JackpotText"));

        s.Do("tap CoinflipButton");
        Assert.Equal(new Vector3(0, -40, -9), Cam());
        Assert.True(s.Active("Coinflip"));
        Assert.Equal("COINFLIP", s.Text("JackpotText"));
        s.Do("tap JackpotCoinflipButton");
        Assert.False(s.Active("Coinflip"));
        s.Do("tap RouletteButton");
        Assert.Equal(new Vector3(0, -50, -9), Cam());
        Assert.True(s.Active("RouletteMain"));
        s.Do("tap RouletteBackButton");
        Assert.Equal(new Vector3(20, 10, -9), Cam());
        Assert.False(s.Active("RouletteMain"));

        s.Do("tap ShopButton");
        Assert.Equal(new Vector3(30, 10, -9), Cam());
        Assert.True(s.Active("ShopMenu"));
        s.Do("tap shopcase1");
        Assert.Equal(new Vector3(40, 10, -9), Cam());
        Assert.True(s.Active("ShopSkin"));
        Assert.False(s.Active("ShopMenu"));
        // Shop tiles are named after ShopItemList entries, so this opens the first listed item.
        s.Do("tap ShopSkinTiles/" + s.th.ShopItemList[0]);
        Assert.Equal(new Vector3(50, 10, -9), Cam());
        Assert.True(s.Active("ShopBuy"));
        Assert.False(s.Active("ShopSkin"));
        s.Do("tap ShopBuyBackButton");
        Assert.Equal(new Vector3(40, 10, -9), Cam());
        Assert.False(s.Active("ShopBuy"));
        Assert.True(s.Active("ShopSkin"));
        s.Do("tap ShopBackButton");
        Assert.Equal(new Vector3(30, 10, -9), Cam());
        Assert.True(s.Active("ShopMenu"));
        Assert.False(s.Active("ShopSkin"));
        // Leaving for the inventory and coming back through the casino header returns to the shop,
        // the last screen visited there.
        s.Do("tap InventoryText", "tap JackpotText"); // and the shop
        Assert.Equal(new Vector3(30, 10, -9), Cam());
        Assert.True(s.Active("ShopMenu"));
        s.Do("tap ShopCasinoBack");
        Assert.Equal(new Vector3(20, 10, -9), Cam());
        Assert.False(s.Active("ShopMenu"));
        Assert.True(s.Active("GamblingMenu"));
        Assert.Equal("CASINO", s.Text("JackpotText"));
    }

    [Fact]
    public void HeaderRefusesTapsWhileACoinflipPickRuns()
    {
        Scene s = new Scene();
        s.Do("wait 3", "tap JackpotText", "tap CoinflipButton", "tap CoinflipCreateButton");
        // Creating a game moves the camera to (0,-60) and hides JackpotCoinflip.
        Assert.Equal(new Vector3(0, -60, -9), Cam());
        Assert.False(s.Active("JackpotCoinflip"));
        foreach (string header in new[] { "CasesText", "InventoryText", "ContractsText", "JackpotText" })
        {
            Assert.Equal("nothing to tap at " + header + "\n", s.Do("tap " + header));
            // A refused header is greyed: its red channel drops to 128/255 and returns to 1 once
            // CoinflipButtonLeft leaves the pick.
            Assert.Equal(128 / 255f, GameObject.Find(header).GetComponent<TextMesh>().color.r);
        }
        s.Do("tap CoinflipButtonLeft");
        Assert.Equal(new Vector3(0, -40, -9), Cam());
        s.Do("tap CasesText");
        Assert.Equal(new Vector3(0, 0, -10), Cam());
        Assert.Equal(1f, GameObject.Find("InventoryText").GetComponent<TextMesh>().color.r);
    }

    [Fact]
    public void AHiddenPanelsButtonsCantBeTapped()
    {
        Scene s = new Scene();
        s.th.p_currentGem = 100000;
        // The avatar sits on the inventory page, so it cannot be tapped from the starting screen.
        Assert.Equal("not on screen: PlayerAvatar\n", s.Do("tap PlayerAvatar"));
        s.Do("tap JackpotText", "tap ShopButton", "tap shopcase1", "tap ShopSkinTiles/95", "tap quality1", "tap BuyConfirmYes");
        int gems = s.th.p_currentGem;
        // After a purchase the confirm panel is hidden, so a second Yes is refused. The gems and
        // the single saved skin stay unchanged.
        Assert.Equal("not on screen: BuyConfirmYes\n", s.Do("tap BuyConfirmYes"));
        Assert.Equal(gems, s.th.p_currentGem);
        Assert.Single(s.th.gameSave);
    }
}
