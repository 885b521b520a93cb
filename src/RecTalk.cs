/// <summary>
/// A talk row read by TalkIO, filled from talkID and talkText elements.
/// </summary>
public class RecTalk
{
    public string talkID;
    public string talkText;
}
