/*
 * Reads dollStat rows from the table file, one per root child element.
 */
using System.Collections.Generic;
public class DollIO
{
    public static List<dollStat> Read(string path)
    {
        return XmlTable.Read<dollStat>(path);
    }
}
