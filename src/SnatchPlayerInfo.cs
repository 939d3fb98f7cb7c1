/*
 * Plain data holder with only public fields and no logic, so callers set and read each field
 * directly.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

/// <summary>
/// 掠夺信息
/// </summary>
public class SnatchPlayerInfo  {	
	public SnatchRecord  record;
	public DetailInfo detailInfo;
	public Opponent basicInfo;
	public bool  isPlayer;	
	public List<int> items;
	
}
