using UnityEngine;

public class Price
{
    public int id;
    public string name;
    public double[] p_price; //0-4 Battle-Scarred to Factory New, 5-9 the same StatTrak; -1 if not available

    public Price(int id, string name, double[] p_price)
    {
        this.id = id;
        this.name = name;
        this.p_price = p_price;
    }
}
