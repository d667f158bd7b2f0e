/*
 * Each frame, this code keeps an open on-screen keyboard in step with the nickname tip or the
 * roulette bet, and plays a click and culls strip tiles while a case, roulette or jackpot strip
 * scrolls. It also turns the first finger's touch-down into a 2D raycast whose hit object is
 * dispatched by tag or name. Tiles move saved items between a pool list and a selection list;
 * contract and jackpot share contractSelectedItems and conSorted, while coinflip uses cScr's
 * lists. Buttons switch screens by moving the main camera, toggling objects and setting
 * casinoMode, which the header button reads later to reopen the last casino screen. Spins are
 * started here by DOTween moves whose OnComplete callbacks finish them, and the spinning flags set
 * here drive the per-frame sound and culling code. Changes to gameSave are followed by
 * saveData.Save.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class touchHandler : MonoBehaviour {
	/// <summary>
	/// Unity calls this once per frame. The keyboard, sound and culling blocks each run on their
	/// own flag and can all run in the same frame. The touch block reacts only when touch 0 is in
	/// the Began phase, so a held or moving finger fires one action, on the frame it lands.
	/// </summary>
	void Update()
	{
		// keyboardOn is set when the name stripe opens a keyboard and cleared when the keyboard
		// reports done, on NamechangeConfirm or on homeIcon. While it is on, the typed text is
		// copied into nicknametemp every frame, and NamechangeConfirm later commits that value.
		if (keyboardOn) {
			nicknametemp = nicknamekeyboard.text;
			if (nicknametemp.Length > 0) {
				ChangeNicknameTip.text = nicknametemp;
			} else {
				ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
			}

			// Remove(16, Length - 16) keeps only the first 16 characters; for a 20-character entry
			// it removes 4 characters starting at index 16. nicknametemp was read before the trim,
			// so the tip can show the longer text for this one frame before the next frame reads
			// the trimmed text.
			if(nicknametemp.Length > 16)
			{
				nicknamekeyboard.text = nicknamekeyboard.text.Remove(16, (nicknamekeyboard.text.Length - 16));
			}
			// Once the player submits the keyboard, polling stops. nicknametemp keeps the last
			// text read, which is what a later confirm tap will use.
			if (nicknamekeyboard.done) {
				keyboardOn = false;	
			}
		}
		// keyboardOnBet is set by the RouletteBet button, which opens a number pad seeded with the
		// current bet. Each frame the text is parsed back into currentBet, and currentBet is then
		// written back into the text.
		if (keyboardOnBet) {
			int a = 0;
			// An empty field is turned into "0" so the parse below succeeds and the bet becomes 0,
			// instead of the previous bet being restored.
			if (nicknamekeyboard.text.Length <= 0) {
				nicknamekeyboard.text = "0";
			}
			// The first TryParse is only a test into the throwaway a. If the text parses, the
			// second call writes the same value into currentBet. If it does not, for example
			// because it holds a non-digit or a number beyond the int range such as 99999999999,
			// the field is reset to the last bet that did parse.
			if (Int32.TryParse (nicknamekeyboard.text, out a)) {
				Int32.TryParse(nicknamekeyboard.text, out currentBet);
			} else {
				nicknamekeyboard.text = currentBet.ToString();
			}

			// The bet display is redrawn, and the keyboard text is then rewritten from currentBet,
			// so the field always shows the value parsing produced. For example, typing 007 parses
			// to 7 and the field then reads 7.
			RouletteRefresh();
			nicknamekeyboard.text = currentBet.ToString();

			// When the keyboard is submitted the loop stops, and currentBet keeps the last value
			// parsed.
			if (nicknamekeyboard.done) {
				keyboardOnBet = false;	
			}
		}
// Spinning Cases Sound Effect
		if (spinning) {
		// Converts the first strip tile's x into a bucket number: (x + 0.83) / 1.742469213,
		// truncated to an int. For example, x = 1.0 gives 1.83 / 1.742 ≈ 1.05, which is bucket 1,
		// and x = 0.8 gives about 0.93, which is bucket 0. Each change of bucket plays one click,
		// so the clicks follow the strip as it moves.
		snd = (int)((spinGameObjects[0].position.x + 0.83) / 1.742469213);
		// oldsnd holds the bucket from the last click. The jackpot block below uses the same snd
		// and oldsnd fields.
		if(snd != oldsnd)
		{
			oldsnd = snd;
			cratescroll1.Play();
		}
			// nextCheck throttles culling. The loop runs once the counter passes 5 and the counter
			// is then set back to 0, so tiles are checked about every sixth frame. The start
			// button sets the counter to 10, so the first frame of a spin culls at once.
			nextCheck++;
			if (nextCheck > 5) {
				// Tiles whose world x lies strictly between -3 and 4 stay active and all others
				// are deactivated, so only the tiles near the visible window render while the
				// strip is moving.
				for (int i = 0; i < spinGameObjects.Length; i++) {
					if (spinGameObjects[i].position.x > -3 && spinGameObjects[i].position.x < 4) {
						spinGameObjects[i].gameObject.SetActive(true);
					} else {
						spinGameObjects[i].gameObject.SetActive(false);
					}
					nextCheck = 0;
				}
			}
		}
// Spinning Roulette Sound Effect
		if (rouletteSpinning) {
			// The roulette wheel uses the same bucket idea with a step of 0.64: x = -10.0 gives
			// -15.6, truncated to -15, and x = -10.3 gives about -16.09, truncated to -16, so
			// beep1 plays as the wheel crosses that boundary.
			roulettesnd = (int)(RouletteWheel.transform.position.x / 0.64f);
			if(roulettesnd != rouletteoldsnd)
			{
				rouletteoldsnd = roulettesnd;
				beep1.Play();
			}
			// nextCheck is advanced here, but no culling loop follows it for the roulette wheel.
			nextCheck++;
		}
// Spinning Jackpot Sound Effect
		if (jackpotSpinning) {
			// The jackpot strip uses the same formula as the case strip, applied to
			// jackpotScript's first tile, and shares snd, oldsnd and nextCheck with the case
			// block.
			snd = (int)((jackpotScript.jackpotSpinGameObjectz[0].position.x + 0.83) / 1.742469213);
			if(snd != oldsnd)
			{
				oldsnd = snd;
				cratescroll1.Play();
			}
			nextCheck++;
			if (nextCheck > 5) {
				// This culls the jackpot tiles with the same -3 to 4 window and the same throttle
				// counter as the case strip.
				for (int i = 0; i < jackpotScript.jackpotSpinGameObjectz.Length; i++) {
					if (jackpotScript.jackpotSpinGameObjectz[i].position.x > -3 && jackpotScript.jackpotSpinGameObjectz[i].position.x < 4) {
						jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(true);
					} else {
						jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(false);
					}
					nextCheck = 0;
				}
			}
		}
// Touch
		if (Input.touchCount > 0) {
			// Only touch index 0 is read, and only on the frame it begins, so a second finger or a
			// dragged finger triggers nothing.
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				// The touch's screen position is turned into a world point and cast with a zero
				// direction, which works as a point test: it returns a collider lying under that
				// point, if there is one.
				RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position), Vector2.zero);
				// RaycastHit2D converts to true only when a collider was hit. The tag blocks, the
				// avatar block and the name chain below are separate if statements, so a single
				// hit can pass through several of them.
				if (hit) {
// Contract Tile
					if(hit.transform.gameObject.tag == "conTile")
					{
						// Contract selection is capped at 10. The tile's name is parsed as an
						// index into conSorted, so tile names must be plain integers that match
						// the current order of conSorted, or int.Parse throws or the wrong item
						// moves. When the cap is reached, only the click sound plays.
						if(contractSelectedItems.Count < 10) {
							brollover1.Play();
							// The item is added before RemoveAt runs. RemoveAt shifts every later
							// entry down by one, so reading the same index after removal would
							// take the next item instead.
							contractSelectedItems.Add (conSorted [int.Parse(hit.transform.gameObject.name)]);
							conSorted.RemoveAt (int.Parse(hit.transform.gameObject.name));
							// Both the selection panel and the pool inventory are redrawn, because
							// an item has left one list and joined the other.
							refreshContract ();
							refreshConInventory();
						}
						else
						{
							bclick1.Play();
						}
					}
// Jackpot Tile
					if(hit.transform.gameObject.tag == "jackTile")
					{
						// Jackpot tiles move items between the same two lists the contract screen
						// uses, which is why the screens that open either mode clear both lists
						// first. Only the jackpot views are redrawn here.
						if(contractSelectedItems.Count < 10) {
							brollover1.Play();
							contractSelectedItems.Add (conSorted [int.Parse(hit.transform.gameObject.name)]);
							conSorted.RemoveAt (int.Parse(hit.transform.gameObject.name));
							jackpotScript.refreshJackpotContract();
							jackpotScript.refreshJackpotInventory();
						}
						else
						{
							bclick1.Play();
						}
					}
// Coinflip Left Tile
					if(hit.transform.gameObject.tag == "coinTile")
					{
						// Coinflip tiles move an item from cScr.coinflipList into
						// cScr.c_CurrentPlayer, with the same cap of 10 and the same tile-name
						// index rule.
						if(cScr.c_CurrentPlayer.Count < 10) {
							brollover1.Play();
							cScr.c_CurrentPlayer.Add (cScr.coinflipList [int.Parse(hit.transform.gameObject.name)]);
							cScr.coinflipList.RemoveAt (int.Parse(hit.transform.gameObject.name));
							cScr.refreshCoinflipContract ();
							cScr.refreshcoinflipInventory();
						}
						else
						{
							bclick1.Play();
						}
					}
// Coinflip Right Tile
					if(hit.transform.gameObject.tag == "coin2Tile" && cScr.c_CurrentPlayer.Count > 0)
					{
						// This moves an item back from the player's coinflip stake to the pool.
						// The Count > 0 guard is part of the tag test. The returned item is
						// appended at the end of the pool, not put back at its old position.
						brollover1.Play();
						cScr.coinflipList.Add (cScr.c_CurrentPlayer [int.Parse(hit.transform.gameObject.name)]);
						cScr.c_CurrentPlayer.RemoveAt (int.Parse(hit.transform.gameObject.name));
						cScr.refreshCoinflipContract ();
						cScr.refreshcoinflipInventory();
					}
// Jackpot Right Tile
					if(hit.transform.gameObject.tag == "jack2Tile" && contractSelectedItems.Count > 0)
					{
						// This removes a jackpot pick: the item goes back to the end of conSorted,
						// and the index comes from the tile name in the selection panel.
						brollover1.Play();
						conSorted.Add (contractSelectedItems[int.Parse(hit.transform.gameObject.name)]);
						contractSelectedItems.RemoveAt(int.Parse(hit.transform.gameObject.name));
						jackpotScript.refreshJackpotContract();
						jackpotScript.refreshJackpotInventory();
					}
// Contract Right Tile
					if(hit.transform.gameObject.tag == "con2Tile" && contractSelectedItems.Count > 0)
					{
						// This removes a contract pick back to the end of the pool. Like the other
						// tile handlers, it relies on the tile name matching the current order of
						// contractSelectedItems.
						brollover1.Play();
						conSorted.Add (contractSelectedItems[int.Parse(hit.transform.gameObject.name)]);
						contractSelectedItems.RemoveAt(int.Parse(hit.transform.gameObject.name));
						refreshContract();
						refreshConInventory();
					}
// Enable Buttons
					if(contractSelectedItems.Count == 10)
					{
						// The button states are re-evaluated after every hit, whatever was tapped.
						// With exactly 10 items, the contract's right button is passed false. The
						// jackpot button is not touched here, so it keeps the state it was given
						// at 9 items.
						cButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
					}
					else if(contractSelectedItems.Count > 0)
					{
						// With 1 to 9 items, the jackpot's right button is passed false and the
						// contract's is passed true, so a contract needs exactly 10 items while a
						// jackpot entry needs at least one.
						jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
						cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
					}
					else
					{
						// With no items selected, both right buttons are passed true.
						cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
						jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
					}
					// The avatar checks form their own if/else chain, separate from the name chain
					// that starts with the inventory tile test below.
					if (hit.transform.gameObject.name == "ChangeAvatarLeft") {
						bclick1.Play ();
						// The page index is stepped here with no bounds check, and RefreshAvatars
						// redraws whatever page it receives.
						Avatarpage--;
						RefreshAvatars ();
					} else if (hit.transform.gameObject.name == "ChangeAvatarRight") {
						bclick1.Play ();
						Avatarpage++;
						RefreshAvatars ();
					} else if (hit.transform.gameObject.tag == "avtrTile") {
						bclick1.Play ();
						// Avatar tile names are parsed as the avatar number and stored directly as
						// the current avatar.
						p_currentAvatar = int.Parse (hit.transform.gameObject.name);
						RefreshAvatars ();
					}
// Inventory Tiles
					if (hit.transform.gameObject.tag == "invTile") {
						// Inventory tiles open the item details panel. This is the head of the
						// long else-if chain that handles all named buttons below.
						bclick1.Play ();
						// The tile name is the item's uniqueid. selectedItem stays set while the
						// panel is open, so the sell and remove buttons can find the same item,
						// and every close path sets it back to -1.
						selectedItem = int.Parse (hit.transform.gameObject.name);
						// There are five plain wear labels followed by the same five with the
						// StatTrak suffix, so index worn + 5 selects the StatTrak form. For
						// example, worn 2 on a StatTrak item gives index 7.
						string[] wornNames = {"Factory New",
							"Minimal-Wear",
							"Field-Tested",
							"Well-Worn",
							"Battle-Scarred",
							"Factory New (Stattrak)",
							"Minimal-Wear (Stattrak)",
							"Field-Tested (Stattrak)",
							"Well-Worn (Stattrak)",
							"Battle-Scarred (Stattrak)"
						};
						// Weapon type codes 1 to 8 map to indices 0 to 7 through type - 1. Any
						// other code shows n/a.
						string[] typeNames = {"Pistol",
							"Rifle",
							"Sniper rifle",
							"Submachine gun",
							"Shotgun",
							"Machine gun",
							"Knife",
							"Gloves"};
						// This is indexed directly by the weapon's collection value. The trailing
						// numbers count from 1, so collection value c reads the entry marked c +
						// 1; for example, collection 5 reads the line marked 6.
						string[] collectionNames = {"Case Simulator 2",		//1
							"Case Simulator 2",						//2
							"Case Simulator 2",						//3
							"Case Simulator 2",						//4
							"Case Simulator 2",						//5
							"Souvenir The Cache",					//6
							"Case Simulator 2",						//7
							"Souvenir Cobblestone",					//8
							"Case Simulator 2",						//9
							"Souvenir The Dust 2",					//10
							"Case Simulator 2",						//11
							"Souvenir Inferno",						//12
							"Case Simulator 2",						//13
							"Case Simulator 2",						//14
							"Case Simulator 2",						//15
							"Souvenir The Mirage",					//16
							"Souvenir The Nuke",					//17
							"Case Simulator 2",						//18
							"Souvenir The Overpass",				//19
							"Case Simulator 2",						//20
							"Case Simulator 2",						//21
							"Case Simulator 2",						//22
							"Case Simulator 2",						//23
							"Weapon Case 1",						//24
							"Weapon Case 2",						//25
							"Weapon Case 3",						//26
							"Chroma Case",							//27
							"Chroma Case 2",						//28
							"eSports 2013 Case",					//29
							"eSports 2013 Winter Case",				//30
							"eSports 2014 Summer Case",				//31
							"Falchion Case",						//32
							"Huntsman weapon Case",					//33
							"Operation Bravo Case",					//34
							"Operation Breakout Weapon Case",		//35
							"Operation Phoenix Weapon Case",		//36
							"Operation Vanguard Weapon Case",		//37
							"Winter Offensive Weapon Case",			//38
							"Case Simulator 2",						//39
							"Case Simulator 2",						//40
							"Case Simulator 2",						//41
							"Rare Item",							//42
							"Operation Breakout Weapon Case",		//43
							"Falchion Case",						//44
							"Huntsman Weapon Case",					//45
							"Shadow Case",							//46
							"Case Simulator 2",						//47
							"Case Simulator 2",						//48
							"Case Simulator 2",						//49
							"Case Simulator 2",						//50
							"Shadow Case",							//51
							"Case Simulator 2",						//52
							"Case Simulator 2",						//53
							"Case Simulator 2",						//54
							"Case Simulator 2",						//55
							"The Gods and Monsters Collection",		//56
							"Case Simulator 2",						//57
							"Case Simulator 2",						//58
							"Case Simulator 2",						//59
							"Case Simulator 2",						//60
							"Revolver Case",						//61
							"Huntsman Weapon Case",					//62
							"Operation Wildfire Case",				//63
							"Operation Wildfire Case",				//64
							"Chroma Case 3",						//65
							"Gamma Case",							//66
							"Gamma Case",							//67
							"Gamma 2 Case",							//68
							"The Rising Sun",						//69
							"The Chop Shop",						//70
							"The Glove Collection",					//71
							"The Glove Collection"					//72
						};
						// The default caption is set first. The collection check below overwrites
						// it in either branch.
						CaseName.text = "Case Simulator 2";

						saveInfo current;
						// Single throws when no entry or more than one entry has this uniqueid, so
						// uniqueid must be unique within gameSave for the panel to open.
						current = gameSave.Single(r => r.uniqueid == selectedItem);
						// The sprite key stored in the weapon record is looked up in dictSprites.
						// A key that is missing there throws.
						ItemPicture.sprite = dictSprites[itemz.WeaponsDatabase[current.id].sprite];
						ItemName.text = itemz.WeaponsDatabase[current.id].name;
						Debug.Log (current.worn);
						if (current.stattrak == true) {
							QualityText.text = wornNames[current.worn + 5];
						} else {
							QualityText.text = wornNames[current.worn];
						}
						// Only type codes from 1 to 8 have a label. The range check prevents the
						// type - 1 index from going out of the array.
						if (itemz.WeaponsDatabase [current.id].type >= 1 && itemz.WeaponsDatabase [current.id].type <= 8) {
							TypeText.text = typeNames [itemz.WeaponsDatabase [current.id].type - 1];
						} else {
							TypeText.text = "n/a";
						}
						// The rarity stripe colour is indexed by the weapon's quality value.
						ItemStripe.color = RarityColors[itemz.WeaponsDatabase[current.id].quality];
						// Price rows hold ten columns: plain prices at 0 to 4 and StatTrak prices
						// at 5 to 9, each in reverse wear order. The column is offset + 4 - worn,
						// so a StatTrak item with worn 1 reads column 8, and a plain Factory New
						// item, worn 0, reads column 4.
						int priceOffset = 0;
						if (current.stattrak) {
							priceOffset = 5;
						}
						// A positive price is shown as dollars with two decimals. Zero or a
						// negative price shows n/a.
						if (pricez.PricesDatabase [current.id].p_price [priceOffset + 4 - current.worn] > 0) {
							PriceText.text = "$" + pricez.PricesDatabase [current.id].p_price [priceOffset + 4 - current.worn].ToString("F");
						} else {
							PriceText.text = "n/a";
						}
						// Items sell for price × 10 gems, truncated. The 0.1 threshold is the
						// point where that gives at least 1 gem; anything lower switches the panel
						// to its cannot-sell state.
						if (pricez.PricesDatabase [current.id].p_price [priceOffset + 4 - current.worn] >= 0.1) {
							InvSellCantSell.SetActive(false);
							InvSellGray.SetActive(false);
							InvSellGem.SetActive(true);
							InvSellNumber.gameObject.SetActive(true);
							InvSellText.SetActive(true);
							// For example, a price of 2.37 gives 23.7, truncated to 23 gems. The
							// value is kept in currentItemGemPrice, which gates the sell button.
							currentItemGemPrice = (int)(pricez.PricesDatabase [current.id].p_price [priceOffset + 4 - current.worn] * 10d);
							InvSellNumber.text = currentItemGemPrice.ToString("N0");
							// The gem icon is placed half the measured width of the number to the
							// right of centre, plus 0.01, so it sits just after the centred
							// number.
							InvSellGem.transform.localPosition = new Vector3(0.01f + RouletteFont40.GetTextWidth(currentItemGemPrice.ToString("N0")) / 2f, -0.113f, 0f);
						} else {
							// A zero gem price makes the sell button handler skip the sale
							// entirely.
							currentItemGemPrice = 0;
							InvSellCantSell.SetActive(true);
							InvSellGray.SetActive(true);
							InvSellGem.SetActive(false);
							InvSellNumber.gameObject.SetActive(false);
							InvSellText.SetActive(false);
						}
						// Collection values from 5 to 100 take their caption from the table.
						// Anything else keeps the default caption.
						if (itemz.WeaponsDatabase [current.id].collection >= 5 && itemz.WeaponsDatabase [current.id].collection <= 100) {
							CaseName.text = collectionNames [itemz.WeaponsDatabase [current.id].collection];
						} else {
							CaseName.text = "Case Simulator 2";
						}

						// The panel stays open until InventoryDetails, invX, a sale or a removal
						// hides it.
						InventoryDetails.SetActive(true);
					}
// Roulette
					else if(hit.transform.gameObject.name == "RouletteBet")
					{
						bclick1.Play();
						// A number pad opens with the current bet filled in. Setting keyboardOnBet
						// makes each later frame parse the typed value into currentBet.
						nicknamekeyboard = TouchScreenKeyboard.Open (currentBet.ToString(), TouchScreenKeyboardType.NumberPad);
						keyboardOnBet = true;
					}
					else if(hit.transform.gameObject.name == "RouletteSpinButton")
					{
						bclick1.Play();

						// rouletteResultState picks how the previous result panel leaves the
						// screen. It is set back to 0 first, so the exit animation plays only once
						// per result.
						if(rouletteResultState == 1)
						{
							rouletteResultState = 0;
							RouletteResult.gameObject.SetActive(true);
							// The fade colour starts at alpha 0 so the tween below fades from
							// transparent to opaque.
							RouletteResultFade.color = new Color32(31, 38, 45, 0);
							RouletteResultFade.gameObject.SetActive(true);
							RouletteResult.transform.localPosition = new Vector3 (0f, -2.08f, 0f);
							RouletteResult.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
							RouletteResultFade.gameObject.SetActive(true);
							// After a 1 second delay, the fade darkens over 1 second while the
							// result panel slides down from y -2.08 to -2.536. When the slide
							// completes, both objects are hidden.
							RouletteResultFade.DOColor(new Color32(31, 38, 45, 255), 1).SetDelay(1).SetEase(Ease.InCubic);
							RouletteResult.transform.DOLocalMoveY(-2.536f, 1, false).SetDelay(1).SetEase(Ease.InCubic).OnComplete(()=> {
								RouletteResultFade.gameObject.SetActive(false);
								RouletteResult.gameObject.SetActive(false);
							});
						}
						else if(rouletteResultState == 2)
						{
							// In state 2, the panel is instead pushed right to x 1.67 while
							// rotating to -120 degrees. The rotation tween's completion hides both
							// objects.
							rouletteResultState = 0;
							RouletteResultFade.color = new Color32(31, 38, 45, 0);
							RouletteResult.transform.localPosition = new Vector3 (0f, -2.08f, 0f);
							RouletteResult.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
							RouletteResultFade.gameObject.SetActive(true);
							RouletteResultFade.DOColor(new Color32(31, 38, 45, 255), 1).SetDelay(1).SetEase(Ease.InCubic);
							RouletteResult.transform.DOLocalMoveX(1.67f, 1, false).SetDelay(1).SetEase(Ease.InCubic);
							RouletteResult.transform.DOLocalRotate(new Vector3 (0f, 0f, -120), 1, RotateMode.Fast).SetDelay(1).SetEase(Ease.InCubic).OnComplete(()=> {
								RouletteResultFade.gameObject.SetActive(false);
								RouletteResult.gameObject.SetActive(false);
							});
						}
						// RouletteNextBetList works like a deck of 30 outcomes. It is rebuilt only
						// when empty, and each spin removes the entry it drew, so every 30 spins
						// use up exactly one deck. Entries are 0 for green slots, 8 to 14 for the
						// slots counted as reds, and 1 to 7 for the rest.
						if (RouletteNextBetList.Count == 0) {
							List<bool> freeSlots = new List<bool> ();
							for (int i = 0; i < 30; i++) {
								RouletteNextBetList.Add (-1);
								freeSlots.Add(true);
							}
							// The integer form of Random.Range excludes its maximum, so greens is
							// 1 or 2.
							int greens = UnityEngine.Random.Range (1, 3);
							// The float form includes both ends, and the cast truncates. With 1
							// green, 29 × 0.45 = 13.05 and 29 × 0.55 = 15.95, so reds is 13 to 15.
							// With 2 greens the range is 12.6 to 15.4, so reds is 12 to 15.
							int reds = (int)UnityEngine.Random.Range ((30-greens) * 0.45f, (30-greens) * 0.55f);
							for (int i = 0; i < greens; i++) {
								// Slots are drawn again until a free one comes up. At most 17
								// slots are ever taken, out of 30, so the loop always finds one.
								int slot = UnityEngine.Random.Range (0, 30);
								while (freeSlots[slot] == false) {
									slot = UnityEngine.Random.Range (0, 30);
								}
								RouletteNextBetList[slot] = 0;
								freeSlots[slot] = false;
							}
							for (int i = 0; i < reds; i++) {
								int slot = UnityEngine.Random.Range (0, 30);
								while (freeSlots[slot] == false) {
									slot = UnityEngine.Random.Range (0, 30);
								}
								// Range(8, 15) yields 8 to 14, since the integer maximum is
								// exclusive.
								RouletteNextBetList[slot] = UnityEngine.Random.Range(8, 15);
								freeSlots[slot] = false;
							}
							// Every slot left free gets a value from 1 to 7. For example, 1 green
							// and 14 reds leave 15 such slots.
							for (int i = 0; i < 30; i++) {
								if (freeSlots[i] == true)
									RouletteNextBetList[i] = UnityEngine.Random.Range(1, 8);
							}

							freeSlots.Clear();
							Debug.Log("Green: " + greens + ", Red: " + reds);
						}
						int pick = -1;
						int number = -1;
						// An entry is drawn uniformly from what remains of the deck, so outcomes
						// already drawn cannot repeat until the deck is rebuilt.
						pick = UnityEngine.Random.Range (0, RouletteNextBetList.Count());
						// The loop looks for the wheel position whose converted value equals the
						// drawn entry. If several positions match, the last one wins.
						for (int i = 0; i < RouletteConvertNumber.Length; i++) {
							if (RouletteConvertNumber[i] == RouletteNextBetList [pick]) {
								number = i;
							}
						}
						Debug.Log("Bet list: " + RouletteNextBetList [pick] + ", Number: " + number);
						// The wheel stops at -36.47, plus a random offset between -0.58 and -0.07,
						// minus 0.63733315 per position. For number 3, that lands between about
						// -38.96 and -38.45. The move lasts 9 seconds with an easing that slows
						// toward the end, and then RouletteFinish receives the outcome value.
						RouletteWheel.transform.DOLocalMoveX(-36.47f+UnityEngine.Random.Range(-0.07f,-0.58f)+(number * -0.63733315f), 9, false).SetEase(Ease.OutCubic).OnComplete(()=> {
							RouletteFinish(RouletteConvertNumber[number]);
						});

						// The drawn entry is removed after the tween is set up. The callback
						// captured number, not pick, so removing the entry does not change the
						// result it reports.
						RouletteNextBetList.RemoveAt (pick);
						// The gray overlays and DisableMenu(true) block other input while the
						// wheel turns.
						RouletteBackGray.gameObject.SetActive(true);
						DisableMenu(true);
						// The three stakes are copied into the locked fields as they stand when
						// the spin starts.
						lockedBetRed = currentBetRed;
						lockedBetGreen = currentBetGreen;
						lockedBetBlack = currentBetBlack;
						// RoulettePreFinish receives the same outcome at once, while
						// RouletteFinish receives it 9 seconds later, when the tween ends.
						RoulettePreFinish(RouletteConvertNumber[number]);
						RouletteSpinGray.gameObject.SetActive(true);
						RouletteSpinText.text = "Spin";
						// rouletteSpinning turns on the per-frame click code for the wheel.
						rouletteSpinning = true;
					}
					else if(hit.transform.gameObject.name == "Roulette10")
					{
						// When the bet already equals the balance, the refusal sound plays and the
						// balance turns red. The bet is then raised by 10 in both branches, and
						// RouletteRefresh redraws it.
						if(p_currentGem == currentBet)
						{
							no1.Play();
							RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
							int tick = 0;
							// Any pending colour reset is killed first. A killed tween does not
							// fire its OnComplete by default, so only the newest 0.5 second timer
							// turns the balance white again.
							changeColorTween.Kill();
							// This tween animates a throwaway local from 0 to 1 over 0.5 seconds.
							// It exists only so its OnComplete can act as a timer.
							changeColorTween = DOTween.To(()=> tick, x=> tick = x, tick+1, 0.5f).OnComplete(()=> {
								RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
							});
						}
						else
						{
							bclick1.Play();
						}
						currentBet = currentBet + 10;
						RouletteRefresh();
					}
					else if(hit.transform.gameObject.name == "Roulette100")
					{
						// The same feedback is used with a step of 100.
						if(p_currentGem == currentBet)
						{
							no1.Play();
							RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
							int tick = 0;
							changeColorTween.Kill();
							changeColorTween = DOTween.To(()=> tick, x=> tick = x, tick+1, 0.5f).OnComplete(()=> {
								RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
							});
						}
						else
						{
							bclick1.Play();
						}
						currentBet = currentBet + 100;
						RouletteRefresh();
					}
					else if(hit.transform.gameObject.name == "Roulette1000")
					{
						// The same feedback is used with a step of 1000.
						if(p_currentGem == currentBet)
						{
							no1.Play();
							RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
							int tick = 0;
							changeColorTween.Kill();
							changeColorTween = DOTween.To(()=> tick, x=> tick = x, tick+1, 0.5f).OnComplete(()=> {
								RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
							});
						}
						else
						{
							bclick1.Play();
						}
						currentBet = currentBet + 1000;
						RouletteRefresh();
					}
					else if(hit.transform.gameObject.name == "Roulette1/2")
					{
						bclick1.Play();
						// Halving uses integer division, so 15 becomes 7 and 1 becomes 0.
						currentBet = currentBet / 2;
						RouletteRefresh();
					}
					else if(hit.transform.gameObject.name == "Roulettex2")
					{
						if(p_currentGem == currentBet)
						{
							no1.Play();
							RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
							int tick = 0;
							changeColorTween.Kill();
							changeColorTween = DOTween.To(()=> tick, x=> tick = x, tick+1, 0.5f).OnComplete(()=> {
								RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
							});
						}
						else
						{
							bclick1.Play();
						}
						// Doubling follows the same feedback rule as the fixed steps.
						currentBet = currentBet * 2;
						RouletteRefresh();
					}
					else if(hit.transform.gameObject.name == "RouletteMax")
					{
						bclick1.Play();
						// The bet is set to the whole gem balance.
						currentBet = p_currentGem;
						RouletteRefresh();
					}
					else if(hit.transform.gameObject.name == "RouletteClear")
					{
						bclick1.Play();
						// The bet and all three colour stakes are cleared together.
						currentBet = 0;
						currentBetRed = 0;
						currentBetGreen = 0;
						currentBetBlack = 0;
						RouletteRefresh();
					}
					else if(hit.transform.gameObject.name == "RouletteRedButton")
					{
						// This is the rule for placing a stake, shared by the red, green and black
						// buttons. If the existing stakes plus the bet fit within the balance, the
						// full bet is added. If not, but some balance is left, only the rest of
						// the balance is added. If nothing is left, the refusal feedback plays.
						if(currentBetRed+currentBetGreen+currentBetBlack+currentBet <= p_currentGem)
						{
							bclick1.Play();
							currentBetRed = currentBetRed + currentBet;
							RouletteRefresh();
						}
						else
						{
							if(currentBetRed+currentBetGreen+currentBetBlack < p_currentGem)
							{
								bclick1.Play();
								// For example, with a balance of 1000, red 300, black 500 and a
								// bet of 400: 1200 is over 1000, but 800 is under it, so red grows
								// by 200 and the stakes total exactly 1000.
								currentBetRed = currentBetRed + (p_currentGem-currentBetRed-currentBetGreen-currentBetBlack);
								RouletteRefresh();
							}
							else
							{
								no1.Play();
								RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
								int tick = 0;
								changeColorTween.Kill();
								changeColorTween = DOTween.To(()=> tick, x=> tick = x, tick+1, 0.5f).OnComplete(()=> {
									RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
								});
							}
						}
					}
					else if(hit.transform.gameObject.name == "RouletteGreenButton")
					{
						// Green follows the same rule as red.
						if(currentBetRed+currentBetGreen+currentBetBlack+currentBet <= p_currentGem)
						{
							bclick1.Play();
							currentBetGreen = currentBetGreen + currentBet;
							RouletteRefresh();
						}
						else
						{
							if(currentBetRed+currentBetGreen+currentBetBlack < p_currentGem)
							{
								bclick1.Play();
								currentBetGreen = currentBetGreen + (p_currentGem-currentBetRed-currentBetGreen-currentBetBlack);
								RouletteRefresh();
							}
							else
							{
								no1.Play();
								RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
								int tick = 0;
								changeColorTween.Kill();
								changeColorTween = DOTween.To(()=> tick, x=> tick = x, tick+1, 0.5f).OnComplete(()=> {
									RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
								});
							}
						}
					}
					else if(hit.transform.gameObject.name == "RouletteBlackButton")
					{
						// Black follows the same rule as red.
						if(currentBetRed+currentBetGreen+currentBetBlack+currentBet <= p_currentGem)
						{
							bclick1.Play();
							currentBetBlack = currentBetBlack + currentBet;
							RouletteRefresh();
						}
						else
						{
							if(currentBetRed+currentBetGreen+currentBetBlack < p_currentGem)
							{
								bclick1.Play();
								currentBetBlack = currentBetBlack + (p_currentGem-currentBetRed-currentBetGreen-currentBetBlack);
								RouletteRefresh();
							}
							else
							{
								no1.Play();
								RouletteBalanceNumber.color = new Color32(255, 0, 0, 255);
								int tick = 0;
								changeColorTween.Kill();
								changeColorTween = DOTween.To(()=> tick, x=> tick = x, tick+1, 0.5f).OnComplete(()=> {
									RouletteBalanceNumber.color = new Color32(255, 255, 255, 255);
								});
							}
						}
					}
// Profile and Details
					else if(hit.transform.gameObject.name == "PlayerAvatar")
					{
						bclick1.Play();
						// The profile screen sits at camera position (10, 10). The main header is
						// swapped for the profile header.
						Camera.main.transform.position = new Vector3(10, 10, -9);
						HeaderMain.SetActive(false);
						HeaderProfile.SetActive(true);
						Page2.SetActive(false);
						Page4.SetActive(true);
						// Avatars are numbered from 1 and shown 15 per page, so integer division
						// picks the page: avatar 15 is on page 0 and avatar 16 on page 1.
						Avatarpage = (p_currentAvatar - 1) / 15;
						RefreshAvatars();
						ChangeNickname.text = "Change Nickname - " + p_nickname;
						// The pending name is cleared, so a confirm tap does nothing until new
						// text is typed.
						nicknametemp = string.Empty;
						ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
						// The tab pointer starts under the profile tab at x 0.38. The profile-area
						// tab buttons move it to 0.38, 1.88 or -1.112.
						OptionsPointer.transform.localPosition = new Vector3(0.38f, 4.45f, 1f);
						StatsPage.SetActive(false);
						ProfilePage.SetActive(true);
						RanksPage.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "NamechangeConfirm")
					{
						bclick1.Play();
						// With no typed name, return ends this frame's Update early. The click has
						// already played.
						if (nicknametemp.Length == 0) {
							return;
						}
						// The name is trimmed to 16 characters again, because nicknametemp can
						// hold the untrimmed text read before the keyboard trim took effect.
						if(nicknametemp.Length > 16)
						{
							nicknametemp = nicknametemp.Remove(16, (nicknametemp.Length - 16));
						}
						p_nickname = nicknametemp;
						ChangeNickname.text = "Change Nickname - " + p_nickname;
						nicknametemp = string.Empty;
						ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
						keyboardOn = false;
						// The new nickname is saved at once.
						saveScript.GetComponent<saveData>().Save();
					}
					else if(hit.transform.gameObject.name == "homeIcon")
					{
						// This returns to the page at camera (0, 10) and stops keyboard mirroring,
						// so an open keyboard no longer updates the tip.
						bclick1.Play();
						Camera.main.transform.position = new Vector3(0f, 10, -9);
						Page4.SetActive(false);
						Page2.SetActive(true);
						RefreshProfile();
						HeaderMain.SetActive(true);
						HeaderProfile.SetActive(false);
						keyboardOn = false;
					}
					else if(hit.transform.gameObject.name == "OptionsText")
					{
						bclick1.Play();
						// The tab pointer slides to the profile tab over 0.5 seconds, and the
						// matching page is shown.
						OptionsPointer.transform.DOLocalMoveX(0.38f, 0.5f, false).SetEase (Ease.OutCubic);
						StatsPage.SetActive(false);
						ProfilePage.SetActive(true);
						RanksPage.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "NameChangeStripe")
					{
						bclick1.Play();
						// A text keyboard opens, prefilled with the current nickname. The
						// keyboardOn block then mirrors the typed text each frame.
						nicknamekeyboard = TouchScreenKeyboard.Open (p_nickname, TouchScreenKeyboardType.Default);
						keyboardOn = true;
					}
					else if(hit.transform.gameObject.name == "RanksText")
					{
						bclick1.Play();
						// Ranks tab: the pointer slides to x 1.88.
						OptionsPointer.transform.DOLocalMoveX(1.88f, 0.5f, false).SetEase (Ease.OutCubic);
						StatsPage.SetActive(false);
						ProfilePage.SetActive(false);
						RanksPage.SetActive(true);
					}
					else if(hit.transform.gameObject.name == "StatsButton")
					{
						bclick1.Play();
						// StatsButton always opens the stats overlay on the cases tab. The
						// selected label is drawn white and the others gray.
						StatsMain.SetActive(true);
						SkinsTab.SetActive(false);
						CasesTab.SetActive(true);
						GamblingTab.SetActive(false);
						LabelSkins.color = new Color32(98,98,98,255);
						LabelCases.color = new Color32(255,255,255,255);
						LabelGambling.color = new Color32(98,98,98,255);
						// The play-time total is split by 1440 and then by 60 into days, hours and
						// minutes. For example, 1565 gives 1 day with 125 left, then 2 hours with
						// 5 left, so the text reads 1d 2h 5m.
						int i = s_totalTime;
						string mytime = string.Empty;
						// Both checks fall back to a 0d or 0h part, so the text always has all
						// three parts.
						if (i >= 1440) {
							mytime = (i / 1440).ToString() + "d ";
							i = i - ((i/1440)*1440);
						} else {
							mytime = "0d ";
						}
						if (i >= 60) {
							mytime = mytime + (i / 60).ToString() + "h ";
							i = i - ((i/60)*60);
						} else {
							mytime = mytime + "0h ";
						}
						mytime = mytime + (i).ToString() + "m";
						// Slots 0 to 3 show time and the three case-type totals. Slot i + 4 shows
						// s_totalOpened[i], for the 22 regular cases, indexed the same way as
						// SelectedCase.
						t_CasesText[0].text = mytime;
						t_CasesText[1].text = s_totalCase.ToString();
						t_CasesText[2].text = s_totalSouvenir.ToString();
						t_CasesText[3].text = s_totalSpecial.ToString();
						t_CasesText[4].text = s_totalOpened[0].ToString();
						t_CasesText[5].text = s_totalOpened[1].ToString();
						t_CasesText[6].text = s_totalOpened[2].ToString();
						t_CasesText[7].text = s_totalOpened[3].ToString();
						t_CasesText[8].text = s_totalOpened[4].ToString();
						t_CasesText[9].text = s_totalOpened[5].ToString();
						t_CasesText[10].text = s_totalOpened[6].ToString();
						t_CasesText[11].text = s_totalOpened[7].ToString();
						t_CasesText[12].text = s_totalOpened[8].ToString();
						t_CasesText[13].text = s_totalOpened[9].ToString();
						t_CasesText[14].text = s_totalOpened[10].ToString();
						t_CasesText[15].text = s_totalOpened[11].ToString();
						t_CasesText[16].text = s_totalOpened[12].ToString();
						t_CasesText[17].text = s_totalOpened[13].ToString();
						t_CasesText[18].text = s_totalOpened[14].ToString();
						t_CasesText[19].text = s_totalOpened[15].ToString();
						t_CasesText[20].text = s_totalOpened[16].ToString();
						t_CasesText[21].text = s_totalOpened[17].ToString();
						t_CasesText[22].text = s_totalOpened[18].ToString();
						t_CasesText[23].text = s_totalOpened[19].ToString();
						t_CasesText[24].text = s_totalOpened[20].ToString();
						t_CasesText[25].text = s_totalOpened[21].ToString();
					}
					else if(hit.transform.gameObject.name == "StatsText")
					{
						// StatsText shows the same cases view as StatsButton, and also switches to
						// the stats page and moves the pointer.
						bclick1.Play();
						RanksPage.SetActive(false);
						StatsPage.SetActive(true);
						StatsMain.SetActive(true);
						SkinsTab.SetActive(false);
						CasesTab.SetActive(true);
						GamblingTab.SetActive(false);
						LabelSkins.color = new Color32(98,98,98,255);
						LabelCases.color = new Color32(255,255,255,255);
						LabelGambling.color = new Color32(98,98,98,255);
						int i = s_totalTime;
						string mytime = string.Empty;
						// The pointer moves to x -1.112 for the stats tab.
						OptionsPointer.transform.DOLocalMoveX(-1.112f, 0.5f, false).SetEase (Ease.OutCubic);
						ProfilePage.SetActive(false);
						if (i >= 1440) {
							mytime = (i / 1440).ToString() + "d ";
							i = i - ((i/1440)*1440);
						} else {
							mytime = "0d ";
						}
						if (i >= 60) {
							mytime = mytime + (i / 60).ToString() + "h ";
							i = i - ((i/60)*60);
						} else {
							mytime = mytime + "0h ";
						}
						mytime = mytime + (i).ToString() + "m";
						t_CasesText[0].text = mytime;
						t_CasesText[1].text = s_totalCase.ToString();
						t_CasesText[2].text = s_totalSouvenir.ToString();
						t_CasesText[3].text = s_totalSpecial.ToString();
						t_CasesText[4].text = s_totalOpened[0].ToString();
						t_CasesText[5].text = s_totalOpened[1].ToString();
						t_CasesText[6].text = s_totalOpened[2].ToString();
						t_CasesText[7].text = s_totalOpened[3].ToString();
						t_CasesText[8].text = s_totalOpened[4].ToString();
						t_CasesText[9].text = s_totalOpened[5].ToString();
						t_CasesText[10].text = s_totalOpened[6].ToString();
						t_CasesText[11].text = s_totalOpened[7].ToString();
						t_CasesText[12].text = s_totalOpened[8].ToString();
						t_CasesText[13].text = s_totalOpened[9].ToString();
						t_CasesText[14].text = s_totalOpened[10].ToString();
						t_CasesText[15].text = s_totalOpened[11].ToString();
						t_CasesText[16].text = s_totalOpened[12].ToString();
						t_CasesText[17].text = s_totalOpened[13].ToString();
						t_CasesText[18].text = s_totalOpened[14].ToString();
						t_CasesText[19].text = s_totalOpened[15].ToString();
						t_CasesText[20].text = s_totalOpened[16].ToString();
						t_CasesText[21].text = s_totalOpened[17].ToString();
						t_CasesText[22].text = s_totalOpened[18].ToString();
						t_CasesText[23].text = s_totalOpened[19].ToString();
						t_CasesText[24].text = s_totalOpened[20].ToString();
						t_CasesText[25].text = s_totalOpened[21].ToString();
					}
					else if(hit.transform.gameObject.name == "LabelCases")
					{
						// LabelCases rebuilds the cases tab the same way, without moving the
						// pointer.
						bclick1.Play();
						RanksPage.SetActive(false);
						StatsPage.SetActive(true);
						StatsMain.SetActive(true);
						SkinsTab.SetActive(false);
						CasesTab.SetActive(true);
						GamblingTab.SetActive(false);
						LabelSkins.color = new Color32(98,98,98,255);
						LabelCases.color = new Color32(255,255,255,255);
						LabelGambling.color = new Color32(98,98,98,255);
						int i = s_totalTime;
						string mytime = string.Empty;
						ProfilePage.SetActive(false);
						if (i >= 1440) {
							mytime = (i / 1440).ToString() + "d ";
							i = i - ((i/1440)*1440);
						} else {
							mytime = "0d ";
						}
						if (i >= 60) {
							mytime = mytime + (i / 60).ToString() + "h ";
							i = i - ((i/60)*60);
						} else {
							mytime = mytime + "0h ";
						}
						mytime = mytime + (i).ToString() + "m";
						t_CasesText[0].text = mytime;
						t_CasesText[1].text = s_totalCase.ToString();
						t_CasesText[2].text = s_totalSouvenir.ToString();
						t_CasesText[3].text = s_totalSpecial.ToString();
						t_CasesText[4].text = s_totalOpened[0].ToString();
						t_CasesText[5].text = s_totalOpened[1].ToString();
						t_CasesText[6].text = s_totalOpened[2].ToString();
						t_CasesText[7].text = s_totalOpened[3].ToString();
						t_CasesText[8].text = s_totalOpened[4].ToString();
						t_CasesText[9].text = s_totalOpened[5].ToString();
						t_CasesText[10].text = s_totalOpened[6].ToString();
						t_CasesText[11].text = s_totalOpened[7].ToString();
						t_CasesText[12].text = s_totalOpened[8].ToString();
						t_CasesText[13].text = s_totalOpened[9].ToString();
						t_CasesText[14].text = s_totalOpened[10].ToString();
						t_CasesText[15].text = s_totalOpened[11].ToString();
						t_CasesText[16].text = s_totalOpened[12].ToString();
						t_CasesText[17].text = s_totalOpened[13].ToString();
						t_CasesText[18].text = s_totalOpened[14].ToString();
						t_CasesText[19].text = s_totalOpened[15].ToString();
						t_CasesText[20].text = s_totalOpened[16].ToString();
						t_CasesText[21].text = s_totalOpened[17].ToString();
						t_CasesText[22].text = s_totalOpened[18].ToString();
						t_CasesText[23].text = s_totalOpened[19].ToString();
						t_CasesText[24].text = s_totalOpened[20].ToString();
						t_CasesText[25].text = s_totalOpened[21].ToString();
					}
					else if(hit.transform.gameObject.name == "LabelSkins")
					{
						bclick1.Play();
						StatsMain.SetActive(true);
						SkinsTab.SetActive(true);
						CasesTab.SetActive(false);
						GamblingTab.SetActive(false);
						LabelSkins.color = new Color32(255,255,255,255);
						LabelCases.color = new Color32(98,98,98,255);
						LabelGambling.color = new Color32(98,98,98,255);
						// These counters are increased when a contract produces a skin, per rarity
						// and per StatTrak state.
						t_SkinsText[0].text = s_totalSkins.ToString();
						t_SkinsText[1].text = s_totalWhite.ToString();
						t_SkinsText[2].text = s_totalLightb.ToString();
						t_SkinsText[3].text = s_totalBlue.ToString();
						t_SkinsText[4].text = s_totalViolet.ToString();
						t_SkinsText[5].text = s_totalPink.ToString();
						t_SkinsText[6].text = s_totalRed.ToString();
						t_SkinsText[7].text = s_totalRare.ToString();
						t_SkinsText[8].text = s_totalStattrak.ToString();
						t_SkinsText[9].text = s_totalContract.ToString();
						t_SkinsText[10].text = s_totalStattrakContract.ToString();

					}
					else if(hit.transform.gameObject.name == "LabelGambling")
					{
						// The gambling tab shows jackpot, coinflip and roulette totals.
						bclick1.Play();
						StatsMain.SetActive(true);
						SkinsTab.SetActive(false);
						CasesTab.SetActive(false);
						GamblingTab.SetActive(true);
						LabelSkins.color = new Color32(98,98,98,255);
						LabelCases.color = new Color32(98,98,98,255);
						LabelGambling.color = new Color32(255,255,255,255);
						t_GamblingText[0].text = s_totalJackpot.ToString();
						// Jackpot and coinflip amounts are shown as dollars with two decimals. The
						// roulette amounts below are shown as plain numbers.
						t_GamblingText[1].text = "$" + s_totalJackpotearn.ToString("F");
						t_GamblingText[2].text = "$" + s_totalJackpotlost.ToString("F");
						t_GamblingText[3].text = s_totalJackpotwin.ToString();
						t_GamblingText[4].text = s_totalJackpotlose.ToString();
						t_GamblingText[5].text = s_totalCoinflip.ToString();
						t_GamblingText[6].text = "$" + s_totalCoinflipearn.ToString("F");
						t_GamblingText[7].text = "$" + s_totalCoinfliplost.ToString("F");
						t_GamblingText[8].text = s_totalCoinflipwin.ToString();
						t_GamblingText[9].text = s_totalCoinfliplose.ToString();
						t_GamblingText[10].text = s_totalRoulette.ToString();
						t_GamblingText[11].text = s_totalRouletteearn.ToString();
						t_GamblingText[12].text = s_totalRoulettelost.ToString();
					}
					else if(hit.transform.gameObject.name == "Stats")
					{
						bclick1.Play();
						// Tapping the overlay itself closes the stats view.
						StatsMain.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "InvSellButton")
					{
						// The sale runs only when the opened panel computed a positive gem value.
						// The price is then read again from the database for the selected item.
						if (currentItemGemPrice > 0) {
							saveInfo current;
							current = gameSave.Single(r => r.uniqueid == selectedItem);
							int priceOffset = 0;
							if (current.stattrak) {
								priceOffset = 5;
							}
							if (pricez.PricesDatabase [current.id].p_price [priceOffset + 4 - current.worn] > 0) {
								sell1.Play ();
								// The credit uses the same × 10 truncation as the panel, so the
								// gems added equal the number that was shown.
								p_currentGem += (int)(pricez.PricesDatabase [current.id].p_price [priceOffset + 4 - current.worn] * 10d);
								gameSave.Remove (current);
							}
							// The save, inventory refresh and panel close run whenever the outer
							// check passed, even if the inner price check did not.
							saveScript.GetComponent<saveData>().Save();
							refreshInventory ();
							InventoryDetails.SetActive(false);
							selectedItem = -1;
						}
					}
					else if(hit.transform.gameObject.name == "InvRemoveButton")
					{
						// Remove deletes the selected item without paying anything, then saves and
						// closes the panel the same way a sale does.
						brollover1.Play();
						saveInfo current;
						current = gameSave.Single(r => r.uniqueid == selectedItem);
						gameSave.Remove (current);
						saveScript.GetComponent<saveData>().Save();
						refreshInventory ();
						InventoryDetails.SetActive(false);
						selectedItem = -1;
					}
					else if(hit.transform.gameObject.name == "FadeLeft")
					{
						pagescroll1.Play();
						// The page number is stepped here with no bounds check. refreshInventory
						// redraws whatever page it is given.
						currentPage = currentPage - 1;
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "InventoryDetails" || hit.transform.gameObject.name == "invX")
					{
						// Tapping the panel's background or its X closes it and clears the
						// selection.
						bclick1.Play();
						InventoryDetails.SetActive(false);
						selectedItem = -1;
					}
// Jackpot
					else if(hit.transform.gameObject.name == "JackpotConfirmButton")
					{
						// This resets the jackpot after a round: list page 0, an ad check, the
						// menu enabled again, both selection lists and JackpotList emptied, and
						// the labels back to 0/50, 0% and $0.00.
						bclick1.Play();
						jackpotScript.JackpotListPage = 0;
						adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
						DisableMenu(false);
						contractSelectedItems.Clear ();
						jackpotScript.JackpotList.Clear ();
						jackpotScript.JackpotEnded.SetActive(false);
						jackpotScript.JackpotButtonPanel.SetActive(true);
						jackpotScript.activateJackpot (false);
						jackpotScript.UpdateButtons ();
						jackpotScript.UpdateList ();
						SpriteRenderer k = jackpotScript.JackpotStar2.GetComponent<SpriteRenderer> ();
						k.color = new Color32(12,9,10,255);
						jackpotScript.JackpotSkinsAmount.text = "0/50";
						jackpotScript.JackpotChance.text = "Chance: 0%";
						jackpotScript.JackpotTotalPrice.text = "Total: $0.00";
						// The jackpot drop strip goes back to x -2.49, the same start position the
						// case strip uses.
						jackpotScript.JackpotDropStrip.transform.localPosition = new Vector3(-2.49f, 0, 0);
					}
					else if(hit.transform.gameObject.name == "JackpotAddButton")
					{
						// This opens skin selection for the jackpot. The previous picks are
						// cleared, and the right button starts gray until the button block after a
						// tile tap ungrays it at one or more picks.
						bclick1.Play();
						contractSelectedItems.Clear ();
						jackpotScript.activateJackpot (true);
						jackpotScript.refreshJackpotContract ();
						jackpotScript.JackpotSelectSkins ();
						jackpotScript.JackpotTiles.SetActive (true);
						casesBackground.SetActive(true);
						jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
					}
					else if(hit.transform.gameObject.name == "JackpotDiffButton")
					{
						bclick1.Play();
						// Difficulty cycles through 0 to 5, so a tap at 5 goes to 6, which wraps
						// to 0.
						jackpotScript.difficulty++;
						if(jackpotScript.difficulty > 5)
						{
							jackpotScript.difficulty = 0;
						}
						jackpotScript.UpdateButtons();
					}
// Coinflip
					else if(hit.transform.gameObject.name == "CoinflipTriggerCT")
					{
						bclick1.Play();
						// CoinCTIcon sets CoinflipPlayerSide to false, so false means the CT side.
						// The details call gets true when the tapped side is the player's own side
						// and false when it is the other side.
						if(!cScr.CoinflipPlayerSide)
						{
							cScr.CoinflipMainDetailsShow(true);
						}
						else
						{
							cScr.CoinflipMainDetailsShow(false);
						}
					}
					else if(hit.transform.gameObject.name == "CoinflipTriggerT")
					{
						// This is the T side, so the true and false arguments are the other way
						// round from the CT trigger.
						bclick1.Play();
						if(!cScr.CoinflipPlayerSide)
						{
							cScr.CoinflipMainDetailsShow(false);
						}
						else
						{
							cScr.CoinflipMainDetailsShow(true);
						}
					}
					else if(hit.transform.gameObject.name == "CoinflipMainDetailsButton")
					{
						bclick1.Play();
						cScr.CoinflipMainDetails.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "c_JoinButton0")
					{
						bclick1.Play();
						// The prefix c_JoinButton is 12 characters long, so Substring(12, 1) is
						// the single digit after it. For example, c_JoinButton3 gives offer 3.
						// Only one digit is read, so this only works for offers 0 to 9, and the
						// six branches above and below cover 0 to 5.
						cScr.c_UpdateOfferConfirm(int.Parse(hit.transform.gameObject.name.Substring(12, 1)));
					}
					else if(hit.transform.gameObject.name == "c_JoinButton1")
					{
						bclick1.Play();
						cScr.c_UpdateOfferConfirm(int.Parse(hit.transform.gameObject.name.Substring(12, 1)));
					}
					else if(hit.transform.gameObject.name == "c_JoinButton2")
					{
						bclick1.Play();
						cScr.c_UpdateOfferConfirm(int.Parse(hit.transform.gameObject.name.Substring(12, 1)));
					}
					else if(hit.transform.gameObject.name == "c_JoinButton3")
					{
						bclick1.Play();
						cScr.c_UpdateOfferConfirm(int.Parse(hit.transform.gameObject.name.Substring(12, 1)));
					}
					else if(hit.transform.gameObject.name == "c_JoinButton4")
					{
						bclick1.Play();
						cScr.c_UpdateOfferConfirm(int.Parse(hit.transform.gameObject.name.Substring(12, 1)));
					}
					else if(hit.transform.gameObject.name == "c_JoinButton5")
					{
						bclick1.Play();
						cScr.c_UpdateOfferConfirm(int.Parse(hit.transform.gameObject.name.Substring(12, 1)));
					}
					else if(hit.transform.gameObject.name == "CoinflipOfferLeaveButton")
					{
						// This hides the offer confirmation without joining.
						bclick1.Play();
						cScr.co_Confirm.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "PlayRouletteButton")
					{
						// This jumps straight to roulette and sets casinoMode to 3, so the header
						// tab later reopens roulette.
						bclick1.Play();
						Jackpot.SetActive(false);
						Coinflip.SetActive(false);
						RouletteMain.SetActive(true);
						casesBackground.SetActive(true);
						RouletteResult.gameObject.SetActive(false);
						RouletteRefresh();
						RouletteBetGem.gameObject.SetActive(false);
						// The bet caption is reset, and the gem icon next to the bet is hidden.
						RouletteBetText.text = "Your bet (10 - 100000)";
						Camera.main.transform.position = new Vector3(0, -50, -9);
						casinoMode = 3;
						JackpotTextMesh.text = "ROULETTE";
					}
					else if(hit.transform.gameObject.name == "CoinflipOfferJoinButton")
					{
						bclick1.Play();
						// Joining and creating differ only in this flag. Both clear the player's
						// stake and open coinflip skin selection with the menu disabled.
						cScr.CoinflipJoining = true;
						cScr.c_CurrentPlayer.Clear ();
						cScr.activateCoinflip(true);
						cScr.co_CSelect.SetActive(true);
						cScr.refreshCoinflipContract ();
						cScr.CoinflipSelectSkins ();
						cScr.CoinflipTiles.SetActive (true);
						DisableMenu (true);
					}
					else if(hit.transform.gameObject.name == "CoinflipCreateButton")
					{
						bclick1.Play();
						cScr.CoinflipJoining = false;
						cScr.c_CurrentPlayer.Clear ();
						cScr.activateCoinflip(true);
						cScr.co_CSelect.SetActive(true);
						cScr.refreshCoinflipContract ();
						cScr.CoinflipSelectSkins ();
						cScr.CoinflipTiles.SetActive (true);
						DisableMenu (true);
					}
					else if(hit.transform.gameObject.name == "CoinflipButtonLeft")
					{
						bclick1.Play();
						// This leaves skin selection back to the coinflip lobby at camera y -40
						// and enables the menu again.
						Camera.main.transform.position = new Vector3(0, -40, -9);
						cScr.co_CSelect.SetActive(false);
						cScr.activateCoinflip(false);
						DisableMenu (false);
					}
					else if(hit.transform.gameObject.name == "CoinflipButtonRight")
					{
						bclick1.Play();
						// This moves to the coinflip main view at camera y -70 and calls
						// CoinflipMainHandler. The menu stays disabled.
						Camera.main.transform.position = new Vector3(0, -70, -9);
						cScr.co_CSelect.SetActive(false);
						cScr.activateCoinflip(false);
						cScr.CoinflipMainHandler();
					}
					else if(hit.transform.gameObject.name == "CoinCTIcon")
					{
						bclick1.Play();
						// Picking a side turns the accept button green and enables its collider,
						// so taps can reach it.
						cScr.CoinflipPlayerSide = false;
						cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
						cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
						cScr.CoinCTIconHighlight.SetActive(true);
						cScr.CoinTIconHighlight.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "CoinTIcon")
					{
						bclick1.Play();
						cScr.CoinflipPlayerSide = true;
						cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
						cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
						cScr.CoinCTIconHighlight.SetActive(false);
						cScr.CoinTIconHighlight.SetActive(true);
					}
					else if(hit.transform.gameObject.name == "CoinflipSideLeaveButton")
					{
						bclick1.Play();
						cScr.CoinflipMain.SetActive(false);
						Camera.main.transform.position = new Vector3(0, -40, -9);
						DisableMenu (false);
					}
					else if(hit.transform.gameObject.name == "CoinflipMainLeaveButton")
					{
						bclick1.Play();
						// Leaving from the main view also kills the two shadow tweens, which the
						// side-selection leave button does not do.
						cScr.CoinflipShadowCTTween.Kill();
						cScr.CoinflipShadowTTween.Kill();
						cScr.CoinflipMain.SetActive(false);
						Camera.main.transform.position = new Vector3(0, -40, -9);
						DisableMenu (false);
					}
					else if(hit.transform.gameObject.name == "CoinflipMainConfirmButton")
					{
						// Confirming closes the main view and the offer confirmation, returns to
						// the lobby, and then runs an ad check.
						bclick1.Play();
						cScr.CoinflipMain.SetActive(false);
						Camera.main.transform.position = new Vector3(0, -40, -9);
						cScr.co_Confirm.SetActive(false);
						DisableMenu (false);
						adsHandler.GetComponent<AdmobAdManager> ().CheckInterstital ();
					}
					else if(hit.transform.gameObject.name == "CoinflipSideAcceptButton")
					{
						bclick1.Play();
						// Accepting the chosen side hands control to CoinflipMainSetup.
						cScr.CoinflipMainSetup();
					}
					else if(hit.transform.gameObject.name == "CoinflipMainStartButton")
					{
						bclick1.Play();
						cScr.CoinflipMainStartBox.SetActive(false);
						cScr.CoinflipMainStarted.SetActive(true);
						// The offer is switched to currentOffer before the coin animation starts.
						cScr.c_OfferChanger(cScr.currentOffer);
						cScr.CoinflipAnimation();
					}
// Other
					else if(hit.transform.gameObject.name == "selectCaseKeyIcon")
					{
						// The key icon's children are searched for the itemName label. Only when
						// that label holds the default caption does the tap open an external page
						// through Application.OpenURL.
						foreach (Transform child in hit.transform) {
							if(child.name == "itemName")
							{
								if(child.gameObject.GetComponent<TextMesh>().text == "Case Simulator 2")
								{
									Application.OpenURL("http://steamcommunity.example/profiles/00000000000000000");
								}
							}
						}
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu0")
					{
						// The menu0 to menu7 buttons come in pairs: contract tiers 1 to 4, each
						// without and with StatTrak. menu8 picks tier 0 without StatTrak. Each one
						// opens the contract screen and passes false to the left button's
						// EnableGray.
						contractQuality = 1;
						contractStatTrak = false;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu1")
					{
						contractQuality = 1;
						contractStatTrak = true;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu2")
					{
						contractQuality = 2;
						contractStatTrak = false;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu3")
					{
						contractQuality = 2;
						contractStatTrak = true;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu4")
					{
						contractQuality = 3;
						contractStatTrak = false;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu5")
					{
						contractQuality = 3;
						contractStatTrak = true;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu6")
					{
						contractQuality = 4;
						contractStatTrak = false;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu7")
					{
						contractQuality = 4;
						contractStatTrak = true;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "menu8")
					{
						// menu8 is the only entry for tier 0, and it has no StatTrak variant.
						contractQuality = 0;
						contractStatTrak = false;
						activateContract(true);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "FadeRight")
					{
						pagescroll1.Play();
						// Forward paging is also unbounded here, and refreshInventory redraws the
						// result.
						currentPage = currentPage + 1;
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "ContractFadeLeft")
					{
						pagescroll1.Play();
						// Contract inventory pages are kept in ccurrentPage, which is separate
						// from the main inventory's currentPage.
						ccurrentPage = ccurrentPage - 1;
						refreshConInventory();
					}
					else if(hit.transform.gameObject.name == "ContractFadeRight")
					{
						pagescroll1.Play();
						ccurrentPage = ccurrentPage + 1;
						refreshConInventory();
					}
					else if(hit.transform.gameObject.name == "JackpotFadeLeft")
					{
						pagescroll1.Play();
						// Jackpot and coinflip inventories keep their own page counters on their
						// own scripts.
						jackpotScript.JackpotcurrentPage = jackpotScript.JackpotcurrentPage - 1;
						jackpotScript.refreshJackpotInventory();
					}
					else if(hit.transform.gameObject.name == "JackpotFadeRight")
					{
						pagescroll1.Play();
						jackpotScript.JackpotcurrentPage = jackpotScript.JackpotcurrentPage + 1;
						jackpotScript.refreshJackpotInventory();
					}
					else if(hit.transform.gameObject.name == "CoinflipFadeLeft")
					{
						pagescroll1.Play();
						cScr.CoinflipcurrentPage = cScr.CoinflipcurrentPage - 1;
						cScr.refreshcoinflipInventory();
					}
					else if(hit.transform.gameObject.name == "CoinflipFadeRight")
					{
						pagescroll1.Play();
						cScr.CoinflipcurrentPage = cScr.CoinflipcurrentPage + 1;
						cScr.refreshcoinflipInventory();
					}
					else if(hit.transform.gameObject.name == "cButtonLeft")
					{
						// Leaving contract selection empties both shared lists, so none of the
						// picks carry over into the jackpot screen.
						bclick1.Play();
						activateContract(false);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
						contractSelectedItems.Clear ();
						conSorted.Clear();
						refreshContract ();
						ConInvInfoText.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "JackpotButtonLeft")
					{
						// Leaving jackpot selection clears the shared lists and JackpotList, and
						// returns to the jackpot view at camera y -20.
						bclick1.Play();
						jackpotScript.activateJackpot (false);
						contractSelectedItems.Clear ();
						conSorted.Clear();
						jackpotScript.JackpotList.Clear();
						jackpotScript.UpdateButtons();
						jackpotScript.JackpotInvInfoText.SetActive(false);
						jackpotScript.JackpotBox.SetActive(true);
						jackpotScript.JackpotStar.SetActive(true);
						jackpotScript.UpdateList ();
						Camera.main.transform.position = new Vector3(0, -20, -9);
						jackpotScript.JackpotSelect.SetActive(false);
						casesBackground.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "ContractMiddle")
					{
						// Closing the contract result puts the dark overlay back, with alpha 187
						// and its collider on, hides the win screen, and resets the contract lists
						// for a new round.
						ContractMiddleGray.GetComponent<SpriteRenderer>().color = new Color32 (0, 0, 0, 187);
						ContractMiddleGray.GetComponent<BoxCollider2D>().enabled = true;
						ContractsInfoText.SetActive(false);
						bclick1.Play();
						cWinScreen.SetActive(false);
						csmallSeal.SetActive(false);
						cbigSeal.SetActive(false);
						activateContract(false);
						contractSelectedItems.Clear ();
						conSorted.Clear();
						refreshContract ();
						adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
					}
					else if(hit.transform.gameObject.name == "cButtonRight")
					{
						// The trade-up runs only after the button block has ungrayed this button,
						// which happens at exactly 10 picks. Its first step is to gray the button
						// again.
						bclick1.Play();
						cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
						// One of the 10 inputs is chosen at random. Its collection and its quality
						// plus one decide what the result pool is.
						int rnd = UnityEngine.Random.Range (0, 10);

						// The result pool is every database weapon in the chosen input's
						// collection with the next quality up. Because the input is picked
						// uniformly, the collections are weighted by how many inputs they supply:
						// 7 inputs from one collection give it a 70% chance.
						var q = from weapons in itemz.WeaponsDatabase
							where weapons.collection == itemz.WeaponsDatabase[contractSelectedItems[rnd].id].collection && weapons.quality == contractSelectedItems[rnd].quality+1 select weapons;
						List<Weapon> cList = q.ToList<Weapon>();
						// rnd is reused as a uniform index into the pool. q.Count() runs the query
						// again and gives the same count as cList.
						rnd = UnityEngine.Random.Range(0, q.Count());
						// openedCases is increased and passed as the first saveInfo argument for
						// the new item. The shop purchase uses the same counter.
						openedCases++;
						s_totalSkins++;
						// XP follows the result's quality: 3, 4, 5, 7, 7, 10 and 10 for qualities
						// 0 to 6. The matching rarity counter is increased as well.
						int quality = cList[rnd].quality;
						if(quality == 0)
						{
							AddXP(3);
							s_totalWhite++;
						}
						else if(quality == 1)
						{
							AddXP(4);
							s_totalLightb++;
						}
						else if(quality == 2)
						{
							AddXP(5);
							s_totalBlue++;
						}
						else if(quality == 3)
						{
							AddXP(7);
							s_totalViolet++;
						}
						else if(quality == 4)
						{
							AddXP(7);
							s_totalPink++;
						}
						else if(quality == 5)
						{
							AddXP(10);
							s_totalRed++;
						}
						else if(quality == 6)
						{
							AddXP(10);
							s_totalRare++;
						}

						// A StatTrak trade-up counts toward both the StatTrak skin total and the
						// StatTrak contract total. A plain one counts only as a contract.
						if(contractStatTrak)
							s_totalStattrak++;
						if(!contractStatTrak)
							s_totalContract++;
						else
							s_totalStattrakContract++;

						// Wear is uniform over 0 to 4, since the integer maximum is exclusive.
						int worn = UnityEngine.Random.Range (0, 5);
						// The result is added before the inputs are removed. Each input's index is
						// looked up fresh with FindWeaponIndex, because every RemoveAt shifts the
						// entries that follow it.
						gameSave.Add(new saveInfo(openedCases, cList[rnd].id, cList[rnd].quality, worn, contractStatTrak)); 
						for (int i = 0; i < contractSelectedItems.Count; i++) {
							gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
						}
						// The save comes after both the addition and the removals, so the stored
						// inventory holds the result and none of the inputs.
						saveScript.GetComponent<saveData>().Save();
						cWinScreen.SetActive(true);
						csmallSeal.SetActive(true);
						cbigSeal.SetActive(true);
						// The result screen shows the sprite of the weapon that was added to the
						// save.
						cwinPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[cList[rnd].id].sprite];

						int priceOffset = 0;
						// A StatTrak result gets the StatTrak prefix on its name and uses price
						// columns 5 to 9.
						if (!contractStatTrak) {
							cwinFooter.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase [cList[rnd].id].name;
							cwinFooterShadow.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase [cList[rnd].id].name;
							priceOffset = 0;
						} else {
							string statTrakName = "StatTrak™ " + itemz.WeaponsDatabase [cList[rnd].id].name;
							cwinFooter.GetComponent<TextMesh> ().text = statTrakName;
							cwinFooterShadow.GetComponent<TextMesh> ().text = statTrakName;
							priceOffset = 5;
						}
						// The wear label is written to both the text and its shadow copy. The
						// price suffix is added below.
						if (worn == 0) {
							cwinWorn.GetComponent<TextMesh> ().text = "Factory New";
							cwinWornShadow.GetComponent<TextMesh> ().text = "Factory New";
						} else if (worn == 1) {
							cwinWorn.GetComponent<TextMesh> ().text = "Minimal Wear";
							cwinWornShadow.GetComponent<TextMesh> ().text = "Minimal Wear";
						} else if (worn == 2) {
							cwinWorn.GetComponent<TextMesh> ().text = "Field-Tested";
							cwinWornShadow.GetComponent<TextMesh> ().text = "Field-Tested";
						} else if (worn == 3) {
							cwinWorn.GetComponent<TextMesh> ().text = "Well-Worn";
							cwinWornShadow.GetComponent<TextMesh> ().text = "Well-Worn";
						} else if (worn == 4) {
							cwinWorn.GetComponent<TextMesh> ().text = "Battle-Scarred";
							cwinWornShadow.GetComponent<TextMesh> ().text = "Battle-Scarred";
						}
						// The column is again offset + 4 - worn. For example, plain Factory New
						// reads column 4, and StatTrak Battle-Scarred reads 5 + 4 - 4 = 5.
						if (pricez.PricesDatabase [cList[rnd].id].p_price [priceOffset + 4 - worn] > 0) {
							cwinWorn.GetComponent<TextMesh> ().text = cwinWorn.GetComponent<TextMesh> ().text + " - $" + pricez.PricesDatabase [cList[rnd].id].p_price [priceOffset + 4 - worn].ToString("F");
							cwinWornShadow.GetComponent<TextMesh> ().text = cwinWornShadow.GetComponent<TextMesh> ().text + " - $" + pricez.PricesDatabase [cList[rnd].id].p_price [priceOffset + 4 - worn].ToString("F");
						} else {
							cwinWorn.GetComponent<TextMesh> ().text = cwinWorn.GetComponent<TextMesh> ().text + " - n/a";
							cwinWornShadow.GetComponent<TextMesh> ().text = cwinWornShadow.GetComponent<TextMesh> ().text + " - n/a";
						}

						// Quality is read again from the database by the result's id. It picks the
						// sound, the sparkles, and the seal and bar colours.
						quality = itemz.WeaponsDatabase[cList[rnd].id].quality;
						if(quality == 0)
						{
							unbox1.GetComponent<AudioSource>().Play();
							// Sparkles are off for qualities 0 to 2 and on from 3 upward.
							cpSparkles.SetActive(false);
							csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
							// The big seal always uses the rarity colour at alpha 110, while the
							// small seal is fully opaque.
							cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
						}
						else if(quality == 1)
						{
							unbox1.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(false);
							csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
							cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
						}
						else if(quality == 2)
						{
							unbox2.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(false);
							csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 255);
							cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
						}
						else if(quality == 3)
						{
							unbox3.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 255);
							cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
						}
						else if(quality == 4)
						{
							unbox4.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 255);
							cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
						}
						else if(quality == 5)
						{
							unbox5.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 255);
							cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
						}
						else if(quality == 6)
						{
							// Quality 6 pairs a yellow seal with the same dark bars that quality 0
							// uses.
							unbox6.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 255);
							cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
						}
					}
					else if(hit.transform.gameObject.name == "JackpotButtonRight")
					{
						bclick1.Play();
						// This confirms jackpot picks: selection closes and the picks are turned
						// into the jackpot's own skin list.
						casesBackground.SetActive(false);
						jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
						jackpotScript.JackpotSelect.SetActive(false);
						jackpotScript.JackpotList.Clear ();
						for (int i = 0; i < contractSelectedItems.Count; i++) {
							// Each pick's price comes from the usual column formula. For example,
							// StatTrak worn 2 reads column 5 + 4 - 2 = 7.
							jackpotScript.JackpotList.Add (new JackpotSkin(contractSelectedItems[i].uniqueid, contractSelectedItems [i].id, contractSelectedItems [i].worn, pricez.PricesDatabase [contractSelectedItems [i].id].p_price [((contractSelectedItems [i].stattrak == true) ? 5 : 0) + 4 - contractSelectedItems [i].worn], contractSelectedItems[i].stattrak));
						}
						// The list is sorted by price with the highest first, before it is drawn.
						jackpotScript.JackpotList = jackpotScript.JackpotList.OrderByDescending (o => o.price).ToList ();
						jackpotScript.UpdateList ();
						jackpotScript.UpdateButtons ();
						jackpotScript.JackpotBox.SetActive(true);
						jackpotScript.JackpotStar.SetActive(true);
						Camera.main.transform.position = new Vector3(0, -20, -9);
					}
					else if(hit.transform.gameObject.name == "JackpotStartButton")
					{
						bclick1.Play();
						DisableMenu(true);
						// The menu is disabled for the whole round, then JackpotAddSkins is called
						// with 0 and the waiting state is shown.
						jackpotScript.JackpotAddSkins (0);
						jackpotScript.JackpotButtonPanel.SetActive(false);
						jackpotScript.JackpotStarting.SetActive(true);
					}
					else if(hit.transform.gameObject.name == "CasesText")
					{
						// CasesText moves to the case opening area. It hides every other screen
						// before moving cameraa to (0, 0).
						ContractTiles.SetActive(false);
						ContractInventory.SetActive(false);
						ContractMenu.SetActive(false);
						FadeLeft.SetActive(false);
						FadeRight.SetActive(false);
						Page2.SetActive(false);
						Coinflip.SetActive(false);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(false);
						ShopBuy.SetActive(false);
						RouletteMain.SetActive(false);
						// Each icon renderer is switched off and back on within the same frame.
						for (int i = 0; i < itemsamount; i++) {
							itemIconPic[i].enabled = false;
							itemIconPic[i].enabled = true;
						}
						bclick1.Play();
						// Unlike the casino screens, the main tabs move cameraa to z -10 and slide
						// the header pointer.
						cameraa.transform.position = new Vector3 (0, 0, -10);
						headerPointer.transform.DOLocalMoveX(-0.128f, 0.5f, false).SetEase (Ease.OutCubic);
						Jackpot.SetActive(false);
						casesBackground.SetActive(true);
					}
					else if(hit.transform.gameObject.name == "InventoryText")
					{
						// The inventory tab also closes all three filter dropdowns and redraws the
						// inventory with the current filters.
						ContractTiles.SetActive(false);
						ContractInventory.SetActive(false);
						ContractMenu.SetActive(false);
						Coinflip.SetActive(false);
						FadeLeft.SetActive(true);
						FadeRight.SetActive(true);
						Page2.SetActive(true);
						RefreshProfile ();
						bclick1.Play();
						cameraa.transform.position = new Vector3 (0, 10, -10);
						headerPointer.transform.DOLocalMoveX (-0.0424f, 0.5f, false).SetEase (Ease.OutCubic);
						FilterQuality.SetActive (false);
						FilterQuality1.SetActive (false);
						FilterQuality2.SetActive (false);
						refreshInventory ();
						Jackpot.SetActive(false);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(false);
						ShopBuy.SetActive(false);
						casesBackground.SetActive(true);
						RouletteMain.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "ContractsText")
					{
						// The contracts tab starts fresh: contract mode is off, the left button is
						// passed true, and both shared lists are emptied before the screen is
						// drawn.
						ContractTiles.SetActive(true);
						ContractInventory.SetActive(true);
						activateContract(false);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
						contractSelectedItems.Clear ();
						conSorted.Clear();
						refreshContract ();
						ConInvInfoText.SetActive(false);
						ContractMenu.SetActive(true);
						FadeLeft.SetActive(false);
						FadeRight.SetActive(false);
						Coinflip.SetActive(false);
						Page2.SetActive(false);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(false);
						ShopBuy.SetActive(false);
						RouletteMain.SetActive(false);
						bclick1.Play();
						// The contracts area sits at camera y 20. Cases are at y 0 and the
						// inventory at y 10.
						cameraa.transform.position = new Vector3 (0, 20, -10);
						headerPointer.transform.DOLocalMoveX (0.0424f, 0.5f, false).SetEase (Ease.OutCubic);
						refreshContract ();
						refreshConInventory ();
						Jackpot.SetActive(false);
						casesBackground.SetActive(true);
					}
					else if(hit.transform.gameObject.name == "JackpotButton")
					{
						// casinoMode records the casino screen that was last opened: 0 menu, 1
						// jackpot, 2 coinflip, 3 roulette, 4 shop. The header's casino tab reads
						// it to reopen that screen.
						casinoMode = 1;
						bclick1.Play();
						cameraa.transform.position = new Vector3(0, -20, -9);
						// Opening the jackpot also clears JackpotList, so an earlier list is never
						// shown.
						Jackpot.SetActive(true);
						jackpotScript.JackpotStar.SetActive(true);
						jackpotScript.JackpotBox.SetActive(true);
						jackpotScript.JackpotChance.gameObject.SetActive(true);
						jackpotScript.JackpotList.Clear();
						jackpotScript.UpdateList ();
						jackpotScript.UpdateButtons ();
						casesBackground.SetActive(false);
						JackpotTextMesh.text = "JACKPOT";
						GamblingMenu.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "CoinflipButton")
					{
						// Coinflip sits at camera y -40.
						casinoMode = 2;
						bclick1.Play();
						Coinflip.SetActive(true);
						Camera.main.transform.position = new Vector3(0, -40, -9);
						JackpotTextMesh.text = "COINFLIP";
						GamblingMenu.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "RouletteButton")
					{
						// Roulette sits at camera y -50 and redraws its bet display on entry.
						casinoMode = 3;
						bclick1.Play();
						RouletteMain.SetActive(true);
						RouletteRefresh();
						Camera.main.transform.position = new Vector3(0, -50, -9);
						JackpotTextMesh.text = "ROULETTE";
						GamblingMenu.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "ShopButton")
					{
						// The shop always opens on the weapons tab, at camera (30, 10).
						casinoMode = 4;
						bclick1.Play();
						WeaponsLabel.color = new Color32 (255, 255, 255, 255);
						KnivesLabel.color = new Color32(98,98,98,255);
						ShopMenu.SetActive(true);
						WeaponShop.SetActive(true);
						KnivesShop.SetActive(false);
						Camera.main.transform.position = new Vector3(30, 10, -9);
						JackpotTextMesh.text = "SHOP";
						GamblingMenu.SetActive(false);
						// A positive p_shopXP blocks buying and shows how much XP remains. Zero or
						// less hides both blocks.
						if (p_shopXP <= 0) {
							ShopBlock.SetActive (false);
							ShopBlockLevel.SetActive (false);
						} else {
							ShopBlockLevel.SetActive (false);
							ShopBlock.SetActive (true);
							ShopBlockText.text = "You will be able to buy another item in:\n" + p_shopXP + " XP";
						}
					}
					else if(hit.transform.gameObject.name == "CoinflipJackpotBackButton" || hit.transform.gameObject.name == "JackpotCoinflipButton" || hit.transform.gameObject.name == "RouletteBackButton")
					{
						// Three back buttons share this handler. They hide every game screen,
						// return to the casino menu at (20, 10) and set casinoMode back to 0.
						bclick1.Play();
						ContractTiles.SetActive(false);
						ContractInventory.SetActive(false);
						ContractMenu.SetActive(false);
						FadeLeft.SetActive(false);
						FadeRight.SetActive(false);
						Jackpot.SetActive(false);
						Coinflip.SetActive(false);
						RouletteMain.SetActive(false);
						Page2.SetActive(false);
						Page4.SetActive(false);
						GamblingMenu.SetActive(true);
						casesBackground.SetActive(true);
						Camera.main.transform.position = new Vector3(20, 10, -9);
						// With casinoMode at 0, the header's casino tab opens the menu rather than
						// a game.
						casinoMode = 0;
						JackpotTextMesh.text = "CASINO";
						RouletteFlyingGems.gameObject.SetActive(false);
					}
					else if(hit.transform.gameObject.name == "JackpotText")
					{
						// The header's casino tab first hides every screen. It then reopens the
						// one casinoMode names, so a return from another tab lands on the last
						// casino screen.
						bclick1.Play();
						headerPointer.transform.DOLocalMoveX (0.128f, 0.5f, false).SetEase (Ease.OutCubic);
						ContractTiles.SetActive(false);
						ContractInventory.SetActive(false);
						ContractMenu.SetActive(false);
						FadeLeft.SetActive(false);
						FadeRight.SetActive(false);
						Jackpot.SetActive(false);
						Coinflip.SetActive(false);
						RouletteMain.SetActive(false);
						Page2.SetActive(false);
						Page4.SetActive(false);
						GamblingMenu.SetActive(false);
						casesBackground.SetActive(true);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(false);
						ShopBuy.SetActive(false);
						// The mode 0 check is separate from the else-if chain below, but only one
						// mode can match.
						if (casinoMode == 0) {
							Camera.main.transform.position = new Vector3 (20, 10, -9);
							GamblingMenu.SetActive (true);
						}
						if (casinoMode == 1) {
							cameraa.transform.position = new Vector3 (0, -20, -9);
							headerPointer.transform.DOLocalMoveX (0.128f, 0.5f, false).SetEase (Ease.OutCubic);
							Jackpot.SetActive (true);
							jackpotScript.JackpotStar.SetActive (true);
							jackpotScript.JackpotBox.SetActive (true);
							jackpotScript.JackpotChance.gameObject.SetActive (true);
							// Returning to the jackpot clears JackpotList, the same as opening it
							// from the menu.
							jackpotScript.JackpotList.Clear();
							jackpotScript.UpdateList ();
							jackpotScript.UpdateButtons ();
							casesBackground.SetActive (false);
						}
						else if (casinoMode == 2) {
							Coinflip.SetActive (true);
							Camera.main.transform.position = new Vector3 (0, -40, -9);
						} 
						else if (casinoMode == 3) {
							RouletteMain.SetActive (true);
							RouletteRefresh ();
							Camera.main.transform.position = new Vector3 (0, -50, -9);
						}
						else if(casinoMode == 4)
						{
							WeaponsLabel.color = new Color32 (255, 255, 255, 255);
							KnivesLabel.color = new Color32(98,98,98,255);
							ShopMenu.SetActive(true);
							WeaponShop.SetActive(true);
							KnivesShop.SetActive(false);
							Camera.main.transform.position = new Vector3(30, 10, -9);
							if (p_shopXP <= 0) {
								ShopBlock.SetActive (false);
								ShopBlockLevel.SetActive (false);
							} else {
								ShopBlockLevel.SetActive (false);
								ShopBlock.SetActive (true);
								ShopBlockText.text = "You will be able to buy another item in:\n" + p_shopXP + " XP";
							}
						}
					}

					else if(hit.transform.gameObject.name == "ChangeShopPageLeft")
					{
						// Shop pages are stepped with no bounds check, and RefreshShopSkin draws
						// the result.
						bclick1.Play();
						ShopSkinPage--;
						RefreshShopSkin();
					}
					else if(hit.transform.gameObject.name == "ChangeShopPageRight")
					{
						bclick1.Play();
						ShopSkinPage++;
						RefreshShopSkin();
					}
					else if(hit.transform.gameObject.name == "WeaponsLabel")
					{
						bclick1.Play();
						WeaponsLabel.color = new Color32 (255, 255, 255, 255);
						KnivesLabel.color = new Color32(98,98,98,255);
						WeaponShop.SetActive(true);
						KnivesShop.SetActive(false);
						if (p_shopXP <= 0) {
							ShopBlock.SetActive (false);
							ShopBlockLevel.SetActive (false);
						} else {
							ShopBlockLevel.SetActive (false);
							ShopBlock.SetActive (true);
							ShopBlockText.text = "You will be able to buy another item in:\n" + p_shopXP + " XP";
						}
					}
					else if(hit.transform.gameObject.name == "KnivesLabel")
					{
						bclick1.Play();
						KnivesLabel.color = new Color32 (255, 255, 255, 255);
						WeaponsLabel.color = new Color32(98,98,98,255);
						WeaponShop.SetActive(false);
						KnivesShop.SetActive(true);
						// The knives tab is locked below level 17, whatever the XP cooldown. From
						// level 17 on, the same XP cooldown rule as the weapons tab applies.
						if (p_currentLevel < 17) {
							ShopBlockLevel.SetActive (true);
							ShopBlock.SetActive (false);
						} else {
							if (p_shopXP <= 0) {
								ShopBlock.SetActive (false);
								ShopBlockLevel.SetActive (false);
							} else {
								ShopBlockLevel.SetActive (false);
								ShopBlock.SetActive (true);
								ShopBlockText.text = "You will be able to buy another item in:\n" + p_shopXP + " XP";
							}
						}
					}
					else if(hit.transform.gameObject.name == "quality0")
					{
						// Buttons quality0 to quality9 pass a price column: button k gives 4 - k
						// for k below 5, and 14 - k otherwise. So button k means wear k, and
						// buttons 5 to 9 mean StatTrak with wear k - 5.
						ShowBuyConfirm(currentShopBuySkin, 4);
					}
					else if(hit.transform.gameObject.name == "quality1")
					{
						ShowBuyConfirm(currentShopBuySkin, 3);
					}
					else if(hit.transform.gameObject.name == "quality2")
					{
						ShowBuyConfirm(currentShopBuySkin, 2);
					}
					else if(hit.transform.gameObject.name == "quality3")
					{
						ShowBuyConfirm(currentShopBuySkin, 1);
					}
					else if(hit.transform.gameObject.name == "quality4")
					{
						ShowBuyConfirm(currentShopBuySkin, 0);
					}
					else if(hit.transform.gameObject.name == "quality5")
					{
						// For example, quality5 passes column 9, which is StatTrak Factory New
						// under the offset + 4 - worn layout.
						ShowBuyConfirm(currentShopBuySkin, 9);
					}
					else if(hit.transform.gameObject.name == "quality6")
					{
						ShowBuyConfirm(currentShopBuySkin, 8);
					}
					else if(hit.transform.gameObject.name == "quality7")
					{
						ShowBuyConfirm(currentShopBuySkin, 7);
					}
					else if(hit.transform.gameObject.name == "quality8")
					{
						ShowBuyConfirm(currentShopBuySkin, 6);
					}
					else if(hit.transform.gameObject.name == "quality9")
					{
						ShowBuyConfirm(currentShopBuySkin, 5);
					}
					else if(hit.transform.gameObject.name == "BuyConfirmYes")
					{
						sell1.Play ();
						adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
						// The gem cost is the price at the chosen column times 16, truncated, with
						// a minimum of 50. A 2.50 price gives 40, which is raised to 50, and 10.00
						// gives 160.
						int price = (int)(pricez.PricesDatabase [currentShopBuySkin].p_price [currentShopBuyQuality] * 16f);
						if(price < 50)
						{
							price = 50;
						}
						p_currentGem -= price;
						openedCases++;
						bool statt = false;
						Debug.Log (currentShopBuyQuality);
						// Here the column is turned back into a StatTrak flag and a wear value.
						// Columns 5 and up mean StatTrak and drop by 5.
						if (currentShopBuyQuality >= 5) {
							statt = true;
							currentShopBuyQuality -= 5;
						}
						// The swaps 4↔0 and 3↔1 undo the reversal, with 2 staying put. For
						// example, column 8 becomes StatTrak column 3, which becomes worn 1; as a
						// check, 5 + 4 - 1 = 8.
						if (currentShopBuyQuality == 4) {
							currentShopBuyQuality = 0;
						} else if (currentShopBuyQuality == 3) {
							currentShopBuyQuality = 1;
						} else if (currentShopBuyQuality == 1) {
							currentShopBuyQuality = 3;
						} else if (currentShopBuyQuality == 0) {
							currentShopBuyQuality = 4;
						}

						// The balance label is updated right away, using the balance after the
						// cost was taken off.
						ShopBuySkinBalanceNumber.text = p_currentGem.ToString("N0");
						// The cooldown is the bought weapon's quality times 50, so a quality 4
						// item blocks the next purchase for 200 XP.
						p_shopXP = itemz.WeaponsDatabase [currentShopBuySkin].quality * 50;
						// The new item uses the openedCases counter, the quality from the
						// database, the wear worked out above, and the StatTrak flag.
						gameSave.Add(new saveInfo(openedCases, currentShopBuySkin, itemz.WeaponsDatabase [currentShopBuySkin].quality, currentShopBuyQuality, statt)); 
						saveScript.GetComponent<saveData>().Save();
						BuyConfirm.SetActive (false);
						ShopBuy.SetActive (false);
						ShopMenu.SetActive(true);
						WeaponShop.SetActive(true);
						KnivesShop.SetActive(false);
						Camera.main.transform.position = new Vector3(30, 10, -9);
						if (p_shopXP <= 0) {
							ShopBlock.SetActive (false);
							ShopBlockLevel.SetActive (false);
						} else {
							ShopBlockLevel.SetActive (false);
							ShopBlock.SetActive (true);
							ShopBlockText.text = "You will be able to buy another item in:\n" + p_shopXP + " XP";
						}
					}
					else if(hit.transform.gameObject.name == "BuyConfirmNo")
					{
						bclick1.Play();
						BuyConfirm.SetActive (false);
						RefreshShopBuy(currentShopBuySkin);
						// The selected column is set back to -1 after the buy page is redrawn.
						currentShopBuyQuality = -1;
					}
					else if(hit.transform.gameObject.name == "shopcase1")
					{
						// Each case button lists the ids of one crate, highest quality first, then
						// shows page 0 at camera (40, 10). Which crate number each button reads is
						// fixed by hand in each branch.
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 0 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Weapon Case 1";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase2")
					{
						// The button numbers do not follow the crate numbers: shopcase2 reads
						// crate 5.
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 5 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "eSports Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase3")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 1 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Weapon Case 2";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase4")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 10 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Bravo Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase5")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 14 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Winter Offensive Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase6")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 6 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "eSports Winter Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase7")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 2 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Weapon Case 3";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase8")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 12 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Phoenix Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase9")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 9 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Huntsman Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase10")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 11 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Breakout Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase11")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 7 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "eSports Summer Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase12")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 13 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Vanguard Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase13")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 3 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Chroma Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase14")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 4 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Chroma 2";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase15")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 8 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Falchion Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase16")
					{
						// From here on the crate numbers jump past 15 to 21, which the souvenir
						// buttons use, and 23, which shopspec1 uses.
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 22 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Shadow Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase17")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 24 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Revolver Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase18")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 31 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Operation Wildfire Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase19")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 32 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Chroma 3 Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase20")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 33 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Gamma Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase21")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 34 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Gamma 2 Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopcase22")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 37 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Glove Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopsouvenir1")
					{
						// Souvenir shop entries read crates 15 to 21. These are the same numbers
						// the souvenir case buttons pass to refreshCases.
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 15 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Souvenir Dust 2";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopsouvenir2")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 16 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Souvenir Inferno";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopsouvenir3")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 17 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Souvenir Nuke";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopsouvenir4")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 18 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Souvenir Mirage";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopsouvenir5")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 19 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Souvenir Cache";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopsouvenir6")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 20 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Souvenir Overpass";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopsouvenir7")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 21 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Souvenir Cobblestone";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopspec1")
					{
						// Special entries read crates 23, 30, 35 and 36.
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 23 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Gods and Monsters";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopspec2")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 30 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Huntsman (Old) Case";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopspec3")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 35 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "The Rising Sun";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "shopspec4")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.crate == 36 orderby weapons.quality descending select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "The Chop Shop";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop1")
					{
						// Knife lists match quality 6 names containing the knife prefix followed
						// by " |", sorted by name. M9 Bayonet names also contain "Bayonet |", so
						// they are excluded explicitly here.
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Bayonet |") && !weapons.name.Contains("M9 Bayonet |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Bayonet Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop2")
					{
						// Each of the other knife types is matched by its own name prefix.
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Bowie |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Bowie Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop3")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Butterfly |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Butterfly Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop4")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Falchion |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Falchion Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop5")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Flip Knife |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Flip Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop6")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Gut Knife |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Gut Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop7")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Huntsman |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Huntsman Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop8")
					{
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("Karambit |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Karambit Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop9")
					{
						// M9 Bayonets get their own list, which is the set the plain Bayonet query
						// excludes.
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("M9 Bayonet |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "M9 Bayonet Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "knifeshop10")
					{
						// The name prefix used here is the abbreviated form S. Daggers.
						var q = from weapons in itemz.WeaponsDatabase where weapons.quality == 6 &&  weapons.name.Contains("S. Daggers |") orderby weapons.name select weapons.id;
						ShopItemList = q.ToList<int>();
						ShopSkinPage = 0;
						RefreshShopSkin();
						ShopSkinCollectionText.text = "Shadow Daggers Knives";
						Camera.main.transform.position = new Vector3(40, 10, -9);
						ShopMenu.SetActive(false);
						ShopSkin.SetActive(true);
						bclick1.Play();
					}
					else if(hit.transform.gameObject.name == "ShopBuyBackButton")
					{
						// This returns from the buy page to the skin list, which is redrawn first.
						bclick1.Play();
						RefreshShopSkin();
						ShopBuy.SetActive(false);
						ShopSkin.SetActive(true);
						Camera.main.transform.position = new Vector3(40, 10, -9);
					}
					else if(hit.transform.gameObject.name == "ShopBackButton")
					{
						// This returns from the skin list to the shop menu at (30, 10).
						bclick1.Play();
						ShopMenu.SetActive(true);
						ShopSkin.SetActive(false);
						Camera.main.transform.position = new Vector3(30, 10, -9);
					}
					else if(hit.transform.gameObject.name == "ShopCasinoBack")
					{
						// Leaving the shop sets casinoMode to 0, so the header tab opens the
						// casino menu next time.
						bclick1.Play();
						casinoMode = 0;
						ShopMenu.SetActive(false);
						GamblingMenu.SetActive(true);
						JackpotTextMesh.text = "CASINO";
						Camera.main.transform.position = new Vector3(20, 10, -9);
					}
					else if(hit.transform.gameObject.tag == "shopTile")
					{
						bclick1.Play();
						ShopSkin.SetActive(false);
						ShopBuy.SetActive(true);
						BuyConfirm.SetActive (false);
						// A shop tile's name is the weapon id. The buy page at camera (50, 10) is
						// filled from it, with any pending confirmation hidden.
						int id = int.Parse(hit.transform.gameObject.name);
						Camera.main.transform.position = new Vector3(50, 10, -9);
						RefreshShopBuy(id);
					}
					else if(hit.transform.gameObject.name == "selectCaseCaseIcon")
					{
						// The highlight's tweens are killed before it is hidden, then the case
						// selection fade is shown.
						selectCaseIconHighlight.DOKill(false);
						selectCaseIconHighlight.gameObject.SetActive(false);
						bclick1.Play();
						fade.gameObject.SetActive(true);
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					}
					else if(hit.transform.gameObject.name == "fade" || hit.transform.gameObject.name == "fadeX")
					{
						// Tapping the fade or its X closes it.
						bclick1.Play();
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					}
					else if(hit.transform.gameObject.name == "JackpotBackgroundCollider")
					{
						bclick1.Play();
						// The jackpot list shows 16 entries per page and wraps around. With 40
						// entries, pages go 0, 1, 2 and back to 0. With exactly 32 entries, page 1
						// wraps to 0, because 32 < 32 is false.
						if(((1+jackpotScript.JackpotListPage) * 16) < jackpotScript.JackpotList.Count)
						{
							jackpotScript.JackpotListPage += 1;
						}
						else
						{
							jackpotScript.JackpotListPage = 0;
						}
						jackpotScript.UpdateList();
					}
					else if(hit.transform.gameObject.name == "startButton")
					{
						bclick1.Play();
						// The start button toggles. With spinning false it starts a spin. With
						// spinning true, it runs the reset branch, which puts the case screen
						// back.
						if(!spinning)
						{
							DisableJackpot(true);
							// The spin colliders are disabled so nothing under the strip reacts
							// during the spin.
							for (int d = 0; d < spincolliders.Length; d++) {
								spincolliders[d].enabled = false;
							}
							crateopen1.Play();
							startButtonText.GetComponent<TextMesh>().text = "Confirm";
							startButtonTextShadow.GetComponent<TextMesh>().text = "Confirm";
							// Statistics follow CaseType: 0 counts a regular case under its
							// SelectedCase index, 1 counts a special and 2 a souvenir. The >= 0
							// check skips the index when SelectedCase is -1.
							if(CaseType == 0 && SelectedCase >= 0)
							{
								s_totalOpened[SelectedCase]++;
								s_totalCase++;
							}
							else if(CaseType == 1)
							{
								s_totalSpecial++;
							}
							else if(CaseType == 2)
							{
								s_totalSouvenir++;
							}
							// Setting nextCheck to 10 makes the culling run on the first spinning
							// frame.
							nextCheck = 10;
							containerInfo.SetActive(true);
							// The strip is put back at its start position before the tiles are
							// filled and the tween starts.
							dropStrip.transform.localPosition = new Vector3(-2.49f, 0, 0);
							// Every child tile of the strip gets its own roll, so the strip shows
							// a fresh random line-up for each spin.
							foreach (Transform child in dropStrip.transform) {
								List<int> rList = new List<int>();
								// rnd runs from 0 to 99999 and is compared with the running sums
								// of chances, which are weights out of 100000. With the
								// regular-case weights, below 77200 gives quality 2, below 94700
								// quality 3, below 98000 quality 4, below 99500 quality 5, and the
								// rest quality 6.
								int rnd = UnityEngine.Random.Range(0, 100000);
								// Every preset set by the case buttons sums to 100000, so each
								// roll falls in exactly one band. For six-weight presets, the
								// seventh band is never reached.
								if(rnd < chances[0])
								{
									// The candidates are the ids in list with the rolled quality,
									// and one is picked uniformly.
									for (int k = 0; k < list.Count; k++) {
										if(list[k].quality == 0)
										{
											rList.Add (list[k].id);
										}
									}
									int rnd2 = UnityEngine.Random.Range(0, rList.Count);
									setItemIcon(child.gameObject, rList[rnd2]);
									// The tile's name is set to the chosen id, so each tile
									// carries the id of the item it shows.
									child.gameObject.name = rList[rnd2].ToString();
									rList.Clear();
								}
								else if(rnd < chances[0]+chances[1])
								{
									for (int k = 0; k < list.Count; k++) {
										if(list[k].quality == 1)
										{
											rList.Add (list[k].id);
										}
									}
									int rnd2 = UnityEngine.Random.Range(0, rList.Count);
									setItemIcon(child.gameObject, rList[rnd2]);
									child.gameObject.name = rList[rnd2].ToString();
									rList.Clear();
								}
								else if(rnd < chances[0]+chances[1]+chances[2])
								{
									for (int k = 0; k < list.Count; k++) {
										if(list[k].quality == 2)
										{
											rList.Add (list[k].id);
										}
									}
									int rnd2 = UnityEngine.Random.Range(0, rList.Count);
									setItemIcon(child.gameObject, rList[rnd2]);
									child.gameObject.name = rList[rnd2].ToString();
									rList.Clear();
								}
								else if(rnd < chances[0]+chances[1]+chances[2]+chances[3])
								{
									for (int k = 0; k < list.Count; k++) {
										if(list[k].quality == 3)
										{
											rList.Add (list[k].id);
										}
									}
									int rnd2 = UnityEngine.Random.Range(0, rList.Count);
									setItemIcon(child.gameObject, rList[rnd2]);
									child.gameObject.name = rList[rnd2].ToString();
									rList.Clear();
								}
								else if(rnd < chances[0]+chances[1]+chances[2]+chances[3]+chances[4])
								{
									for (int k = 0; k < list.Count; k++) {
										if(list[k].quality == 4)
										{
											rList.Add (list[k].id);
										}
									}
									int rnd2 = UnityEngine.Random.Range(0, rList.Count);
									setItemIcon(child.gameObject, rList[rnd2]);
									child.gameObject.name = rList[rnd2].ToString();
									rList.Clear();
								}
								else if(rnd < chances[0]+chances[1]+chances[2]+chances[3]+chances[4]+chances[5])
								{
									for (int k = 0; k < list.Count; k++) {
										if(list[k].quality == 5)
										{
											rList.Add (list[k].id);
										}
									}
									int rnd2 = UnityEngine.Random.Range(0, rList.Count);
									setItemIcon(child.gameObject, rList[rnd2]);
									child.gameObject.name = rList[rnd2].ToString();
									rList.Clear();
								}
								else if(rnd < chances[0]+chances[1]+chances[2]+chances[3]+chances[4]+chances[5]+chances[6])
								{
									for (int k = 0; k < list.Count; k++) {
										if(list[k].quality == 6)
										{
											rList.Add (list[k].id);
										}
									}
									int rnd2 = UnityEngine.Random.Range(0, rList.Count);
									setItemIcon(child.gameObject, rList[rnd2]);
									child.gameObject.name = rList[rnd2].ToString();
									rList.Clear();
								}
								int roll = UnityEngine.Random.Range(0, 1000);
								// Each tile has an 85 in 1000 chance of the StatTrak prefix,
								// except a tile whose id is 740.
								if(roll < 85 && child.name != "740")
								{
									// Crate numbers 15 to 21, 23, 35 and 36 never get the prefix.
									// These match the refreshCases values that the souvenir
									// buttons and the spec1, spec3 and spec4 buttons pass. The
									// foreach below is the body of this if.
									if(currentCase < 15 || (currentCase > 21 && currentCase != 23 && currentCase != 35 && currentCase != 36))
										foreach (Transform child2 in child.transform) {
											if(child2.name == "itemName")
											{
												// StatTrak exists on the tile only as a text prefix
												// on the name and its shadow.
												child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
											}
											else if(child2.name == "itemNameShadow")
											{
												child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
											}
										}
								}
							}
							// The start button is grayed during the spin. Its caption already
							// reads Confirm for the second tap.
							startButtonGray.GetComponent<ButtonFader>().EnableGray(true);
							selectCase.gameObject.SetActive(false);
							spinWheel.gameObject.SetActive(true);
							caseInfoText.SetActive(false);
							// The strip stops at a random x between -30.03 and -28.91 after 9
							// seconds with an easing that slows toward the end, and then
							// spinFinish runs.
							dropStrip.transform.DOLocalMoveX(UnityEngine.Random.Range(-28.91f, -30.03f), 9, false).SetEase(Ease.OutCubic).OnComplete(()=>spinFinish());
							spinning = true;
						}
						else
						{
							// The reset branch restores the case screen: it re-enables the
							// jackpot, hides the win screen, puts back the Open Case caption, and
							// shows case selection again.
							DisableJackpot(false);
							winScreen.SetActive(false);
							smallSeal.SetActive(false);
							bigSeal.SetActive(false);
							startButtonText.GetComponent<TextMesh>().text = "Open Case";
							startButtonTextShadow.GetComponent<TextMesh>().text = "Open Case";
							selectCase.gameObject.SetActive(true);
							spinWheel.gameObject.SetActive(false);
							caseInfoText.SetActive(true);
							// Clearing spinning stops the per-frame click and culling code and
							// lets the next tap start a new spin.
							spinning = false;
							refreshInventory();
							for (int i = 0; i < itemsamount; i++) {
								itemIconPic[i].enabled = false;
								itemIconPic[i].enabled = true;
							}
							// An ad check runs after each case has been collected.
							adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
						}

					}
					else if(hit.transform.gameObject.name == "FilterQualityMain")
					{
						// Only one of the three filter dropdowns is open at a time. Opening one
						// closes the others.
						bclick1.Play();
						if(FilterQuality.activeSelf == true)
						{
							FilterQuality.SetActive(false);
						}
						else
						{
							FilterQuality.SetActive(true);
							FilterQuality1.SetActive(false);
							FilterQuality2.SetActive(false);
							// FilterOpened records which dropdown is open, so the option buttons
							// know which FilterData slot to write.
							FilterOpened = 0;
						}
					}
					else if(hit.transform.gameObject.name == "FilterQualityMain1")
					{
						bclick1.Play();
						if(FilterQuality1.activeSelf == true)
						{
							FilterQuality1.SetActive(false);
						}
						else
						{
							FilterQuality.SetActive(false);
							FilterQuality1.SetActive(true);
							FilterQuality2.SetActive(false);
							FilterOpened = 1;
						}
					}
					else if(hit.transform.gameObject.name == "FilterQualityMain2")
					{
						bclick1.Play();
						if(FilterQuality2.activeSelf == true)
						{
							FilterQuality2.SetActive(false);
						}
						else
						{
							FilterQuality.SetActive(false);
							FilterQuality1.SetActive(false);
							FilterQuality2.SetActive(true);
							FilterOpened = 2;
						}
					}
					else if(hit.transform.gameObject.name == "FilterQuality1")
					{
						bclick1.Play();
						// Option N writes N - 1 into the open dropdown's slot and updates its
						// caption. Option 1 writes 0, which restores the default caption for each
						// dropdown.
						FilterData [FilterOpened] = 0;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						if(FilterOpened == 0)
						{
							FilterText.text = "Special";	
						}
						else if(FilterOpened == 1)
						{
							FilterText1.text = "Type";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "Rarity";
						}
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "FilterQuality2")
					{
						bclick1.Play();
						FilterData [FilterOpened] = 1;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						if(FilterOpened == 0)
						{
							FilterText.text = "Stattraks";
						}
						else if(FilterOpened == 1)
						{
							FilterText1.text = "Pistols";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "White";
						}
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "FilterQuality3")
					{
						bclick1.Play();
						FilterData [FilterOpened] = 2;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						if(FilterOpened == 0)
						{
							FilterText.text = "Non-Stattraks";
						}
						else if(FilterOpened == 1)
						{
							FilterText1.text = "Rifles";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "Light Blue";
						}
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "FilterQuality4")
					{
						bclick1.Play();
						FilterData [FilterOpened] = 3;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						// Options 4 and up set a caption only for the type and rarity dropdowns.
						// For the first dropdown they still write FilterData[0].
						if(FilterOpened == 1)
						{
							FilterText1.text = "Sniper Rifles";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "Blue";
						}
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "FilterQuality5")
					{
						bclick1.Play();
						FilterData [FilterOpened] = 4;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						if(FilterOpened == 1)
						{
							FilterText1.text = "SMGs";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "Purple";
						}
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "FilterQuality6")
					{
						bclick1.Play();
						FilterData [FilterOpened] = 5;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						if(FilterOpened == 1)
						{
							FilterText1.text = "Shotguns";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "Pink";
						}
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "FilterQuality7")
					{
						bclick1.Play();
						FilterData [FilterOpened] = 6;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						if(FilterOpened == 1)
						{
							FilterText1.text = "Machineguns";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "Red";
						}
						refreshInventory();
					}
					else if(hit.transform.gameObject.name == "FilterQuality8")
					{
						bclick1.Play();
						FilterData [FilterOpened] = 7;
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						if(FilterOpened == 1)
						{
							FilterText1.text = "Knives";
						}
						else if(FilterOpened == 2)
						{
							FilterText2.text = "Gold";
						}
						refreshInventory();
					}
// Case Specifications
					else if(hit.transform.gameObject.name == "case1")
					{
						// Each case button closes the fade, ungrays start, sets the case and key
						// icons by item id, loads the rarity weights, fills list through
						// refreshCases, and records SelectedCase and CaseType for the statistics.
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 288);
						setItemIcon(keyicon, 310);
						// Regular cases give no quality 0 or 1 results. Their weights of 77200,
						// 17500, 3300, 1500 and 500 add up to 100000.
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						// The first refreshCases argument is the crate number. It lines up with
						// the crate each shop case button lists, for example 0 here and 5 for
						// case2.
						refreshCases(0, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						// SelectedCase is the button number minus one, and it is the index used
						// for s_totalOpened and stats slot SelectedCase + 4.
						SelectedCase = 0;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case2")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 289);
						setItemIcon(keyicon, 311);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(5, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 1;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case3")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 290);
						setItemIcon(keyicon, 310);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(1, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 2;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case4")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 291);
						setItemIcon(keyicon, 310);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(10, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 3;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case5")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 292);
						setItemIcon(keyicon, 312);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(14, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 4;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case6")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 293);
						setItemIcon(keyicon, 311);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(6, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 5;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case7")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 294);
						setItemIcon(keyicon, 310);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(2, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 6;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case8")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 295);
						setItemIcon(keyicon, 313);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(12, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 7;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case9")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 296);
						setItemIcon(keyicon, 314);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						// Some cases pass a second argument other than 1, for example 4 here.
						refreshCases(9, 4);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 8;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case10")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 297);
						setItemIcon(keyicon, 315);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						// case10 passes 2 as the second argument.
						refreshCases(11, 2);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 9;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case11")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 298);
						setItemIcon(keyicon, 311);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(7, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 10;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case12")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 299);
						setItemIcon(keyicon, 316);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(13, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 11;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case13")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 300);
						setItemIcon(keyicon, 317);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(3, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 12;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case14")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 301);
						setItemIcon(keyicon, 318);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(4, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 13;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case15")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 302);
						setItemIcon(keyicon, 319);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						// case15 passes 3 as the second argument.
						refreshCases(8, 3);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 14;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case16")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 459);
						setItemIcon(keyicon, 460);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						// The later cases use item ids outside the 288 to 320 icon range used
						// above.
						refreshCases(22, 5);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 15;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case17")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 522);
						setItemIcon(keyicon, 523);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(24, 1);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 16;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case18")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 570);
						setItemIcon(keyicon, 571);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(31, 6);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 17;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case19")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 590);
						setItemIcon(keyicon, 591);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(32, 7);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 18;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case20")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 593);
						setItemIcon(keyicon, 594);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(33, 8);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 19;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case21")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 660);
						setItemIcon(keyicon, 661);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1500;
						chances[6] = 500;
						refreshCases(34, 8);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 20;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "case22")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 714);
						setItemIcon(keyicon, 715);
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						// case22 moves 100 weight from the top band to the third, which keeps the
						// total at 100000.
						chances[4] = 3400;
						chances[5] = 1500;
						chances[6] = 400;
						refreshCases(37, 9);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = 21;
						CaseType = 0;
					}
					else if(hit.transform.gameObject.name == "spec1")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 524);
						setItemIcon(keyicon, 320);
						// Special cases set only six weights. Because they already sum to 100000,
						// whatever chances[6] still holds from an earlier case never matters.
						chances[0] = 65250;
						chances[1] = 16700;
						chances[2] = 10000;
						chances[3] = 5550;
						chances[4] = 2000;
						chances[5] = 500;
						// Crate 23 is one of the crates the StatTrak roll skips.
						refreshCases(23, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						// SelectedCase -1 keeps specials out of the per-case counters. CaseType 1
						// counts them under the special total instead.
						SelectedCase = -1;
						CaseType = 1;
					}
					else if(hit.transform.gameObject.name == "spec2")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(caseicon, 540);
						setItemIcon(keyicon, 314);
						// spec2 uses the full seven-weight regular layout, with 1600 and 400 at
						// the top, and its crate is not in the StatTrak exclusion list.
						chances[0] = 0;
						chances[1] = 0;
						chances[2] = 77200;
						chances[3] = 17500;
						chances[4] = 3300;
						chances[5] = 1600;
						chances[6] = 400;
						refreshCases(30, 4);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 1;
					}
					else if(hit.transform.gameObject.name == "spec3")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 678);
						// spec3 weights add up to 100000: 40000, 25000, 18000, 13500, 2600 and
						// 900.
						chances[0] = 40000;
						chances[1] = 25000;
						chances[2] = 18000;
						chances[3] = 13500;
						chances[4] = 2600;
						chances[5] = 900;
						refreshCases(35, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 1;
					}
					else if(hit.transform.gameObject.name == "spec4")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 696);
						chances[0] = 65250;
						chances[1] = 16700;
						chances[2] = 10500;
						chances[3] = 5550;
						chances[4] = 2000;
						// spec4 gives no quality 5 results. Its first five weights add up to
						// 100000.
						chances[5] = 0;
						refreshCases(36, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 1;
					}
					else if(hit.transform.gameObject.name == "souvenir1")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 303);
						// Souvenir weights start at quality 0. Here 39500, 31000, 16000, 11000 and
						// 2500 add up to 100000.
						chances[0] = 39500;
						chances[1] = 31000;
						chances[2] = 16000;
						chances[3] = 11000;
						chances[4] = 2500;
						chances[5] = 0;
						// Souvenir crates 15 to 21 are excluded from the StatTrak roll.
						refreshCases(15, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						// CaseType 2 counts this as a souvenir opening.
						CaseType = 2;
					}
					else if(hit.transform.gameObject.name == "souvenir2")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 304);
						// This preset gives only qualities 0 to 2, split 80000, 13000 and 7000.
						chances[0] = 80000;
						chances[1] = 13000;
						chances[2] = 7000;
						chances[3] = 0;
						chances[4] = 0;
						chances[5] = 0;
						refreshCases(16, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 2;
					}
					else if(hit.transform.gameObject.name == "souvenir3")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 305);
						chances[0] = 75000;
						chances[1] = 13000;
						chances[2] = 7000;
						chances[3] = 5000;
						chances[4] = 0;
						chances[5] = 0;
						refreshCases(17, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 2;
					}
					else if(hit.transform.gameObject.name == "souvenir4")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 306);
						chances[0] = 75000;
						chances[1] = 13000;
						chances[2] = 7000;
						chances[3] = 5000;
						chances[4] = 0;
						chances[5] = 0;
						refreshCases(18, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 2;
					}
					else if(hit.transform.gameObject.name == "souvenir5")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 307);
						chances[0] = 0;
						// This preset gives no quality 0 results. Its band starts at quality 1
						// with 85500.
						chances[1] = 85500;
						chances[2] = 9000;
						chances[3] = 5500;
						chances[4] = 0;
						chances[5] = 0;
						refreshCases(19, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 2;
					}
					else if(hit.transform.gameObject.name == "souvenir6")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 308);
						chances[0] = 75000;
						chances[1] = 11000;
						chances[2] = 7000;
						chances[3] = 5000;
						chances[4] = 2000;
						chances[5] = 0;
						refreshCases(20, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 2;
					}
					else if(hit.transform.gameObject.name == "souvenir7")
					{
						fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
						startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
						setItemIcon(keyicon, 320);
						setItemIcon(caseicon, 309);
						// This preset adds up to 100000 across six bands, with 300 for quality 5.
						chances[0] = 75200;
						chances[1] = 11000;
						chances[2] = 7000;
						chances[3] = 4500;
						chances[4] = 2000;
						chances[5] = 300;
						refreshCases(21, 0);
						crateselect1.Play();
						selectCaseStar.SetActive(false);
						WelcomeScreen.SetActive(false);
						caseInfoText.SetActive(false);
						caseInfoText.SetActive(true);
						SelectedCase = -1;
						CaseType = 2;
					}
				}
			}
		}
	}
}
