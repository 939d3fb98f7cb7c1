using UnityEngine;

/// <summary>
/// Fills the item shown at index of a TortaDorLimitScrollView.
/// </summary>
public delegate void InitItemCall(Transform trans, int index);
