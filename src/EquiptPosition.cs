/// <summary> Item type of an equipment position. </summary>
public enum EquiptPosition
{
    EP_Fenmo = 1
}
