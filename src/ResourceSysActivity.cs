using zenrelin;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;


public class ResourceSysActivity
{


	/// <summary>
	/// Static shortcuts that read the whole activity list table, or one entry by key, from
	/// ResourceSys.Instance.
	/// </summary>
	public static IExtensible GetEntry(object key)
	{
		return ResourceSys.Instance.GetEntry<ResActivityList>(key);
	}
	
	public static Dictionary<object,IExtensible> GetTable()
	{
		return ResourceSys.Instance.GetTable<ResActivityList>();
	}
}
