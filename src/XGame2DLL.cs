/*
 * Scrambles values per type so memory holds other bits than the plain value: bytes are XORed with
 * a key, 32- and 64-bit integers are XORed and then rotated, and floats and doubles reuse the
 * integer path on their raw bits. Each Decry* method undoes its Encry* partner, so a value must be
 * read back with the matching pair.
 */
using System;

/// <summary>
/// Per-type scrambling of values kept in memory (the Evalue* wrappers' new scheme): each value's
/// bits are XORed with a key of its size and rotated; Decry* undoes Encry*.
/// </summary>
public static class XGame2DLL
{
    private const uint Key32 = 0x6D2B79F5u;
    private const ulong Key64 = 0x9E3779B97F4A7C15ul;
    private const byte Key8 = 0xA7;

    public static byte EncryToBoolean(byte value)
    {
        return (byte)(value ^ Key8);
    }

    public static byte DecryToBoolean(byte value)
    {
        return (byte)(value ^ Key8);
    }

    public static int EncryToInt32(int value)
    {
        uint v = (uint)value ^ Key32;
        // Rotating left by 7 moves the top 7 bits to the bottom, so bit 31 lands at bit 6;
        // DecryToInt32 must therefore rotate right before it XORs.
        return (int)((v << 7) | (v >> 25));
    }

    public static int DecryToInt32(int value)
    {
        uint v = (uint)value;
        v = (v >> 7) | (v << 25);
        return (int)(v ^ Key32);
    }

    public static long EncryToLong(long value)
    {
        ulong v = (ulong)value ^ Key64;
        return (long)((v << 13) | (v >> 51));
    }

    public static long DecryToLong(long value)
    {
        ulong v = (ulong)value;
        v = (v >> 13) | (v << 51);
        return (long)(v ^ Key64);
    }

    public static float EncryToFloat(float value)
    {
        // Works on the raw bits, so a scrambled float can be NaN and means something only to
        // DecryToFloat.
        return BitConverter.Int32BitsToSingle(EncryToInt32(BitConverter.SingleToInt32Bits(value)));
    }

    public static float DecryToFloat(float value)
    {
        return BitConverter.Int32BitsToSingle(DecryToInt32(BitConverter.SingleToInt32Bits(value)));
    }

    public static double EncryToDouble(double value)
    {
        return BitConverter.Int64BitsToDouble(EncryToLong(BitConverter.DoubleToInt64Bits(value)));
    }

    public static double DecryToDouble(double value)
    {
        return BitConverter.Int64BitsToDouble(DecryToLong(BitConverter.DoubleToInt64Bits(value)));
    }
}
