using UnityEngine;

/// <summary>
/// Told that the item at index of a TortaDorLimitScrollView is no longer the selected one.
/// </summary>
public delegate void UnSelectItemCall(Transform trans, int index);
