using UnityEngine;

/// <summary>
/// Fills one item of a scroll view block (CScrollGet): the item and its index in the block.
/// </summary>
public delegate void InitBatchCallBack(Transform trans, int transIndex);
