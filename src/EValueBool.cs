/*
 * Stores a bool as one scrambled byte instead of a plain flag. EValue.m_useNewEncrypt picks the
 * scheme: the XGame2DLL byte helpers, or EValue's DES routine applied to a short with only the
 * first result byte kept.
 */
using UnityEngine;
using System;

public struct EvalueBool
{
    private byte _m_value;
    public EvalueBool(bool value)
    {
        if (EValue.m_useNewEncrypt)
        {
            // True and false map to two fixed byte markers; reading compares the decoded byte with
            // the true marker, so any other byte reads as false.
            this._m_value = XGame2DLL.EncryToBoolean(value ? (byte)99 : (byte)37);
        }
        else
        {
            byte[] temp = EValue.EncryptDES(BitConverter.GetBytes(value ? (short)99 : (short)37));
            this._m_value = temp[0];
        }
    }
    public bool m_value
    {
        get
        {
            if (EValue.m_useNewEncrypt)
            {
                return XGame2DLL.DecryToBoolean(this._m_value) == 99;
            }
            return EValue.EncryptDES(BitConverter.GetBytes((short)this._m_value))[0] == 99;
        }
        set
        {
            if (EValue.m_useNewEncrypt)
            {
                this._m_value = XGame2DLL.EncryToBoolean(value ? (byte)99 : (byte)37);
            }
            else
            {
                byte[] temp = EValue.EncryptDES(BitConverter.GetBytes(value ? (short)99 : (short)37));
                this._m_value = temp[0];
            }
        }
    }
}
