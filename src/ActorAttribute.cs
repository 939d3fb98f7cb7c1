/*
 * Wraps a native actor-attribute object from the XGame2 library, which is identified by an
 * unsigned slot id, and offers typed get and set calls keyed by an attribute type and an attribute
 * slot. Every accessor first calls _EnsureHavingNativeObject, so the native object is created on
 * first use, even by a read. A slot id of 0 means there is no native object: setters then do
 * nothing and getters return 0. The finalizer hands the slot back to the library, and
 * ReleaseNativeObject resets the field to 0 so that a later call does not release the same slot
 * again.
 */
using System;
using System.Runtime.InteropServices;

public class ActorAttribute
{
    /// <summary>
    /// Runs on the garbage collector's finalizer thread and returns the wrapper's native slot to
    /// the library.
    /// </summary>
    ~ActorAttribute()
    {
        ReleaseNativeObject();
    }

    /// <summary>
    /// Subclasses can call this to release the slot early; the next accessor call after it creates
    /// a fresh native object.
    /// </summary>
    protected void ReleaseNativeObject()
    {
        // The field is unsigned, so this test is the same as a nonzero check, and 0 is the marker
        // for holding no slot.
        if (m_nNativeSlot > 0)
        {
            ReleaseActorAttribute(m_nNativeSlot);
            m_nNativeSlot = 0;
        }
    }

    /// <summary>
    /// Returns true at once when a slot is already held; otherwise it asks the library for one. A
    /// returned 0 is stored and reported as failure, so the next accessor call tries to create the
    /// object again.
    /// </summary>
    protected bool _EnsureHavingNativeObject()
    {
        if (m_nNativeSlot > 0)
        {
            return true;
        }

        // Whatever id the library returns becomes the slot id passed to every later native call.
        m_nNativeSlot = CreateActorAttribute();
        return (m_nNativeSlot != 0);
    }

    protected void SetIntAttribute(int iAttrType, int iAttrSlot, int iValue)
    {
        if (!_EnsureHavingNativeObject())
        {
            return;
        }

        SetActorIntAttribute(m_nNativeSlot, iAttrType, iAttrSlot, iValue);
    }

    protected int GetIntAttribute(int iAttrType, int iAttrSlot)
    {
        // Starting at 0 makes 0 the result whenever no native object can be created; the other
        // getters follow the same pattern.
        int nValue = 0;
        if (_EnsureHavingNativeObject())
        {
            // The value comes back through the out parameter and is returned as is.
            GetActorIntAttribute(m_nNativeSlot, iAttrType, iAttrSlot, out nValue);
        }

        return nValue;
    }

    protected void SetUIntAttribute(int iAttrType, int iAttrSlot, UInt32 iValue)
    {
        if (!_EnsureHavingNativeObject())
        {
            return;
        }

        SetActorUIntAttribute(m_nNativeSlot, iAttrType, iAttrSlot, iValue);
    }

    protected UInt32 GetUIntAttribute(int iAttrType, int iAttrSlot)
    {
        UInt32 nValue = 0;
        if (_EnsureHavingNativeObject())
        {
            GetActorUIntAttribute(m_nNativeSlot, iAttrType, iAttrSlot, out nValue);
        }

        return nValue;
    }

    /// <summary>
    /// This setter and GetLongAttribute are public, unlike the other typed accessors, so code
    /// outside subclasses can use the signed 64-bit pair.
    /// </summary>
    public void SetLongAttribute(int iAttrType, int iAttrSlot, Int64 iValue)
    {
        if (!_EnsureHavingNativeObject())
        {
            return;
        }

        SetActorLongAttribute(m_nNativeSlot, iAttrType, iAttrSlot, iValue);
    }

    public Int64 GetLongAttribute(int iAttrType, int iAttrSlot)
    {
        Int64 nValue = 0;
        if (_EnsureHavingNativeObject())
        {
            GetActorLongAttribute(m_nNativeSlot, iAttrType, iAttrSlot, out nValue);
        }

        return nValue;
    }

    protected void SetULongAttribute(int iAttrType, int iAttrSlot, UInt64 iValue)
    {
        if (!_EnsureHavingNativeObject())
        {
            return;
        }

        SetActorULongAttribute(m_nNativeSlot, iAttrType, iAttrSlot, iValue);
    }

