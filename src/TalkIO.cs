/*
 * Reads talk rows from the table file as RecTalk objects.
 */
using System.Collections.Generic;
public class TalkIO
{
    public static List<RecTalk> Read(string path)
    {
        return XmlTable.Read<RecTalk>(path);
    }
}
