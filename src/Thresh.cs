/// <summary>
/// Holds a name, a price and a gold bonus, each set once by the constructor.
/// </summary>
public class Thresh
{
    public string Name;
    public int Price;
    public int GoldBonus;


    public Thresh(string name, int price, int goldBonus)
    {
        this.Name = name;
        this.Price = price;
        this.GoldBonus = goldBonus;
    }
}
