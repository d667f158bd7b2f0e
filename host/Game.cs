// The start: does Unity's part and no more. It builds the scene objects the scripts reach (one object per serialized
// field, the tappable objects, the tile containers), puts each part under the panel or screen that the scripts show and
// hide for it, attaches the components, fills the scripts' fields, loads the scene and runs frames of virtual time
// driven by typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds the scene that Build creates and loads. Run, Tap and Show then drive and read that scene
/// one typed command at a time.
/// </summary>
public class Game
{
    /// <summary>
    /// One frame of virtual time. Frames advances the engine by this much per step, and wait uses
    /// it to turn seconds into a frame count.
    /// </summary>
    public const float FrameTime = 1f / 30f;
    public GameObject mainCamera;
    public touchHandler handler;
    public JackpotScript jackpot;
    public CoinflipScript coinflip;
    /// <summary>
    /// Every object made by Obj or Part, keyed by name after alias mapping. Part writes its entry
    /// unconditionally, so a later part with a name already used replaces the earlier one here,
    /// while both objects stay in the scene.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Counts plain objects so that Obj can give each its own cell on a grid 40 cells wide, 100
    /// units apart, starting at (1000, 1000); slot 41, for instance, lands at (1100, 1100). Keeping
    /// the boxes apart stops one object from catching a tap meant for another.
    /// </summary>
    int slot;

