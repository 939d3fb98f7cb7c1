/// <summary>
/// 提示点击窗口: the window a guide step's condition points at (its int param 1).
/// </summary>
public enum 提示点击窗口
{
    附魔 = 1,
}
