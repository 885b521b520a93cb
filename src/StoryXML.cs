/*
 * Reads story text rows from the table file through XmlTable.Read.
 */
using System.Collections.Generic;
public class StoryXML
{
    public static List<StoryXMLField> Read(string path)
    {
        return XmlTable.Read<StoryXMLField>(path);
    }
}
