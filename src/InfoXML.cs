/*
 * Reads info text rows from the table file through XmlTable.Read.
 */
using System.Collections.Generic;
public class InfoXML
{
    public static List<InfoXMLField> Read(string path)
    {
        return XmlTable.Read<InfoXMLField>(path);
    }
}