    protected UInt64 GetULongAttribute(int iAttrType, int iAttrSlot)
    {
        UInt64 nValue = 0;
        if (_EnsureHavingNativeObject())
        {
            GetActorULongAttribute(m_nNativeSlot, iAttrType, iAttrSlot, out nValue);
        }

        return nValue;
    }

    protected void SetFloatAttribute(int iAttrType, int iAttrSlot, float iValue)
    {
        if (!_EnsureHavingNativeObject())
        {
            return;
        }

        SetActorFloatAttribute(m_nNativeSlot, iAttrType, iAttrSlot, iValue);
    }

    protected float GetFloatAttribute(int iAttrType, int iAttrSlot)
    {
        float nValue = 0;
        if (_EnsureHavingNativeObject())
        {
            GetActorFloatAttribute(m_nNativeSlot, iAttrType, iAttrSlot, out nValue);
        }

        return nValue;
    }

    protected void SetDoubleAttribute(int iAttrType, int iAttrSlot, double iValue)
    {
        if (!_EnsureHavingNativeObject())
        {
            return;
        }

        SetActorDoubleAttribute(m_nNativeSlot, iAttrType, iAttrSlot, iValue);
    }

    protected double GetDoubleAttribute(int iAttrType, int iAttrSlot)
    {
        double nValue = 0;
        if (_EnsureHavingNativeObject())
        {
            GetActorDoubleAttribute(m_nNativeSlot, iAttrType, iAttrSlot, out nValue);
        }

        return nValue;
    }

    // P/Invoke实现引擎层的方法
    [DllImport("XGame2")]
    private static extern UInt32 CreateActorAttribute();
    [DllImport("XGame2")]
    private static extern void ReleaseActorAttribute(UInt32 nSlotID);
    [DllImport("XGame2")]
    private static extern void ReleaseAllActorAttributes();

    /// <summary>
    /// Each native setter and getter takes the slot id from CreateActorAttribute plus the attribute
    /// type and attribute slot; the getters write their value through an out parameter.
    /// </summary>
    [DllImport("XGame2")]
    private static extern bool SetActorIntAttribute(UInt32 nSlot, int nAttributeType, int nAttributeSlot, int nValue);
    [DllImport("XGame2")]
    private static extern bool GetActorIntAttribute(UInt32 nSlotID, int nAttributeType, int nAttributeSlot, out int pValue);

    [DllImport("XGame2")]
    private static extern bool SetActorUIntAttribute(UInt32 nSlot, int nAttributeType, int nAttributeSlot, UInt32 nValue);
    [DllImport("XGame2")]
    private static extern bool GetActorUIntAttribute(UInt32 nSlotID, int nAttributeType, int nAttributeSlot, out UInt32 pValue);

    [DllImport("XGame2")]
    private static extern bool SetActorLongAttribute(UInt32 nSlot, int nAttributeType, int nAttributeSlot, Int64 nValue);
    [DllImport("XGame2")]
    private static extern bool GetActorLongAttribute(UInt32 nSlotID, int nAttributeType, int nAttributeSlot, out Int64 pValue);

    [DllImport("XGame2")]
    private static extern bool SetActorULongAttribute(UInt32 nSlot, int nAttributeType, int nAttributeSlot, UInt64 nValue);
    [DllImport("XGame2")]
    public static extern bool GetActorULongAttribute(UInt32 nSlotID, int nAttributeType, int nAttributeSlot, out UInt64 pValue);

    [DllImport("XGame2")]
    private static extern bool SetActorFloatAttribute(UInt32 nSlot, int nAttributeType, int nAttributeSlot, float nValue);
    [DllImport("XGame2")]
    private static extern bool GetActorFloatAttribute(UInt32 nSlotID, int nAttributeType, int nAttributeSlot, out float pValue);

    [DllImport("XGame2")]
    private static extern bool SetActorDoubleAttribute(UInt32 nSlot, int nAttributeType, int nAttributeSlot, double nValue);
    [DllImport("XGame2")]
    private static extern bool GetActorDoubleAttribute(UInt32 nSlotID, int nAttributeType, int nAttributeSlot, out double pValue);

    /// <summary>
    /// Stays 0 until an accessor succeeds in creating the native object; every accessor and the
    /// finalizer share this one field.
    /// </summary>
    private UInt32 m_nNativeSlot = 0;
}
