/*
 * Holds a 2D point as two EvalueFloat fields, so x and y are each stored and read through
 * EvalueFloat's m_value property.
 */
using UnityEngine;

public struct EvalueVector2
{
    EvalueFloat _m_x;
    EvalueFloat _m_Y;

    public EvalueVector2(float _x, float _y)
    {
        // Both fields are created before assignment because a struct constructor must assign every
        // field before using its members.
        this._m_x = new EvalueFloat();
        this._m_Y = new EvalueFloat();
        this._m_x.m_value = _x;
        this._m_Y.m_value = _y;
    }
    public float x
    {
        get
        {
            return this._m_x.m_value;
        }
        set
        {
            this._m_x.m_value = value;
        }
    }
    public float y
    {
        get
        {
            return this._m_Y.m_value;
        }
        set
        {
            this._m_Y.m_value = value;
        }
    }
}
