/*
 * Reads dollNameStat rows from the table file, one per root child.
 */
using System.Collections.Generic;
public class DollNameIO
{
    public static List<dollNameStat> Read(string path)
    {
        return XmlTable.Read<dollNameStat>(path);
    }
}
