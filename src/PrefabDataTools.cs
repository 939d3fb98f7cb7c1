using UnityEngine;

/// <summary>
/// Applies a PrefabData to an instance of its prefab.
/// </summary>
public static class PrefabDataTools
{
    /// <summary>
    /// Sets each listed label's text from the text table. Labels whose path is not found, and
    /// ids with no text, are left as they are.
    /// </summary>
    public static void ApplyPrefabData(PrefabData data, Transform root, ResourceSys resourceSys)
    {
        if (data == null || root == null || data.labelIds == null)
        {
            return;
        }
        for (int i = 0; i < data.labelIds.Count; i++)
        {
            LabelIDData labelId = data.labelIds[i];
            if (labelId == null)
            {
                continue;
            }
            Transform trans = string.IsNullOrEmpty(labelId.path) ? root : root.Find(labelId.path);
            if (trans == null)
            {
                continue;
            }
            UILabel label = trans.GetComponent<UILabel>();
            if (label == null)
            {
                continue;
            }
            string labelText = TextData.GetText(labelId.id);
            if (!string.IsNullOrEmpty(labelText))
            {
                label.text = labelText;
            }
        }
    }
}
