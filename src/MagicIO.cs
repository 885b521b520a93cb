/*
 * Reads magicStat rows from the table file, one per root child.
 */
using System.Collections.Generic;
public class MagicIO
{
    public static List<magicStat> Read(string path)
    {
        return XmlTable.Read<magicStat>(path);
    }
}
