/*
 * Reads name text rows from the table file through XmlTable.Read.
 */
using System.Collections.Generic;
public class NameXML
{
    public static List<NameXMLField> Read(string path)
    {
        return XmlTable.Read<NameXMLField>(path);
    }
}
