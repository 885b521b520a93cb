/// <summary>
/// One info row; XmlTable fills infoTextID and infoText from same-named elements.
/// </summary>
public class InfoXMLField
{
    public string infoTextID;
    public string infoText;
}
