/// <summary>
/// An item row; XmlTable fills id, spriteName, power and area from elements.
/// </summary>
public class itemStat
{
    public string id;
    public string spriteName;
    public string power;
    public string area;
}
