/*
 * Reads enemyNameStat rows from the table file, one per root child.
 */
using System.Collections.Generic;
public class EnemyNameIO
{
    public static List<enemyNameStat> Read(string path)
    {
        return XmlTable.Read<enemyNameStat>(path);
    }
}
