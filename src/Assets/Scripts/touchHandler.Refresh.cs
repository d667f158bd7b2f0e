/*
 * Keeps the scene's tile grids in step with player data and applies the results of case openings
 * and jackpot rounds. The refresh methods walk a parent's child transforms in order, map each
 * tagged tile to the next list index, name the tile after that index or id, and fill its children
 * by child name; tiles past the end of the data are hidden. spinFinish and JackpotWon add saveInfo
 * entries to gameSave, JackpotLost removes them, and each ends by calling the saveData component's
 * Save so counters and inventory are persisted together. AddXP is called from spinFinish and
 * drives the level-up reward and its timed notification animation. Weapon names are split at the
 * '|' into a base name and a skin name, and prices come from a per-id array indexed by stattrak
 * flag and wear.
 */
using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class touchHandler : MonoBehaviour  
{
	/// <summary>
	/// Redraws the contract slots from contractSelectedItems, one slot per selected item in list
	/// order, with no paging.
	/// </summary>
	void refreshContract ()
	{
	    int i = 0;
	    
	    
	    // The info text is shown only while nothing is selected.
	    if (contractSelectedItems.Count () == 0)
        {
            ContractsInfoText.SetActive(true);
        }  
        else
        {
            ContractsInfoText.SetActive(false);
        }
	    
        // Only children tagged con2Tile take an index; i advances once per such tile, so the n-th
        // tagged tile shows contractSelectedItems[n] and tagged tiles beyond the list count are
        // hidden.
        foreach (Transform child in ContractTiles.transform)
        {    
            if (child.tag == "con2Tile")
            {
                if (i < contractSelectedItems.Count)
                {
                    child.gameObject.SetActive(true);
                    // The tile's name holds its index into contractSelectedItems.
                    child.name = i.ToString();
                    
                     foreach (Transform child_child in child.transform)
                    {
                        if (child_child.name == "itemName")
                        {
                            // The base name is the text before " | ": for "AK | Red" IndexOf gives
                            // 3, so Substring(0, 2) yields "AK" without the trailing space.
                            child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Substring(0, itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") - 1);
                            if (contractSelectedItems[i].stattrak)
                            {
                                // The prefix is prepended to the text just written, so the name
                                // has to be set first.
                                child_child.GetComponent<TextMesh>().text = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                            }
                                                        
                           
                        }
                        else if (child_child.name == "itemNameShadow")
                        {
                            child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Substring(0, itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") - 1);
                            if (contractSelectedItems[i].stattrak)
                            {
                                child_child.GetComponent<TextMesh>().text = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                            }
                           
                        }
                        else if (child_child.name == "itemSkin")
                        {
                            // The skin is the text after " | ": for "AK | Red" (length 8) the
                            // start is 3 + 2 = 5 and the length 8 - 3 - 2 = 3, giving "Red".
                            child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Substring(itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Length - itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") - 2);
                        }
                        else if (child_child.name == "itemSkinShadow")
                        {
                            child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Substring(itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Length - itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") - 2);
                        }
                        else if (child_child.name == "itemPic")
                        {
                        	
                        	child_child.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[contractSelectedItems[i].id].sprite];
                            
                           
                        }
                        else if (child_child.name == "itemRarity")
                        {
                            
                            // The color is applied only for qualities 0 to 6; any other value
                            // leaves the sprite's previous color in place.
                            if (itemz.WeaponsDatabase[contractSelectedItems[i].id].quality >= 0 && itemz.WeaponsDatabase[contractSelectedItems[i].id].quality <= 6)
                            {
                                child_child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[contractSelectedItems[i].id].quality];
                            }   
                            
                        }
                        else if (child_child.name == "itemQuality")
                        {
                            // Wear values 0 to 4 map to the five condition names; any other value
                            // leaves the old text untouched.
                            if (contractSelectedItems[i].worn == 0)
                                child_child.GetComponent<TextMesh>().text = "Factory New";
                            
                            if (contractSelectedItems[i].worn == 1)
                                child_child.GetComponent<TextMesh>().text = "Minimal Wear";
                            
                            if (contractSelectedItems[i].worn == 2)
                                child_child.GetComponent<TextMesh>().text = "Field-Tested";
                            
                            if (contractSelectedItems[i].worn == 3)
                                child_child.GetComponent<TextMesh>().text = "Well-Worn";
                                
                            if (contractSelectedItems[i].worn == 4)
                                child_child.GetComponent<TextMesh>().text = "Battle-Scarred";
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
	}
	/// <summary>
	/// Filters conSorted down to items usable in the current contract and draws one page of nine of
	/// them onto the conTile tiles.
	/// </summary>
	void refreshConInventory ()
	{
	    
	    // Keeps only entries matching the contract's quality and stattrak setting, newest id
	    // first; the result replaces conSorted itself.
	    conSorted = conSorted.Where (weapons => weapons.quality == contractQuality && weapons.stattrak == contractStatTrak).OrderByDescending (weapons => weapons.id).ToList <saveInfo> ();
	    
	    
	    // Walking backwards means RemoveAt only shifts entries already checked, so no item is
	    // skipped.
	    for (int i = conSorted.Count - 1 ; i >= 0   ;  i--)
        {
           for (int j = 0 ; j < bannedWeapons.Length ; j++)
           {
               if (conSorted[i].id == bannedWeapons[j])
               {
                   conSorted.RemoveAt (i);
                   // The entry at i is gone, so the inner loop must stop before comparing
                   // conSorted[i] again.
                   break;
                   
               }
           }
        }
		
        // The empty-inventory text appears only when the list is empty and the contract menu is
        // closed.
        if (conSorted.Count == 0 && !ContractMenu.activeSelf)
        {
            ConInvInfoText.SetActive(true);
        }
        else
        {
            ConInvInfoText.SetActive(false);
        }
	    
        // Any earlier selection indexed the old list, so it is cleared.
        selectedItem = -1;
        
        int dataCount = conSorted.Count;
        // Nine items per page: 20 items give (19) / 9 = 2, pages 0 to 2; with no items (-1) / 9
        // truncates to 0, so maxPage is never negative.
        int maxPage = (dataCount - 1) / 9;
		if (ccurrentPage > maxPage)
		{
			ccurrentPage = maxPage;
		}
		
		
		// After the upper clamp this only catches a page index that was already negative.
		if (ccurrentPage < 0)
		{
			ccurrentPage = 0;
		}
		
		// The left arrow is hidden on the first page and the right arrow on the last, so with a
		// single page both are hidden.
		if (ccurrentPage == 0)
		{
		    ContractFadeLeft.gameObject.SetActive(false);
		}
		else
		{
		    ContractFadeLeft.gameObject.SetActive(true);
		}
		
		if (ccurrentPage == maxPage)
		{
		    ContractFadeRight.gameObject.SetActive(false);
		}
		else
		{
		     ContractFadeRight.gameObject.SetActive(true);
		}
		
		// First list index on this page, e.g. page 2 starts at 18; it also advances for hidden
		// tiles.
		int iCount = ccurrentPage * 9;
	    // Selects the price block: 0 for normal items, 5 for stattrak items.
	    int priceOffset =0;
		foreach (Transform child in ContractInventory.transform)
            {    
            	// Only conTile-tagged children count as slots; other children are skipped without
            	// advancing iCount.
            	if (child.tag == "conTile")
            	{
            		if (iCount < dataCount) 
            		{
            			// The tile stays inactive while its children are rewritten and is
            			// activated again after the loop.
            			child.gameObject.SetActive(false);
						// The tile's name holds its index into conSorted.
						child.name = iCount.ToString();
                        
                        
                        
					
						foreach (Transform child_child in child.transform)
						{
							if (child_child.name == "itemName")
							{
								
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[iCount].id].name.Substring(0, itemz.WeaponsDatabase[conSorted[iCount].id].name.IndexOf("|") - 1);
								if (conSorted[iCount].stattrak)
                                {
                                    child_child.GetComponent<TextMesh>().text = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                                }
								
								
							}
							else if (child_child.name == "itemNameShadow")
							{
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[iCount].id].name.Substring(0, itemz.WeaponsDatabase[conSorted[iCount].id].name.IndexOf("|") - 1);
                                if (conSorted[iCount].stattrak)
                                {
                                    child_child.GetComponent<TextMesh>().text = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                                    // priceOffset is set only in this branch, so the price
                                    // children read this tile's value only when itemNameShadow
                                    // comes before them in the hierarchy.
                                    priceOffset = 5;
                                }
                                else
                                {
                                    priceOffset = 0;
                                }
							}
							else if (child_child.name == "itemSkin")
							{
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[iCount].id].name.Substring(itemz.WeaponsDatabase[conSorted[iCount].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[conSorted[iCount].id].name.Length - itemz.WeaponsDatabase[conSorted[iCount].id].name.IndexOf("|") - 2);
                                
                                

							}
							else if (child_child.name == "itemSkinShadow")
							{
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[iCount].id].name.Substring(itemz.WeaponsDatabase[conSorted[iCount].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[conSorted[iCount].id].name.Length - itemz.WeaponsDatabase[conSorted[iCount].id].name.IndexOf("|") - 2);
                                
                            }
							else if (child_child.name == "itemPic")
							{
								
								child_child.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[conSorted[iCount].id].sprite];
							
							}
							else if (child_child.name == "itemRarity")
							{
							    
							    if (itemz.WeaponsDatabase[conSorted[iCount].id].quality >= 0 && itemz.WeaponsDatabase[conSorted[iCount].id].quality <= 6)
								{
									child_child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[conSorted[iCount].id].quality];
								}
							    
							}
							else if (child_child.name == "itemQuality")
							{
								if (conSorted[iCount].worn == 0)
									child_child.GetComponent<TextMesh>().text = "Factory New";
								
								if (conSorted[iCount].worn == 1)
									child_child.GetComponent<TextMesh>().text = "Minimal Wear";
								
								if (conSorted[iCount].worn == 2)
									child_child.GetComponent<TextMesh>().text = "Field-Tested";
								
								if (conSorted[iCount].worn == 3)
									child_child.GetComponent<TextMesh>().text = "Well-Worn";
									
								if (conSorted[iCount].worn == 4)
									child_child.GetComponent<TextMesh>().text = "Battle-Scarred";
							}
							else if (child_child.name == "itemPrice")
							{
								// Index is priceOffset + 4 - worn: a normal Factory New item (worn
								// 0) reads p_price[4], Battle-Scarred reads p_price[0], and a
								// stattrak Factory New reads p_price[9].
								if (pricez.PricesDatabase[conSorted[iCount].id].p_price[priceOffset + 4 - conSorted[iCount].worn] > 0)
								{
									child_child.GetComponent<TextMesh>().text = "$" + (pricez.PricesDatabase[conSorted[iCount].id].p_price[priceOffset + 4 - conSorted[iCount].worn]).ToString("F");
								}
								else
								{
									// A price of zero or less shows nothing.
									child_child.GetComponent<TextMesh>().text = string.Empty;
								}
							}
							else if (child_child.name == "itemPriceShadow")
							{
								if (pricez.PricesDatabase[conSorted[iCount].id].p_price[priceOffset + 4 - conSorted[iCount].worn] > 0)
								{
									child_child.GetComponent<TextMesh>().text = "$" + (pricez.PricesDatabase[conSorted[iCount].id].p_price[priceOffset + 4 - conSorted[iCount].worn]).ToString("F");
								}
								else
								{
									child_child.GetComponent<TextMesh>().text = string.Empty;
								}
							}
						}
						child.gameObject.SetActive(true);

            		}
            		else
            		{
            			// Slots past the end of the list are hidden, e.g. on page 2 of 20 items
            			// only two slots are filled.
            			child.gameObject.SetActive(false);
            		}
            		
            		iCount++;
            	}
			}
	}
	
    /// <summary>
    /// Adds XP, takes the same amount from p_shopXP, and handles at most one level-up per call,
    /// granting gems and playing the rank-up notification.
    /// </summary>
    void AddXP (int xp)
    {
        p_currentXP += xp;
        p_shopXP  -= xp;
        
        
        


       
        
        
         // Levels below 18 use the LevelXPNeeded table; from 18 on each level costs a flat 3000.
         if (p_currentLevel <18)
         {
             if (p_currentXP >= LevelXPNeeded[p_currentLevel])
            {
                // The excess carries over, but a second level is not checked until the next call.
                p_currentXP -= LevelXPNeeded[p_currentLevel];
                p_currentLevel++;
                        
                 // Random.Range with ints excludes the upper bound, so the bonus is 0 to 250 in
                 // steps of 10; reaching level 5 gives 500 to 750 gems.
                 int toMint = (100 * p_currentLevel) + (UnityEngine.Random.Range(0, 26) * 10);
                        
                        
                 // Resets the panel to the same positions and scale the closing tweens return to,
                 // so the animation starts from a known state.
                 Notification.transform.localPosition = new Vector3 (0f, 7.1f, 0f);
                 RewardMain.transform.localPosition = new Vector3 (0f, -0.48f, 0f);
                 NotificationBackground.transform.localScale = new Vector3 (4.775253f, 12.37149f, 1f);
                        
                 // Below 18 the icon shows the next rank's sprite and the name from LevelName;
                 // from 18 on it stays on r18.
                 if (p_currentLevel < 18)
                 {
                    RankupIcon.sprite = dictSprites["r" + (p_currentLevel + 1)];
                    RankupText.text = LevelName[p_currentLevel];
                    RewardNumber.text = "+" + toMint.ToString ("N0");
                    p_currentGem += toMint;
                 }
                 else
                 {
                     RankupIcon.sprite = dictSprites["r18"];
                     // The title is suffixed with level minus 17, so level 18 shows 1 and level 19
                     // shows 2.
                     RankupText.text = "The Global Elite " + (p_currentLevel - 17);
                     RewardNumber.text = "+" + toMint.ToString ("N0");
                     p_currentGem += toMint;
                 }
                 
                 
                 Notification.SetActive (true);
                 // Sequence: after 2 s the panel slides down, then a sound plays, and after
                 // another 1 s the reward panel expands with particles.
                 Notification.transform.DOLocalMoveY(3.35f, 0.5f).SetDelay(2f).SetEase(Ease.OutQuint).OnComplete(() => 
                 {
                    unbox4.GetComponent<AudioSource>().Play();
                    int tick = 0;
                    // Tweening the local tick from 0 to 1 only serves as a 6.1 s timer: OnStart
                    // opens the reward display and OnComplete closes it.
                    DOTween.To(() => tick, x => tick = x, tick + 1, 6.1f).SetDelay(1f).OnStart (() =>
                    {
                    	RewardMain.transform.DOLocalMoveY (-0.915f, 0.5f).SetEase (Ease.OutQuint);
					    NotificationBackground.transform.DOScaleX (6.119648f, 0.5f).SetEase (Ease.OutQuint);
                     	RankupParticle.gameObject.SetActive (true);
						PlayBragSound();
                    }).OnComplete(() =>
                    {
                     	// Reverses the opening tweens, then slides the panel back up and
                     	// deactivates it once it is off position.
                     	RewardMain.transform.DOLocalMoveY (-0.48f, 0.5f).SetEase (Ease.InQuint);
					    NotificationBackground.transform.DOScaleX (4.775253f, 0.5f).SetEase (Ease.InQuint);
                     	RankupParticle.gameObject.SetActive (false);
                        Notification.transform.DOLocalMoveY(7.1f, 0.5f).SetEase(Ease.InQuint).OnComplete(() => 
                        {
                            Notification.SetActive (false);
                        });
                    });
                 });
            }
        }
        else
        {
            // Same level-up sequence as above, with a fixed 3000 XP threshold.
            if (p_currentXP >= 3000)
            {
                p_currentXP -= 3000;
                p_currentLevel++;
                        
                 int toMint = (100 * p_currentLevel) + (UnityEngine.Random.Range(0, 26) * 10);
           
                        
                        
                 Notification.transform.localPosition = new Vector3 (0f, 7.1f, 0f);
                 RewardMain.transform.localPosition = new Vector3 (0f, -0.48f, 0f);
                 NotificationBackground.transform.localScale = new Vector3 (4.775253f, 12.37149f, 1f);
                 
                 if (p_currentLevel < 18)
                 {
                    RankupIcon.sprite = dictSprites["r" + (p_currentLevel + 1)];
                    RankupText.text = LevelName[p_currentLevel];
                    RewardNumber.text = "+" + toMint.ToString ("N0");
                    p_currentGem += toMint;
                 }
                 else
                 {
                     RankupIcon.sprite = dictSprites["r18"];
                     RankupText.text = "The Global Elite " + (p_currentLevel - 17);
                     RewardNumber.text = "+" + toMint.ToString ("N0");
                     p_currentGem += toMint;
                 }
                 
                 Notification.SetActive (true);
                 Notification.transform.DOLocalMoveY(3.35f, 0.5f).SetDelay(2f).SetEase(Ease.OutQuint).OnComplete(() => 
                 {
                    unbox4.GetComponent<AudioSource>().Play();
                    int tick = 0;
                    DOTween.To(() => tick, x => tick = x, tick + 1, 6.1f).SetDelay(1f).OnStart (() =>
                    {
						RewardMain.transform.DOLocalMoveY (-0.915f, 0.5f).SetEase (Ease.OutQuint);
					    NotificationBackground.transform.DOScaleX (6.119648f, 0.5f).SetEase (Ease.OutQuint);
                     	RankupParticle.gameObject.SetActive (true);
						PlayBragSound();
                    }).OnComplete(() =>
                    {
                     	RewardMain.transform.DOLocalMoveY (-0.48f, 0.5f).SetEase (Ease.InQuint);
					    NotificationBackground.transform.DOScaleX (4.775253f, 0.5f).SetEase (Ease.InQuint);
                     	RankupParticle.gameObject.SetActive (false);
						
                        Notification.transform.DOLocalMoveY(7.1f, 0.5f).SetEase(Ease.InQuint).OnComplete(() => 
                        {
                            Notification.SetActive (false);
                        });
                    });
                 });
            }
        }
        Debug.Log("Added: " + xp + "XP");
    }
    
    /// <summary>
    /// Shows one page of avatar sprites, 15 numbers per page, and highlights the currently chosen
    /// avatar.
    /// </summary>
    void RefreshAvatars ()
	{
	
		// Pages wrap around: stepping past 5 returns to 0 and below 0 goes to 5.
		if (Avatarpage > 5)
		{
			Avatarpage = 0;
		}
		if (Avatarpage < 0)
		{
			Avatarpage = 5;
		}
		
	
		// Avatars are numbered from 1, so page 0 starts at 1 and page 5 at 76.
		int avatarNum = Avatarpage * 15 + 1;
		
		foreach (Transform child in AvatarTiles.transform)
            {    
            	
            		// Numbers above 88 have no sprite, so page 5 fills 76 to 88 and hides the
            		// rest.
            		if (avatarNum > 88)
						{
							child.gameObject.SetActive(false);
						}
						else
						{
							child.GetComponent<SpriteRenderer>().sprite = dictSprites[(avatarNum).ToString()];
							// The tile's name holds the avatar number it shows.
							child.name = (avatarNum).ToString();
							child.gameObject.SetActive (true);
						
							// The highlight child is switched on only for the tile matching
							// p_currentAvatar and off for all others, clearing stale highlights.
							if (avatarNum == p_currentAvatar)
							{
								foreach (Transform child_child in child.transform)
								{
									if (child_child.name == "AvatarHighlight")
									{
										child_child.gameObject.SetActive(true);
									}
								}
							}
							else
							{
								foreach (Transform child_child in child.transform)
								{
									if (child_child.name == "AvatarHighlight")
									{
										child_child.gameObject.SetActive(false);
									}
								}
							}
						}
            		
            		avatarNum++;
            	}
	
	
    }

    /// <summary>
    /// Fills a tile's name, skin, picture and rarity color from the weapon with the given id, using
    /// the same name split as the refresh methods.
    /// </summary>
    void setItemIcon(GameObject tile, int id)
    {
        Weapon weapon = itemz.WeaponsDatabase[id];
        foreach (Transform child in tile.transform)
        {
            if (child.name == "itemName" || child.name == "itemNameShadow")
            {
                child.GetComponent<TextMesh>().text = weapon.name.Substring(0, weapon.name.IndexOf("|") - 1);
            }
            else if (child.name == "itemSkin" || child.name == "itemSkinShadow")
            {
                // Substring from the skin's start to the end gives the same text as the
                // explicit-length form used elsewhere.
                child.GetComponent<TextMesh>().text = weapon.name.Substring(weapon.name.IndexOf("|") + 2);
            }
            else if (child.name == "itemPic")
            {
                child.GetComponent<SpriteRenderer>().sprite = dictSprites[weapon.sprite];
            }
            else if (child.name == "itemRarity")
            {
                // Quality indexes RarityColors directly here, without the 0 to 6 check used in the
                // refresh methods.
                child.GetComponent<SpriteRenderer>().color = RarityColors[weapon.quality];
            }
        }
    }

    /// <summary>
    /// Lists the possible drops of a crate on the possibledrops tiles, best quality first, with an
    /// optional rare-set item in front.
    /// </summary>
    void refreshCases(int crate, int rareSet)
    {
        int[] rareItems = new int[10] { -1, 455, 456, 457, 458, 490, 572, 592, 642, 740 }; //"Rare | ..." item of each rare set
        currentCase = crate;
        // Collects every weapon whose crate matches, sorted by quality descending.
        var q = from weapons in itemz.WeaponsDatabase where weapons.crate == crate orderby weapons.quality descending select weapons;
        list = q.ToList<Weapon>();
        if (rareSet > 0)
        {
            // Index 0 of rareItems is a placeholder, so only rareSet values above 0 insert an
            // item.
            list.Insert(0, itemz.WeaponsDatabase[rareItems[rareSet]]);
        }

        // Ends as the number of filled tiles: the smaller of list.Count and the number of
        // children.
        itemsamount = 0;
        foreach (Transform child in possibledrops.transform)
        {
            if (itemsamount < list.Count)
            {
                child.gameObject.SetActive(true);
                setItemIcon(child.gameObject, list[itemsamount].id);
                itemsamount++;
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finalises a case spin: works out the won item, records it, updates statistics and XP, saves,
    /// and shows the win screen.
    /// </summary>
    void spinFinish()
    {
        //the item under the marker wins: the strip always stops on tile 24 of 27, as the jackpot's on tile 56 of 59
        Transform winner = spinGameObjects[24];
        // The tile's name holds the weapon id.
        int id = int.Parse(winner.name);
        bool stattrak = false;
        foreach (Transform child in winner)
        {
            if (child.name == "itemName")
            {
                // The stattrak flag is recovered from the shown name's prefix.
                stattrak = child.GetComponent<TextMesh>().text.StartsWith("StatTrak™ ");
            }
        }
        // A rare-set placeholder is swapped for a random quality-6 weapon from the same
        // collection, excluding other placeholders.
        if (itemz.WeaponsDatabase[id].name.StartsWith("Rare |"))
        {
            var q = from weapons in itemz.WeaponsDatabase
                    where weapons.quality == 6 && weapons.collection == itemz.WeaponsDatabase[id].collection && !weapons.name.StartsWith("Rare |")
                    select weapons.id;
            var rareList = q.ToList<int>();
            id = rareList[UnityEngine.Random.Range(0, rareList.Count)];
        }
        int quality = itemz.WeaponsDatabase[id].quality;
        // Wear is random from 0 to 4, since the upper bound is excluded.
        int worn = UnityEngine.Random.Range(0, 5);
        // The incremented counter becomes the new entry's identifier.
        openedCases++;
        gameSave.Add(new saveInfo(openedCases, id, quality, worn, stattrak));

        s_totalSkins++;
        if (stattrak)
            s_totalStattrak++;
        if (quality == 0) { s_totalWhite++; }
        else if (quality == 1) { s_totalLightb++; }
        else if (quality == 2) { s_totalBlue++; }
        else if (quality == 3) { s_totalViolet++; }
        else if (quality == 4) { s_totalPink++; }
        else if (quality == 5) { s_totalRed++; }
        else if (quality == 6) { s_totalRare++; }
        // XP per quality, indexed 0 to 6.
        int[] xpGained = new int[7] { 3, 4, 5, 7, 7, 10, 10 };
        AddXP(xpGained[quality]);
        // Saving after AddXP keeps the level change and gem reward in the same save.
        saveScript.GetComponent<saveData>().Save();

        string[] wornName = { "Factory New", "Minimal Wear", "Field-Tested", "Well-Worn", "Battle-Scarred" };
        // Same price index as the inventory: stattrak adds 5 and better wear reads a higher index.
        double price = pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn];
        winPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
        winFooter.GetComponent<TextMesh>().text = (stattrak ? "StatTrak™ " : "") + itemz.WeaponsDatabase[id].name;
        winWorn.GetComponent<TextMesh>().text = wornName[worn] + ((price > 0) ? " - $" + price.ToString("F") : " - n/a");
        winScreenHeader.GetComponent<SpriteRenderer>().color = RarityColors[quality];
        smallSeal.GetComponent<SpriteRenderer>().color = RarityColors[quality];
        // Quality 0 and 1 share the first sound; quality 5 and up also plays the brag sound.
        GameObject[] unboxSounds = { unbox1, unbox1, unbox2, unbox3, unbox4, unbox5, unbox6 };
        unboxSounds[quality].GetComponent<AudioSource>().Play();
        if (quality >= 5)
        {
            PlayBragSound();
        }
        winScreen.SetActive(true);
        smallSeal.SetActive(true);
        bigSeal.SetActive(true);
        startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
    }

    /// <summary>
    /// Settles a won jackpot: the player's own stake stays in the inventory, every other skin in
    /// the pot is added, and the statistics are saved.
    /// </summary>
    public void JackpotWon()
    {
        double stake = 0;
        foreach (JackpotSkin skin in jackpotScript.JackpotList)
        {
            // Skins whose uniqueid matches a staked item are already owned, so only their price is
            // counted.
            if (contractSelectedItems.Any(item => item.uniqueid == skin.uniqueid))
            {
                stake += skin.price;
            }
            else
            {
                openedCases++;
                // Each new skin gets a new identifier from openedCases, with quality taken from
                // the weapon database.
                gameSave.Add(new saveInfo(openedCases, skin.id, itemz.WeaponsDatabase[skin.id].quality, skin.worn, skin.stattrak));
            }
        }
        s_totalJackpot++;
        s_totalJackpotwin++;
        // Earnings are the pot minus the player's own stake, e.g. a pot of 50 with a stake of 12
        // adds 38.
        s_totalJackpotearn += jackpotScript.totalPrice - stake;
        saveScript.GetComponent<saveData>().Save();
    }

    /// <summary>
    /// Settles a lost jackpot: every staked item is valued from the price table and removed from
    /// the inventory.
    /// </summary>
    public void JackpotLost()
    {
        double stake = 0;
        for (int i = 0; i < contractSelectedItems.Count; i++)
        {
            stake += pricez.PricesDatabase[contractSelectedItems[i].id].p_price[(contractSelectedItems[i].stattrak ? 5 : 0) + 4 - contractSelectedItems[i].worn];
            // The item is located in gameSave by FindWeaponIndex and removed at that index.
            gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
        }
        s_totalJackpot++;
        s_totalJackpotlose++;
        // The lost total adds up the table prices of all staked items.
        s_totalJackpotlost += stake;
        saveScript.GetComponent<saveData>().Save();
    }
}
