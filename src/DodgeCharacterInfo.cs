/// <summary>
/// Pairs a name with a price, both stored as given by the constructor.
/// </summary>
public class DodgeCharacterInfo
{
    public string Name;
    public int Price;

    public DodgeCharacterInfo(string name, int price)
    {
        this.Name = name;
        this.Price = price;
    }
}
