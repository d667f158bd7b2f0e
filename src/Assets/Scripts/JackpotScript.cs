/*
 * Runs a simulated jackpot round. The player's chosen skins set their stake, a chain of timed
 * tweens fills a pot with random skins priced by difficulty until it holds 50, and a 59-tile strip
 * then spins to show whether the player won. refreshJackpotContract sums the selected items into
 * playerValue, and UpdateList sums the pot into totalPrice and derives playerChances from their
 * ratio. JackpotAddSkins uses that percentage to decide which strip tiles show the player. Tile 56
 * fixes the outcome, which is reported to the shared touchHandler before the animation starts. The
 * inventory and pot views are paged at 9 and 16 tiles per page.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Linq;
using UnityEngine.UI;


/// <summary>
/// The four referenced GameObjects must carry itemsDatabase2, prices, names and touchHandler
/// components. Awake fetches them with GetComponent, and later methods use the results with no null
/// checks.
/// </summary>
public class JackpotScript : MonoBehaviour
{
    public GameObject itemdata;
    itemsDatabase2 itemz;

    public GameObject mainCamera;
    touchHandler handlerScript;

    public GameObject pricedata;
    prices pricez;

    public GameObject namesdata;
    names player_names;

    /// <summary>
    /// Start fills this from the drop strip's children. JackpotAddSkins labels one tile for every
    /// slot up to its Length, and index 56 decides the round.
    /// </summary>
    public Transform[] jackpotSpinGameObjectz = new Transform[59];

    /// <summary>
    /// Per-tile picture, rarity bar and name text for the strip. Start matches them by child name,
    /// and their indexes line up with jackpotSpinGameObjectz.
    /// </summary>
    private SpriteRenderer[] jackpotSpinitemPic = new SpriteRenderer[59];
    private SpriteRenderer[] jackpotSpinitemRarity = new SpriteRenderer[59];
    private TextMesh[] jackpotSpinitemName = new TextMesh[59];

    /// <summary>
    /// Ids that JackpotCheckSkin refuses when the pot generator draws a random skin. This list only
    /// affects pot deposits; the player's inventory is filtered by
    /// handlerScript.bannedWeaponsJackpot instead.
    /// </summary>
    private int[] JackpotbannedWeapons = { 288, 289, 290, 291, 292, 293, 294, 295, 296, 297, 298, 299, 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310, 311, 312, 313, 314, 315, 316, 317, 318, 319, 320, 455, 456, 457, 458, 459, 460, 490, 522, 523, 524, 540, 570, 571, 572, 590, 591, 592, 593, 594, 642, 660, 661, 678, 696, 714, 715, 716, 717, 718, 719, 720, 721, 722, 723, 724, 725, 726, 727, 728, 729, 730, 731, 732, 733, 734, 735, 736, 737, 738, 739, 740 };

    /// <summary>
    /// Holds the most recent delay tween from JackpotAddSkins. Each completed tween starts the next
    /// one, so this is reassigned once per added skin.
    /// </summary>
    public Tween AddSkinTween;

    public GameObject JackpotStar;
    public GameObject JackpotStar2;
    public GameObject JackpotBox;
    public GameObject JackpotSelect;
    public GameObject JackpotButtonPanel;
    public GameObject JackpotStarting;
    public GameObject JackpotRunning;
    public GameObject JackpotEnded;
    public GameObject JackpotWheel;
    public GameObject JackpotDropStrip;
    public GameObject JackpotInvInfoText;
    public GameObject JackpotFadeLeft;
    public GameObject JackpotFadeRight;
    public GameObject JackpotContractInventory;
    public GameObject JackpotInfoText;
    public GameObject JackpotTiles;
    public GameObject JackpotButtonRightGray;
    public GameObject JackpotButtonLeftGray;

    public int JackpotselectedItem = 0; //0-8 available if selected; -1 if nothing selected
    public int JackpotcurrentPage = 0; //page in inventory; starts at 0
    public int JackpotListPage = 0; //page in list; starts at 0
    /// <summary>
    /// Chooses the price band JackpotAddSkins draws from and the label UpdateButtons shows. A value
    /// outside 0-5 skips every band loop, so skins come from the single initial draw and the label
    /// is left unchanged.
    /// </summary>
    public int difficulty = 0; //0 - Very easy, 1 - Easy, 2 - Medium, 3 - Hard, 4 - Very Hard, 5 - Impossible

    /// <summary>
    /// Skins in the pot, kept sorted with the most valuable first. Reaching 50 entries switches
    /// JackpotAddSkins from adding skins to spinning.
    /// </summary>
    public List<JackpotSkin> JackpotList = new List<JackpotSkin>();
    public List<JackpotSkin> JackpotDrops = new List<JackpotSkin>();
    /// <summary>
    /// Bots for the current spin, rebuilt on every spin. Their indexes match jackpotPlayersChances.
    /// </summary>
    public List<JackpotPlayer> JackpotPlayers = new List<JackpotPlayer>();

    /// <summary>
    /// Value of the player's stake, written only by refreshJackpotContract from the positive prices
    /// of the selected items.
    /// </summary>
    double playerValue;
    /// <summary>
    /// playerValue as a percentage of totalPrice, recomputed by UpdateList. The strip uses it as
    /// the per-tile chance of showing the player.
    /// </summary>
    public double playerChances;
    /// <summary>
    /// Sum of the pot's skin prices as computed by UpdateList. The local of the same name in
    /// refreshJackpotContract does not change it.
    /// </summary>
    public double totalPrice = 0.00;

    /// <summary>
    /// Running totals of the bots' shares out of 100, in bot order. The last entry is topped up
    /// with whatever remains of 100.
    /// </summary>
    public List<float> jackpotPlayersChances = new List<float>();

    /// <summary>
    /// Bot count for the current spin, from 5 to 9.
    /// </summary>
    int playersAmount = 0;

    /// <summary>
    /// Sixteen rows of the pot list. Awake finds each row's Rarity, Skin and Price children by
    /// name, and UpdateList shows one page of JackpotList in them.
    /// </summary>
    public GameObject[] JackpotItems = new GameObject[16];
    private SpriteRenderer[] JackpotBorder = new SpriteRenderer[16];
    private SpriteRenderer[] JackpotRarity = new SpriteRenderer[16];
    private TextMesh[] JackpotSkin = new TextMesh[16];
    private TextMesh[] JackpotPrice = new TextMesh[16];

    public TextMesh JackpotChance;
    public TextMesh JackpotSkinsAmount;
    public TextMesh JackpotTotalPrice;
    public TextMesh JackpotPotHeader;
    public TextMesh JackpotRunningChance;
    public TextMesh JackpotRunningPot;
    public TextMesh JackpotEndedText;

    /// <summary>
    /// Three buttons. UpdateButtons enables index 1 only while the pot is non-empty and writes the
    /// difficulty label into the text of index 2.
    /// </summary>
    public GameObject[] JackpotButtons = new GameObject[3];
    private SpriteRenderer[] JackpotButton = new SpriteRenderer[3];
    private TextMesh[] JackpotButtonText = new TextMesh[3];
    private BoxCollider2D[] JackpotButtonCollider = new BoxCollider2D[3];

    /// <summary>
    /// The green is also the player's colour on the spin strip and the star colour after a win.
    /// </summary>
    Color32 c_buttongray = new Color32(93, 93, 93, 255);
    Color32 c_buttongreen = new Color32(91, 184, 93, 255);

    void Awake()
    {
        // Components are fetched once here and reused by every later method.
        itemz = itemdata.GetComponent<itemsDatabase2>();
        pricez = pricedata.GetComponent<prices>();
        player_names = namesdata.GetComponent<names>();
        handlerScript = mainCamera.GetComponent<touchHandler>();

        // Starts with an empty pot, so the first UpdateButtons call from Start greys out button 1.
        JackpotList.Clear();

        // Children are matched by exact name. A row lacking one of them leaves that slot null, and
        // UpdateList later writes to it.
        for (int i = 0; i < JackpotItems.Length; i++)
        {
            foreach (Transform child in JackpotItems[i].transform)
            {
                if (child.name == "Border")
                {
                    JackpotBorder[i] = child.gameObject.GetComponent<SpriteRenderer>();
                }

                if (child.name == "Rarity")
                {
                    JackpotRarity[i] = child.gameObject.GetComponent<SpriteRenderer>();
                }

                if (child.name == "Skin")
                {
                    JackpotSkin[i] = child.gameObject.GetComponent<TextMesh>();
                }

                if (child.name == "Price")
                {
                    JackpotPrice[i] = child.gameObject.GetComponent<TextMesh>();
                }
            }
        }

        for (int i = 0; i < JackpotButtons.Length; i++)
        {
            foreach (Transform child in JackpotButtons[i].transform)
            {
                // Each button holder has one child with one of the three button names. Its sprite
                // and collider go into the same index, and its Text child goes into the label
                // array.
                if (child.name == "JackpotAddButton" || child.name == "JackpotStartButton" || child.name == "JackpotDiffButton")
                {
                    JackpotButton[i] = child.gameObject.GetComponent<SpriteRenderer>();
                }

                if (child.name == "JackpotAddButton" || child.name == "JackpotStartButton" || child.name == "JackpotDiffButton")
                {
                    JackpotButtonCollider[i] = child.gameObject.GetComponent<BoxCollider2D>();
                }

                if (child.name == "Text")
                {
                    JackpotButtonText[i] = child.gameObject.GetComponent<TextMesh>();
                }
            }
        }
    }

    void Start()
    {
        // Turns the second star by -36000 degrees every 1800 seconds, which is 20 degrees per
        // second. A loop count of -1 repeats it forever.
        JackpotStar2.transform.DORotate(new Vector3(0,0,-36000), 1800, RotateMode.WorldAxisAdd).SetLoops(-1);

        // The arrays were sized for 59 tiles, so the strip must not have more than 59 children.
        // Every slot later gets labelled, so each child needs itemPic, itemName and itemRarity.
        for (int i = 0, j = JackpotDropStrip.transform.childCount; i < j; i++)
        {
            jackpotSpinGameObjectz[i] = JackpotDropStrip.transform.GetChild(i).transform;

            foreach (Transform child in JackpotDropStrip.transform.GetChild(i).transform)
            {
                if (child.gameObject.name == "itemPic")
                {
                    jackpotSpinitemPic[i] = child.gameObject.GetComponent<SpriteRenderer>();
                }

                if (child.gameObject.name == "itemName")
                {
                    jackpotSpinitemName[i] = child.gameObject.GetComponent<TextMesh>();
                }

                if (child.gameObject.name == "itemRarity")
                {
                    jackpotSpinitemRarity[i] = child.gameObject.GetComponent<SpriteRenderer>();
                }
            }
        }

        // Runs after Awake has cached the button parts that UpdateButtons writes to.
        UpdateButtons();
    }

    /// <summary>
    /// Linear scan of JackpotbannedWeapons. It returns false for a listed id and true otherwise.
    /// </summary>
    public bool JackpotCheckSkin(int id)
    {
        for (int i = 0; i < JackpotbannedWeapons.Length; i++)
        {
            if (id == JackpotbannedWeapons[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Either adds one random skin to the pot after a short delay and then calls itself again, or,
    /// once the pot holds 50 skins, runs the spin. nr counts the skins added by this chain and
    /// feeds the first JackpotSkin argument.
    /// </summary>
    public void JackpotAddSkins(int nr)
    {
        // The count is checked on entry, so the recursive call made after the fiftieth add is what
        // starts the spin.
        if (JackpotList.Count >= 50)
        {
            JackpotStarting.SetActive(false);
            JackpotRunning.SetActive(true);
            JackpotWheel.SetActive(true);

            //Generate spin strip
            JackpotDropStrip.transform.localPosition = new Vector3(-2.49f, 0, 0);
            // The strip was just reset to its start x, so each spin travels the same path. The
            // rotating star stays hidden during the spin.
            JackpotStar.SetActive(false);
            handlerScript.crateopen1.Play();
            // Set here and cleared only in the final tween callback, so it stays true for the
            // whole 18.2 seconds of movement.
            handlerScript.jackpotSpinning = true;

            JackpotRunning.SetActive(true);
            // Same ratio as in UpdateList, truncated for display. For example, a stake of 20
            // against a pot of 80 shows 25%.
            JackpotRunningChance.text = "Chance: " + ((int)(playerValue / totalPrice * 100)).ToString() + "%";
            JackpotRunningPot.text = "Pot: $" + totalPrice.ToString("F");

            JackpotPlayers.Clear();
            jackpotPlayersChances.Clear();

            // The integer overload excludes the maximum, so there are 5 to 9 bots.
            playersAmount = UnityEngine.Random.Range(5, 10);

            // Each bot takes a random part, at most a third of what is left of 100, so later
            // shares tend to shrink.
            float chance = 100f;

            for (int i = 0; i < playersAmount; i++)
            {
                float share = UnityEngine.Random.Range(0f, chance / 3f);

                JackpotPlayers.Add(new JackpotPlayer(
                    player_names.NamesDatabase[UnityEngine.Random.Range(0, player_names.NamesDatabase.Count)], handlerScript.dictSprites[(UnityEngine.Random.Range(1, 87)).ToString()]
                    )
                );

                // Entries are running totals, not single shares. For example, shares of 30 and 20
                // give entries 30 and 50.
                if (i == 0)
                {
                    jackpotPlayersChances.Add(share);
                }
                else
                {
                    jackpotPlayersChances.Add(share + jackpotPlayersChances[i - 1]);
                }
                
                chance = chance - share;
            }

            // What is left of 100 goes to the last bot, so the final running total covers the top
            // of the 0-99 botRoll range.
            jackpotPlayersChances[jackpotPlayersChances.Count - 1] = jackpotPlayersChances[jackpotPlayersChances.Count - 1] + chance;

            bool playerWon = false; //tile 56, under the marker, is the player's own; a bot may carry the same nickname
            for (int i = 0; i < jackpotSpinGameObjectz.Length; i++)
            {
                // The integer overload gives 0-99, so a tile is the player's with a probability of
                // playerChances percent. At 25, rolls 0-24 match. At 100 or more every tile is the
                // player's, and at 0 none is.
                double roll = UnityEngine.Random.Range(0, 100);
                if (roll < playerChances)
                {
                    // Only index 56 decides the round; the other player tiles only fill the strip.
                    playerWon = playerWon || i == 56;
                    jackpotSpinitemName[i].text = handlerScript.p_nickname;
                    jackpotSpinitemRarity[i].color = c_buttongreen;
                    jackpotSpinitemPic[i].sprite = handlerScript.dictSprites[handlerScript.p_currentAvatar.ToString()];
                }
                else
                {
                    // botRoll is placed among the running totals, and bot ends one past the last
                    // total it exceeds. With totals 30, 50 and 100, a roll of 40 gives bot 1. The
                    // loop stops before the last total, so bot never exceeds the last index of
                    // JackpotPlayers.
                    float botRoll = UnityEngine.Random.Range(0, 100);
                    int bot = 0;
                    for (int j = 0; j < playersAmount - 1; j++)
                    {
                        if (botRoll > jackpotPlayersChances[j])
                        {
                            bot = j + 1;
                        }
                    }

                    jackpotSpinitemName[i].text = JackpotPlayers[bot].name;
                    // Every bot tile uses rarity colour 5, the same colour the star takes after a
                    // loss.
                    jackpotSpinitemRarity[i].color = handlerScript.RarityColors[5];
                    jackpotSpinitemPic[i].sprite = JackpotPlayers[bot].pic;
                }
            }

            // The result is reported to touchHandler before the animation plays; the strip only
            // displays it.
            if (playerWon)
            {
                handlerScript.JackpotWon();
            }
            else
            {
                handlerScript.JackpotLost();
            }

            // Two chained moves: a linear 9.2-second run to x -50.6, then a 9-second ease-out to a
            // randomized stop. The stop point differs slightly from spin to spin.
            JackpotDropStrip.transform.DOLocalMoveX(-50.6f, 9.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                JackpotDropStrip.transform.DOLocalMoveX(UnityEngine.Random.Range(-66.43f, -67.57f), 9f).SetEase(Ease.OutCubic).OnComplete(() =>
                {
                    // Runs only when the second move finishes. It restores the star and swaps the
                    // running panel for the ended panel.
                    handlerScript.jackpotSpinning = false;
                    JackpotWheel.SetActive(false);
                    JackpotStar.SetActive(true);

                    if (playerWon)
                    {
                        handlerScript.PlayBragSound();
                        handlerScript.unbox6.GetComponent<AudioSource>().Play();
                        JackpotRunning.SetActive(false);
                        JackpotEnded.SetActive(true);

                        // JackpotSkinsAmount shows the n/50 count while the pot fills and is
                        // reused here for the result word.
                        JackpotSkinsAmount.text = "WIN!";
                        JackpotStar2.GetComponent<SpriteRenderer>().color = c_buttongreen;
                        // A win reports the whole pot total.
                        JackpotEndedText.text = "You won $" + totalPrice.ToString("F") + " pot!";
                    }
                    else
                    {
                        handlerScript.lose1.Play();
                        JackpotRunning.SetActive(false);
                        JackpotEnded.SetActive(true);

                        JackpotSkinsAmount.text = "LOSE";
                        JackpotStar2.GetComponent<SpriteRenderer>().color = handlerScript.RarityColors[5];
                        // A loss reports playerValue, the stake, rather than the pot.
                        JackpotEndedText.text = "You lost $" + playerValue.ToString("F") + "!";
                    }
                });
            });
        }
        else {
            
            // The tween only serves as a random delay of 0.2-1.0 seconds. It writes into the
            // captured nr, so by OnComplete nr already holds the end value. Called with 0, the
            // callback sees 1, stores openedCases + 2 and recurses with 1.
            AddSkinTween = DOTween.To(()=> nr, x=> nr = x, nr + 1, UnityEngine.Random.Range(0.2f, 1.0f)).OnComplete(() =>
            {
                handlerScript.beep1.Play();

                // Initial draw, replaced by whichever difficulty branch runs below.
                int id = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                int worn = UnityEngine.Random.Range(0, 5);
                bool stattrak = false;

                // Each branch loops until an allowed id, wear and StatTrak flag give a price
                // inside that difficulty's band, and the innermost loop redraws ids until
                // JackpotCheckSkin accepts one. The price table must hold some allowed skin inside
                // the band for these loops to finish. Very easy: the inner loop accepts a price no
                // higher than a random whole number from 1 to 4, then the outer loop rejects
                // prices of zero or less.
                if (difficulty == 0) {
                    do
                    {
                        do
                        {
                            do
                            {
                                id = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                            } while (!JackpotCheckSkin(id));
                            worn = UnityEngine.Random.Range(0, 5);
                            // About one draw in five tries StatTrak, which is set only when
                            // p_price[worn + 5] is positive. The price used afterwards is
                            // p_price[(stattrak ? 5 : 0) + 4 - worn]. Normal prices sit at indexes
                            // 0-4 and StatTrak prices at 5-9, and worn 0 maps to index 4; a
                            // StatTrak skin with worn 1 reads index 8.
                            if (UnityEngine.Random.Range(0, 100) < 20)
                            {
                                if (pricez.PricesDatabase[id].p_price[worn + 5] > 0)
                                {
                                    stattrak = true;
                                }
                                else {
                                    stattrak = false;
                                }
                            }
                        } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(1, 5));
                    } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] <= 0);
                }
                else if (difficulty == 1) {
                    // Easy: prices of zero or less are rejected first, then any price above a
                    // random whole number from 5 to 12.
                    do
                    {
                        do
                        {
                            do
                            {
                                id = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                            } while (!JackpotCheckSkin(id));
                            worn = UnityEngine.Random.Range(0, 5);
                            if (UnityEngine.Random.Range(0, 100) < 20)
                            {
                                if (pricez.PricesDatabase[id].p_price[worn + 5] > 0)
                                {
                                    stattrak = true;
                                }
                                else {
                                    stattrak = false;
                                }
                            }
                        } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] <= 0);
                    } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(5, 13));
                }
                else if (difficulty == 2)
                {
                    // Medium: same shape as Easy, with a cap drawn from 15 to 49.
                    do
                    {
                        do
                        {
                            do
                            {
                                id = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                            } while (!JackpotCheckSkin(id));
                            worn = UnityEngine.Random.Range(0, 5);
                            if (UnityEngine.Random.Range(0, 100) < 20)
                            {
                                if (pricez.PricesDatabase[id].p_price[worn + 5] > 0)
                                {
                                    stattrak = true;
                                }
                                else {
                                    stattrak = false;
                                }
                            }
                        } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] <= 0);
                    } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(15, 50));
                }
                else if (difficulty == 3)
                {
                    // Hard: the inner loop needs a price above a random floor of 0 to 0.2, and the
                    // outer cap is drawn from 50 to 84.
                    do
                    {
                        do
                        {
                            do
                            {
                                id = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                            } while (!JackpotCheckSkin(id));
                            worn = UnityEngine.Random.Range(0, 5);
                            if (UnityEngine.Random.Range(0, 100) < 20)
                            {
                                if (pricez.PricesDatabase[id].p_price[worn + 5] > 0)
                                {
                                    stattrak = true;
                                }
                                else {
                                    stattrak = false;
                                }
                            }
                        } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] <= UnityEngine.Random.Range(0f, 0.2f));
                    } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(50, 85));
                }
                else if (difficulty == 4)
                {
                    // Very hard: a floor of 0 to 0.5 and a cap drawn from 80 to 199.
                    do
                    {
                        do
                        {
                            do
                            {
                                id = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                            } while (!JackpotCheckSkin(id));
                            worn = UnityEngine.Random.Range(0, 5);
                            if (UnityEngine.Random.Range(0, 100) < 20)
                            {
                                if (pricez.PricesDatabase[id].p_price[worn + 5] > 0)
                                {
                                    stattrak = true;
                                }
                                else {
                                    stattrak = false;
                                }
                            }
                        } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] <= UnityEngine.Random.Range(0f, 0.5f));
                    } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(80, 200));
                }
                else if (difficulty == 5)
                {
                    // Impossible: a floor of 0 to 1 and a fixed cap of 6000.
                    do
                    {
                        do
                        {
                            do
                            {
                                id = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                            } while (!JackpotCheckSkin(id));
                            worn = UnityEngine.Random.Range(0, 5);
                            if (UnityEngine.Random.Range(0, 100) < 20)
                            {
                                if (pricez.PricesDatabase[id].p_price[worn + 5] > 0)
                                {
                                    stattrak = true;
                                }
                                else {
                                    stattrak = false;
                                }
                            }
                        } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] <= UnityEngine.Random.Range(0f, 1f));
                    } while (pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn] > 6000f);
                }

                // The same id indexes PricesDatabase here and WeaponsDatabase in UpdateList, so
                // the two tables line up by index. The price is stored as drawn.
                JackpotList.Add(new JackpotSkin(handlerScript.openedCases + 1 + nr, id, worn, pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn], stattrak));
                // Re-sorted after every add so the most valuable skins come first. ToList builds a
                // new list each time, so references to the earlier list no longer see changes.
                JackpotList = JackpotList.OrderByDescending(o => o.price).ToList();
                // UpdateList refreshes totalPrice and playerChances before the recursive call, so
                // the spin branch sees the final values.
                UpdateList();
                UpdateButtons();

                JackpotAddSkins(nr);
            });
        }   
    }

    /// <summary>
    /// Moves the main camera to (0, -30, -9), hides the star and box, and shows the selection panel
    /// with a freshly filtered inventory.
    /// </summary>
    public void JackpotSelectSkins()
    {
        Camera.main.transform.position = new Vector3(0, -30, -9);
        JackpotStar.SetActive(false);
        JackpotBox.SetActive(false);
        JackpotSelect.SetActive(true);
        refreshJackpotInventory();
    }

    /// <summary>
    /// true rebuilds conSorted from the whole save sorted by price, most valuable first, and shows
    /// the inventory. false hides it, greys the right arrow and hides the info text. Both set the
    /// page to 0.
    /// </summary>
    public void activateJackpot(bool active)
    {
        if (active == true)
        {
            handlerScript.conSorted = handlerScript.gameSave.OrderByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList();
            JackpotContractInventory.gameObject.SetActive(true);
            refreshJackpotInventory();
            JackpotcurrentPage = 0;
        }
        else
        {
            JackpotcurrentPage = 0;
            JackpotContractInventory.gameObject.SetActive(false);
            JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
            JackpotInfoText.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the player's selected items in the tiles tagged jack2Tile and sums their positive
    /// prices into playerValue. It must run before UpdateList for the shown chance to include the
    /// stake.
    /// </summary>
    public void refreshJackpotContract()
    {
        int i = 0;
        // Local total, separate from the totalPrice field.
        double totalPrice = 0;
        if (handlerScript.contractSelectedItems.Count() == 0)
        {
            JackpotInfoText.SetActive(true);
        }
        else
        {
            JackpotInfoText.SetActive(false);
        }
        // i counts only tagged tiles, so tagged tile k shows selected item k and any extra tagged
        // tiles are hidden.
        foreach (Transform child in JackpotTiles.transform)
        {
            if (child.tag == "jack2Tile")
            {
                if (i < handlerScript.contractSelectedItems.Count())
                {
                    child.gameObject.SetActive(true);
                    // The tile's name becomes the item's index in contractSelectedItems.
                    child.gameObject.name = i.ToString();

                    // Prices of zero or less add nothing to the stake.
                    if (pricez.PricesDatabase[handlerScript.contractSelectedItems[i].id].p_price[(handlerScript.contractSelectedItems[i].stattrak ? 5 : 0) + 4 - handlerScript.contractSelectedItems[i].worn] > 0)
                    {
                        totalPrice += pricez.PricesDatabase[handlerScript.contractSelectedItems[i].id].p_price[(handlerScript.contractSelectedItems[i].stattrak ? 5 : 0) + 4 - handlerScript.contractSelectedItems[i].worn];
                    }

                    foreach (Transform child2 in child.transform)
                    {
                        if (child2.name == "itemName")
                        {
                            // Names must contain "|" with one character on each side. The text
                            // before it becomes the weapon line and the text after it the skin
                            // line. "AK-47 | Redline" has "|" at index 6, giving "AK-47" and
                            // "Redline".
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf("|") - 1);
                            if (handlerScript.contractSelectedItems[i].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemNameShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf("|") - 1);
                            if (handlerScript.contractSelectedItems[i].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemSkin")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring(itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Length - itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemSkinShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring(itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Length - itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemPic")
                        {
                            child2.GetComponent<SpriteRenderer>().sprite = handlerScript.dictSprites[itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].sprite];
                        }
                        else if (child2.name == "itemRarity")
                        {
                            // A quality outside 0-6 leaves the tile's previous colour.
                            if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].quality >= 0 && itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].quality <= 6)
                            {
                                child2.GetComponent<SpriteRenderer>().color = handlerScript.RarityColors[itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].quality];
                            }
                        }
                        else if (child2.name == "itemQuality")
                        {
                            // worn values 0-4 map to the five wear names; any other value leaves
                            // the previous text.
                            if (handlerScript.contractSelectedItems[i].worn == 0)
                            {
                                child2.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (handlerScript.contractSelectedItems[i].worn == 1)
                            {
                                child2.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (handlerScript.contractSelectedItems[i].worn == 2)
                            {
                                child2.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (handlerScript.contractSelectedItems[i].worn == 3)
                            {
                                child2.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (handlerScript.contractSelectedItems[i].worn == 4)
                            {
                                child2.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        }
                    }
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
                i++;
            }
        }
        // playerValue is written after the loop, so it always equals the header total.
        JackpotPotHeader.text = "POT: $" + totalPrice.ToString("F");
        playerValue = totalPrice;
    }

    /// <summary>
    /// Filters conSorted down to items the jackpot accepts, then draws one page of nine into the
    /// tiles tagged jackTile. Every call clears the current selection.
    /// </summary>
    public void refreshJackpotInventory()
    {
        // Re-sorted by the same price key, so the entries kept after filtering stay most valuable
        // first.
        handlerScript.conSorted = handlerScript.conSorted.OrderByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak?5:0) + 4 - o.worn]).ToList();

        // Walks backwards so RemoveAt does not shift entries not yet checked. An item is removed
        // when its id is in handlerScript.bannedWeaponsJackpot or its price is zero or less.
        for (int i = handlerScript.conSorted.Count - 1; i >= 0; i--)
        {
            for (int j = 0; j < handlerScript.bannedWeaponsJackpot.Length; j++)
            {
                if (handlerScript.conSorted[i].id == handlerScript.bannedWeaponsJackpot[j] || pricez.PricesDatabase[handlerScript.conSorted[i].id].p_price[(handlerScript.conSorted[i].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[i].worn] <= 0)
                {
                    handlerScript.conSorted.RemoveAt(i);
                    break;
                }
            }
        }

        if (handlerScript.conSorted.Count() == 0)
        {
            JackpotInvInfoText.SetActive(true);
        }
        else
        {
            JackpotInvInfoText.SetActive(false);
        }

        JackpotselectedItem = -1; //if refresh, then nothing selected

        // With nine items per page, maxPage = (count - 1) / 9, so 20 items give pages 0-2. An
        // empty list gives -1 / 9 = 0, because integer division truncates toward zero.
        int maxValue = handlerScript.conSorted.Count();
        int maxPage = (maxValue - 1) / 9;

        // Clamps a page left out of range, for example after removals shrink the list.
        if (JackpotcurrentPage > maxPage)
        {
            JackpotcurrentPage = maxPage;
        }
        if (JackpotcurrentPage < 0)
        {
            JackpotcurrentPage = 0;
        }

        // The fades signal more pages: the left one is hidden on the first page, the right one on
        // the last.
        if (JackpotcurrentPage == 0)
        {
            JackpotFadeLeft.gameObject.SetActive(false);
        }
        else
        {
            JackpotFadeLeft.gameObject.SetActive(true);
        }

        if (JackpotcurrentPage == maxPage)
        {
            JackpotFadeRight.gameObject.SetActive(false);
        }
        else
        {
            JackpotFadeRight.gameObject.SetActive(true);
        }

        // Tiles are filled in child order, starting at the page's first index.
        int skinident = JackpotcurrentPage * 9;

        foreach (Transform child in JackpotContractInventory.transform)
        {
            if (child.tag == "jackTile")
            {
                if (skinident < maxValue)
                {
                    // Each tile is hidden while its parts are rewritten and shown again once they
                    // are done.
                    child.gameObject.SetActive(false);
                    // The tile's name holds its index into conSorted.
                    child.gameObject.name = skinident.ToString();

                    foreach (Transform child2 in child.transform)
                    {
                        if (child2.name == "itemName")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.IndexOf("|") - 1);
                            if (handlerScript.conSorted[skinident].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemNameShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.IndexOf("|") - 1);
                            if (handlerScript.conSorted[skinident].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemSkin")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.Substring(itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.Length - itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemSkinShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.Substring(itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.Length - itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemPic")
                        {
                            child2.GetComponent<SpriteRenderer>().sprite = child2.GetComponent<SpriteRenderer>().sprite = handlerScript.dictSprites[itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].sprite];
                        }
                        else if (child2.name == "itemRarity")
                        {
                            if (itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].quality >= 0 && itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].quality <= 6)
                            {
                                child2.GetComponent<SpriteRenderer>().color = handlerScript.RarityColors[itemz.WeaponsDatabase[handlerScript.conSorted[skinident].id].quality];
                            }
                        }
                        else if (child2.name == "itemQuality")
                        {
                            if (handlerScript.conSorted[skinident].worn == 0)
                            {
                                child2.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (handlerScript.conSorted[skinident].worn == 1)
                            {
                                child2.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (handlerScript.conSorted[skinident].worn == 2)
                            {
                                child2.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (handlerScript.conSorted[skinident].worn == 3)
                            {
                                child2.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (handlerScript.conSorted[skinident].worn == 4)
                            {
                                child2.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        }
                        else if (child2.name == "itemPrice")
                        {
                            // Prices of zero or less show as blank text.
                            if (pricez.PricesDatabase[handlerScript.conSorted[skinident].id].p_price[(handlerScript.conSorted[skinident].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[skinident].worn] > 0)
                            {
                                child2.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[handlerScript.conSorted[skinident].id].p_price[(handlerScript.conSorted[skinident].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[skinident].worn].ToString("F");
                            }
                            else
                            {
                                child2.GetComponent<TextMesh>().text = string.Empty;
                            }
                        }
                        else if (child2.name == "itemPriceShadow")
                        {
                            if (pricez.PricesDatabase[handlerScript.conSorted[skinident].id].p_price[(handlerScript.conSorted[skinident].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[skinident].worn] > 0)
                            {
                                child2.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[handlerScript.conSorted[skinident].id].p_price[(handlerScript.conSorted[skinident].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[skinident].worn].ToString("F");
                            }
                            else
                            {
                                child2.GetComponent<TextMesh>().text = string.Empty;
                            }
                        }
                    }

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

    /// <summary>
    /// Button 1 is active only while the pot has skins. Otherwise it turns grey, its text becomes
    /// half transparent and its collider is disabled so it takes no taps.
    /// </summary>
    public void UpdateButtons()
    {
        if (JackpotList.Count > 0)
        {
            JackpotButton[1].color = c_buttongreen;
            JackpotButtonText[1].color = new Color32(255, 255, 255, 255);
            JackpotButtonCollider[1].enabled = true;
        }
        else
        {
            JackpotButton[1].color = c_buttongray;
            JackpotButtonText[1].color = new Color32(255, 255, 255, 128);
            JackpotButtonCollider[1].enabled = false;
        }


        // Label for difficulty 0-5; other values keep the existing text.
        if (difficulty == 0)
        {
            JackpotButtonText[2].text = "Very easy";
        }
        else if (difficulty == 1)
        {
            JackpotButtonText[2].text = "Easy";
        }
        else if (difficulty == 2)
        {
            JackpotButtonText[2].text = "Medium";
        }
        else if (difficulty == 3)
        {
            JackpotButtonText[2].text = "Hard";
        }
        else if (difficulty == 4)
        {
            JackpotButtonText[2].text = "Very Hard";
        }
        else if (difficulty == 5)
        {
            JackpotButtonText[2].text = "Impossible";
        }
    }

    /// <summary>
    /// Recomputes the pot total, the n/50 counter and the player's chance, then shows page
    /// JackpotListPage of the pot at 16 rows per page.
    /// </summary>
    public void UpdateList()
    {
        totalPrice = 0;
        playerChances = 0;
        for (int i = 0; i < JackpotList.Count; i++)
        {
            // StatTrak entries re-read their price from the table with the same index formula used
            // when they were drawn; other entries use the stored price.
            if (JackpotList[i].stattrak)
            {
                totalPrice += pricez.PricesDatabase[JackpotList[i].id].p_price[(JackpotList[i].stattrak ? 5 : 0) + 4 - JackpotList[i].worn];
            }
            else
            {
                totalPrice += JackpotList[i].price;
            }
        }

        JackpotTotalPrice.text = "Total: $" + totalPrice.ToString("F");
        JackpotSkinsAmount.text = JackpotList.Count.ToString() + "/50";

        // Skipped when the total is zero, leaving playerChances at 0. With playerValue 20 and
        // totalPrice 80, playerChances is 25 and the text reads "Chance: 25%". Only the text is
        // truncated; playerChances keeps its fraction.
        if (totalPrice > 0)
        {
            JackpotChance.text = "Chance: " + ((int)(playerValue / totalPrice * 100)).ToString() + "%";
            playerChances = (playerValue / totalPrice * 100);
            Debug.Log(totalPrice);
            Debug.Log(playerValue);
        }
        else
        {
            JackpotChance.text = "No weapons!";
        }


        for (int i = 0; i < JackpotItems.Length; i++)
        {
            // Row i shows entry i + page * 16, so row 3 on page 1 shows entry 19. Rows past the
            // end of the list are hidden.
            if (i + (JackpotListPage * 16) < JackpotList.Count)
            {
                // Quality 0-6 picks the matching rarity colour; any other value keeps the row's
                // previous colour.
                if (itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].quality == 0)
                {
                    JackpotRarity[i].color = handlerScript.RarityColors[0];
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].quality == 1)
                {
                    JackpotRarity[i].color = handlerScript.RarityColors[1];
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].quality == 2)
                {
                    JackpotRarity[i].color = handlerScript.RarityColors[2];
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].quality == 3)
                {
                    JackpotRarity[i].color = handlerScript.RarityColors[3];
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].quality == 4)
                {
                    JackpotRarity[i].color = handlerScript.RarityColors[4];
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].quality == 5)
                {
                    JackpotRarity[i].color = handlerScript.RarityColors[5];
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].quality == 6)
                {
                    JackpotRarity[i].color = handlerScript.RarityColors[6];
                }
                if (JackpotList[i + (JackpotListPage * 16)].stattrak)
                {
                    JackpotSkin[i].text = "StatTrak™ ";
                }
                else
                {
                    JackpotSkin[i].text = string.Empty;
                }


                // The full table name, including its "|" separator, follows the optional StatTrak
                // prefix and comes before the short wear tag.
                JackpotSkin[i].text += itemz.WeaponsDatabase[JackpotList[i + (JackpotListPage * 16)].id].name;

                if (JackpotList[i + (JackpotListPage * 16)].worn == 0)
                {
                    JackpotSkin[i].text += " (FN)";
                }
                else if (JackpotList[i + (JackpotListPage * 16)].worn == 1)
                {
                    JackpotSkin[i].text += " (MW)";
                }
                else if (JackpotList[i + (JackpotListPage * 16)].worn == 2)
                {
                    JackpotSkin[i].text += " (FT)";
                }
                else if (JackpotList[i + (JackpotListPage * 16)].worn == 3)
                {
                    JackpotSkin[i].text += " (WW)";
                }
                else if (JackpotList[i + (JackpotListPage * 16)].worn == 4)
                {
                    JackpotSkin[i].text += " (BS)";
                }
                JackpotPrice[i].text = "$" + JackpotList[i + (JackpotListPage * 16)].price.ToString("F");
                JackpotItems[i].SetActive(true);
            }
            else
            {
                JackpotItems[i].SetActive(false);
            }
        }
    }

}
