/*
 * Reads magicNameStat rows from the table file, one per root child.
 */
using System.Collections.Generic;
public class MagicNameIO
{
    public static List<magicNameStat> Read(string path)
    {
        return XmlTable.Read<magicNameStat>(path);
    }
}
