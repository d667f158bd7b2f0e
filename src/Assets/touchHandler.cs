/*
 * Runs the roulette and skin-shop screens of a Unity game, and declares the shared state the rest
 * of this partial class also works with: player gems, XP and level tables, bets, stats counters
 * and scene references. A spin is settled in two steps from the lockedBet fields:
 * RoulettePreFinish applies the payout to p_currentGem and saves, then RouletteFinish works out
 * the same net result for display, XP and stats, clears the locked bets, and calls RouletteRefresh
 * to clamp the editable bets and redraw every label. In the shop, RefreshShopSkin pages the item
 * list twelve tiles at a time, and ShowBuyConfirm checks a price against the balance before it
 * opens the confirmation panel. DOTween drives the animations and also serves as a timer.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Linq;

using DG.Tweening;

public partial class touchHandler : MonoBehaviour {
    #region Variables declaration
    //roulette variables
    public SpriteRenderer[] RouletteLastSprite = new SpriteRenderer[9];
    /// <summary>
    /// These nine sprite and text slots pair by index with RouletteLastBetList, where index 0 is
    /// the newest result. RouletteRefresh trims that list to nine entries so it never outruns the
    /// slots.
    /// </summary>
    public TextMesh[] RouletteLastText = new TextMesh[9];
    public List<int> RouletteLastBetList = new List<int>();
    public List<int> RouletteNextBetList = new List<int>();
    public float rouletteRandomRed = 46.66f;
    public float rouletteRandomGreen = 46.66f;
    /// <summary>
    /// Holds fifteen entries, and each value from 0 to 14 appears exactly once. Nothing in the
    /// roulette code shown here reads it.
    /// </summary>
    private int[] RouletteConvertNumber = new int[15] { 14, 1, 13, 2, 12, 3, 11, 4, 10, 5, 9, 6, 8, 7, 0};

    //Shop variables
    public List<int> ShopItemList = new List<int>();
    /// <summary>
    /// Both values stay at -1 until ShowBuyConfirm records the item id and quality the player
    /// picked. Quality runs 0 to 9, and 5 to 9 are the StatTrak versions of wears 0 to 4.
    /// </summary>
    public int currentShopBuySkin = -1;
    public int currentShopBuyQuality = -1;
    public GameObject[] ShopBuyQualityList = new GameObject[10];
    public int[] ShopBannedWeapons = new int[3] { 491, 13, 525 };
    /// <summary>
    /// Seven colours indexed by rarity tier, from the lowest grey up to the gold at index 6.
    /// </summary>
    public Color32[] RarityColors = new Color32[7] { new Color32(125, 129, 138, 255), new Color32(105, 141, 178, 255), new Color32(40, 66, 182, 255), new Color32(93, 42, 178, 255), new Color32(182, 48, 125, 255), new Color32(182, 42, 40, 255), new Color32(203, 175, 12, 255) };

	public int SelectedCase = -1;
	public int CaseType = -1;


    //Weapons databases
    private int[] bannedWeapons = new int[12] { 679, 43, 44, 64, 65, 49, 0, 1, 73, 13, 680, 681 };
    /// <summary>
    /// An empty array here, so it excludes nothing unless it is filled elsewhere.
    /// </summary>
    public int[] bannedWeaponsJackpot = new int[0];
    private Color32 c_buttongray = new Color32(93, 93, 93, 255);
    private Color32 c_buttongreen = new Color32(91, 184, 93, 255);
    public List<saveInfo> gameSave = new List<saveInfo>();
    public List<saveInfo> conSorted = new List<saveInfo>();
    public List<saveInfo> contractSelectedItems = new List<saveInfo>();

    //Coinflip variables
    public List<CoinflipOffer> c_CflipPlayers = new List<CoinflipOffer>();
    public List<List<CoinflipWeapon>> c_CflipWeapons = new List<List<CoinflipWeapon>>();

    //Stats
    public int[] s_totalOpened = new int[100];

    public List<Weapon> list = new List<Weapon>();
	public Dictionary<string, Sprite> dictSprites = new Dictionary<string, Sprite>();
    
    public List<GameObject> bragsounds = new List<GameObject>();
    private SpriteRenderer[] itemIconPic = new SpriteRenderer[20];
    private Transform[] spinGameObjects = new Transform[27];
    /// <summary>
    /// Five rows, each a {minimum, maximum} pair of prices.
    /// </summary>
    private float[,] c_PricesRange = new float[,]{
        {0.01f, 10f},
        {0.2f, 50f},
        {0.5f, 200f},
        {1f, 500f},
        {5f, 6000f},
    };
    /// <summary>
    /// Pairs by index with LevelName: both arrays have 18 entries, one per rank.
    /// </summary>
    private int[] LevelXPNeeded = new int[18] {50,200,500,625,750,875,1000,1125,1250,1375,1500,1675,1800,1925,2050,2175,2300,2475};
    private string[] LevelName = new string[18] {"Silver 1","Silver 2","Silver 3","Silver 4","Silver Elite","Silver Elite Master","Gold Nova 1","Gold Nova 2","Gold Nova 3","Gold Nova Master","Master Guardian 1","Master Guardian 2","Master Guardian Elite","Distinguished Master Guardian","Legendary Eagle","Legendary Eagle Master","Supreme Master First Class","The Global Elite"};
    /// <summary>
    /// Seven weights, one per rarity index to match RarityColors; tiers 0, 1 and 6 have weight
    /// zero.
    /// </summary>
    private int[] chances = new int[7] { 0, 0, 80000, 15500, 3100, 1000, 0 };

    public TextMesh[] t_SkinsText = new TextMesh[18];
	public TextMesh[] t_CasesText = new TextMesh[36];
	public TextMesh[] t_GamblingText = new TextMesh[18];

    private int nextCheck = 10;

	private int[] FilterData = new int[3];

    //Scene objects, components and game state
    public GameObject adsHandler;
    public int Avatarpage;
    public GameObject AvatarTiles;
    public GameObject bclick;
    private AudioSource bclick1;
    public GameObject beep;
    [System.NonSerialized] public AudioSource beep1;
    public GameObject bigSeal;
    public GameObject brollover;
    private AudioSource brollover1;
    public GameObject BuyConfirm;
    public TextMesh BuyConfirmBalanceNumber;
    public TextMesh BuyConfirmNewBalanceNumber;
    public TextMesh BuyConfirmPriceNumber;
    public TextMesh BuyConfirmText;
    public GameObject BuyConfirmTextGem;
    public GameObject cameraa;
    public GameObject caseicon;
    public GameObject caseInfoText;
    public TextMesh CaseName;
    public GameObject casesBackground;
    public GameObject CasesTab;
    public GameObject CasesText;
    private BoxCollider2D CasesTextCollider;
    private TextMesh CasesTextMesh;
    public int casinoMode;
    public GameObject cbigSeal;
    public GameObject cButtonLeftGray;
    public GameObject cButtonRightGray;
    public int ccurrentPage;
    /// <summary>
    /// Holds the running recolour timer from ShowBuyConfirm so a later tap can kill it before
    /// starting a new one.
    /// </summary>
    public Tween changeColorTween;
    public TextMesh ChangeNickname;
    public TextMesh ChangeNicknameTip;
    public GameObject ChangeShopPageLeft;
    public GameObject ChangeShopPageRight;
    public GameObject coin;
    private AudioSource coin1;
    public GameObject Coinflip;
    public GameObject coinflipScript;
    public GameObject ConInvInfoText;
    public GameObject containerInfo;
    public bool ContractActive;
    public GameObject ContractFadeLeft;
    public GameObject ContractFadeRight;
    public GameObject ContractInventory;
    public GameObject ContractMenu;
    public GameObject ContractMiddleGray;
    public int contractQuality;
    public GameObject ContractsInfoText;
    public bool contractStatTrak;
    public GameObject ContractsText;
    private BoxCollider2D ContractsTextCollider;
    private TextMesh ContractsTextMesh;
    public GameObject ContractTiles;
    public GameObject cpSparkles;
    public GameObject crateopen;
    [System.NonSerialized] public AudioSource crateopen1;
    public GameObject cratescroll;
    private AudioSource cratescroll1;
    public GameObject crateselect;
    private AudioSource crateselect1;
    private CoinflipScript cScr;
    public GameObject csmallSeal;
    /// <summary>
    /// Holds the bet-size value typed in, and RouletteRefresh clamps it to between 0 and the
    /// smaller of the balance and 100000. The three colour bets below hold what is staked on each
    /// colour before the spin.
    /// </summary>
    public int currentBet;
    public int currentBetBlack;
    public int currentBetGreen;
    public int currentBetRed;
    public int currentCase;
    public int currentItemGemPrice;
    public int currentPage;
    public GameObject cwinFooter;
    public GameObject cwinFooterShadow;
    public GameObject cwinPic;
    public GameObject cWinScreen;
    public GameObject cwinScreenFooter;
    public GameObject cwinScreenHeader;
    public GameObject cwinWorn;
    public GameObject cwinWornShadow;
    public GameObject dropStrip;
    public GameObject fade;
    public GameObject FadeLeft;
    public GameObject FadeRight;
    public int FilterOpened;
    public GameObject FilterQuality;
    public GameObject FilterQuality1;
    public GameObject FilterQuality2;
    public GameObject FilterQualityText;
    public GameObject FilterQualityText1;
    public GameObject FilterQualityText2;
    private TextMesh FilterText;
    private TextMesh FilterText1;
    private TextMesh FilterText2;
    public GameObject GamblingMenu;
    public GameObject GamblingTab;
    public GameObject HeaderMain;
    public GameObject headerPointer;
    public GameObject HeaderPointer;
    private SpriteRenderer HeaderPointerRenderer;
    public GameObject HeaderProfile;
    public TextMesh InvBalanceText;
    public GameObject InventoryDetails;
    public GameObject InventoryInfoText;
    public GameObject InventoryText;
    private BoxCollider2D InventoryTextCollider;
    private TextMesh InventoryTextMesh;
    public GameObject InventoryTiles;
    public GameObject InvSellCantSell;
    public GameObject InvSellGem;
    public GameObject InvSellGray;
    public TextMesh InvSellNumber;
    public GameObject InvSellText;
    public TextMesh InvValue;
    public GameObject itemdata;
    public TextMesh ItemName;
    public SpriteRenderer ItemPicture;
    public int itemsamount;
    public GameObject ItemsText;
    public SpriteRenderer ItemStripe;
    private itemsDatabase2 itemz;
    public GameObject Jackpot;
    public GameObject JackpotCoinflip;
    private JackpotScript jackpotScript;
    public bool jackpotSpinning;
    public GameObject JackpotText;
    private BoxCollider2D JackpotTextCollider;
    private TextMesh JackpotTextMesh;
    public bool keyboardOn;
    public bool keyboardOnBet;
    public GameObject keyicon;
    public TextMesh KnivesLabel;
    public GameObject KnivesShop;
    public TextMesh LabelCases;
    public TextMesh LabelGambling;
    public TextMesh LabelSkins;
    /// <summary>
    /// Hold the stakes of the spin being settled. RoulettePreFinish and RouletteFinish both read
    /// them, and RouletteFinish resets them to 0.
    /// </summary>
    public int lockedBetBlack;
    public int lockedBetGreen;
    public int lockedBetRed;
    public GameObject lose;
    [System.NonSerialized] public AudioSource lose1;
    private names namesScript;
    public GameObject namez;
    public TouchScreenKeyboard nicknamekeyboard;
    public string nicknametemp;
    public GameObject no;
    private AudioSource no1;
    public GameObject Notification;
    public GameObject NotificationBackground;
    public int oldsnd;
    public int openedCases;
    public GameObject OptionsPointer;
    public int p_currentAvatar;
    public int p_currentGem;
    public int p_currentLevel;
    public int p_currentXP;
    public string p_nickname;
    public int p_shopXP;
    public GameObject Page2;
    public GameObject Page4;
    public GameObject pagescroll;
    private AudioSource pagescroll1;
    public GameObject PageText;
    public SpriteRenderer PlayerAvatar;
    public TextMesh PlayerName;
    public GameObject possibledrops;
    public GameObject pricedata;
    public TextMesh PriceText;
    private prices pricez;
    public GameObject ProfilePage;
    public TextMesh QualityText;
    public SpriteRenderer RankIcon;
    public GameObject RanksPage;
    public TextMesh RankText;
    public SpriteRenderer RankupIcon;
    public GameObject RankupParticle;
    public TextMesh RankupText;
    public GameObject RewardMain;
    public TextMesh RewardNumber;
    public GameObject RouletteBackGray;
    public GameObject RouletteBalanceGem;
    public TextMesh RouletteBalanceNumber;
    public GameObject RouletteBetGem;
    public GameObject RouletteBetGray;
    public TextMesh RouletteBetText;
    public TextMesh RouletteBlackBet;
    public GameObject RouletteBlackGem;
    public ParticleSystem RouletteFlyingGems;
    private ParticleSystem.EmissionModule RouletteFlyingGemsEmission;
    private TextSize RouletteFont30;
    private TextSize RouletteFont40;
    public TextMesh RouletteGreenBet;
    public GameObject RouletteGreenGem;
    public GameObject RouletteMain;
    public int rouletteoldsnd;
    public TextMesh RouletteRedBet;
    public GameObject RouletteRedGem;
    public GameObject RouletteResult;
    public SpriteRenderer RouletteResultFade;
    public GameObject RouletteResultGem;
    public TextMesh RouletteResultNumber;
    /// <summary>
    /// RouletteFinish sets this to 1 after a loss and to 2 after a win or break-even.
    /// </summary>
    public int rouletteResultState;
    public TextMesh RouletteResultText;
    public int roulettesnd;
    public GameObject RouletteSpinGray;
    /// <summary>
    /// While this is true, RouletteRefresh greys out the spin and back buttons and disables the
    /// menu.
    /// </summary>
    public bool rouletteSpinning;
    public TextMesh RouletteSpinText;
    public GameObject RouletteWheel;
    public int s_totalBlue;
    public int s_totalCase;
    public int s_totalCoinflip;
    public double s_totalCoinflipearn;
    public int s_totalCoinfliplose;
    public double s_totalCoinfliplost;
    public int s_totalCoinflipwin;
    public int s_totalContract;
    public int s_totalJackpot;
    public double s_totalJackpotearn;
    public int s_totalJackpotlose;
    public double s_totalJackpotlost;
    public int s_totalJackpotwin;
    public int s_totalLightb;
    public int s_totalPink;
    public int s_totalRare;
    public int s_totalRed;
    public int s_totalRoulette;
    public int s_totalRouletteearn;
    public int s_totalRoulettelost;
    public int s_totalSkins;
    public int s_totalSouvenir;
    public int s_totalSpecial;
    public int s_totalStattrak;
    public int s_totalStattrakContract;
    public int s_totalTime;
    public int s_totalViolet;
    public int s_totalWhite;
    public GameObject saveScript;
    public GameObject selectCase;
    public SpriteRenderer selectCaseIconHighlight;
    public GameObject selectCaseStar;
    public int selectedItem;
    public GameObject sell;
    private AudioSource sell1;
    public GameObject ShopBlock;
    public GameObject ShopBlockLevel;
    public TextMesh ShopBlockText;
    public GameObject ShopBuy;
    public TextMesh ShopBuyPicName;
    public SpriteRenderer ShopBuyPicPic;
    public SpriteRenderer ShopBuyPicStripe;
    public TextMesh ShopBuySkinBalanceNumber;
    public GameObject ShopMenu;
    public GameObject ShopSkin;
    public GameObject ShopSkinBalanceGem;
    public TextMesh ShopSkinBalanceNumber;
    public TextMesh ShopSkinCollectionText;
    public int ShopSkinPage;
    public GameObject ShopSkinTiles;
    public GameObject SkinsTab;
    public GameObject smallSeal;
    public int snd;
    private BoxCollider2D[] spincolliders;
    public bool spinning;
    public GameObject spinWheel;
    public GameObject startButtonGray;
    public GameObject startButtonText;
    public GameObject startButtonTextShadow;
    public SpriteRenderer startFade;
    public GameObject StatsMain;
    public GameObject StatsPage;
    public GameObject swoosh;
    private AudioSource swoosh1;
    public TextMesh TypeText;
    public GameObject unbox1;
    public GameObject unbox2;
    public GameObject unbox3;
    public GameObject unbox4;
    public GameObject unbox5;
    public GameObject unbox6;
    public GameObject WeaponShop;
    public TextMesh WeaponsLabel;
    public GameObject WelcomeScreen;
    public GameObject winScreen;
    public GameObject XPBar;
    public GameObject winPic;
    public GameObject winFooter;
    public GameObject winWorn;
    public GameObject winScreenHeader;
    public TextMesh XPText;
    #endregion

    /**
	 * Roulette functions
	 */
    private void RouletteRefresh()
    {
        // Keeps only the nine newest results. They sit at the front because RouletteFinish inserts
        // each new number at index 0.
        if (RouletteLastBetList.Count > 9)
        {
            RouletteLastBetList.RemoveRange(9, RouletteLastBetList.Count - 9);

        }
            // Slots past the end of the history are hidden, so an empty list hides all nine.
            for (int i = 0; i < 9; i++)
            {
                if (i < RouletteLastBetList.Count)
                {
                    RouletteLastSprite[i].gameObject.SetActive(true);
                    RouletteLastText[i].text = RouletteLastBetList[i].ToString("N0");
                    // Colours follow the payout bands used in settlement: 0 is green, 1 to 7 are
                    // red, and 8 to 14 use the dark colour.
                    if (RouletteLastBetList[i] == 0)
                        RouletteLastSprite[i].color = new Color32(39, 173, 95, 255);
                    else if (RouletteLastBetList[i] < 8)
                        RouletteLastSprite[i].color = new Color32(184, 55, 46, 255);
                    else
                        RouletteLastSprite[i].color = new Color32(71, 71, 71, 255);
                }
                else
                    RouletteLastSprite[i].gameObject.SetActive(false);
            }
        
        // These checks run in order, so a negative balance first pulls currentBet below zero and
        // the last check then lifts it back to 0. For example, a balance of 250 and a typed bet of
        // 400 leaves 250.
        if (currentBet > p_currentGem)
            currentBet = p_currentGem;
        if (currentBet > 100000)
            currentBet = 100000;
        if (currentBet < 0)
            currentBet = 0;
        // Each colour bet is held to the range 0 to 100000 on its own. If their total is more than
        // the balance, all three are cleared together instead of being scaled down.
        if (currentBetRed > 100000)
            currentBetRed = 100000;
        if (currentBetGreen > 100000)
            currentBetGreen = 100000;
        if (currentBetBlack > 100000)
            currentBetBlack = 100000;
        if (currentBetRed < 0)
            currentBetRed = 0;
        if (currentBetGreen < 0)
            currentBetGreen = 0;
        if (currentBetBlack < 0)
            currentBetBlack = 0;
        if (currentBetRed + currentBetGreen + currentBetBlack > p_currentGem)
        {
            currentBetRed = 0;
            currentBetGreen = 0;
            currentBetBlack = 0;
        }


        // The bet button is greyed when the chosen amount is under 10.
        if (currentBet < 10)
            RouletteBetGray.gameObject.SetActive(true);
        else
            RouletteBetGray.gameObject.SetActive(false);
        // Because && binds tighter than ||, spin is greyed either when all three colour bets are
        // under 10 or while a spin runs, whatever the bets are.
        if (currentBetRed < 10 && currentBetGreen < 10 && currentBetBlack < 10 || rouletteSpinning)
            RouletteSpinGray.gameObject.SetActive(true);
        else
            RouletteSpinGray.gameObject.SetActive(false);

        if (rouletteSpinning)
        {
            RouletteBackGray.gameObject.SetActive(true);
            DisableMenu(true);
        }
        else
        {
            RouletteBackGray.gameObject.SetActive(false);
            DisableMenu(false);
        }

        // The balance shown already has the pending colour bets taken off, even though
        // p_currentGem itself only changes in RoulettePreFinish.
        RouletteBalanceNumber.text = (p_currentGem - currentBetRed - currentBetGreen - currentBetBlack).ToString("N0");
        RouletteBetText.text = currentBet.ToString("N0");
        RouletteRedBet.text = currentBetRed.ToString("N0");
        RouletteGreenBet.text = currentBetGreen.ToString("N0");
        RouletteBlackBet.text = currentBetBlack.ToString("N0");
    
        // Each gem icon is placed at a fixed anchor plus the rendered width of its number. The
        // balance and colour-bet icons use half the width and the bet icon uses the full width, so
        // the icons follow the numbers as they grow.
        RouletteBalanceGem.transform.localPosition = new Vector3(0.048f + RouletteFont40.GetTextWidth((p_currentGem - currentBetRed - currentBetGreen - currentBetBlack).ToString("N0")) / 2, 1.405f, 0f);
        RouletteBetGem.transform.localPosition = new Vector3(-2.186f + RouletteFont40.GetTextWidth(currentBet.ToString("N0")), 0.289f, 0f);
        RouletteRedGem.transform.localPosition = new Vector3(-1.582511f + RouletteFont30.GetTextWidth(currentBetRed.ToString("N0")) / 2, -0.7649994f, 0f);
        RouletteGreenGem.transform.localPosition = new Vector3(0.1074886f + RouletteFont30.GetTextWidth(currentBetGreen.ToString("N0")) / 2, -0.7649994f, 0f);
        RouletteBlackGem.transform.localPosition = new Vector3(1.801489f + RouletteFont30.GetTextWidth(currentBetBlack.ToString("N0")) / 2, -0.7649994f, 0f);

        // All five icons are switched on here on every refresh.
        RouletteBalanceGem.gameObject.SetActive(true);
        RouletteBetGem.gameObject.SetActive(true);
        RouletteRedGem.gameObject.SetActive(true);
        RouletteGreenGem.gameObject.SetActive(true);
        RouletteBlackGem.gameObject.SetActive(true);

    }

    /// <summary>
    /// Moves gems for the settled spin: all locked stakes are taken off, then the winning colour
    /// pays 14 times its stake for 0, or 2 times for 1 to 7 (red) or 8 to 14 (black). For example,
    /// 100 on red and 10 on green with result 3 gives -110 + 200, a net of +90. This must run
    /// before RouletteFinish, because that method clears the locked bets.
    /// </summary>
    private void RoulettePreFinish(int number)
    {
        p_currentGem -= lockedBetRed + lockedBetGreen + lockedBetBlack;
        if (number == 0)
            p_currentGem += lockedBetGreen * 14;
        if (number >= 1 && number <= 7)
            p_currentGem += lockedBetRed * 2;
        if (number >= 8 && number <= 14)
            p_currentGem += lockedBetBlack * 2;
        // The new balance is saved right away, apart from the later save in RouletteFinish.
        saveScript.GetComponent<saveData>().Save();
    }

    /// <summary>
    /// Builds the outcome of a spin that RoulettePreFinish has already paid out. It counts the
    /// spin, records the number in the history, works out the same net amount from the locked bets
    /// for XP, stats, sounds and the result panel, then refreshes the roulette screen and saves.
    /// </summary>
    private void RouletteFinish(int number)
    {

        
        adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();

        //Stats
        s_totalRoulette++;
        //=============

        Vector3 wheelPosition = RouletteWheel.transform.localPosition;
        // Shifts the wheel along x by a fixed amount and pins its y, so it sits in a set place for
        // the next spin.
        RouletteWheel.transform.localPosition = new Vector3(wheelPosition.x + 28.8449f, 3.773f, 0f);

        RouletteLastBetList.Insert(0, number);


        int winPercent = 0;

        int moneyWon = 0;
        
            // This repeats the arithmetic in RoulettePreFinish but only for display. p_currentGem
            // is not changed again here.
            moneyWon -= lockedBetRed + lockedBetGreen + lockedBetBlack;
            if (number == 0)
                moneyWon += lockedBetGreen * 14;
            if (number >= 1 && number <= 7)
                moneyWon += lockedBetRed * 2;
            if (number >= 8 && number <= 14)
                moneyWon += lockedBetBlack * 2;
        // The locked stakes are cleared once they are counted, so calling this a second time would
        // show a net of 0.
        lockedBetRed = 0;
        lockedBetGreen = 0;
        lockedBetBlack = 0;

        // After the payout, pending bets the balance can no longer cover are reset, and the bet
        // size is capped at the new balance.
        if (p_currentGem < currentBetRed + currentBetGreen + currentBetBlack)
        {
            currentBetRed = 0;
            currentBetGreen = 0;
            currentBetBlack = 0;
        }
        if (p_currentGem < currentBet)
            currentBet = p_currentGem;

        rouletteSpinning = false;
        if (moneyWon < 0)
        {
            lose1.Play();

            // Loss XP is the loss divided by 66, rounded up and capped at 15. A loss of 100 gives
            // (100+65)/66 = 2 XP, and any loss of 925 or more gives 15.
            int xp = (Mathf.Abs(moneyWon) + 65) / 66;
            if (xp > 15)
                xp = 15;
            AddXP(xp);

            //Stats
            s_totalRoulettelost -= moneyWon;
            //==========

            rouletteResultState = 1;
            // On a loss the panel starts in place, slides down to y -2.08, and the overlay fades
            // from opaque to clear over one second.
            RouletteResultText.text = "<color=#C11B1BFF>You lose!</color>\n";
            RouletteResultNumber.text = moneyWon.ToString("N0");
            RouletteResultGem.transform.localPosition = new Vector3(-0.032f + RouletteFont40.GetTextWidth(moneyWon.ToString("N0")), -0.2589986f, 0f);
            RouletteResult.gameObject.SetActive(true);

            RouletteResultFade.color = new Color32(31, 38, 45, 255);
            RouletteResultFade.gameObject.SetActive(true);
            RouletteResult.transform.localPosition = new Vector3(0f, -1.547f, 0f);
            RouletteResult.transform.localRotation = Quaternion.Euler(0, 0, 0);
            RouletteResultFade.gameObject.SetActive(true);
            RouletteResultFade.DOColor(new Color32(31, 38, 45, 0), 1f).SetEase(Ease.OutCubic);
            RouletteResult.transform.DOLocalMoveY(-2.08f, 1f).SetEase(Ease.OutCubic);
        }
        else
        {
            //Stats
            s_totalRouletteearn += moneyWon;
            //=========

            int xp = (Mathf.Abs(moneyWon) + 32) / 33;
            if (xp > 15)
                xp = 15;
            AddXP(xp);
            // Each higher band plays a bigger unbox sound, and from 200 upward a brag sound is
            // added.
            if (moneyWon < 50)
                unbox2.GetComponent<AudioSource>().Play();
            else if (moneyWon < 200)
                unbox3.GetComponent<AudioSource>().Play();
            else if (moneyWon < 500)
            {
                unbox4.GetComponent<AudioSource>().Play();
                PlayBragSound();
            }
            else if (moneyWon < 1500)
            {
                unbox5.GetComponent<AudioSource>().Play();
                PlayBragSound();
            }
            else
            {
                unbox6.GetComponent<AudioSource>().Play();
                PlayBragSound();
            }
            // Sets the particle emission rate: 1 plus one per 50 gems won, capped at 60. A gain of
            // 500 gives 11.
            winPercent = 1 + moneyWon / 50;
            if (winPercent > 60)
                winPercent = 60;
            rouletteResultState = 2;
            RouletteResultText.text = "<color=#4FB82AFF>You win!</color>\n";
            RouletteResultNumber.text = "+" + moneyWon.ToString("N0");
            RouletteResultGem.transform.localPosition = new Vector3(-0.032f + RouletteFont40.GetTextWidth("+" + moneyWon.ToString("N0")), -0.2589986f, 0f);
            Debug.Log(RouletteFont40.GetTextWidth("+" + moneyWon));
            RouletteResult.gameObject.SetActive(true);

            RouletteResultFade.color = new Color32(31, 38, 45, 255);
            // The win panel starts to the left and turned 120 degrees, then moves to x 0 and turns
            // upright over one second while the overlay fades.
            RouletteResult.transform.localPosition = new Vector3(-1.67f, -2.08f, 0f);
            RouletteResult.transform.localRotation = Quaternion.Euler(0, 0, 120);
            RouletteResultFade.gameObject.SetActive(true);
            RouletteResultFade.DOColor(new Color32(31, 38, 45, 0), 1f).SetEase(Ease.OutCubic);
            RouletteResult.transform.DOLocalMoveX(0f, 1f).SetEase(Ease.OutCubic);
            RouletteResult.transform.DOLocalRotate(new Vector3(0, 0, 0), 1f).SetEase(Ease.OutCubic);

            RouletteFlyingGemsEmission.rate = new ParticleSystem.MinMaxCurve(winPercent);
            RouletteFlyingGems.gameObject.SetActive(true);
            int tick = 0;
            // This tween only counts a throwaway integer for six seconds. It is used as a timer
            // whose completion hides the flying gems again.
            DOTween.To(() => tick, x => tick = x, tick + 1, 6f).OnComplete(() => { RouletteFlyingGems.gameObject.SetActive(false); });

        }
        // The refresh runs after rouletteSpinning is cleared, so the buttons and menu are enabled
        // again.
        RouletteRefresh();
        saveScript.GetComponent<saveData>().Save();
    }

	/*
	 * Shop Functions
	 */

    private void ShowBuyConfirm(int id, int quality)
    {
        // A price of zero or less for this wear means the item cannot be bought, and the method
        // returns without sound or message.
        if (pricez.PricesDatabase[id].p_price[quality] <= 0)
            return;
        // The gem price is the listed price times 16, cut to an integer, with a floor of 50. For
        // example, 2.5 gives 40, which is raised to 50, and 10.3 gives 164.
        int price = (int)(pricez.PricesDatabase[id].p_price[quality] * 16);
        if (price < 50)
            price = 50;
        // If the balance is too low, a refusal sound plays and the balance turns red for half a
        // second. The previous timer is killed without completing, so its reset cannot fire early,
        // and a new dummy tween restores white when it ends.
        if (p_currentGem < price)
        {
            no1.Play();
            ShopBuySkinBalanceNumber.color = new Color32(255, 0, 0, 255);
            int tick = 0;
            changeColorTween.Kill(false);
            changeColorTween = DOTween.To(() => tick, x => tick = x, tick + 1, 0.5f).OnComplete(() => { ShopBuySkinBalanceNumber.color = new Color32(255, 255, 255, 255); });
            return;
        }
        bclick1.Play();
        // The choice is only recorded here and the dialog opened. No gems are taken off in this
        // method.
        currentShopBuySkin = id;
        currentShopBuyQuality = quality;
        BuyConfirmText.text = "Are you sure you want to buy:\n";
        // StatTrak qualities 5 to 9 get the prefix and reuse the wear labels of 0 to 4 in the same
        // order.
        if (quality >= 5)
            BuyConfirmText.text += "Stattrak™ ";
        BuyConfirmText.text += itemz.WeaponsDatabase[id].name;
        if (quality == 0)
            BuyConfirmText.text += " (BS)";
        else if (quality == 1)
            BuyConfirmText.text += " (WW)";
        else if (quality == 2)
            BuyConfirmText.text += " (FT)";
        else if (quality == 3)
            BuyConfirmText.text += " (MW)";
        else if (quality == 4)
            BuyConfirmText.text += " (FN)";
        if (quality == 5)
            BuyConfirmText.text += " (BS)";
        else if (quality == 6)
            BuyConfirmText.text += " (WW)";
        else if (quality == 7)
            BuyConfirmText.text += " (FT)";
        else if (quality == 8)
            BuyConfirmText.text += " (MW)";
        else if (quality == 9)
            BuyConfirmText.text += " (FN)";
        BuyConfirmText.text += "\nfor " + price.ToString("N0");
        // The gem icon is placed after half the width of the price line, so it follows prices of
        // any length.
        BuyConfirmTextGem.transform.localPosition = new Vector3(0.115932f + (RouletteFont30.GetTextWidth("\nfor " + price.ToString("N0")) / 2), 0.282f, 0f);
        BuyConfirmBalanceNumber.text = p_currentGem.ToString("N0");
        BuyConfirmPriceNumber.text = "-" + price.ToString("N0");
        // Shows the balance after the purchase. It cannot go negative, because the earlier check
        // returned when the balance was below the price.
        BuyConfirmNewBalanceNumber.text = (p_currentGem - price).ToString("N0");
        BuyConfirm.SetActive(true);
        
    }

    /// <summary>
    /// Shows the balance and fills the skin tiles with one page of twelve items. The last page
    /// index is (Count-1)/12, so 30 items give pages 0 to 2 and the last page holds items 24 to 29.
    /// With an empty list, integer division gives 0, both arrows hide and every tile hides.
    /// </summary>
    private void RefreshShopSkin()
    {
        ShopSkinBalanceNumber.text = p_currentGem.ToString("N0");
        ShopSkinBalanceGem.transform.localPosition = new Vector3(0.053466f + (RouletteFont30.GetTextWidth(p_currentGem.ToString("N0")) / 2), -3.005f, 0f);

        // The start index is taken from the page value as it stands before the clamping below.
        int startint = ShopSkinPage * 12;
        if (ShopSkinPage < 0)
            ShopSkinPage = 0;
        if (ShopSkinPage > (ShopItemList.Count() - 1) / 12)
            ShopSkinPage = (ShopItemList.Count() - 1) / 12;
        // The left arrow hides on the first page and the right arrow hides on the last page, so
        // with one page neither shows.
        if (ShopSkinPage == 0)
            ChangeShopPageLeft.SetActive(false);
        else
            ChangeShopPageLeft.SetActive(true);
        if (ShopSkinPage == (ShopItemList.Count() - 1) / 12)
            ChangeShopPageRight.SetActive(false);
        else
            ChangeShopPageRight.SetActive(true);
        // Tiles are filled in child order. Each visible tile is renamed to its item id, which ties
        // the tile to that item, and tiles past the end of the list are hidden.
        foreach (Transform child in ShopSkinTiles.transform)
        {
            if (startint < ShopItemList.Count())
            {
                child.gameObject.name = ShopItemList[startint].ToString();
                setItemIcon(child.gameObject, ShopItemList[startint]);
                child.gameObject.SetActive(true);
            }
            else
                child.gameObject.SetActive(false);
            startint++;
        }

    }
}
