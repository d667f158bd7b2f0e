/*
 * Holds one jackpot skin: inventory uniqueid, item id, wear index, a stored price and the StatTrak
 * flag.
 */
using UnityEngine;

public class JackpotSkin
{
    public int uniqueid;
    public int id;
    public int worn;
    public double price;
    public bool stattrak;

    public JackpotSkin(int uniqueid, int id, int worn, double price, bool stattrak)
    {
        this.uniqueid = uniqueid;
        this.id = id;
        this.worn = worn;
        this.price = price;
        this.stattrak = stattrak;
    }
}
