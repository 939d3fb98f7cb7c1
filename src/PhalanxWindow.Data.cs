/*
 * Holds the UI handles and cached state the phalanx window's logic shares: slot, button, label and
 * effect transforms found once at creation, the scroll view with its row templates, and the line
 * prefab.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;
public partial class PhalanxWindow : TopBarRoot
{
	private Dictionary<int, int> m_attrTextMap;
	private TortaDorScollView m_scrollView;
	private List<CScrollConstruct> m_scrollViewCS;
	private Transform m_scrollViewRootNode;
	private Transform m_upgradeBtn;
	private Transform m_upgradeBtn1;
	private Transform m_upgradeLabel;
	private Transform m_costNum;
	private Transform m_phalanxName;
	private Transform m_levelNum;
	private Transform m_level;
	private Transform m_combatValue;
	private Transform m_moneyNum;
	private Transform m_manzuoFX;
	private Transform m_shengjiFX;
	private Transform[] m_itemTrans;
	/// <summary>
	/// Static cursor into the attribute list, shared by every instance and reset to 0 after each
	/// attribute pass.
	/// </summary>
	private static int m_attrIndex;
	private PhalanxAttribute m_cachedPa = new PhalanxAttribute();
	private Vector2 m_attrScale = new Vector2(332f, 5f);
	private GameObject m_lineGB;
}
