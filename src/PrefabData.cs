using System.Collections.Generic;

/// <summary>
/// Per-language data of a UI prefab, read from JSON ("&lt;language&gt;_&lt;prefab&gt;.bytes"):
/// the labels whose text comes from the text table.
/// </summary>
public class PrefabData
{
    public List<LabelIDData> labelIds = new List<LabelIDData>();
}
