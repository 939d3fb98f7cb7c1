/*
 * Wraps a symmetric cipher in CBC mode with zero padding to frame network packets: Encrypte
 * encrypts a payload and prefixes its plain length in network byte order, and Decrypte reads that
 * prefix, decrypts the rest and trims the padding. The constructor sets up AES, then an IV and key
 * from hex text; InitDes creates a new DES instance and changes blockSize, so setIV and setKey
 * must be called again after it.
 */
using System.Security.Cryptography;
using System.Net;
using System;
using UnityEngine;

public class NetCrypte
{
	public NetCrypte()
	{
		InitAes();
		setIV("00000000000000000000000000000000");
		setKey("00000000000000000000000000000000");
		
	}
	
	public void InitAes()
	{
		cryto = new System.Security.Cryptography.RijndaelManaged();
		cryto.Padding = PaddingMode.Zeros;
		cryto.BlockSize = 128;
		cryto.Mode = CipherMode.CBC;
		
		this.blockSize = 128;
	}
	
	public void InitDes()
	{
		cryto = new System.Security.Cryptography.DESCryptoServiceProvider();
		cryto.Padding = PaddingMode.Zeros;
		cryto.BlockSize = 64;
		cryto.Mode = CipherMode.CBC; 
		
		this.blockSize = 64;
	}
	
	/// <summary>
	/// Two hex digits per byte, e.g. "0A1F" gives {0x0A, 0x1F}; odd-length input throws on the last
	/// Substring.
	/// </summary>
	public static byte[] ParseHexString(string hexString)
	{
		byte[] value = new byte[(int)System.Math.Ceiling(hexString.Length/2.0)];
		
		for (int i = 0; i < value.Length; i++)
		{
			string byteMe = hexString.Substring(i*2,2);
			value[i] = byte.Parse(byteMe,System.Globalization.NumberStyles.AllowHexSpecifier);
		}
		return value;
	}
	
	public void setIV(string hexString)
	{
		if( cryto == null ) 
			return;
		
		// Takes blockSize/4 hex digits: 32 for AES giving 16 bytes, 16 for DES giving 8; shorter
		// input throws.
		var value = hexString.Substring(0, blockSize/4);
		iv = ParseHexString(value);
		cryto.IV = iv;
	}
	public void setKey(string hexString)
	{
		if( cryto == null ) 
			return;
		
		var value = hexString.Substring(0, blockSize/4);
		key = ParseHexString(value);
		cryto.Key = key;
	}
	
	public byte[] Encrypte( byte[] inData )
	{
		// With isCrypte off, data passes through without a length header, so both ends must agree
		// on the flag.
		if(! isCrypte )
			return inData;
		
		byte[] data = cryto.CreateEncryptor().TransformFinalBlock(inData,0,inData.Length);

		// The header holds the unpadded length, e.g. 20 bytes encrypt to 32 and go out as 34 with
		// pkgLen 2.
		byte[] sendData = new byte[ data.Length+ pkgLen ];
		
		switch (pkgLen)
		{
			case 2:
				BitConverter.GetBytes(IPAddress.HostToNetworkOrder( (short)inData.Length )).CopyTo(sendData, 0);
				break;
			case 4:
				BitConverter.GetBytes(IPAddress.HostToNetworkOrder(inData.Length)).CopyTo(sendData, 0);
				break;
				
			default:
				
				break;
		}

		
		data.CopyTo(sendData, pkgLen);

		return sendData;
		
	}

	public byte[] Decrypte(byte[] inData)
	{
		if(!isCrypte)
			return inData;
		
		uint l = 0;
		
		switch(pkgLen)
		{
		case 2:
			if(inData.Length<2)
			{
				UnityEngine.Debug.LogError("indata len less then 2."+inData.Length);
			}
			// The ushort cast keeps lengths above 32767 positive after the byte swap.
			l = (ushort)IPAddress.NetworkToHostOrder((short)BitConverter.ToUInt16(inData,0));
			break;
		case 4:
			l = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(inData, 0));
			break;
		}
		
		var decryp = cryto.CreateDecryptor(key, iv);
		
		var retData = new byte[l];
		
		// Copies only l bytes, dropping the zero padding; for pkgLen other than 2 or 4, l stays 0
		// and the result is empty.
		Array.Copy(decryp.TransformFinalBlock(inData,pkgLen,inData.Length-pkgLen), retData, l);

		return  retData;
		
	}
	
	System.Security.Cryptography.SymmetricAlgorithm cryto;
	byte[] iv;
	byte[] key;
	
	public bool isCrypte = true;
	
	public int pkgLen = 2;
	
	public int blockSize = 128;
}
