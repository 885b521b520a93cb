/// <summary>
/// A row type with no fields, so XmlTable leaves each row empty.
/// </summary>
public class dollStat
{
}