    // Two fields that stand for one object.
    static readonly Dictionary<string, string> alias = new Dictionary<string, string> {
        { "mainCamera", "Main Camera" }, { "cameraa", "Main Camera" }, { "namesdata", "namez" },
        { "HeaderPointer", "headerPointer" }, { "keyicon", "selectCaseKeyIcon" }, { "caseicon", "selectCaseCaseIcon" },
        // the filter dropdowns, whose entries are the tap names FilterQuality1..8
        { "FilterQuality", "FilterDropdown0" }, { "FilterQuality1", "FilterDropdown1" }, { "FilterQuality2", "FilterDropdown2" } };
    /// <summary>
    /// Names that Obj gives an AudioSource, along with every name that starts with bragsound.
    /// </summary>
    static readonly string[] sounds = { "bclick", "beep", "lose", "coin", "swoosh", "no", "sell", "brollover", "crateopen", "cratescroll", "crateselect", "pagescroll", "unbox1", "unbox2", "unbox3", "unbox4", "unbox5", "unbox6" };
    // Gray overlays and the buttons they cover.
    static readonly Dictionary<string, string[]> overlays = new Dictionary<string, string[]> {
        { "cWinScreen", new[] { "cButtonLeft", "cButtonRight" } },
        { "cButtonLeftGray", new[] { "cButtonLeft" } }, { "cButtonRightGray", new[] { "cButtonRight" } },
        { "startButtonGray", new[] { "startButton" } }, { "JackpotButtonRightGray", new[] { "JackpotButtonRight" } },
        { "CoinflipButtonRightGray", new[] { "CoinflipButtonRight" } }, { "InvSellGray", new[] { "InvSellButton" } },
        { "RouletteSpinGray", new[] { "RouletteSpinButton" } }, { "RouletteBackGray", new[] { "RouletteBackButton" } },
        { "RouletteBetGray", new[] { "RouletteRedButton", "RouletteGreenButton", "RouletteBlackButton" } } };
    // The panels and screens that the scripts show and hide, each with the parts that sit on it only.
    static readonly Dictionary<string, string> panels = new Dictionary<string, string> {
        { "selectCase", "selectCaseCaseIcon selectCaseKeyIcon selectCaseIconHighlight" },
        { "HeaderMain", "CasesText InventoryText ContractsText JackpotText headerPointer" },
        { "HeaderProfile", "homeIcon OptionsText RanksText StatsText OptionsPointer" },
        { "Page2", "PlayerAvatar PlayerName RankIcon RankText XPText XPBar InventoryTiles FadeLeft FadeRight InventoryInfoText InvValue InvBalanceText PageText ItemsText FilterQualityMain FilterQualityMain1 FilterQualityMain2 FilterDropdown0 FilterDropdown1 FilterDropdown2 InventoryDetails" },
        { "InventoryDetails", "InvSellButton InvSellGray InvRemoveButton invX InvSellCantSell InvSellGem InvSellNumber InvSellText ItemName ItemPicture ItemStripe QualityText TypeText PriceText CaseName" },
        { "Page4", "ProfilePage RanksPage StatsPage" },
        { "ProfilePage", "ChangeNickname ChangeNicknameTip NameChangeStripe NamechangeConfirm AvatarTiles ChangeAvatarLeft ChangeAvatarRight" },
        { "StatsPage", "StatsButton StatsMain" },
        { "StatsMain", "LabelCases LabelSkins LabelGambling Stats CasesTab SkinsTab GamblingTab" },
        { "CasesTab", string.Join(" ", Enumerable.Range(0, 36).Select(i => "t_CasesText" + i)) },
        { "SkinsTab", string.Join(" ", Enumerable.Range(0, 18).Select(i => "t_SkinsText" + i)) },
        { "GamblingTab", string.Join(" ", Enumerable.Range(0, 18).Select(i => "t_GamblingText" + i)) },
        { "ContractMenu", "menu0 menu1 menu2 menu3 menu4 menu5 menu6 menu7 menu8" },
        { "ContractInventory", "ContractFadeLeft ContractFadeRight ConInvInfoText" },
        { "ContractTiles", "cButtonLeft cButtonLeftGray cButtonRight cButtonRightGray ContractsInfoText cWinScreen" },
        { "cWinScreen", "ContractMiddle" },
        { "GamblingMenu", "JackpotButton CoinflipButton RouletteButton ShopButton" },
        { "Jackpot", "JackpotBox JackpotStar JackpotSelect JackpotStarting JackpotRunning JackpotEnded JackpotCoinflip" },
        { "JackpotBox", "JackpotButtonPanel JackpotItemList JackpotBackgroundCollider" },
        { "JackpotSelect", "JackpotContractInventory JackpotTiles JackpotButtonLeft JackpotButtonLeftGray JackpotButtonRight JackpotButtonRightGray JackpotFadeLeft JackpotFadeRight JackpotInvInfoText JackpotInfoText" },
        { "JackpotEnded", "JackpotConfirmButton" },
        { "JackpotCoinflip", "CoinflipJackpotBackButton PlayRouletteButton" },
        { "Coinflip", "CoinflipOffers c_JoinButton0 c_JoinButton1 c_JoinButton2 c_JoinButton3 c_JoinButton4 c_JoinButton5 CoinflipCreateButton JackpotCoinflipButton co_Confirm co_CSelect CoinflipMain" },
        { "co_Confirm", "CoinflipOfferJoinButton CoinflipOfferLeaveButton" },
        { "co_CSelect", "CoinflipContractInventory CoinflipTiles CoinflipButtonLeft CoinflipButtonRight CoinflipButtonRightGray CoinflipFadeLeft CoinflipFadeRight CoinflipInvInfoText CoinflipTotalText" },
        { "CoinflipMain", "CoinflipSideSelect CoinflipMainGame CoinflipMainDetails" },
        { "CoinflipSideSelect", "CoinCTIcon CoinTIcon CoinCTIconHighlight CoinTIconHighlight CoinflipSideAcceptButton CoinflipSideLeaveButton" },
        { "CoinflipMainGame", "CoinflipMainCT CoinflipMainT CoinflipTriggerCT CoinflipTriggerT CoinflipMainStartBox CoinflipMainStarted CoinflipMainResult CoinflipMainConfirmButton CoinflipMainLeaveButton" },
        { "CoinflipMainStartBox", "CoinflipMainStartButton" },
        { "CoinflipMainStarted", "CoinflipCoinCT CoinflipCoinT" },
        { "CoinflipMainDetails", "CoinflipMainDetailsButton" },
        { "RouletteMain", "RouletteBet RouletteSpinButton RouletteSpinGray Roulette10 Roulette100 Roulette1000 Roulette1/2 Roulettex2 RouletteMax RouletteClear RouletteRedButton RouletteGreenButton RouletteBlackButton RouletteBetGray RouletteBackButton RouletteBackGray" },
        { "ShopMenu", "WeaponsLabel KnivesLabel WeaponShop KnivesShop ShopBlock ShopBlockLevel ShopCasinoBack" },
        { "ShopSkin", "ShopSkinTiles ChangeShopPageLeft ChangeShopPageRight ShopBackButton" },
        { "ShopBuy", "ShopBuyQuality ShopBuyBackButton BuyConfirm" },
        { "BuyConfirm", "BuyConfirmYes BuyConfirmNo" } };
    /// <summary>
    /// The child names that Tiles puts under each item tile; all are untappable and sit at the
    /// tile's own place.
    /// </summary>
    static readonly string[] tileParts = { "itemName", "itemNameShadow", "itemSkin", "itemSkinShadow", "itemQuality", "itemPrice", "itemPriceShadow", "itemPic", "itemRarity" };
    // Objects that only sit inside the case chooser overlay.
    static readonly string[] chooser = Enumerable.Range(1, 22).Select(i => "case" + i).Concat(Enumerable.Range(1, 4).Select(i => "spec" + i))
        .Concat(Enumerable.Range(1, 7).Select(i => "souvenir" + i)).Concat(new[] { "fadeX" }).ToArray();
    // Names that Update compares and that no field holds.
    const string TapNames = "ChangeAvatarLeft ChangeAvatarRight RouletteBet RouletteSpinButton Roulette10 Roulette100 Roulette1000 Roulette1/2 Roulettex2 RouletteMax RouletteClear RouletteRedButton RouletteGreenButton RouletteBlackButton PlayerAvatar NamechangeConfirm homeIcon OptionsText NameChangeStripe RanksText StatsButton StatsText LabelCases LabelSkins LabelGambling Stats InvSellButton InvRemoveButton FadeLeft InventoryDetails invX JackpotConfirmButton CoinflipTriggerCT CoinflipTriggerT CoinflipMainDetailsButton c_JoinButton0 c_JoinButton1 c_JoinButton2 c_JoinButton3 c_JoinButton4 c_JoinButton5 CoinflipOfferLeaveButton PlayRouletteButton CoinflipOfferJoinButton CoinflipCreateButton CoinflipButtonLeft CoinflipButtonRight CoinCTIcon CoinTIcon CoinflipSideLeaveButton CoinflipMainLeaveButton CoinflipMainConfirmButton CoinflipSideAcceptButton CoinflipMainStartButton selectCaseKeyIcon menu0 menu1 menu2 menu3 menu4 menu5 menu6 menu7 menu8 FadeRight ContractFadeLeft ContractFadeRight JackpotFadeLeft JackpotFadeRight CoinflipFadeLeft CoinflipFadeRight cButtonLeft JackpotButtonLeft ContractMiddle cButtonRight JackpotButtonRight CasesText InventoryText ContractsText JackpotButton CoinflipButton RouletteButton ShopButton CoinflipJackpotBackButton JackpotCoinflipButton RouletteBackButton JackpotText ChangeShopPageLeft ChangeShopPageRight WeaponsLabel KnivesLabel BuyConfirmYes BuyConfirmNo shopcase1 shopcase2 shopcase3 shopcase4 shopcase5 shopcase6 shopcase7 shopcase8 shopcase9 shopcase10 shopcase11 shopcase12 shopcase13 shopcase14 shopcase15 shopcase16 shopcase17 shopcase18 shopcase19 shopcase20 shopcase21 shopcase22 shopsouvenir1 shopsouvenir2 shopsouvenir3 shopsouvenir4 shopsouvenir5 shopsouvenir6 shopsouvenir7 shopspec1 shopspec2 shopspec3 shopspec4 knifeshop1 knifeshop2 knifeshop3 knifeshop4 knifeshop5 knifeshop6 knifeshop7 knifeshop8 knifeshop9 knifeshop10 ShopBuyBackButton ShopBackButton ShopCasinoBack selectCaseCaseIcon fade JackpotBackgroundCollider startButton FilterQualityMain FilterQualityMain1 FilterQualityMain2 FilterQuality1 FilterQuality2 FilterQuality3 FilterQuality4 FilterQuality5 FilterQuality6 FilterQuality7 FilterQuality8";

