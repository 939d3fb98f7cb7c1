using UnityEngine;

/// <summary>
/// Layout numbers a scroll view's root carries for the window that builds it: the gap between
/// items and the width of one item.
/// </summary>
public class TortaDorScrollViewSpacer : MonoBehaviour
{
    public float itemSpacer = 0f;
    public float itemWidth = 0f;
}
