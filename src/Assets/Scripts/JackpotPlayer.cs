/*
 * Holds a jackpot player's display name and avatar sprite.
 */
using UnityEngine;

public class JackpotPlayer
{
    public string name;
    public Sprite pic;

    public JackpotPlayer(string name, Sprite pic)
    {
        this.name = name;
        this.pic = pic;
    }
}
