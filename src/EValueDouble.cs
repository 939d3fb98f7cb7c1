/*
 * Keeps a double only in transformed form, so the field never holds the plain number. Writes go
 * through XGame2DLL or EValue.EncryptDES on the value's 8 bytes, depending on
 * EValue.m_useNewEncrypt, and reads apply the matching decrypt.
 */
using UnityEngine;
using System;

public struct EvalueDouble
{
    private double _m_value;
    public EvalueDouble(double value)
    {
        if (EValue.m_useNewEncrypt)
        {
            this._m_value = XGame2DLL.EncryToDouble(value);
        }
        else
        {
            this._m_value = BitConverter.ToDouble(EValue.EncryptDES(BitConverter.GetBytes(value)), 0);
        }
    }
    public double m_value
    {
        get
        {
            if (EValue.m_useNewEncrypt)
            {
                return XGame2DLL.DecryToDouble(this._m_value);
            }
            // The scheme is chosen by the flag at read time; it is not stored with the value.
            return BitConverter.ToDouble(EValue.DecryptDES(BitConverter.GetBytes(this._m_value)), 0);
        }
        set
        {
            if (EValue.m_useNewEncrypt)
            {
                this._m_value = XGame2DLL.EncryToDouble(value);
            }
            else
            {
                this._m_value = BitConverter.ToDouble(EValue.EncryptDES(BitConverter.GetBytes(value)), 0);
            }
        }
    }
}
