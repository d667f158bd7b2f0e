/*
 * Rebuilds the inventory screen from the saved items: it totals the value of every saved item,
 * keeps the entries that pass three filter slots, sorts them, and fills one page of tiles. Every
 * price comes from one per-item array, indexed by the StatTrak flag and the wear level, and the
 * same lookup serves the total, the sort order and the tile labels. The method reads and clamps
 * the shared currentPage and clears selectedItem, so callers set the page or filters first and
 * then call refreshInventory. Tiles are filled in their transform order, starting at entry
 * currentPage * 12.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class touchHandler : MonoBehaviour
{
  /// <summary>
  /// Computes the inventory total, builds the filtered and sorted list, fixes the page number and
  /// arrows, then writes one item into each tile.
  /// </summary>
  private void refreshInventory()
  {
    // save_data first refers to gameSave itself for the total; every filter branch replaces it
    // with a new list from ToList before any RemoveAt, so gameSave is never shortened.
    List<saveInfo> save_data = gameSave;
    float totalInvval = 0;

    for (int i = 0; i < save_data.Count(); i++)
    {
      // The price index is (StatTrak ? 5 : 0) + 4 - worn, so worn 0 maps to slot 4 (or 9 for
      // StatTrak) and worn 4 maps to slot 0 (or 5). Only positive prices add to the total, so zero
      // or negative entries count as having no price.
      if (pricez.PricesDatabase[save_data[i].id].p_price[((save_data[i].stattrak) ? 5 : 0) + 4 - save_data[i].worn] > 0)
        totalInvval += (float)pricez.PricesDatabase[save_data[i].id].p_price[((save_data[i].stattrak) ? 5 : 0) + 4 - save_data[i].worn];
    }
    // "F" gives two decimals, so a total of 12.5 shows as $12.50 inside the color markup.
    InvValue.text = "<color=#FADB47>$" + totalInvval.ToString("F") + "</color>";
    // "N0" prints the balance with group separators and no decimals.
    InvBalanceText.text = p_currentGem.ToString("N0");

    int inv_count = 0;

    // Slot 0 filters StatTrak (1 keeps StatTrak items, 2 keeps the others), slot 1 is a weapon
    // type to match, and slot 2 is a quality plus one. Zero means no filter, and the eight
    // branches cover each zero and nonzero combination.
    if (FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] == 0)
    {
      // Sorts by saved quality, highest first, then by the item's price for its wear and StatTrak
      // flag, highest first.
      save_data = (from o in gameSave
                   orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                   select o).ToList();
      inv_count = save_data.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] == 0)
    {
      // Only values 1 and 2 pick a subset; the branches with a weapon-type loop rely on inv_count
      // to bound their removal.
      if (FilterData[0] == 1)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == true
                     select o).ToList();
        inv_count = save_data.Count();
      }
      else if (FilterData[0] == 2)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == false
                     select o).ToList();
        inv_count = save_data.Count();
      }
    }
    else if (FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] == 0)
    {
      save_data = (from o in gameSave
                   orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                   select o).ToList();
      inv_count = save_data.Count();

      // Walks backwards so that RemoveAt shifts only entries that have already been checked.
      for (int i = inv_count - 1; i >= 0; i--)
      {
        if (itemz.WeaponsDatabase[save_data[i].id].type != FilterData[1])
        {
          save_data.RemoveAt(i);
        }
      }
      inv_count = save_data.Count();
    }
    else if (FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] != 0)
    {
      // Quality slot values are offset by one so that zero can mean no filter: a slot value of 3
      // keeps items with quality 2.
      save_data = (from o in gameSave
                   orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                   where o.quality == FilterData[2] - 1
                   select o).ToList();
      inv_count = save_data.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] == 0)
    {
      if (FilterData[0] == 1)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == true
                     select o).ToList();
        inv_count = save_data.Count();
      }
      else if (FilterData[0] == 2)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == false
                     select o).ToList();
        inv_count = save_data.Count();
      }

      for (int i = inv_count - 1; i >= 0; i--)
      {
        if (itemz.WeaponsDatabase[save_data[i].id].type != FilterData[1])
        {
          save_data.RemoveAt(i);
        }
      }
      inv_count = save_data.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] != 0)
    {
      if (FilterData[0] == 1)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == true && o.quality == FilterData[2] - 1
                     select o).ToList();
        inv_count = save_data.Count();
      }
      else if (FilterData[0] == 2)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == false && o.quality == FilterData[2] - 1
                     select o).ToList();
        inv_count = save_data.Count();
      }
    }
    else if (FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] != 0)
    {
      save_data = (from o in gameSave
                   orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                   where o.quality == FilterData[2] - 1
                   select o).ToList();
      inv_count = save_data.Count();
      for (int i = inv_count - 1; i >= 0; i--)
      {
        if (itemz.WeaponsDatabase[save_data[i].id].type != FilterData[1])
        {
          save_data.RemoveAt(i);
        }
      }
      inv_count = save_data.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] != 0)
    {
      if (FilterData[0] == 1)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == true && o.quality == FilterData[2] - 1
                     select o).ToList();
        inv_count = save_data.Count();
      }
      else if (FilterData[0] == 2)
      {
        save_data = (from o in gameSave
                     orderby o.quality descending, pricez.PricesDatabase[o.id].p_price[((o.stattrak) ? 5 : 0) + 4 - o.worn] descending
                     where o.stattrak == false && o.quality == FilterData[2] - 1
                     select o).ToList();
        inv_count = save_data.Count();
      }
      for (int i = inv_count - 1; i >= 0; i--)
      {
        if (itemz.WeaponsDatabase[save_data[i].id].type != FilterData[1])
        {
          save_data.RemoveAt(i);
        }
      }
      inv_count = save_data.Count();

    }

    // Shows the empty-inventory message when the filters leave nothing.
    if (inv_count == 0)
    {
      InventoryInfoText.SetActive(true);
    }
    else
    {
      InventoryInfoText.SetActive(false);
    }

    // Clears the selection, because the list order and the page content may have changed.
    selectedItem = -1;
    int dataCount = save_data.Count;
    // Twelve entries per page: 12 items give (11)/12 = 0, one page, and 13 give 12/12 = 1, two
    // pages. With no items, -1/12 truncates to 0, so there is still one page.
    int maxPage = (dataCount - 1) / 12;

    // Clamps the page after the filters have shrunk the list, then guards against a negative page.
    if (currentPage > maxPage)
    {
      currentPage = maxPage;
    }

    if (currentPage < 0)
    {
      currentPage = 0;
    }

    // The left arrow is hidden on the first page and the right arrow on the last page; with a
    // single page, both are hidden.
    if (currentPage == 0)
    {
      FadeLeft.gameObject.SetActive(false);
    }
    else
    {
      FadeLeft.gameObject.SetActive(true);
    }

    if (currentPage == maxPage)
    {
      FadeRight.gameObject.SetActive(false);
    }
    else
    {
      FadeRight.gameObject.SetActive(true);
    }

    // Index of the first entry on this page, for example 24 on page 2 (counting from zero).
    int iCount = (currentPage) * 12;

    int priceOffset = 0;
    PageText.GetComponent<TextMesh>().text = "Page " + (currentPage + 1) + "/" + (maxPage + 1);
    ItemsText.GetComponent<TextMesh>().text = "" + dataCount + " items";

    // Each child of InventoryTiles takes the next entry in order; tiles past the end of the list
    // are hidden.
    foreach (Transform item in InventoryTiles.transform)
    {
      if (iCount < dataCount)
      {
        // The tile stays inactive while its children are rewritten and is shown again once all of
        // them are set.
        item.gameObject.SetActive(false);
        // The tile's name carries the item's uniqueid as text.
        item.name = save_data[iCount].uniqueid.ToString();

        foreach (Transform child in item.transform)
        {
          if (child.name == "itemName")
          {
            // The name must contain "|" with a character before it. The part before the character
            // that precedes "|" is kept, so "AK-47 | Redline" gives "AK-47". A name without "|"
            // makes Substring throw.
            child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[save_data[iCount].id].name.Substring(0, itemz.WeaponsDatabase[save_data[iCount].id].name.IndexOf("|") - 1);

            if (save_data[iCount].stattrak == true)
            {
              child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
            }
          }
          else if (child.name == "itemNameShadow")
          {
            child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[save_data[iCount].id].name.Substring(0, itemz.WeaponsDatabase[save_data[iCount].id].name.IndexOf("|") - 1);

            if (save_data[iCount].stattrak == true)
            {
              child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
              // priceOffset is set only here and is read by the price children. A tile shows the
              // right price only when its itemNameShadow comes before itemPrice and
              // itemPriceShadow in child order.
              priceOffset = 5;
            }
            else
            {
              priceOffset = 0;
            }
          }

          else if (child.name == "itemSkin")
          {
            // Skips "| " and keeps the rest, so "AK-47 | Redline" gives "Redline".
            child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[save_data[iCount].id].name.Substring(itemz.WeaponsDatabase[save_data[iCount].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[save_data[iCount].id].name.Length - itemz.WeaponsDatabase[save_data[iCount].id].name.IndexOf("|") - 2);
          }
          else if (child.name == "itemSkinShadow")
          {
            child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[save_data[iCount].id].name.Substring(itemz.WeaponsDatabase[save_data[iCount].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[save_data[iCount].id].name.Length - itemz.WeaponsDatabase[save_data[iCount].id].name.IndexOf("|") - 2);
          }
          else if (child.name == "itemPic")
          {
            child.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[save_data[iCount].id].sprite];
          }
          else if (child.name == "itemRarity")
          {
            // The color comes from the weapon database quality, not the saved quality. Values
            // outside 0 to 6 leave the previous color in place.
            if (itemz.WeaponsDatabase[save_data[iCount].id].quality >= 0 && itemz.WeaponsDatabase[save_data[iCount].id].quality <= 6)
              child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[save_data[iCount].id].quality];
          }
          else if (child.name == "itemQuality")
          {
            // Wear 0 to 4 map to the five labels; any other value leaves the text from the last
            // item shown in this tile.
            if (save_data[iCount].worn == 0)
            {
              child.GetComponent<TextMesh>().text = "Factory New";
            }
            if (save_data[iCount].worn == 1)
            {
              child.GetComponent<TextMesh>().text = "Minimal Wear";
            }
            if (save_data[iCount].worn == 2)
            {
              child.GetComponent<TextMesh>().text = "Field-Tested";
            }
            if (save_data[iCount].worn == 3)
            {
              child.GetComponent<TextMesh>().text = "Well-Worn";
            }
            if (save_data[iCount].worn == 4)
            {
              child.GetComponent<TextMesh>().text = "Battle-Scarred";
            }
          }
          else if (child.name == "itemPrice")
          {
            // Uses the same index as the total, with priceOffset in place of the StatTrak test. A
            // price that is not positive shows as blank text.
            if (pricez.PricesDatabase[save_data[iCount].id].p_price[priceOffset + 4 - save_data[iCount].worn] > 0)
            {
              child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[save_data[iCount].id].p_price[priceOffset + 4 - save_data[iCount].worn].ToString("F");
            }
            else
            {
              child.GetComponent<TextMesh>().text = string.Empty;
            }
          }
          else if (child.name == "itemPriceShadow")
          {
            if (pricez.PricesDatabase[save_data[iCount].id].p_price[priceOffset + 4 - save_data[iCount].worn] > 0)
            {
              child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[save_data[iCount].id].p_price[priceOffset + 4 - save_data[iCount].worn].ToString("F");
            }
            else
            {
              child.GetComponent<TextMesh>().text = string.Empty;
            }
          }
        }
        item.gameObject.SetActive(true);
      }
      else
      {
        // Tiles beyond the last entry are hidden rather than cleared.
        item.gameObject.SetActive(false);
      }
      // Advances for every tile, hidden or not, so each tile maps to one list position.
      iCount++;
    }


  }
}
