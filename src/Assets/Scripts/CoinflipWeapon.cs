using UnityEngine;

public class CoinflipWeapon
{
    public int id;
    public int quality; //index in p_price: 0-4 Battle-Scarred to Factory New, 5-9 the same StatTrak

    public CoinflipWeapon(int id, int quality)
    {
        this.id = id;
        this.quality = quality;
    }
}
