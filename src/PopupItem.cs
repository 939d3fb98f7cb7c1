/*
 * Plain holder for two untyped values and a window enum.
 */
using UnityEngine;

public class PopupItem
{
    public object p1 = 0;

    public object p2 = 0;

    public TortaDorWindowEnum m_WindowEnum;
    // 记录界面枚举
}
