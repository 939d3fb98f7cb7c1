using UnityEngine;

/// <summary>
/// Told when a TortaDorLimitScrollView has been dragged (with the dragged object).
/// </summary>
public delegate void ScrollDragCallBack(GameObject gb);
