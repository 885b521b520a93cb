/// <summary>
/// An item name row; XmlTable fills id, name and explain from elements.
/// </summary>
public class itemNameStat
{
    public string id;
    public string name;
    public string explain;
}
