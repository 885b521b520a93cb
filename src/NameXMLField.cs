/// <summary>
/// One name row; XmlTable fills nameTextID and nameText from same-named elements.
/// </summary>
public class NameXMLField
{
    public string nameTextID;
    public string nameText;
}
