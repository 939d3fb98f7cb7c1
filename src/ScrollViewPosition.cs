using UnityEngine;

/// <summary>
/// Told when a TortaDorLimitScrollView's position changes by a drag (with the dragged object).
/// </summary>
public delegate void ScrollViewPosition(GameObject gb);
