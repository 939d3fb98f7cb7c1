using System;

/// <summary>
/// Names the text table an enum's regulation entries come from: the file Group and the sheet Name.
/// </summary>
[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
public class TextTableAttribute : Attribute
{
    public string Group { get; private set; }

    public string Name { get; private set; }

    public TextTableAttribute(string group, string name)
    {
        Group = group;
        Name = name;
    }
}
