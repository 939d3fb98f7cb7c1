/// <summary>
/// Converts the map, zenrelin and tortador position types to UnityEngine.Vector3 and back by
/// copying x, y and z. Transforms also yield a direction. Vector2Util ranks 2D sizes by the product
/// of their components.
/// </summary>
public static class Vector3Util{
    public static UnityEngine.Vector3 Vector3(this tools.MapData.ReqVector3 v){
        return new UnityEngine.Vector3(v.x,v.y,v.z);
    }

    public static UnityEngine.Vector3 Vector3(this zenrelin.ResVector3 v) {
        return new UnityEngine.Vector3(v.x, v.y, v.z);
    }

    public static UnityEngine.Vector3 Vector3(this tortador.Possition v){
        return new UnityEngine.Vector3(v.x,v.y,v.z);
    }

    /// <summary>
    /// Same result as the Vector3 overload for Possition.
    /// </summary>
    public static UnityEngine.Vector3 Position(this tortador.Possition v){
        return new UnityEngine.Vector3(v.x,v.y,v.z);
    }

    public static UnityEngine.Vector3 Vector3(this tortador.Position v){
        return new UnityEngine.Vector3(v.x,v.y,v.z);
    }

    public static tortador.Possition PVPPosition(this UnityEngine.Transform trans)
    {
        // dir comes from the transform's Euler angles through RealTimePVPSys.Instance.m_move. The
        // Vector3 overload below leaves dir at its default.
        return new tortador.Possition() { x = trans.position.x, y = trans.position.y, z = trans.position.z,
        dir = RealTimePVPSys.Instance.m_move.GetDirectionByEuler(trans.eulerAngles)
        };
    }

    public static tortador.Possition PVPPosition(this UnityEngine.Vector3 vec) {
        return new tortador.Possition() {
            x = vec.x, y = vec.y, z = vec.z
        };
    }

    public static tortador.Position PVP2Position(this UnityEngine.Vector3 vec) {
        return new tortador.Position() {
            x = vec.x, y = vec.y, z = vec.z
        };
    }
    // 误差判断
    public static bool EqualsLa(this UnityEngine.Vector3 v1, UnityEngine.Vector3 v2, float deviation = 0.15f)
    {
        // Only x and z are compared, so height is ignored. With the default 0.15, (0,5,0) equals
        // (0.1,-3,0.15).
        return  System.Math.Abs(v1.x - v2.x) <= deviation && System.Math.Abs(v1.z - v2.z) <= deviation;
    }
}

public static class Vector2Util
{
    public static UnityEngine.Vector2 MaxBound(this UnityEngine.Vector2 v1, UnityEngine.Vector2 v2)
    {
        // On a tie v2 wins. Negative components can still score high: (-2,-3) gives 6 and beats
        // (2,2) at 4.
        return v1.Bound() > v2.Bound() ? v1 : v2;
    }

    public static float Bound(this UnityEngine.Vector2 v)
    {
        return v.x * v.y;
    }

    public static bool MaxBound(this UnityEngine.Vector2 v1, UnityEngine.Vector2 v2,ref UnityEngine.Vector2 maxVec)
    {
        // Returns true only when v1's product is strictly larger, and maxVec always receives the
        // winner.
        if (v1.Bound() > v2.Bound()) { maxVec = v1; return true; }
        else { maxVec = v2; return false; }
    }
}
