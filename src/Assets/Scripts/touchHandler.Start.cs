/*
 * Sets up and refreshes several screens of the game: startup wiring, the shop buy panel,
 * computer-made coinflip offers, the player profile, the header menu and contract mode. Start runs
 * first. It caches components and loads every icon and rank sprite into dictSprites. It also
 * fetches the item and price databases (itemz, pricez). RefreshShopBuy and RefreshProfile look
 * sprites up by name, and RefreshShopBuy and c_CreateOffer read itemz and pricez, so those calls
 * are only valid after Start. The coinflip slots c_CflipPlayers and c_CflipWeapons are created in
 * Start and then filled slot by slot through c_CreateOffer.
 */
using System;
using System.Collections.Generic;  // Dictionaries are specified here
using System.Linq;
using DG.Tweening;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

using UnityEngine;

public partial class touchHandler : MonoBehaviour
{
    /// <summary>
    /// Fills the buy panel for weapon id in passes, and later passes overwrite earlier ones. First
    /// come the header fields and the ten row labels. Rows 0 to 4 are the normal wear levels and
    /// rows 5 to 9 are their Stattrak counterparts in the same order. Next come the per-row prices,
    /// then the rarity locks, then the banned-weapon lock. Because the last two passes rewrite the
    /// label text, the label pass must run again on every call to restore the names.
    /// </summary>
    void RefreshShopBuy(int id)
    {
        currentShopBuySkin = id;

        ShopBuySkinBalanceNumber.text = p_currentGem.ToString("N0");
        ShopBuyPicPic.sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
        ShopBuyPicStripe.color = RarityColors[itemz.WeaponsDatabase[id].quality];
        ShopBuyPicName.text = itemz.WeaponsDatabase[id].name;

        // A row's label is found by a child named exactly "QualityName". A row without such a
        // child keeps whatever text it showed before.
        foreach (Transform child in ShopBuyQualityList[0].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Battle-Scarred";
            }
        }
        foreach (Transform child in ShopBuyQualityList[1].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Well-Worn";
            }
        }
        foreach (Transform child in ShopBuyQualityList[2].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Field-Tested";
            }
        }
        foreach (Transform child in ShopBuyQualityList[3].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Minimal Wear";
            }
        }
        foreach (Transform child in ShopBuyQualityList[4].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Factory New";
            }
        }


        foreach (Transform child in ShopBuyQualityList[5].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Stattrak™ | Battle-Scarred";
            }
        }
        foreach (Transform child in ShopBuyQualityList[6].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Stattrak™ | Well-Worn";
            }
        }
        foreach (Transform child in ShopBuyQualityList[7].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Stattrak™ | Field-Tested";
            }
        }
        foreach (Transform child in ShopBuyQualityList[8].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Stattrak™ | Minimal Wear";
            }
        }
        foreach (Transform child in ShopBuyQualityList[9].transform)
        {
            if (child.gameObject.name == "QualityName")
            {
                child.GetComponent<TextMesh>().text = "Stattrak™ | Factory New";
            }
        }
        // Price pass. A price of zero or less means that wear is not sold. Its collider is turned
        // off so the row cannot be tapped, and its text is dimmed to alpha 66 with "n/a".
        // Otherwise the collider and full opacity are restored, which undoes any lock left over
        // from the weapon shown before.
        for (int i = 0; i < 10; i++)
        {
            if (pricez.PricesDatabase[id].p_price[i] <= 0)
            {
                ShopBuyQualityList[i].GetComponent<BoxCollider2D>().enabled = false;
                foreach (Transform child in ShopBuyQualityList[i].transform)
                {
                    if (child.gameObject.name == "QualityName")
                    {

                        child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 66);
                    }
                    if (child.gameObject.name == "QualityPrice")
                    {
                        child.GetComponent<TextMesh>().text = "n/a";
                        child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 66);
                    }
                }
            }
            else
            {
                ShopBuyQualityList[i].GetComponent<BoxCollider2D>().enabled = true;
                foreach (Transform child in ShopBuyQualityList[i].transform)
                {
                    if (child.gameObject.name == "QualityName")
                    {

                        child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                    }
                    if (child.gameObject.name == "QualityPrice")
                    {
                        // The shown price is the database price times 16, truncated toward zero,
                        // with a floor of 50. For example, 2.5 gives 40, which is raised to 50,
                        // and 10.3 gives 164.8, which shows as 164. "N0" adds group separators for
                        // the current culture.
                        var price = (int)(pricez.PricesDatabase[id].p_price[i] * 16);
                        if (price < 50) { price = 50; }
                        child.GetComponent<TextMesh>().text = price.ToString("N0");
                        child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                    }
                }
            }
        }
        // Runs after the price pass, so it locks rows even when they have a positive price.
        // Quality 4 or 5 locks the Factory New rows (4 and 9). The texts are replaced with the red
        // "Drop exclusive" and "Can't be bought".
        if (itemz.WeaponsDatabase[id].quality == 4 || itemz.WeaponsDatabase[id].quality == 5)
        {
            ShopBuyQualityList[4].GetComponent<BoxCollider2D>().enabled = false;
            foreach (Transform child in ShopBuyQualityList[4].transform)
            {
                if (child.gameObject.name == "QualityName")
                {
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                    child.GetComponent<TextMesh>().text = "Drop exclusive";
                }
                if (child.gameObject.name == "QualityPrice")
                {
                    var price = (int)(pricez.PricesDatabase[id].p_price[4] * 16);
                    if (price < 50) { price = 50; }
                    child.GetComponent<TextMesh>().text = "Can't be bought";
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                }
            }
            ShopBuyQualityList[9].GetComponent<BoxCollider2D>().enabled = false;
            foreach (Transform child in ShopBuyQualityList[9].transform)
            {
                if (child.gameObject.name == "QualityName")
                {
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                    child.GetComponent<TextMesh>().text = "Drop exclusive";
                }
                if (child.gameObject.name == "QualityPrice")
                {
                    var price = (int)(pricez.PricesDatabase[id].p_price[9] * 16);
                    if (price < 50) { price = 50; }
                    child.GetComponent<TextMesh>().text = "Can't be bought";
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                }
            }
        }
        else if (itemz.WeaponsDatabase[id].quality == 6)
        {
            ShopBuyQualityList[4].GetComponent<BoxCollider2D>().enabled = false;
            foreach (Transform child in ShopBuyQualityList[4].transform)
            {
                if (child.gameObject.name == "QualityName")
                {
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                    child.GetComponent<TextMesh>().text = "Drop exclusive";
                }
                if (child.gameObject.name == "QualityPrice")
                {
                    var price = (int)(pricez.PricesDatabase[id].p_price[4] * 16);
                    if (price < 50) { price = 50; }
                    child.GetComponent<TextMesh>().text = "Can't be bought";
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                }
            }
            ShopBuyQualityList[3].GetComponent<BoxCollider2D>().enabled = false;
            foreach (Transform child in ShopBuyQualityList[3].transform)
            {
                if (child.gameObject.name == "QualityName")
                {
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                    child.GetComponent<TextMesh>().text = "Drop exclusive";
                }
                if (child.gameObject.name == "QualityPrice")
                {
                    var price = (int)(pricez.PricesDatabase[id].p_price[3] * 16);
                    if (price < 50) { price = 50; }
                    child.GetComponent<TextMesh>().text = "Can't be bought";
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                }
            }
            ShopBuyQualityList[9].GetComponent<BoxCollider2D>().enabled = false;
            foreach (Transform child in ShopBuyQualityList[9].transform)
            {
                if (child.gameObject.name == "QualityName")
                {
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                    child.GetComponent<TextMesh>().text = "Drop exclusive";
                }
                if (child.gameObject.name == "QualityPrice")
                {
                    var price = (int)(pricez.PricesDatabase[id].p_price[9] * 16);
                    if (price < 50) { price = 50; }
                    child.GetComponent<TextMesh>().text = "Can't be bought";
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                }
            }
            ShopBuyQualityList[8].GetComponent<BoxCollider2D>().enabled = false;
            foreach (Transform child in ShopBuyQualityList[8].transform)
            {
                if (child.gameObject.name == "QualityName")
                {
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                    child.GetComponent<TextMesh>().text = "Drop exclusive";
                }
                if (child.gameObject.name == "QualityPrice")
                {
                    var price = (int)(pricez.PricesDatabase[id].p_price[8] * 16);
                    if (price < 50) { price = 50; }
                    child.GetComponent<TextMesh>().text = "Can't be bought";
                    child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                }
            }
        }
        // A weapon listed in ShopBannedWeapons has all ten rows locked, whatever its prices and
        // quality. This is the last pass, so it wins over everything above. A duplicate entry only
        // repeats the same work.
        for (int i = 0; i < ShopBannedWeapons.Length; i++)
        {
            if (id == ShopBannedWeapons[i])
            {
                for (int j = 0; j < 10; j++)
                {
                    ShopBuyQualityList[j].GetComponent<BoxCollider2D>().enabled = false;
                    foreach (Transform child in ShopBuyQualityList[j].transform)
                    {
                        if (child.gameObject.name == "QualityName")
                        {
                            child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                            child.GetComponent<TextMesh>().text = "Drop exclusive";
                        }
                        if (child.gameObject.name == "QualityPrice")
                        {
                            var price = (int)(pricez.PricesDatabase[id].p_price[j] * 16);
                            if (price < 50) { price = 50; }
                            child.GetComponent<TextMesh>().text = "Can't be bought";
                            child.GetComponent<TextMesh>().color = new Color32(255, 105, 105, 128);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Unity calls this once before the first frame. Everything the other methods here depend on is
    /// assigned in this method.
    /// </summary>
    void Start()
    {
        int tick = 0;
        // Tweens a throwaway local from 0 to 1 over 60 seconds and loops forever, used purely as a
        // repeating timer. Each completed loop adds one to s_totalTime and writes the save, so
        // s_totalTime counts full 60-second periods.
        DG.Tweening.DOTween.To(() => tick, x => tick = x, tick + 1, 60f)
        .SetLoops(-1)
        .OnStepComplete(delegate ()
        {
            s_totalTime++;
            saveScript.GetComponent<saveData>().Save();
        });

        RouletteFlyingGemsEmission = RouletteFlyingGems.emission;
        // Gives the roulette wheel a random horizontal start offset between -17.18 and -7.65. The
        // y and z values stay fixed.
        RouletteWheel.transform.localPosition = new Vector3(Random.Range(-7.65F, -17.18F), 3.773F, 0.0F);

        RouletteFont40 = new TextSize(RouletteBalanceNumber.GetComponent<TextMesh>());
        RouletteFont30 = new TextSize(RouletteGreenBet.GetComponent<TextMesh>());

        // These cached references are what DisableMenu and DisableJackpot write to. Calling either
        // of those before Start would hit null fields.
        CasesTextMesh = CasesText.GetComponent<TextMesh>();
        InventoryTextMesh = InventoryText.GetComponent<TextMesh>();
        ContractsTextMesh = ContractsText.GetComponent<TextMesh>();
        JackpotTextMesh = JackpotText.GetComponent<TextMesh>();

        CasesTextCollider = CasesText.GetComponent<BoxCollider2D>();
        InventoryTextCollider = InventoryText.GetComponent<BoxCollider2D>();
        ContractsTextCollider = ContractsText.GetComponent<BoxCollider2D>();
        JackpotTextCollider = JackpotText.GetComponent<BoxCollider2D>();

        HeaderPointerRenderer = HeaderPointer.GetComponent<SpriteRenderer>();

        FilterText = FilterQualityText.GetComponent<TextMesh>();
        FilterText1 = FilterQualityText1.GetComponent<TextMesh>();
        FilterText2 = FilterQualityText2.GetComponent<TextMesh>();

        bclick1 = bclick.GetComponent<AudioSource>();
        beep1 = beep.GetComponent<AudioSource>();
        lose1 = lose.GetComponent<AudioSource>();
        coin1 = coin.GetComponent<AudioSource>();
        swoosh1 = swoosh.GetComponent<AudioSource>();
        no1 = no.GetComponent<AudioSource>();
        sell1 = sell.GetComponent<AudioSource>();
        brollover1 = brollover.GetComponent<AudioSource>();
        crateopen1 = crateopen.GetComponent<AudioSource>();
        cratescroll1 = cratescroll.GetComponent<AudioSource>();
        crateselect1 = crateselect.GetComponent<AudioSource>();
        pagescroll1 = pagescroll.GetComponent<AudioSource>();

		// Collects every grandchild named "itemPic" under possibledrops, in hierarchy order.
		// itemIconPic must have at least as many slots as there are such objects, or the indexing
		// throws IndexOutOfRangeException.
		int iconIndex = 0;
        foreach (Transform child in possibledrops.transform)
        {
            foreach (Transform grandchild in child)
            {
                if (grandchild.name == "itemPic")
                {
                    itemIconPic[iconIndex] = grandchild.GetComponent<SpriteRenderer>();
                    iconIndex++;
                }
            }
        }

        // Creates six placeholder slots. c_CreateOffer writes to slots by index and clears the
        // slot's list, so the slots must exist before the loop at the end of Start fills them.
        for (int i = 0; i < 6; i++)
        {
            c_CflipPlayers.Add(new CoinflipOffer(0, 0, 0));
            c_CflipWeapons.Add(new List<CoinflipWeapon>());
        }

        // spinGameObjects is filled in child order and must be at least as long as dropStrip's
        // child count. Passing true also collects colliders on inactive children.
        int tileCount = dropStrip.transform.childCount;
        for (int i = 0; i < tileCount; i++)
        {
            spinGameObjects[i] = dropStrip.transform.GetChild(i);
        }
        spincolliders = dropStrip.GetComponentsInChildren<BoxCollider2D>(true);

        // Fades the highlight out over one second and back in, endlessly.
        selectCaseIconHighlight.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);

        // The fade overlay is shown, fades out over two seconds after a half-second delay, and is
        // then deactivated so it stops rendering. The camera zoom below shares the same delay, so
        // both effects start together.
        startFade.gameObject.SetActive(true);
        startFade.DOFade(0f, 2f).SetEase(Ease.OutQuint).SetDelay(0.5f).OnComplete(delegate ()
        {
            startFade.gameObject.SetActive(false);
        });

        Camera.main.orthographicSize = 3F;
        Camera.main.DOOrthoSize(5f, 1.3f).SetEase(Ease.OutQuint).SetDelay(0.5f);

        // Keeps the device screen from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Sprite[] sprites;
        // Sprites are keyed by asset name across both folders. Dictionary.Add throws
        // ArgumentException on a repeated key, so names must be unique across Icons2 and Ranks.
        // RefreshShopBuy looks up weapon sprites here, and RefreshProfile looks up "r1" to "r18"
        // and avatar number strings.
        sprites = Resources.LoadAll<Sprite>("Icons2/");
        foreach (Sprite sprite in sprites)
        {
            dictSprites.Add(sprite.name, sprite);
        }
        sprites = Resources.LoadAll<Sprite>("Ranks/");
        foreach (Sprite sprite in sprites)
        {
            dictSprites.Add(sprite.name, sprite);
        }

        // The database and script references are assigned before the inventory refreshes and the
        // offer loop below, which read them.
        currentPage = 0;
        ccurrentPage = 0;
        itemz = itemdata.GetComponent<itemsDatabase2>();
        pricez = pricedata.GetComponent<prices>();
        jackpotScript = Jackpot.GetComponent<JackpotScript>();
        namesScript = namez.GetComponent<names>();
        cScr = coinflipScript.GetComponent<CoinflipScript>();
        spinning = false;
        currentCase = -1;
        refreshInventory();
        refreshConInventory();

        for (int i = 0; i < c_CflipWeapons.Count(); i++)
        {
            c_CreateOffer(i);
        }
    }
    /// <summary>
    /// Rebuilds coinflip slot id from scratch: it clears the slot's weapon list, picks a price band
    /// index from 0 to 4 and a new offer from three random integers. Integer Random.Range excludes
    /// its upper bound, so the values run from 0 to 1134, 1 to 86 and 1 to 10. The slot then gets
    /// PItems weapons, and each one's price must lie strictly inside the chosen band.
    /// </summary>
    public void c_CreateOffer(int id)
    {
        c_CflipWeapons[id].Clear();
        var range = Random.Range(0, 5);
        c_CflipPlayers[id] = new CoinflipOffer(Random.Range(0, 1135), Random.Range(1, 87), Random.Range(1, 11));
        for (int j = 0; j < c_CflipPlayers[id].PItems; j++)
        {
            var q = Random.Range(0, pricez.PricesDatabase.Count);
            var k = Random.Range(0, 5);
            // The outer loop retries until the price is strictly between c_PricesRange[range, 0]
            // and c_PricesRange[range, 1]. The band must contain at least one accepted skin price,
            // or this loop does not end.
            do
            {
                // Redraws the skin index until JackpotCheckSkin accepts it.
                do
                {
                    q = Random.Range(0, pricez.PricesDatabase.Count);
                } while (!jackpotScript.JackpotCheckSkin(q));

                // Values 0 to 19 out of 0 to 99 pass, a 20% chance to move to the Stattrak wear 5
                // to 9. Otherwise k keeps its value from the previous attempt.
                if (Random.Range(0, 100) < 20)
                {
                    k = Random.Range(0, 5) + 5;
                }

                // A Stattrak wear with no price falls back to the same normal wear. For example, a
                // roll of 7 with p_price[7] at 0 becomes 2.
                if (k >= 5 && pricez.PricesDatabase[q].p_price[k] <= 0)
                {
                    k -= 5;
                }

            } while (pricez.PricesDatabase[q].p_price[k] <= c_PricesRange[range, 0] || pricez.PricesDatabase[q].p_price[k] >= c_PricesRange[range, 1]);
            c_CflipWeapons[id].Add(new CoinflipWeapon(q, k));
        }
    }

    /// <summary>
    /// Linear search by uniqueid that returns the first matching index in gameSave. It returns -1
    /// when nothing matches, so callers must check for -1 before indexing.
    /// </summary>
    private int FindWeaponIndex(saveInfo data)
    {
        for (int i = 0; i < gameSave.Count; i++)
        {
            if (gameSave[i].uniqueid == data.uniqueid)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Writes the saved profile into the header and repairs out-of-range values on the fields
    /// themselves, so the repaired values persist.
    /// </summary>
    void RefreshProfile()
    {
        if (p_nickname.Length > 16) { p_nickname = "[unassigned]"; }
        PlayerName.text = p_nickname;
        // Levels 0 to 17 use the LevelName and LevelXPNeeded tables, which need at least 18
        // entries. Level 0 shows sprite "r1". The bar width scales with the XP fraction, so 150 of
        // 300 XP gives 36.09646 × 0.5, about 18.05.
        if (p_currentLevel < 18)
        {
            if (p_currentLevel < 0) { p_currentLevel = 0; }
            if (p_currentXP < 0) { p_currentXP = 0; }
            RankIcon.sprite = dictSprites["r" + (p_currentLevel + 1).ToString()];
            RankText.text = LevelName[p_currentLevel];
            XPText.text = "XP: " + p_currentXP + "/" + LevelXPNeeded[p_currentLevel];
            XPBar.transform.localScale = new Vector3(36.09646F * (p_currentXP / (float)LevelXPNeeded[p_currentLevel]), 0.5943527F, 2.241937F);
        }
        else
        {
            if (p_currentXP < 0) { p_currentXP = 0; }
            RankIcon.sprite = dictSprites["r18"];
            // From level 18 the sprite stays "r18", the title gets a counter and the XP goal is
            // fixed at 3000. For example, level 20 shows "The Global Elite 3".
            RankText.text = "The Global Elite " + (p_currentLevel - 17);
            XPText.text = "XP: " + p_currentXP + "/3000";
            XPBar.transform.localScale = new Vector3(36.09646F * (p_currentXP / 3000f), 0.5943527F, 2.241937F);
        }
        // Only avatars 1 to 88 are kept. Anything outside that range, and 0, becomes 88. The
        // number is then looked up as a sprite name, such as "42".
        if (p_currentAvatar > 88 || p_currentAvatar < 0) { p_currentAvatar = 88; }
        if (p_currentAvatar == 0) { p_currentAvatar = 88; }
        PlayerAvatar.sprite = dictSprites[p_currentAvatar.ToString()];
    }
    /// <summary>
    /// Grays the four header items and the pointer, turns off their colliders so taps are ignored,
    /// and hides JackpotCoinflip. Passing false restores white and shows it again. Both branches
    /// set the same fields, so repeated calls are harmless. DisableMenu(false) also re-enables
    /// Jackpot, undoing an earlier DisableJackpot(true).
    /// </summary>
    void DisableMenu(bool disable)
    {
        if (disable)
        {
            CasesTextMesh.color = new Color32(128, 128, 128, 255);
            InventoryTextMesh.color = new Color32(128, 128, 128, 255);
            ContractsTextMesh.color = new Color32(128, 128, 128, 255);
            JackpotTextMesh.color = new Color32(128, 128, 128, 255);
            CasesTextCollider.enabled = false;
            InventoryTextCollider.enabled = false;
            ContractsTextCollider.enabled = false;
            JackpotTextCollider.enabled = false;
            HeaderPointerRenderer.color = new Color32(128, 128, 128, 255);

            JackpotCoinflip.SetActive(false);
        }
        else
        {
            CasesTextMesh.color = new Color32(255, 255, 255, 255);
            InventoryTextMesh.color = new Color32(255, 255, 255, 255);
            ContractsTextMesh.color = new Color32(255, 255, 255, 255);
            JackpotTextMesh.color = new Color32(255, 255, 255, 255);
            CasesTextCollider.enabled = true;
            InventoryTextCollider.enabled = true;
            ContractsTextCollider.enabled = true;
            JackpotTextCollider.enabled = true;
            HeaderPointerRenderer.color = new Color32(255, 255, 255, 255);

            JackpotCoinflip.SetActive(true);
        }
    }
    /// <summary>
    /// Grays and blocks only the Jackpot header item and leaves the other items and JackpotCoinflip
    /// untouched.
    /// </summary>
    void DisableJackpot(bool disable)
    {
        if (disable)
        {
            JackpotTextMesh.color = new Color32(128, 128, 128, 255);
            JackpotTextCollider.enabled = false;
        }
        else
        {
            JackpotTextMesh.color = new Color32(255, 255, 255, 255);
            JackpotTextCollider.enabled = true;
        }
    }
    public void PlayBragSound()
    {
        // The upper bound is exclusive, so only indices 0 to 18 are picked. bragsounds needs at
        // least 19 entries.
        int ran = Random.Range(0, 19);
        bragsounds[ran].GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Switches the contracts screen between weapon selection and the menu.
    /// </summary>
    void activateContract(bool active)
    {
        if (active)
        {
            ContractActive = true;
            // Takes a snapshot of the owned weapons that match the chosen contract quality and
            // Stattrak flag, newest id first. Because ToList copies the result, items added to
            // gameSave later only appear after the next activation.
            var sortedList = gameSave
                    .Where(weapons => weapons.quality == contractQuality && weapons.stattrak == contractStatTrak)
                    .OrderByDescending(weapons => weapons.id);
            conSorted = sortedList.ToList();
            ContractInventory.gameObject.SetActive(true);
            ContractMenu.gameObject.SetActive(false);
            refreshConInventory();
            ccurrentPage = 0;
        }
        else
        {
            // Leaving contract mode resets the page, swaps the panels back, grays both page arrows
            // and hides the contract info text.
            ContractActive = false;
            ccurrentPage = 0;
            ContractInventory.gameObject.SetActive(false);
            ContractMenu.gameObject.SetActive(true);
            cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
            ContractsInfoText.SetActive(false);
        }
    }
}
