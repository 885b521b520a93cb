/// <summary>
/// One story row; XmlTable fills StoryTextID and StoryText from same-named elements.
/// </summary>
public class StoryXMLField
{
    public string StoryTextID;
    public string StoryText;
}
