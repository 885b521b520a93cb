/*
 * Reads itemStat rows from the table file, one per root child.
 */
using System.Collections.Generic;
public class ItemIO
{
    public static List<itemStat> Read(string path)
    {
        return XmlTable.Read<itemStat>(path);
    }
}
