using System.Collections.Generic;

/// <summary>
/// Scrambles values kept in memory (the Evalue* wrappers) so they cannot be found by their plain
/// value. Two schemes exist: XGame2DLL's per-type scrambling (m_useNewEncrypt) and the byte
/// scrambling here. The byte scrambling XORs each byte with a fixed key, so encrypting twice
/// gives the original back and the byte count never changes.
/// </summary>
public static class EValue
{
    /// <summary>Whether the wrappers use XGame2DLL instead of the byte scrambling.</summary>
    public static bool m_useNewEncrypt = true;

    private static readonly byte[] s_key = { 0x5A, 0xC3, 0x1E, 0x97, 0x6B, 0x2D, 0xF0, 0x48 };

    /// <summary>The bytes XORed with the key; applying it again restores them.</summary>
    public static byte[] EncryptDES(byte[] data)
    {
        byte[] result = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            result[i] = (byte)(data[i] ^ s_key[i % s_key.Length]);
        }
        return result;
    }

    public static byte[] DecryptDES(byte[] data)
    {
        return EncryptDES(data);
    }

    /// <summary>The bytes of an integer XORed with the key, in reverse key order.</summary>
    public static byte[] EncryptIntDES(byte[] data)
    {
        byte[] result = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            result[i] = (byte)(data[i] ^ s_key[s_key.Length - 1 - (i % s_key.Length)]);
        }
        return result;
    }

    /// <summary>Undoes EncryptIntDES into output (which must be as long as data) and returns it.</summary>
    public static byte[] DecryptIntDES(byte[] data, byte[] output)
    {
        byte[] plain = EncryptIntDES(data);
        System.Array.Copy(plain, output, System.Math.Min(plain.Length, output.Length));
        return output;
    }

    public static void InitEnLs(List<int> value, ref List<EvalueInit> encrypted)
    {
        if (encrypted == null)
        {
            encrypted = new List<EvalueInit>();
        }
        encrypted.Clear();
        if (value == null)
        {
            return;
        }
        for (int i = 0; i < value.Count; i++)
        {
            encrypted.Add(new EvalueInit(value[i]));
        }
    }

    public static void InitEnLs(List<float> value, ref List<EvalueFloat> encrypted)
    {
        if (encrypted == null)
        {
            encrypted = new List<EvalueFloat>();
        }
        encrypted.Clear();
        if (value == null)
        {
            return;
        }
        for (int i = 0; i < value.Count; i++)
        {
            encrypted.Add(new EvalueFloat(value[i]));
        }
    }

    public static void GetDeLs(List<EvalueInit> encrypted, ref List<int> plain)
    {
        if (plain == null)
        {
            plain = new List<int>();
        }
        plain.Clear();
        if (encrypted == null)
        {
            return;
        }
        for (int i = 0; i < encrypted.Count; i++)
        {
            plain.Add(encrypted[i].m_value);
        }
    }

    public static void GetDeLs(List<EvalueFloat> encrypted, ref List<float> plain)
    {
        if (plain == null)
        {
            plain = new List<float>();
        }
        plain.Clear();
        if (encrypted == null)
        {
            return;
        }
        for (int i = 0; i < encrypted.Count; i++)
        {
            plain.Add(encrypted[i].m_value);
        }
    }
}
