/// <summary>
/// A magic row; XmlTable fills ID, power and needMp, matching element names exactly.
/// </summary>
public class magicStat
{
    public string ID;
    public string power;
    public string needMp;
}
