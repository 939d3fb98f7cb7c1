/// <summary> Task item ids. </summary>
public enum EnumTaskItem
{
    ETI_YeGuanXingXiang = 1,
    ETI_ShenMiHeiXiaBaoXiang = 2,
    ETI_ShenMiYaoJi = 3,
    ETI_WuZhuMiYu = 4
}
