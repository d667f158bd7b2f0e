using UnityEngine;

public class Weapon
{
    public int id;
    public string name;
    public int quality; //0 - white, 1 - light blue, 2 - blue, 3 - purple, 4 - pink, 5 - red, 6 - gold
    public int type; //1 - Pistol, 2 - Rifle, 3 - Sniper rifle, 4 - Submachine gun, 5 - Shotgun, 6 - Machine gun, 7 - Knife, 8 - Gloves
    public int collection; //index in the case names of the inventory details
    public int crate; //case or collection the weapon drops from; -1 if none
    public string sprite;

    public Weapon(int id, string name, int quality, int type, int collection, int crate, string sprite)
    {
        this.id = id;
        this.name = name;
        this.quality = quality;
        this.type = type;
        this.collection = collection;
        this.crate = crate;
        this.sprite = sprite;
    }
}