    /// <summary>
    /// Walks up from the executable's folder, parent by parent, and returns the first folder that
    /// holds src/Assets/Resources.
    /// </summary>
    public static string RepositoryFolder()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets", "Resources")))
                return d.FullName;
        // Reached only after the filesystem root has been checked without a match.
        throw new DirectoryNotFoundException("src/Assets/Resources not found above " + AppContext.BaseDirectory);
    }

    /// <summary>
    /// Builds a fresh game in a fixed order. Engine state is reset and the random generator seeded,
    /// so a given seed repeats its run. The save folder is made and set as persistentDataPath
    /// before Create adds saveData, whose Load reads playerInfo.dat from there.
    /// </summary>
    public static Game Build(string saveFolder, int seed)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(seed);
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        Resources.root = Path.Combine(RepositoryFolder(), "src", "Assets", "Resources");
        Game game = new Game();
        game.Create();
        // Create has already filled every script field and parented every part by the time the
        // scene is loaded.
        Engine.Load();
        // So the first command meets a scene that has already run one frame.
        game.Frames(1);
        return game;
    }

    /// <summary>
    /// Builds the scene in steps whose order matters. First come components, then nested parts,
    /// tiles and strips, then Fill, which resolves some array slots by Find and so needs those
    /// parts present and active. Next come plain objects for tap names nobody made yet, overlay
    /// placement and parenting under panels. The hiding comes last, because Find sees only active
    /// objects and every earlier lookup would miss a hidden one.
    /// </summary>
    void Create()
    {
        // The data scripts first: Unity does not order Start, this scene does.
        Obj("pricedata").AddComponent<prices>();
        Obj("itemdata").AddComponent<itemsDatabase2>();
        Obj("namez").AddComponent<names>();
        Obj("saveScript").AddComponent<saveData>();
        mainCamera = Obj("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>();
        // touchHandler sits on the camera object because saveData reaches it through its own
        // mainCamera field, which Fill points at this same object through the alias.
        handler = mainCamera.AddComponent<touchHandler>();
        // Jackpot is also a panel name, so the object carrying JackpotScript is the one that parts
        // get parented under and that starts hidden.
        jackpot = Obj("Jackpot").AddComponent<JackpotScript>();
        coinflip = Obj("coinflipScript").AddComponent<CoinflipScript>();
        Obj("adsHandler").AddComponent<AdmobAdManager>();
        Obj("fade").AddComponent<CaseScreenFade>();
        // Each chooser name becomes a tappable child of fade at x = 2 × its index + 2 and z = -1.
        // case1 sits at x 2, and fadeX, the 34th name, sits at x 68.
        foreach (string name in chooser)
            Part(Obj("fade"), name, new Vector3(2 * Array.IndexOf(chooser, name) + 2, 0, -1), true);

        // Each call makes count tappable tiles under the container, named after it, each tagged
        // with the given tag. InventoryTiles gets InventoryTilesTile0 to InventoryTilesTile11.
        Tiles("InventoryTiles", "invTile", 12, tileParts);
        Tiles("ContractInventory", "conTile", 9, tileParts);
        Tiles("ContractTiles", "con2Tile", 10, tileParts);
        Tiles("JackpotContractInventory", "jackTile", 9, tileParts);
        Tiles("JackpotTiles", "jack2Tile", 10, tileParts);
        Tiles("ShopSkinTiles", "shopTile", 12, tileParts);
        Tiles("AvatarTiles", "avtrTile", 15, "AvatarHighlight");
        Tiles("possibledrops", "Untagged", 20, "itemPic", "itemName", "itemSkin", "itemRarity");
        // A count of 0 makes no tiles; the parts go straight under the container instead.
        Tiles("selectCaseCaseIcon", null, 0, "itemPic", "itemName", "itemSkin", "itemRarity");
        Tiles("selectCaseKeyIcon", null, 0, "itemPic", "itemName", "itemSkin", "itemRarity");
        Tiles("winScreen", null, 0, "winPic", "winFooter", "winWorn", "winScreenHeader");
        // Tile 24 of 27 lands under the marker when dropStrip reaches x = -29.47, and tile 56 of
        // 59 does so when JackpotDropStrip reaches x = -67.
        Strip("dropStrip", 27, 24, -29.47f);
        Strip("JackpotDropStrip", 59, 56, -67f);
        // Entry i is named quality4 down to quality0 for i from 0 to 4, then quality9 down to
        // quality5 for i from 5 to 9. Element uses the same formula, so slot i of
        // ShopBuyQualityList gets this very object.
        for (int i = 0; i < 10; i++)
            Part(Obj("ShopBuyQuality"), "quality" + (i < 5 ? 4 - i : 14 - i), new Vector3(2 * i, 0, 0), true, "QualityName", "QualityPrice");
        // Sixteen untappable rows, stacked one unit apart downward; Element hands them to
        // JackpotItems by index.
        for (int i = 0; i < 16; i++)
            Part(Obj("JackpotItemList"), "JackpotItem" + i, new Vector3(0, -i, 0), false, "Border", "Rarity", "Skin", "Price");
        string[] buttons = { "JackpotAddButton", "JackpotStartButton", "JackpotDiffButton" };
        // Each button slot is an untappable holder with a tappable child of the button's own name
        // at the same place, so a tap lands on the child.
        for (int i = 0; i < 3; i++)
        {
            GameObject button = Part(Obj("JackpotButtonPanel"), "JackpotButton" + i, new Vector3(4 * i, 0, 0), false, "Text");
            Part(button, buttons[i], Vector3.zero, true);
        }
        // The shop lists, with the cool-down block over both and the level block over the knives.
        string[] shopLists = TapNames.Split(' ').Where(n => n.StartsWith("shopcase") || n.StartsWith("shopsouvenir") || n.StartsWith("shopspec")).ToArray();
        // shopLists keeps TapNames order: shopcase1 to 22, then shopsouvenir1 to 7, then shopspec1
        // to 4. That makes 33 items at x 2 to 66 under WeaponShop.
        for (int i = 0; i < shopLists.Length; i++)
            Part(Obj("WeaponShop"), shopLists[i], new Vector3(2 * (i + 1), 0, 0), true);
        Obj("KnivesShop").transform.position = Obj("WeaponShop").transform.position + new Vector3(70, 0, 0);
        for (int i = 1; i <= 10; i++)
            Part(Obj("KnivesShop"), "knifeshop" + i, new Vector3(2 * i, 0, 0), true);
        // ShopBlock is centred 46 right of WeaponShop, 94 wide and two units nearer the camera. It
        // spans relative x -1 to 93, which lies over the weapon items at 2 to 66 and the knives at
        // 72 to 90.
        Obj("ShopBlock").transform.position = Obj("WeaponShop").transform.position + new Vector3(46, 0, -2);
        Obj("ShopBlock").GetComponent<BoxCollider2D>().size = new Vector2(94, 1);
        // ShopBlockLevel spans KnivesShop x 0 to 22, so it lies over the ten knives at 2 to 20 but
        // not over the weapon items.
        Obj("ShopBlockLevel").transform.position = Obj("KnivesShop").transform.position + new Vector3(11, 0, -2);
        Obj("ShopBlockLevel").GetComponent<BoxCollider2D>().size = new Vector2(22, 1);
        string[] player = { "playerName", "playerAvatar", "playerSkins", "playerValue", "playerChance" };
        // Six offers stacked two units apart; each holds the first four player parts, leaving out
        // playerChance.
        for (int i = 0; i < 6; i++)
            Part(Obj("CoinflipOffers"), "c_Offer" + i, new Vector3(0, -2 * i, 0), false, player.Take(4).ToArray());
        Tiles("CoinflipContractInventory", "coinTile", 9, tileParts);
        Tiles("CoinflipTiles", "coin2Tile", 10, tileParts);
        // These four panels take all five player parts directly, with no tiles.
        foreach (string panel in new[] { "co_Confirm", "CoinflipMainDetails", "CoinflipMainCT", "CoinflipMainT" })
            Tiles(panel, null, 0, player);
        // co_Confirm and CoinflipMainDetails also get ten tappable tiles tagged coin3Tile.
        foreach (string panel in new[] { "co_Confirm", "CoinflipMainDetails" })
            Tiles(panel, "coin3Tile", 10, tileParts);
        // The three filter dropdowns hold their entries FilterQuality1..3 (Special) or 1..8 (Type, Rarity).
        for (int d = 0; d < 3; d++)
            for (int e = 1; e <= (d == 0 ? 3 : 8); e++)
                Part(Obj("FilterDropdown" + d), "FilterQuality" + e, new Vector3(0, -2 * e, -1), true);
        // bragsounds is filled here by hand, because Fill fills only single fields and arrays.
        // Each bragsound gets an AudioSource from Obj.
        for (int i = 0; i < 19; i++)
            handler.bragsounds.Add(Obj("bragsound" + i));

        // Fill runs after all parts exist, so the arrays that Element resolves by Find receive the
        // parts built above instead of null.
        Fill(handler);
        Fill(jackpot);
        Fill(coinflip);
        Fill(Obj("saveScript").GetComponent<saveData>());
        // Names that the scripts compare but no field holds get a plain object, unless an active
        // one of that name already exists, such as a part made above. Find is used instead of Obj,
        // so FilterQuality1, a dropdown entry, is not sent by the alias to FilterDropdown1.
        foreach (string name in TapNames.Split(' '))
            if (Find(name) == null)
                Obj(name);
        // Only overlays that some earlier step created are placed. The covered buttons are laid
        // out two units apart from the first one, and the overlay is centred over them. For
        // RouletteBetGray, the green and black buttons move to first + 2 and first + 4, and the
        // overlay sits at first.x + 2, five units wide.
        foreach (var overlay in overlays.Where(o => objects.ContainsKey(o.Key)))
        {
            GameObject gray = objects[overlay.Key];
            Vector3 first = Obj(overlay.Value[0]).transform.position;
            for (int k = 1; k < overlay.Value.Length; k++)
                Obj(overlay.Value[k]).transform.position = first + new Vector3(2 * k, 0, 0);
            // Gray overlays sit at z -1; cWinScreen, whose name does not end in Gray, sits further
            // forward at z -2.
            gray.transform.position = new Vector3(first.x + overlay.Value.Length - 1, first.y, overlay.Key.EndsWith("Gray") ? -1 : -2);
            gray.GetComponent<BoxCollider2D>().size = new Vector2(2 * overlay.Value.Length - 1, 1);
            // Only the Gray overlays get a ButtonFader, which shows or hides them over their
            // buttons.
            if (overlay.Key.EndsWith("Gray") && gray.GetComponent<ButtonFader>() == null)
                gray.AddComponent<ButtonFader>();
        }
        // Parenting makes each part follow its panel's SetActive, since Find and Show test
        // activeInHierarchy.
        foreach (var panel in panels)
            foreach (string part in panel.Value.Split(' '))
                Obj(part).transform.SetParent(Obj(panel.Key).transform);
        // What the game doesn't show at start.
        foreach (string hidden in new[] { "fade", "winScreen", "smallSeal", "bigSeal", "InventoryDetails", "BuyConfirm", "co_Confirm", "CoinflipMain", "cWinScreen", "csmallSeal", "cbigSeal",
            "Notification", "HeaderProfile", "Page2", "Page4", "RanksPage", "StatsPage", "ContractMenu", "ContractInventory", "ContractTiles", "GamblingMenu",
            "Jackpot", "JackpotSelect", "JackpotStarting", "JackpotRunning", "JackpotEnded", "Coinflip", "RouletteMain", "ShopMenu", "ShopSkin", "ShopBuy" })
            Obj(hidden).SetActive(false);
    }

    // A plain scene object: a sprite, a text and a box to tap, each at its own place.
    GameObject Obj(string name)
    {
        string key;
        // Aliases are resolved first, so fields such as mainCamera and cameraa both receive Main
        // Camera. Part and Find do not use aliases.
        if (alias.TryGetValue(name, out key))
            name = key;
        GameObject g;
        // A name that was already made returns that object, so repeated calls share one object.
        if (objects.TryGetValue(name, out g))
            return g;
        g = new GameObject(name);
        objects[name] = g;
        g.transform.position = new Vector3(1000 + 100 * (slot % 40), 1000 + 100 * (slot / 40), 0);
        slot++;
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<TextMesh>();
        g.AddComponent<BoxCollider2D>();
        if (sounds.Contains(name) || name.StartsWith("bragsound"))
            g.AddComponent<AudioSource>();
        return g;
    }

    /// <summary>
    /// Always makes a new object, even when the name exists, and replaces the dictionary entry. The
    /// object sits at local inside parent and gets a box only when tappable. Each entry in parts
    /// becomes an untappable child at its own place.
    /// </summary>
    GameObject Part(GameObject parent, string name, Vector3 local, bool tappable, params string[] parts)
    {
        GameObject g = new GameObject(name);
        objects[name] = g;
        g.transform.SetParent(parent.transform);
        g.transform.localPosition = local;
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<TextMesh>();
        if (tappable)
            g.AddComponent<BoxCollider2D>();
        foreach (string part in parts)
            Part(g, part, Vector3.zero, false);
        return g;
    }

    void Tiles(string container, string tag, int count, params string[] parts)
    {
        GameObject c = Obj(container);
        if (count == 0)
            foreach (string part in parts)
                Part(c, part, Vector3.zero, false);
        // Tiles go two units apart starting at x 2, at z -1, which is one unit nearer the camera
        // than their container.
        for (int i = 0; i < count; i++)
            Part(c, container + "Tile" + i, new Vector3(2 * (i + 1), 0, -1), true, parts).tag = tag;
    }

    // A spin strip whose tile `winner` stops under the marker (x = 0) when the strip stops at x = `stop`.
    void Strip(string name, int count, int winner, float stop)
    {
        // The strip starts at x = -2.49. Each tile sits at -stop + (i - winner) × 1.742469213, so
        // tile winner is at local x = -stop and reaches world x 0 once the strip is at stop. For
        // dropStrip, tile 24 is at 29.47 and tile 25 at about 31.21.
        GameObject strip = Obj(name);
        strip.transform.position = new Vector3(-2.49f, 0, 0);
        for (int i = 0; i < count; i++)
            Part(strip, name + "Tile" + i, new Vector3(-stop + (i - winner) * 1.742469213f, 0, 0), true, "itemPic", "itemName", "itemNameShadow", "itemSkin", "itemRarity");
    }

    // Every serialized field (public, not NonSerialized) that holds a scene object gets one.
    void Fill(MonoBehaviour script)
    {
        // Only public instance fields are looked at, so private and static fields keep their
        // values.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.IsDefined(typeof(NonSerializedAttribute)))
                continue;
            object value = f.GetValue(script);
            // Single fields of type GameObject, or of a Component type other than Transform and
            // MonoBehaviour scripts, are filled only when null. They get the component found or
            // added on the object named after the field; for example, a SpriteRenderer field named
            // X gets the one on Obj("X").
            if (f.FieldType == typeof(GameObject) || (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Transform) && !typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)))
            {
                if (value == null)
                    f.SetValue(script, Holder(Obj(f.Name), f.FieldType));
            }
            else if (f.FieldType.IsArray && value != null && (f.FieldType.GetElementType() == typeof(GameObject) || typeof(Renderer).IsAssignableFrom(f.FieldType.GetElementType()) || f.FieldType.GetElementType() == typeof(TextMesh)))
            {
                // Arrays are filled only when already allocated, and only in their null slots; a
                // null array stays null.
                Array a = (Array)value;
                for (int i = 0; i < a.Length; i++)
                    if (a.GetValue(i) == null)
                        a.SetValue(Holder(Element(f.Name, i), f.FieldType.GetElementType()), i);
            }
        }
    }

    /// <summary>
    /// Three arrays map to parts built in Create. Any other array takes Obj of its name plus the
    /// index, so slot 3 of an array named X gets Obj("X3").
    /// </summary>
    GameObject Element(string array, int i)
    {
        if (array == "ShopBuyQualityList")
            return Find("quality" + (i < 5 ? 4 - i : 14 - i));
        if (array == "JackpotItems")
            return Find("JackpotItem" + i);
        if (array == "JackpotButtons")
            return Find("JackpotButton" + i);
        return Obj(array + i);
    }

    /// <summary>
    /// Returns the object itself for GameObject fields. Otherwise it returns the component of that
    /// type already on the object, adding one if missing. A SpriteRenderer or TextMesh field
    /// therefore gets the one that Obj or Part added, and an AudioSource is added wherever sounds
    /// did not list the name.
    /// </summary>
    static object Holder(GameObject g, Type type)
    {
        if (type == typeof(GameObject))
            return g;
        MethodInfo get = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type);
        return get.Invoke(g, null) ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
    }

    // An active object by name, or PARENT/NAME for a child of an active object.
    public static GameObject Find(string path)
    {
        // An active object whose box is enabled wins over a namesake without one, so a tappable
        // object is chosen before an untappable part of the same name. Failing that, any active
        // object of that name is returned.
        GameObject found = GameObject.all.FirstOrDefault(g => g.name == path && g.activeInHierarchy && g.GetComponent<BoxCollider2D>() != null && g.GetComponent<BoxCollider2D>().enabled)
            ?? GameObject.all.FirstOrDefault(g => g.name == path && g.activeInHierarchy);
        // A path is split only when no object carries the whole name, so Roulette1/2 is found as
        // one name. Only the first two pieces are used: PARENT is looked up the same way, then the
        // first active object named NAME below it is taken, counting the parent itself.
        string[] p = path.Split('/');
        if (found != null || p.Length == 1)
            return found;
        GameObject parent = Find(p[0]);
        if (parent == null)
            return null;
        return parent.GetComponentsInChildren<Transform>(false).Select(t => t.gameObject).FirstOrDefault(g => g.name == p[1]);
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            Engine.Frame(FrameTime);
    }

    /// <summary>
    /// The command is the text before the first space, and the argument is the rest. "wait 0.5"
    /// runs the ceiling of 0.5 / FrameTime frames, parsed with the invariant culture so that a dot
    /// always marks the decimals.
    /// </summary>
    public string Run(string line)
    {
        line = line.Trim();
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string arg = space < 0 ? "" : line.Substring(space + 1);
        switch (command)
        {
            case "tap": return Tap(arg);
            case "wait": Frames((int)Math.Ceiling(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture) / FrameTime)); return "";
            case "type":
                // type replaces the open keyboard's text and runs a frame so the script reads it.
                if (TouchScreenKeyboard.current == null) return "no keyboard is open\n";
                TouchScreenKeyboard.current.text = arg; Frames(1); return "";
            case "enter":
                if (TouchScreenKeyboard.current == null) return "no keyboard is open\n";
                // done is set and a frame is run before the keyboard is cleared, so the script
                // sees the finished input once. After that, type and enter report that no keyboard
                // is open until one opens again.
                TouchScreenKeyboard.current.done = true; Frames(1); TouchScreenKeyboard.current = null; return "";
            case "show": return Show(arg);
            // A blank line does nothing and prints nothing.
            case "": return "";
            default: return "unknown command: " + command + "\n";
        }
    }

    // A touch at the object's place, which goes through Update's raycast like a finger.
    public string Tap(string name)
    {
        // Targets the object that Find picks, which is the tappable one when namesakes exist.
        GameObject g = Find(name);
        if (g == null)
            return "not on screen: " + name + "\n";
        Camera cam = Camera.main;
        // The world point is turned into screen space and back, so the check casts at the same
        // point the touch will carry. A zero direction tests only that point.
        Vector3 screen = cam.WorldToScreenPoint(g.transform.position);
        RaycastHit2D hit = Physics2D.Raycast(cam.ScreenToWorldPoint(screen), Vector2.zero);
        // The touch is queued with phase Began, then one frame lets Update handle it.
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = screen });
        Frames(1);
        // The report comes from the raycast taken before the frame. It gives "nothing to tap" when
        // no box was hit, "covered by" when another object's box was hit, and an empty string when
        // the object itself was hit.
        if (!hit)
            return "nothing to tap at " + name + "\n";
        return hit.transform.gameObject == g ? "" : "covered by " + hit.transform.name + "\n";
    }

    // The texts of the active text meshes under an object.
    public static string Show(string name)
    {
        // Lists the object and its active descendants, one "name: text" line for each text mesh
        // with non-empty text. An object that is not active gives the not-on-screen message.
        GameObject g = Find(name);
        if (g == null)
            return "not on screen: " + name + "\n";
        StringBuilder s = new StringBuilder();
        foreach (TextMesh t in g.GetComponentsInChildren<TextMesh>(false))
            if (!string.IsNullOrEmpty(t.text))
                s.Append(t.name + ": " + t.text + "\n");
        return s.ToString();
    }
}
