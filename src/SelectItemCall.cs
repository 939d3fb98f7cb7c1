using UnityEngine;

/// <summary>
/// Told that the item at index of a TortaDorLimitScrollView became the selected one.
/// </summary>
public delegate void SelectItemCall(Transform trans, int index);
