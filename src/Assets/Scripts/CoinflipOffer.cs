/*
 * A coinflip offer held as three plain integers, which the constructor stores exactly as given.
 */
using UnityEngine;

public class CoinflipOffer
{
    public int PName; //index in the names database
    public int PAvatar;
    public int PItems;

    public CoinflipOffer(int PName, int PAvatar, int PItems)
    {
        this.PName = PName;
        this.PAvatar = PAvatar;
        this.PItems = PItems;
    }
}
