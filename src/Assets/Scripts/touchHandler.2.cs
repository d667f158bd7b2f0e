using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class touchHandler : MonoBehaviour  
{
	void refreshContract ()
	{
	    int i = 0;
	    
	    
	    if (contractSelectedItems.Count () == 0)
        {
            ContractsInfoText.SetActive(true);
        }  
        else
        {
            ContractsInfoText.SetActive(false);
        }
	    
        foreach (Transform child in ContractTiles.transform)
        {    
            if (child.tag == "con2Tile")
            {
                if (i < contractSelectedItems.Count)
                {
                    child.gameObject.SetActive(true);
                    child.name = (i).ToString();
                    
                     foreach (Transform child_child in child.transform)
                    {
                        if (child_child.name == "itemName")
                        {
                            child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Substring(0, itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") - 1);
                            if (contractSelectedItems[i].stattrak)
                            {
                                string ss = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                                child_child.GetComponent<TextMesh>().text = ss;  
                            }
                                                        
                           
                        }
                        else if (child_child.name == "itemNameShadow")
                        {
                            child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[i].id].name.Substring(0, itemz.WeaponsDatabase[contractSelectedItems[i].id].name.IndexOf("|") - 1);
                            if (contractSelectedItems[i].stattrak)
                            {
                                string ss = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                                child_child.GetComponent<TextMesh>().text = ss;  
                            }
                           
                        }
                        else if (child_child.name == "itemSkin")
                        {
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
                            
                            if (itemz.WeaponsDatabase[contractSelectedItems[i].id].quality >= 0 && itemz.WeaponsDatabase[contractSelectedItems[i].id].quality <= 6)
                            {
                                child_child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[contractSelectedItems[i].id].quality];
                            }   
                            
                        }
                        else if (child_child.name == "itemQuality")
                        {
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
	void refreshConInventory ()
	{
	    
	    conSorted = conSorted.Where (weapons => weapons.quality == contractQuality && weapons.stattrak == contractStatTrak).OrderByDescending (weapons => weapons.id).ToList <saveInfo> ();
	    
	    
	    for (int i = conSorted.Count - 1 ; i >= 0   ;  i--)
        {
           for (int j = 0 ; j < bannedWeapons.Length ; j++)
           {
               if (conSorted[i].id == bannedWeapons[j])
               {
                   conSorted.RemoveAt (i);
                   break;
                   
               }
           }
        }
		
        if (conSorted.Count == 0 && !ContractMenu.activeSelf)
        {
            ConInvInfoText.SetActive(true);
        }
        else
        {
            ConInvInfoText.SetActive(false);
        }
	    
        selectedItem = -1;
        
        int a = conSorted.Count;
        int c = (a - 1) / 9;
		if (ccurrentPage > c)
		{
			ccurrentPage = c;
		}
		
		
		if (ccurrentPage < 0)
		{
			ccurrentPage = 0;
		}
		
		if (ccurrentPage == 0)
		{
		    ContractFadeLeft.gameObject.SetActive(false);
		}
		else
		{
		    ContractFadeLeft.gameObject.SetActive(true);
		}
		
		if (ccurrentPage == c)
		{
		    ContractFadeRight.gameObject.SetActive(false);
		}
		else
		{
		     ContractFadeRight.gameObject.SetActive(true);
		}
		
		int b = ccurrentPage * 9;
	    int debugging =0;
		foreach (Transform child in ContractInventory.transform)
            {    
            	if (child.tag == "conTile")
            	{
            		if (b < a) 
            		{
            			child.gameObject.SetActive(false);
						child.name = (b).ToString();
                        
                        
                        
					
						foreach (Transform child_child in child.transform)
						{
							if (child_child.name == "itemName")
							{
								
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[b].id].name.Substring(0, itemz.WeaponsDatabase[conSorted[b].id].name.IndexOf("|") - 1);
								if (conSorted[b].stattrak)
                                {
                                    string ss = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                                    child_child.GetComponent<TextMesh>().text = ss;  
                                }
								
								
							}
							else if (child_child.name == "itemNameShadow")
							{
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[b].id].name.Substring(0, itemz.WeaponsDatabase[conSorted[b].id].name.IndexOf("|") - 1);
                                if (conSorted[b].stattrak)
                                {
                                    string ss = "StatTrak™ " + child_child.GetComponent<TextMesh>().text;
                                    child_child.GetComponent<TextMesh>().text = ss;
                                    debugging = 5;
                                }
                                else
                                {
                                    debugging = 0;
                                }
							}
							else if (child_child.name == "itemSkin")
							{
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[b].id].name.Substring(itemz.WeaponsDatabase[conSorted[b].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[conSorted[b].id].name.Length - itemz.WeaponsDatabase[conSorted[b].id].name.IndexOf("|") - 2);
                                
                                

							}
							else if (child_child.name == "itemSkinShadow")
							{
								
								child_child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[b].id].name.Substring(itemz.WeaponsDatabase[conSorted[b].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[conSorted[b].id].name.Length - itemz.WeaponsDatabase[conSorted[b].id].name.IndexOf("|") - 2);
                                
                            }
							else if (child_child.name == "itemPic")
							{
								
								SpriteRenderer mySpriteRenderer = child_child.GetComponent<SpriteRenderer>();
                            	
								Sprite changedSprite = dictSprites[itemz.WeaponsDatabase[conSorted[b].id].sprite];
								
								
								child_child.GetComponent<SpriteRenderer>().sprite = changedSprite;
                                mySpriteRenderer.sprite  = changedSprite;
							
							}
							else if (child_child.name == "itemRarity")
							{
							    
							    if (itemz.WeaponsDatabase[conSorted[b].id].quality >= 0 && itemz.WeaponsDatabase[conSorted[b].id].quality <= 6)
								{
									child_child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[conSorted[b].id].quality];
								}
							    
							}
							else if (child_child.name == "itemQuality")
							{
								if (conSorted[b].worn == 0)
									child_child.GetComponent<TextMesh>().text = "Factory New";
								
								if (conSorted[b].worn == 1)
									child_child.GetComponent<TextMesh>().text = "Minimal Wear";
								
								if (conSorted[b].worn == 2)
									child_child.GetComponent<TextMesh>().text = "Field-Tested";
								
								if (conSorted[b].worn == 3)
									child_child.GetComponent<TextMesh>().text = "Well-Worn";
									
								if (conSorted[b].worn == 4)
									child_child.GetComponent<TextMesh>().text = "Battle-Scarred";
							}
							else if (child_child.name == "itemPrice")
							{
								if (pricez.PricesDatabase[conSorted[b].id].p_price[debugging + 4 - conSorted[b].worn] > 0)
								{
									child_child.GetComponent<TextMesh>().text = "$" + (pricez.PricesDatabase[conSorted[b].id].p_price[debugging + 4 - conSorted[b].worn]).ToString("F");
								}
								else
								{
									child_child.GetComponent<TextMesh>().text = string.Empty;
								}
							}
							else if (child_child.name == "itemPriceShadow")
							{
								if (pricez.PricesDatabase[conSorted[b].id].p_price[debugging + 4 - conSorted[b].worn] > 0)
								{
									child_child.GetComponent<TextMesh>().text = "$" + (pricez.PricesDatabase[conSorted[b].id].p_price[debugging + 4 - conSorted[b].worn]).ToString("F");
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
            			child.gameObject.SetActive(false);
            		}
            		
            		b++;
            	}
			}
	}
	
    void AddXP (int xp)
    {
        p_currentXP += xp;
        p_shopXP  -= xp;
        
        
        


       
        
        
         if (p_currentLevel <18)
         {
             if (p_currentXP >= LevelXPNeeded[p_currentLevel])
            {
                p_currentXP -= LevelXPNeeded[p_currentLevel];
                p_currentLevel++;
                        
                 int toMint = 0;
                 toMint = (100 * p_currentLevel) + (UnityEngine.Random.Range(0, 26) * 10);
                        
                        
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
                    int xzy = 0;
                    DOTween.To(() => xzy, x => xzy = x, xzy + 1, 6.1f).SetDelay(1f).OnStart (() =>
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
        else
        {
            if (p_currentXP >= 3000)
            {
                p_currentXP -= 3000;
                p_currentLevel++;
                        
                 int toMint = 0;
                 toMint = (100 * p_currentLevel) + (UnityEngine.Random.Range(0, 26) * 10);
           
                        
                        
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
                    int xzy = 0;
                    DOTween.To(() => xzy, x => xzy = x, xzy + 1, 6.1f).SetDelay(1f).OnStart (() =>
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
    
    void RefreshAvatars ()
	{
	
		if (Avatarpage > 5)
		{
			Avatarpage = 0;
		}
		if (Avatarpage < 0)
		{
			Avatarpage = 5;
		}
		
	
		int avatarNum = Avatarpage * 15 + 1;
		
		foreach (Transform child in AvatarTiles.transform)
            {    
            	
            		if (avatarNum > 88)
						{
							child.gameObject.SetActive(false);
						}
						else
						{
							child.GetComponent<SpriteRenderer>().sprite = dictSprites[(avatarNum).ToString()];
							child.name = (avatarNum).ToString();
							child.gameObject.SetActive (true);
						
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
}
