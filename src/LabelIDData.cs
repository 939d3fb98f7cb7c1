/// <summary>
/// One label of a UI prefab that takes its text from the text table: the label's path under the
/// prefab root and the text id.
/// </summary>
public class LabelIDData
{
    public string path;

    public int id;
}
