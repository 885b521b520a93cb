using System.Collections.Generic;
using System.Reflection;
using System.Xml;
/// <summary>
/// Reads a text table for the text readers: one element per row under the root, one child element
/// per field, in file order. Each child fills the row's string field of the same name; fields a row
/// leaves out stay empty, and elements the row type does not hold are passed over.
/// </summary>
public static class XmlTable
{
    public static List<T> Read<T>(string path) where T : new()
    {
        XmlDocument document = new XmlDocument();
        document.XmlResolver = null;
        document.Load(path);
        FieldInfo[] fields = typeof(T).GetFields();
        List<T> rows = new List<T>();
        foreach (XmlNode node in document.DocumentElement.SelectNodes("*"))
        {
            T row = new T();
            foreach (FieldInfo field in fields)
            {
                XmlNode value = node.SelectSingleNode(field.Name);
                field.SetValue(row, value == null ? string.Empty : value.InnerText);
            }
            rows.Add(row);
        }
        return rows;
    }
}
