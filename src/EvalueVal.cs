/*
 * Keeps int, float and long values in encoded form in memory and decodes them on each read. Each
 * struct stores only the encoded number and picks the scheme at every access from
 * EValue.m_useNewEncrypt: XGame2DLL conversions when it is set, otherwise EValue byte routines
 * over BitConverter bytes. The two list classes hold a list of encoded structs plus a plain list
 * that EValue.GetDeLs fills whenever m_value is read.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Evalue 类型的List
/// </summary>
[System.Serializable]
public class EvalueListInt
{
	public EvalueListInt()
	{
		
	}
	public EvalueListInt(List<int> value)
	{
		// Passes the plain list to EValue.InitEnLs, which receives the encoded list by ref.
		EValue.InitEnLs(value, ref _m_value);
	}
	[SerializeField]
	List<EvalueInit> _m_value = new List<EvalueInit>();
	/// <summary>
	/// Output buffer for the getter; edits made to the returned list do not reach _m_value until
	/// the list is assigned back through the setter.
	/// </summary>
	[SerializeField]
	List<int> _m_value_int = new List<int>();
	
	
	public List<int> m_value
	{
		set { EValue.InitEnLs(value, ref _m_value); }
		get
		{
			EValue.GetDeLs(_m_value, ref _m_value_int);
			return _m_value_int;
		}
	}
}
/// <summary>
/// Evalue 类型的List
/// </summary>
[System.Serializable]
public class EvalueListFloat
{
	public EvalueListFloat()
	{

	}
	public EvalueListFloat(List<float> value)
	{
		EValue.InitEnLs(value, ref _m_value);
	}
	[SerializeField]
	List<EvalueFloat> _m_value = new List<EvalueFloat>();
	[SerializeField]
	List<float> _m_value_float = new List<float>();
	
	
	public List<float> m_value
	{
		set { EValue.InitEnLs(value, ref _m_value); }
		get
		{
			EValue.GetDeLs(_m_value, ref _m_value_float);
			return _m_value_float;
		}
	}
}

/// <summary>
/// Evalue 类型的加密整数变量
/// </summary>
[System.Serializable]
public struct EvalueInit 
{
	public EvalueInit(int value)
	{
		// The scheme is chosen per call, so if m_useNewEncrypt changes between a write and a read,
		// the value is decoded by the other scheme.
		if (EValue.m_useNewEncrypt)
		{
			_m_value = XGame2DLL.EncryToInt32(value);

		}
		else
		{
			// Old path: the 4 bytes from GetBytes are encoded, and the first 4 bytes of the
			// result, read at offset 0, become the stored int.
			_m_value = System.BitConverter.ToInt32(EValue.EncryptIntDES(System.BitConverter.GetBytes(value)),0);
		}
	}
	
	/// <summary>
	/// Holds only the encoded number; a default struct has 0 here, and reading it returns whatever
	/// the active decoder gives for 0.
	/// </summary>
	int _m_value;
	
	public int m_value 
	{ 
		set 
		{
			if (EValue.m_useNewEncrypt)
			{
				_m_value = XGame2DLL.EncryToInt32(value);

			}
			else
			{
				_m_value = System.BitConverter.ToInt32(EValue.EncryptIntDES(System.BitConverter.GetBytes(value)), 0);
			}
		}
		get
		{

			if (EValue.m_useNewEncrypt)
			{
				return XGame2DLL.DecryToInt32(_m_value);

			}
			else
			{
				// The second argument is a 4-byte buffer matching the int size; the long variant
				// passes 8.
				return System.BitConverter.ToInt32(EValue.DecryptIntDES(System.BitConverter.GetBytes(_m_value), new byte[4]), 0);
			}
		}
	}
}
/// <summary>
/// Evalue 类型的加密浮点数变量
/// </summary>
[System.Serializable]
public struct EvalueFloat
{
	public EvalueFloat(float value)
	{
		if (EValue.m_useNewEncrypt)
		{
			_m_value = XGame2DLL.EncryToFloat(value);

		}
		else
		{
			// Floats go through EncryptDES and DecryptDES rather than the Int routines, with no
			// buffer argument on decode.
			_m_value = System.BitConverter.ToSingle(EValue.EncryptDES(System.BitConverter.GetBytes(value)),0);
		}
	}
	
	float _m_value;
	
	public float m_value 
	{ 
		set 
		{
			if (EValue.m_useNewEncrypt)
			{
				_m_value = XGame2DLL.EncryToFloat(value);

			}
			else
			{
				_m_value = System.BitConverter.ToSingle(EValue.EncryptDES(System.BitConverter.GetBytes(value)), 0);
			}
		}
		get
		{

			if (EValue.m_useNewEncrypt)
			{
				return XGame2DLL.DecryToFloat(_m_value);

			}
			else
			{
				return System.BitConverter.ToSingle(EValue.DecryptDES(System.BitConverter.GetBytes(_m_value)), 0);
			}
		}
	}
}
/// <summary>
/// Evalue 类型的加密长整数变量
/// </summary>
[System.Serializable]
public struct EvalueLone
{
	public EvalueLone(long value)
	{
		if (EValue.m_useNewEncrypt)
		{
			_m_value = XGame2DLL.EncryToLong(value);

		}
		else
		{
			// Same as the int path but over the 8 bytes of a long, read back with ToInt64.
			_m_value = System.BitConverter.ToInt64(EValue.EncryptIntDES(System.BitConverter.GetBytes(value)), 0);
		}
	}
	
	long _m_value;
	
	public long m_value 
	{ 
		set 
		{
			if (EValue.m_useNewEncrypt)
			{
				_m_value = XGame2DLL.EncryToLong(value);

			}
			else
			{
				_m_value = System.BitConverter.ToInt64(EValue.EncryptIntDES(System.BitConverter.GetBytes(value)), 0);
			}
		}
		get
		{

			if (EValue.m_useNewEncrypt)
			{
				return XGame2DLL.DecryToLong(_m_value);

			}
			else
			{
				return System.BitConverter.ToInt64(EValue.DecryptIntDES(System.BitConverter.GetBytes(_m_value), new byte[8]), 0);
			}
		}
	}
}
