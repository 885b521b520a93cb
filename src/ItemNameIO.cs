/*
 * Reads itemNameStat rows from the table file, one per root child.
 */
using System.Collections.Generic;
public class ItemNameIO
{
    public static List<itemNameStat> Read(string path)
    {
        return XmlTable.Read<itemNameStat>(path);
    }
}
