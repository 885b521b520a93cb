/*
 * Reads enemyStat rows from the table file, one per root child.
 */
using System.Collections.Generic;
public class EnemyIO
{
    public static List<enemyStat> Read(string path)
    {
        return XmlTable.Read<enemyStat>(path);
    }
}
