/*
 * Runs the coinflip game between the player and bots taken from the offers that touchHandler
 * generates in c_CflipWeapons and c_CflipPlayers. The player's priced inventory skins are listed
 * nine a page from coinflipList, and the chosen ones are held in c_CurrentPlayer. The player
 * either joins the offer in currentOffer on a random side, or creates a game: a fresh bot then
 * replaces a random offer slot and a side is picked first. CoinflipMainSetup copies both sides
 * into the c_Bot and c_Player fields and sets the win chance from the share of value, and
 * CoinflipAnimation and CoinflipMainDetailsShow read only that copy, so setup has to run before
 * them. CoinflipAnimation rolls the result and chains half-turn tweens through c_Flip; when the
 * coin lands it moves the skins in gameSave, updates the statistics and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Linq;


public class CoinflipScript : MonoBehaviour
{
    public GameObject itemdata;
    /// <summary>
    /// Resolved in Awake; every name, rarity and sprite lookup below indexes its WeaponsDatabase by
    /// skin id.
    /// </summary>
    itemsDatabase2 itemz;

    public GameObject mainCamera;
    touchHandler handlerScript;

    public GameObject pricedata;
    /// <summary>
    /// Resolved in Awake; PricesDatabase is indexed by skin id, and each entry holds the ten-slot
    /// p_price array.
    /// </summary>
    prices pricez;

    public GameObject namesdata;
    names player_names;

    /// <summary>
    /// Kept so the looping glow of a side can be killed before a new game or a flip starts another
    /// one on the same renderer.
    /// </summary>
    public Tween CoinflipShadowCTTween;
    public Tween CoinflipShadowTTween;

    //Offers
    public GameObject CoinflipOffers; //children c_Offer0..c_Offer5: playerName, playerAvatar, playerSkins, playerValue
    public GameObject co_Confirm; //offer details: playerName, playerAvatar, playerSkins, playerValue and up to 10 coin3Tile tiles

    //Picking skins
    public GameObject co_CSelect;
    public GameObject CoinflipContractInventory; //9 coinTile tiles
    public GameObject CoinflipInvInfoText;
    public GameObject CoinflipTiles; //10 coin2Tile tiles
    public GameObject CoinflipFadeLeft;
    public GameObject CoinflipFadeRight;
    public GameObject CoinflipButtonRightGray;
    public TextMesh CoinflipTotalText;

    //Game
    public GameObject CoinflipMain;
    public GameObject CoinflipSideSelect;
    public GameObject CoinflipSideAcceptButton;
    public GameObject CoinCTIconHighlight;
    public GameObject CoinTIconHighlight;
    public GameObject CoinflipMainGame;
    public GameObject CoinflipMainCT; //CT side: playerName, playerAvatar, playerSkins, playerValue, playerChance
    public GameObject CoinflipMainT; //T side: the same
    public GameObject CoinflipMainDetails; //playerName, playerAvatar, playerSkins, playerValue and up to 10 coin3Tile tiles
    public GameObject CoinflipMainStartBox;
    public GameObject CoinflipMainStarted;
    public GameObject CoinflipCoinCT;
    public GameObject CoinflipCoinT;
    public SpriteRenderer CoinflipShadowCT;
    public SpriteRenderer CoinflipShadowT;
    public TextMesh CoinflipMainResult;
    public GameObject CoinflipMainConfirmButton;

    public List<saveInfo> c_CurrentPlayer = new List<saveInfo>(); //skins the player puts in
    /// <summary>
    /// Filled in activateCoinflip with priced skins only, then re-sorted by price on every
    /// inventory refresh.
    /// </summary>
    public List<saveInfo> coinflipList = new List<saveInfo>(); //skins the player can put in

    public bool CoinflipPlayerSide = false; //false - CT, true - T
    public bool CoinflipJoining = false; //true - joining an offer, false - creating a game
    /// <summary>
    /// Clamped in refreshcoinflipInventory to 0..maxPage; page p shows skins p*9 to p*9+8.
    /// </summary>
    public int CoinflipcurrentPage = 0; //page in inventory; starts at 0
    public int currentOffer = 0; //0-5, offer slot of the opponent

    //the game, copied in CoinflipMainSetup before c_OfferChanger replaces the offer
    string c_BotName = string.Empty;
    Sprite c_BotAvatar;
    List<saveInfo> c_BotSkins = new List<saveInfo>();
    List<saveInfo> c_PlayerSkins = new List<saveInfo>();
    double c_BotValue = 0;
    double c_PlayerValue = 0;
    /// <summary>
    /// Percent from 0 to 100 that the player wins; the bot's chance is 100 minus this.
    /// </summary>
    double c_PlayerChance = 0;

    /// <summary>
    /// The coin's resting x scale, read in Awake before any flip squeezes it to 0, and restored by
    /// c_ResetCoin and at the end of each half turn.
    /// </summary>
    float c_CoinScale = 1f;

    /// <summary>
    /// Indexed by saveInfo.worn, so worn 0 is Factory New and 4 is Battle-Scarred; this order is
    /// the reverse of the p_price slots.
    /// </summary>
    private string[] c_WearNames = { "Factory New", "Minimal Wear", "Field-Tested", "Well-Worn", "Battle-Scarred" };

    /// <summary>
    /// Tint of the side-accept button while it is disabled.
    /// </summary>
    Color32 c_buttongray = new Color32(93, 93, 93, 255);

    /// <summary>
    /// Caches the components of the linked objects; the other methods assume these references are
    /// set.
    /// </summary>
    void Awake()
    {
        itemz = itemdata.GetComponent<itemsDatabase2>();
        pricez = pricedata.GetComponent<prices>();
        player_names = namesdata.GetComponent<names>();
        handlerScript = mainCamera.GetComponent<touchHandler>();

        // Unity serializes public lists, so clearing them gives an empty selection on every start.
        c_CurrentPlayer.Clear();
        coinflipList.Clear();

        // Read here, before any flip tween can change the coin's scale.
        c_CoinScale = CoinflipCoinCT.transform.localScale.x;
    }

    void Start()
    {
        co_Confirm.SetActive(false);
        co_CSelect.SetActive(false);
        CoinflipMain.SetActive(false);
        CoinflipMainDetails.SetActive(false);

        // Offer panels are filled from the handler's current offers as soon as the screen starts.
        c_RefreshOffers();
    }

    double c_SkinPrice(saveInfo skin)
    {
        // Maps wear and StatTrak onto the p_price layout (0-4 Battle-Scarred to Factory New, 5-9
        // StatTrak), where worn runs the other way. For example, a StatTrak Field-Tested skin
        // (worn 2) reads slot 5 + 4 - 2 = 7, and a plain Factory New skin (worn 0) reads slot 4.
        return pricez.PricesDatabase[skin.id].p_price[(skin.stattrak ? 5 : 0) + 4 - skin.worn];
    }

    double c_SkinsValue(List<saveInfo> skins)
    {
        double value = 0;
        for (int i = 0; i < skins.Count; i++)
        {
            // Unavailable prices (-1) and zero prices are skipped, so a skin with no price adds
            // nothing instead of lowering the total.
            if (c_SkinPrice(skins[i]) > 0)
            {
                value += c_SkinPrice(skins[i]);
            }
        }
        return value;
    }

    //the skins of an offer as inventory items (uniqueid 0 until they are won)
    List<saveInfo> c_OfferSkins(int offer)
    {
        List<saveInfo> skins = new List<saveInfo>();
        foreach (CoinflipWeapon w in handlerScript.c_CflipWeapons[offer])
        {
            // Converts the offer's p_price slot into inventory form. For example, slot 7 gives
            // worn 4 - 7 % 5 = 2 (Field-Tested) and StatTrak, because 7 >= 5. The third argument
            // is the weapon's rarity, taken from the database.
            skins.Add(new saveInfo(0, w.id, itemz.WeaponsDatabase[w.id].quality, 4 - (w.quality % 5), w.quality >= 5));
        }
        return skins;
    }

    string c_OfferName(int offer)
    {
        // PName is an index into the names database, not the name itself.
        return player_names.NamesDatabase[handlerScript.c_CflipPlayers[offer].PName];
    }

    Sprite c_Avatar(int avatar)
    {
        // Avatar sprites are keyed by the avatar number written as a string.
        return handlerScript.dictSprites[avatar.ToString()];
    }

    void c_RefreshOffers()
    {
        foreach (Transform child in CoinflipOffers.transform)
        {
            // Panels are found by name: "c_Offer" is seven characters, so Substring(7) leaves the
            // slot number; for example, c_Offer3 is filled from offer 3.
            if (child.name.StartsWith("c_Offer"))
            {
                c_FillOffer(child.gameObject, int.Parse(child.name.Substring(7)));
            }
        }
    }

    //shows the bot of an offer on a panel; returns the offer's skins
    List<saveInfo> c_FillOffer(GameObject panel, int offer)
    {
        List<saveInfo> skins = c_OfferSkins(offer);
        // A chance of -1 leaves any playerChance child as it is, since offers show no chance.
        c_FillPlayer(panel, c_OfferName(offer), c_Avatar(handlerScript.c_CflipPlayers[offer].PAvatar), skins.Count, c_SkinsValue(skins), -1);
        return skins;
    }

    //fills the children playerName, playerAvatar, playerSkins, playerValue and playerChance (chance < 0: left as it is)
    void c_FillPlayer(GameObject panel, string playerName, Sprite avatar, int skins, double value, double chance)
    {
        foreach (Transform child in panel.transform)
        {
            if (child.name == "playerName")
            {
                child.GetComponent<TextMesh>().text = playerName;
            }
            else if (child.name == "playerAvatar")
            {
                child.GetComponent<SpriteRenderer>().sprite = avatar;
            }
            else if (child.name == "playerSkins")
            {
                // Singular only for exactly one: "1 skin", "0 skins", "3 skins".
                child.GetComponent<TextMesh>().text = skins.ToString() + (skins == 1 ? " skin" : " skins");
            }
            else if (child.name == "playerValue")
            {
                // The "F" format gives two decimals, e.g. 12.5 becomes "$12.50".
                child.GetComponent<TextMesh>().text = "$" + value.ToString("F");
            }
            else if (child.name == "playerChance" && chance >= 0)
            {
                child.GetComponent<TextMesh>().text = chance.ToString("F") + "%";
            }
        }
    }

    //shows skins[first..] on the tiles tagged tileTag, each tile named by its index into skins
    void c_FillTiles(GameObject container, string tileTag, List<saveInfo> skins, int first)
    {
        // The counter advances for every tagged tile, shown or hidden, so the k-th tagged tile
        // always stands for skins[first + k]. For example, with 12 skins on page 1 (first 9), the
        // first three tiles show skins 9 to 11 and the rest are hidden.
        int skinident = first;
        foreach (Transform child in container.transform)
        {
            if (child.tag == tileTag)
            {
                if (skinident < skins.Count)
                {
                    child.gameObject.SetActive(false);
                    // The tile's name is set to the skin's index in the list it shows, not to the
                    // tile's position.
                    child.gameObject.name = skinident.ToString();
                    c_FillTile(child, skins[skinident]);
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
                skinident++;
            }
        }
    }

    void c_FillTile(Transform tile, saveInfo skin)
    {
        string name = itemz.WeaponsDatabase[skin.id].name;
        // Database names have the form "Weapon | Skin": weapon is the text before " | " and
        // skinName the text after "| ", e.g. "MP7 | Skulls" gives "MP7" and "Skulls".
        string weapon = name.Substring(0, name.IndexOf("|") - 1);
        string skinName = name.Substring(name.IndexOf("|") + 2, name.Length - name.IndexOf("|") - 2);
        if (skin.stattrak)
        {
            weapon = "StatTrak™ " + weapon;
        }
        double price = c_SkinPrice(skin);

        foreach (Transform child2 in tile)
        {
            if (child2.name == "itemName" || child2.name == "itemNameShadow")
            {
                child2.GetComponent<TextMesh>().text = weapon;
            }
            else if (child2.name == "itemSkin" || child2.name == "itemSkinShadow")
            {
                child2.GetComponent<TextMesh>().text = skinName;
            }
            else if (child2.name == "itemPic")
            {
                child2.GetComponent<SpriteRenderer>().sprite = handlerScript.dictSprites[itemz.WeaponsDatabase[skin.id].sprite];
            }
            else if (child2.name == "itemRarity")
            {
                // The range check keeps the index inside the seven RarityColors entries; an
                // out-of-range rarity leaves the previous color on the reused tile.
                if (itemz.WeaponsDatabase[skin.id].quality >= 0 && itemz.WeaponsDatabase[skin.id].quality <= 6)
                {
                    child2.GetComponent<SpriteRenderer>().color = handlerScript.RarityColors[itemz.WeaponsDatabase[skin.id].quality];
                }
            }
            else if (child2.name == "itemQuality")
            {
                // Only wears 0-4 have a label; any other value leaves the tile's previous text.
                if (skin.worn >= 0 && skin.worn <= 4)
                {
                    child2.GetComponent<TextMesh>().text = c_WearNames[skin.worn];
                }
            }
            else if (child2.name == "itemPrice" || child2.name == "itemPriceShadow")
            {
                // A missing price clears the text, so a reused tile does not keep the price of the
                // skin it showed before.
                if (price > 0)
                {
                    child2.GetComponent<TextMesh>().text = "$" + price.ToString("F");
                }
                else
                {
                    child2.GetComponent<TextMesh>().text = string.Empty;
                }
            }
        }
    }

    public void c_UpdateOfferConfirm(int offer)
    {
        // Remembered so that joining and CoinflipMainSetup use this offer's bot.
        currentOffer = offer;
        co_Confirm.SetActive(true);

        // c_FillOffer fills the header of the confirm panel and returns the same skins, which the
        // coin3Tile tiles then show.
        c_FillTiles(co_Confirm, "coin3Tile", c_FillOffer(co_Confirm, offer), 0);
    }

    public void c_OfferChanger(int offer)
    {
        // Replaces the bot in this slot; all panels are redrawn because c_RefreshOffers fills
        // every c_Offer child.
        handlerScript.c_CreateOffer(offer);
        c_RefreshOffers();
    }

    public void CoinflipSelectSkins()
    {
        // Moves the main camera to the area that holds the skin picker.
        Camera.main.transform.position = new Vector3(0, -60, -9);
        refreshcoinflipInventory();
    }

    public void activateCoinflip(bool active)
    {
        if (active == true)
        {
            // Only skins with a positive price can be staked, so the total value of a stake is
            // above zero whenever it has any skins.
            coinflipList = handlerScript.gameSave.Where(o => c_SkinPrice(o) > 0).ToList();
            CoinflipcurrentPage = 0;
            CoinflipContractInventory.gameObject.SetActive(true);
            refreshcoinflipInventory();
        }
        else
        {
            CoinflipcurrentPage = 0;
            CoinflipContractInventory.gameObject.SetActive(false);
            // Closing the picker puts the gray cover back over the right-hand button.
            CoinflipButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
        }
    }

    public void refreshcoinflipInventory()
    {
        // Sorting on every refresh keeps the priciest skins on the first page.
        coinflipList = coinflipList.OrderByDescending(o => c_SkinPrice(o)).ToList();

        if (coinflipList.Count() == 0)
        {
            CoinflipInvInfoText.SetActive(true);
        }
        else
        {
            CoinflipInvInfoText.SetActive(false);
        }

        int maxValue = coinflipList.Count();
        // Integer division truncates toward zero, so 9 skins give maxPage 0, 10 give 1, and an
        // empty list gives (-1) / 9 = 0, a single page with every tile hidden.
        int maxPage = (maxValue - 1) / 9;

        if (CoinflipcurrentPage > maxPage)
        {
            CoinflipcurrentPage = maxPage;
        }
        if (CoinflipcurrentPage < 0)
        {
            CoinflipcurrentPage = 0;
        }

        // The left fade shows only when an earlier page exists, and the right fade only when a
        // later one does.
        if (CoinflipcurrentPage == 0)
        {
            CoinflipFadeLeft.gameObject.SetActive(false);
        }
        else
        {
            CoinflipFadeLeft.gameObject.SetActive(true);
        }

        if (CoinflipcurrentPage == maxPage)
        {
            CoinflipFadeRight.gameObject.SetActive(false);
        }
        else
        {
            CoinflipFadeRight.gameObject.SetActive(true);
        }

        // Page p starts at skin p * 9 of the sorted list.
        c_FillTiles(CoinflipContractInventory, "coinTile", coinflipList, CoinflipcurrentPage * 9);
    }

    public void refreshCoinflipContract()
    {
        c_FillTiles(CoinflipTiles, "coin2Tile", c_CurrentPlayer, 0);

        if (c_CurrentPlayer.Count == 0)
        {
            CoinflipTotalText.text = "Select skins";
        }
        else
        {
            CoinflipTotalText.text = "Total: $" + c_SkinsValue(c_CurrentPlayer).ToString("F");
        }

        // The gray cover blocks the next step until at least one skin is picked.
        CoinflipButtonRightGray.GetComponent<ButtonFader>().EnableGray(c_CurrentPlayer.Count == 0);
    }

    public void CoinflipMainHandler()
    {
        // Stops the glow left over from a previous game before the screen is reused.
        CoinflipShadowCTTween.Kill();
        CoinflipShadowTTween.Kill();
        CoinflipMain.SetActive(true);
        CoinflipMainDetails.SetActive(false);

        if (CoinflipJoining)
        {
            //the bot of the offer keeps its side, the player takes the other one
            bool botSide = UnityEngine.Random.Range(0, 2) == 1;
            // Joining goes straight to setup, because the side is already decided.
            CoinflipPlayerSide = !botSide;
            CoinflipMainSetup();
        }
        else
        {
            //a new bot from the offers' generator takes the game, in an offer slot
            currentOffer = UnityEngine.Random.Range(0, handlerScript.c_CflipWeapons.Count);
            handlerScript.c_CreateOffer(currentOffer);
            c_RefreshOffers();

            CoinflipMainGame.SetActive(false);
            CoinflipSideSelect.SetActive(true);
            CoinCTIconHighlight.SetActive(false);
            CoinTIconHighlight.SetActive(false);
            // The accept button starts gray with its collider off, so it takes no taps.
            CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongray;
            CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    public void CoinflipMainSetup()
    {
        CoinflipSideSelect.SetActive(false);
        CoinflipMainGame.SetActive(true);
        CoinflipMainDetails.SetActive(false);

        // These copies keep the running game intact if the offer slot is regenerated afterwards.
        c_BotName = c_OfferName(currentOffer);
        c_BotAvatar = c_Avatar(handlerScript.c_CflipPlayers[currentOffer].PAvatar);
        c_BotSkins = c_OfferSkins(currentOffer);
        c_BotValue = c_SkinsValue(c_BotSkins);
        // A new list, so later changes to c_CurrentPlayer do not change the stake of this game.
        c_PlayerSkins = new List<saveInfo>(c_CurrentPlayer);
        c_PlayerValue = c_SkinsValue(c_PlayerSkins);

        // The player's share of the pot in percent. For example, a $30 stake against a $10 bot
        // gives 30 / 40 * 100 = 75%, and the bot shows 25%.
        c_PlayerChance = c_PlayerValue / (c_PlayerValue + c_BotValue) * 100;

        // CoinflipPlayerSide true means T, so the player fills the T panel and the bot fills CT.
        GameObject playerPanel = CoinflipPlayerSide ? CoinflipMainT : CoinflipMainCT;
        GameObject botPanel = CoinflipPlayerSide ? CoinflipMainCT : CoinflipMainT;
        c_FillPlayer(playerPanel, handlerScript.p_nickname, c_Avatar(handlerScript.p_currentAvatar), c_PlayerSkins.Count, c_PlayerValue, c_PlayerChance);
        c_FillPlayer(botPanel, c_BotName, c_BotAvatar, c_BotSkins.Count, c_BotValue, 100 - c_PlayerChance);

        //the player's side glows
        CoinflipShadowCTTween.Kill();
        CoinflipShadowTTween.Kill();
        // Both glows are cleared first, so only the player's side lights up; it then pulses
        // between alpha 1 and 0.3 in 0.8 s steps without end.
        c_SetAlpha(CoinflipShadowCT, 0f);
        c_SetAlpha(CoinflipShadowT, 0f);
        if (CoinflipPlayerSide)
        {
            c_SetAlpha(CoinflipShadowT, 1f);
            CoinflipShadowTTween = CoinflipShadowT.DOFade(0.3f, 0.8f).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            c_SetAlpha(CoinflipShadowCT, 1f);
            CoinflipShadowCTTween = CoinflipShadowCT.DOFade(0.3f, 0.8f).SetLoops(-1, LoopType.Yoyo);
        }

        // Every game starts with the CT face shown at full width and no result.
        c_ResetCoin();
        CoinflipMainResult.text = string.Empty;
        CoinflipMainConfirmButton.SetActive(false);
        CoinflipMainStartBox.SetActive(true);
        CoinflipMainStarted.SetActive(false);
    }

    /// <summary>
    /// Reads only the copy made by CoinflipMainSetup, so it shows the sides of the current game
    /// even after the offers change.
    /// </summary>
    public void CoinflipMainDetailsShow(bool player)
    {
        CoinflipMainDetails.SetActive(true);
        if (player)
        {
            c_FillPlayer(CoinflipMainDetails, handlerScript.p_nickname, c_Avatar(handlerScript.p_currentAvatar), c_PlayerSkins.Count, c_PlayerValue, -1);
            c_FillTiles(CoinflipMainDetails, "coin3Tile", c_PlayerSkins, 0);
        }
        else
        {
            c_FillPlayer(CoinflipMainDetails, c_BotName, c_BotAvatar, c_BotSkins.Count, c_BotValue, -1);
            c_FillTiles(CoinflipMainDetails, "coin3Tile", c_BotSkins, 0);
        }
    }

    void c_SetAlpha(SpriteRenderer sr, float alpha)
    {
        // Color is a struct, so it is read, changed and written back whole.
        Color c = sr.color;
        c.a = alpha;
        sr.color = c;
    }

    void c_ResetCoin()
    {
        // Kills any flip still running, so a new flip does not race the old one for the coin's
        // scale.
        CoinflipCoinCT.transform.DOKill();
        CoinflipCoinT.transform.DOKill();
        Vector3 s = CoinflipCoinCT.transform.localScale;
        s.x = c_CoinScale;
        CoinflipCoinCT.transform.localScale = s;
        s = CoinflipCoinT.transform.localScale;
        s.x = c_CoinScale;
        CoinflipCoinT.transform.localScale = s;
        CoinflipCoinCT.SetActive(true);
        CoinflipCoinT.SetActive(false);
    }

    public void CoinflipAnimation()
    {
        // The float Range roll is compared with the chance; a 75% chance wins on any roll below
        // 75.
        bool won = UnityEngine.Random.Range(0f, 100f) < (float)c_PlayerChance;
        bool winSide = won ? CoinflipPlayerSide : !CoinflipPlayerSide; //false - CT, true - T

        // Local copies are captured by the landing callback, so it settles the stakes that were
        // set when the flip began.
        List<saveInfo> playerSkins = new List<saveInfo>(c_PlayerSkins);
        List<saveInfo> botSkins = new List<saveInfo>(c_BotSkins);
        double playerValue = c_PlayerValue;
        double botValue = c_BotValue;

        CoinflipShadowCTTween.Kill();
        CoinflipShadowTTween.Kill();
        c_SetAlpha(CoinflipShadowCT, 0f);
        c_SetAlpha(CoinflipShadowT, 0f);
        CoinflipMainResult.text = string.Empty;
        CoinflipMainConfirmButton.SetActive(false);
        c_ResetCoin();
        handlerScript.coin.GetComponent<AudioSource>().Play();

        //the coin shows CT; an odd number of half turns ends on T
        int halfFlips = 24 + (winSide ? 1 : 0);
        c_Flip(halfFlips, 0, CoinflipCoinCT, () =>
        {
            if (won)
            {
                foreach (saveInfo skin in botSkins)
                {
                    // Each won skin gets a new uniqueid from the incremented openedCases counter,
                    // and its rarity is read again from the database.
                    handlerScript.openedCases++;
                    handlerScript.gameSave.Add(new saveInfo(handlerScript.openedCases, skin.id, itemz.WeaponsDatabase[skin.id].quality, skin.worn, skin.stattrak));
                }
                handlerScript.s_totalCoinflipwin++;
                handlerScript.s_totalCoinflipearn += botValue;
            }
            else
            {
                // The staked skins are removed from the save by uniqueid.
                List<int> lost = playerSkins.Select(o => o.uniqueid).ToList();
                handlerScript.gameSave.RemoveAll(o => lost.Contains(o.uniqueid));
                handlerScript.s_totalCoinfliplose++;
                handlerScript.s_totalCoinfliplost += playerValue;
            }
            handlerScript.s_totalCoinflip++;
            // The stake is cleared and the result saved before the win or lose effects start.
            c_CurrentPlayer.Clear();
            handlerScript.saveScript.GetComponent<saveData>().Save();

            //the winner's side flashes, then stays lit
            SpriteRenderer shadow = winSide ? CoinflipShadowT : CoinflipShadowCT;
            c_SetAlpha(shadow, 1f);
            if (winSide)
            {
                // Ten yoyo steps of 0.5 s take 5 s, and an even count ends on alpha 1.
                CoinflipShadowTTween = shadow.DOFade(0.3f, 0.5f).SetLoops(10, LoopType.Yoyo);
            }
            else
            {
                CoinflipShadowCTTween = shadow.DOFade(0.3f, 0.5f).SetLoops(10, LoopType.Yoyo);
            }

            if (won)
            {
                handlerScript.PlayBragSound();
                handlerScript.unbox6.GetComponent<AudioSource>().Play();
                CoinflipMainResult.text = "You won $" + botValue.ToString("F") + "!";
            }
            else
            {
                handlerScript.lose1.Play();
                CoinflipMainResult.text = "You lost $" + playerValue.ToString("F") + "!";
            }
            CoinflipMainConfirmButton.SetActive(true);
        });
    }

    //one half turn: the shown face narrows to nothing, the other face widens back; each turn a little slower
    void c_Flip(int halfFlips, int done, GameObject face, TweenCallback onEnd)
    {
        GameObject other = (face == CoinflipCoinCT) ? CoinflipCoinT : CoinflipCoinCT;
        float duration = 0.04f + 0.005f * done;

        face.transform.DOScaleX(0f, duration).SetEase(Ease.Linear).OnComplete(() =>
        {
            // The narrowed face is hidden, and the other face starts at zero width, so only one
            // face is visible at a time.
            face.SetActive(false);
            Vector3 s = other.transform.localScale;
            s.x = 0f;
            other.transform.localScale = s;
            other.SetActive(true);

            // Only the last widening eases out, so the coin settles; the turns before it run at a
            // steady speed. The next half turn starts from inside this callback, and onEnd runs
            // once after the last one.
            other.transform.DOScaleX(c_CoinScale, duration).SetEase(done + 1 < halfFlips ? Ease.Linear : Ease.OutCubic).OnComplete(() =>
            {
                if (done + 1 < halfFlips)
                {
                    c_Flip(halfFlips, done + 1, other, onEnd);
                }
                else
                {
                    onEnd();
                }
            });
        });
    }
}
