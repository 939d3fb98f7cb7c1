/*
 * Shows a long list of NGUI items through its own draggable camera and builds only the items near
 * the view, taking finished ones back into a pool for each template. Setup (the constructor or
 * CreateFourceFirstAdaptSCR) copies each template's prefab, size, show callback and side number
 * into parallel lists indexed by template number. It then finds the window root, builds the
 * clipped camera over the root's BoxCollider, and matches the camera's depth and layer to the
 * window. InitVisibleView turns a list of (template, count) entries into positioned ItemStructs
 * keyed 0..n-1 and binds the ones in range. The class is not a MonoBehaviour, so its owner must
 * call LateUpdate every frame. LateUpdate recomputes the visible key range once the camera has
 * moved far enough, and RefreshVisibleItems moves transforms between the spare and in-use pools.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Called once for each transform that is bound to a list entry; itemSort is the entry's zero-based
/// ordinal among entries of the same template.
/// </summary>
public delegate void ItemShowCallBack(Transform itemTrans, int itemType, int itemSort);

public class TortadorMultiplyLimitScrollView
{
	/// <summary>
	/// One laid-out list entry; m_trans is non-null only while a pooled transform is bound to it.
	/// </summary>
	public class ItemStruct
	{
		public ItemShowCallBack m_showFunc;

		public int m_itemType;

		public Transform m_trans;

		public Vector3 m_itemPos = Vector3.zero;

		public int m_itemSort;

		/// <summary>
		/// Item extent on the y axis, with x as the lower edge and y as the upper edge: the centre
		/// y plus or minus half the template height.
		/// </summary>
		public Vector2 m_yLimit = Vector2.zero;

		public Vector2 m_xLimit = Vector2.zero;
	}

	/// <summary>
	/// The node that owns the list; it supplies the BoxCollider that defines the viewport and it
	/// parents both the camera and the item parent.
	/// </summary>
	private Transform m_rootTrans;

	public Transform m_barTrans;

	public ScrollViewDirection m_direction;

	private Transform m_windowRootTrans;

	/// <summary>
	/// Transform of the instantiated camera object; its localPosition is read as the current scroll
	/// position.
	/// </summary>
	private Transform m_draggableGBTrans;

	private UIDraggableCamera m_draggableCamera;

	private Camera m_camera;

	private UICamera m_uicamera;

	/// <summary>
	/// When non-empty, each newly bound item is also passed to this Lua function after the C#
	/// callback.
	/// </summary>
	private string m_luaShowFunCB = "";

	/// <summary>
	/// Number of templates; Clear walks pool keys 0..count-1, so after Destory sets it to 0, Clear
	/// no longer touches the pools.
	/// </summary>
	private int m_hasUsedTransListHashCount;

	/// <summary>
	/// Size of the root BoxCollider in local units, which is the visible window used for the edge
	/// tests in RefreshCameraPosition.
	/// </summary>
	private Vector2 m_rootBoxSize;

	private Rect m_dragBox;

	/// <summary>
	/// Normalized viewport rect computed once in InitDraggableCamera; ResetCameraRect restores this
	/// value.
	/// </summary>
	private Rect m_cameraRect;

	public Transform m_itemParentTrans;

	public int m_layer;

	public bool m_needClearName;

	/// <summary>
	/// The lists from here to m_sideNumbersList are parallel and indexed by template number, which
	/// is CScrollGet.m_index.
	/// </summary>
	private List<GameObject> m_gbList = new List<GameObject>();

	private List<Vector2> m_scaleList = new List<Vector2>();

	private List<int> m_sideNumbersList = new List<int>();

	private List<ItemShowCallBack> m_itemShowFunList = new List<ItemShowCallBack>();

	private Vector3 m_cameraStartPos = Vector3.zero;

	private List<Vector3> m_itemStartPos = new List<Vector3>();

	public bool m_noClickWhileDrag = true;

	/// <summary>
	/// Spare transforms for each template, ready for reuse; the next field holds the transforms
	/// currently bound to entries. A transform is in exactly one of the two.
	/// </summary>
	private Dictionary<int, List<Transform>> m_canUseTransListHash = new Dictionary<int, List<Transform>>();

	private Dictionary<int, List<Transform>> m_hasUsedTransListHash = new Dictionary<int, List<Transform>>();

	private Dictionary<int, List<Transform>> dicTransList = new Dictionary<int, List<Transform>>();

	public bool m_hasShowd = true;

	private ScrollViewDirection m_pageScrollDir;

	private int m_listCount;

	private int m_scrollViewId = 1;

	private bool m_isResetCameraPosition;

	/// <summary>
	/// Holds the value last passed to SetLayerGetType.
	/// </summary>
	public int m_layerGetType = 2;

	/// <summary>
	/// Vector3.up marks that the camera has never been positioned; InitVisibleView checks it to
	/// decide whether to start at m_cameraStartPos.
	/// </summary>
	private Vector3 m_cameraLastPos = Vector3.up;

	private Dictionary<int, ItemStruct> m_itemStructDic = new Dictionary<int, ItemStruct>();

	/// <summary>
	/// Keys that currently have a transform bound; RefreshVisibleItems skips these when binding.
	/// </summary>
	private List<int> m_curShowItemList = new List<int>();

	/// <summary>
	/// The key range bound by the previous refresh; it tells RefreshVisibleItems which keys to
	/// release when the range shifts.
	/// </summary>
	private int m_lastSeeStartIndex;

	private int m_lastSeeEndIndex;

	/// <summary>
	/// Extra entries kept bound on each side of the visible ones.
	/// </summary>
	private int m_addedShowItemNum = 2;

	private int m_InBatchLayer;

	public TortadorMultiplyLimitScrollView()
	{
	}

	/// <summary>
	/// The setup order matters: the lists must be filled and m_scrollViewId assigned before
	/// InitDraggableCamera, because it reads m_scaleList, m_direction and the id. SetDepth must
	/// come last, because it needs m_camera and m_uicamera.
	/// </summary>
	public TortadorMultiplyLimitScrollView(Transform rootTrans, List<CScrollConstruct> scrollContructList, ScrollViewDirection direction = ScrollViewDirection.SVD_Vertical, int addShowNum = 2, Transform barTrans = null)
	{
		m_rootTrans = rootTrans;
		m_barTrans = barTrans;
		m_addedShowItemNum = addShowNum;
		m_gbList.Clear();
		m_scaleList.Clear();
		m_sideNumbersList.Clear();
		m_canUseTransListHash.Clear();
		m_hasUsedTransListHash.Clear();
		m_itemShowFunList.Clear();
		// Template i owns pool key i in both dictionaries.
		for (int i = 0; i < scrollContructList.Count; i++)
		{
			CScrollConstruct cScrollConstruct = scrollContructList[i];
			m_gbList.Add(cScrollConstruct.m_gb);
			m_scaleList.Add(cScrollConstruct.m_scale);
			m_itemShowFunList.Add(cScrollConstruct.m_itemShowFunc);
			m_sideNumbersList.Add(cScrollConstruct.m_sideNumbers);
			m_canUseTransListHash.Add(i, new List<Transform>());
			m_hasUsedTransListHash.Add(i, new List<Transform>());
		}
		m_hasUsedTransListHashCount = scrollContructList.Count;
		m_direction = direction;
		m_windowRootTrans = FindWindowTrans();
		// If no ancestor name contains "ui_window", this is the topmost ancestor. SetDepth later
		// reads WindowRoot from it without a null check.
		WindowRoot windowRoot = m_windowRootTrans.GetComponent<WindowRoot>();
		if (windowRoot != null)
		{
			// The post-increment gives each scroll view created under the same window a different
			// id, and InitDraggableCamera turns that id into a z offset.
			m_scrollViewId = windowRoot.m_scrollViewCnt++;
		}
		InitDraggableCamera();
		SetDepth();
	}

	/// <summary>
	/// Does the same setup as the constructor but keeps the default margin of 2 extra items on each
	/// side.
	/// </summary>
	public static TortadorMultiplyLimitScrollView CreateFourceFirstAdaptSCR(Transform rootTrans, List<CScrollConstruct> scrollContructList, ScrollViewDirection direction = ScrollViewDirection.SVD_Vertical, Transform barTrans = null,bool is_selfAdapt=false)
	{
		TortadorMultiplyLimitScrollView scrollView = new TortadorMultiplyLimitScrollView();
		scrollView.m_rootTrans = rootTrans;
		scrollView.m_barTrans = barTrans;
		scrollView.m_gbList.Clear();
		scrollView.m_scaleList.Clear();
		scrollView.m_sideNumbersList.Clear();
		scrollView.m_canUseTransListHash.Clear();
		scrollView.m_hasUsedTransListHash.Clear();
		scrollView.m_itemShowFunList.Clear();
		for (int i = 0; i < scrollContructList.Count; i++)
		{
			CScrollConstruct construct = scrollContructList[i];
			scrollView.m_gbList.Add(construct.m_gb);
			scrollView.m_scaleList.Add(construct.m_scale);
			scrollView.m_itemShowFunList.Add(construct.m_itemShowFunc);
			scrollView.m_sideNumbersList.Add(construct.m_sideNumbers);
			scrollView.m_canUseTransListHash.Add(i, new List<Transform>());
			scrollView.m_hasUsedTransListHash.Add(i, new List<Transform>());
		}
		scrollView.m_hasUsedTransListHashCount = scrollContructList.Count;
		scrollView.m_direction = direction;
		scrollView.m_windowRootTrans = scrollView.FindWindowTrans();
		WindowRoot windowRoot = scrollView.m_windowRootTrans.GetComponent<WindowRoot>();
		if (windowRoot != null)
		{
			scrollView.m_scrollViewId = windowRoot.m_scrollViewCnt++;
		}
		scrollView.InitDraggableCamera();
		scrollView.SetDepth();
		return scrollView;
	}

	/// <summary>
	/// Rebuilds the whole list from getList. An entry with m_count greater than 0 becomes one keyed
	/// item of template m_index.
	/// </summary>
	public void InitVisibleView(List<CScrollGet> getList, bool needRepositon = false)
	{
		dicTransList.Clear();
		// Returns every bound transform to the spare pools and disables the UICamera. It stays
		// disabled if the list is empty.
		Clear();
		if (needRepositon)
		{
			// Snaps the camera back to its start and points the spring at that spot, so the spring
			// does not pull the camera back to its old place.
			m_camera.transform.localPosition = m_cameraStartPos;
			SpringPosition spring = m_draggableCamera.GetComponent<SpringPosition>();
			if (spring != null)
			{
				spring.target = m_camera.transform.position;
			}
		}
		// An empty list sets m_listCount to 0, and that makes LateUpdate return at once.
		if (getList.Count <= 0)
		{
			m_itemStructDic.Clear();
			m_listCount = 0;
			m_isResetCameraPosition = false;
			return;
		}
		InitItemPosDic(getList);
		SetDragBox(getList);
		SetDepth();
		m_uicamera.enabled = true;
		m_draggableCamera.enabled = true;
		SetShadow();
		// Resetting the last range to 0..0 and emptying m_curShowItemList means every key in the
		// first computed range gets bound.
		m_lastSeeStartIndex = 0;
		m_lastSeeEndIndex = 0;
		m_curShowItemList.Clear();
		if (Vector3.up == m_cameraLastPos)
		{
			RefreshCameraPosition(m_cameraStartPos);
		}
		else if (needRepositon)
		{
			SpringPosition spring = m_draggableGBTrans.GetComponent<SpringPosition>();
			m_draggableCamera.CalculateConstrainOffset();
			if (spring != null && spring.enabled)
			{
				m_isResetCameraPosition = true;
				RefreshCameraPosition(m_cameraStartPos);
				return;
			}
			m_isResetCameraPosition = false;
			RefreshCameraPosition(m_cameraStartPos);
		}
		else
		{
			// Keeps the current scroll position, so rebuilding the list does not make the view
			// jump.
			RefreshCameraPosition(m_draggableGBTrans.localPosition);
		}
	}

	/// <summary>
	/// Entries with m_count of 0 or less produce no item, but each entry still sets keyIndex for
	/// the entry after it. The first placed item sits at its template's start position, and each
	/// later item is offset from the previous one by ComputeItemPos.
	/// </summary>
	private void InitItemPosDic(List<CScrollGet> getList)
	{
		m_itemStructDic.Clear();
		int itemKey = 0;
		int keyIndex = 0;
		bool hasPlacedFirst = false;
		Vector3 pos = Vector3.zero;
		Dictionary<int, int> sortIndexDic = new Dictionary<int, int>();
		for (int i = 0; i < getList.Count; i++)
		{
			if (getList[i].m_count > 0)
			{
				int index = getList[i].m_index;
				// Counts entries of each template: the first entry of template 3 gets m_itemSort
				// 0, the second gets 1, and so on.
				if (!sortIndexDic.ContainsKey(index))
				{
					sortIndexDic.Add(index, 0);
				}
				else
				{
					sortIndexDic[index]++;
				}
				if (i != 0)
				{
					keyIndex = getList[i - 1].m_index;
				}
				if (!hasPlacedFirst)
				{
					pos = InitLastItemPos(index, keyIndex, !hasPlacedFirst);
					hasPlacedFirst = true;
				}
				else
				{
					pos = ComputeItemPos(index, keyIndex, pos);
				}
				// Example: pos.y = -80 with a template height of 100 gives m_yLimit (-130, -30).
				ItemStruct value = new ItemStruct
				{
					m_yLimit = 
					{
						x = pos.y - m_scaleList[index].y / 2f,
						y = pos.y + m_scaleList[index].y / 2f
					},
					m_xLimit = 
					{
						x = pos.x - m_scaleList[index].x / 2f,
						y = pos.x + m_scaleList[index].x / 2f
					},
					m_itemType = index,
					m_itemPos = pos,
					m_showFunc = m_itemShowFunList[index],
					m_itemSort = sortIndexDic[index]
				};
				m_itemStructDic.Add(itemKey, value);
				itemKey++;
			}
		}
		m_listCount = m_itemStructDic.Count;
	}

	/// <summary>
	/// With forceInit, returns the template's precomputed start position. Otherwise it places the
	/// centre half of both templates' sizes away from the origin along the scroll axis and keeps
	/// the template's start value on the other axis.
	/// </summary>
	private Vector3 InitLastItemPos(int keyIndex, int lastIndex, bool forceInit = false)
	{
		Vector3 result = Vector3.zero;
		if (forceInit)
		{
			result = m_itemStartPos[keyIndex];
		}
		else if (m_direction == ScrollViewDirection.SVD_Vertical)
		{
			result.x = m_itemStartPos[keyIndex].x;
			result.y -= m_scaleList[lastIndex].y / 2f;
			result.y -= m_scaleList[keyIndex].y / 2f;
		}
		else if (m_direction == ScrollViewDirection.SVD_Horizontal)
		{
			result.y = m_itemStartPos[keyIndex].y;
			result.x += m_scaleList[lastIndex].x / 2f;
			result.x += m_scaleList[keyIndex].x / 2f;
		}
		return result;
	}

	/// <summary>
	/// Moves the centre along the scroll axis by half the sum of the two template sizes, multiplied
	/// by the current template's side number, and copies the other axis from the previous item.
	/// Example for a vertical list: side number 1, height 100 after height 60 gives lastY - 80;
	/// side number 2 gives lastY - 160.
	/// </summary>
	private Vector3 ComputeItemPos(int keyIndex, int lastKeyIndex, Vector3 lastItemPos)
	{
		Vector3 result = Vector3.zero;
		if (m_direction == ScrollViewDirection.SVD_Horizontal)
		{
			result.x = m_sideNumbersList[keyIndex] * (m_scaleList[keyIndex].x + m_scaleList[lastKeyIndex].x) / 2f + lastItemPos.x;
			result.y = lastItemPos.y;
		}
		else
		{
			result.y = -m_sideNumbersList[keyIndex] * (m_scaleList[keyIndex].y + m_scaleList[lastKeyIndex].y) / 2f + lastItemPos.y;
			result.x = lastItemPos.x;
		}
		return result;
	}

	/// <summary>
	/// Reads the camera position each frame and refreshes the bound range only after a large enough
	/// move.
	/// </summary>
	public void LateUpdate()
	{
		if (m_listCount <= 0)
		{
			return;
		}
		Vector3 localPosition = m_draggableGBTrans.localPosition;
		SpringPosition spring = m_draggableGBTrans.GetComponent<SpringPosition>();
		// A reset that InitVisibleView left pending is settled here once the spring stops. If the
		// camera has moved from its start by at least half of item 0's size, the range is
		// recomputed for the start position.
		if (m_isResetCameraPosition && spring != null && !spring.enabled)
		{
			if (m_direction == ScrollViewDirection.SVD_Horizontal)
			{
				if ((localPosition - new Vector3(m_cameraStartPos.x, m_cameraStartPos.y, 0f)).magnitude >= m_itemStructDic[0].m_xLimit.y - m_itemStructDic[0].m_itemPos.x)
				{
					RefreshCameraPosition(m_cameraStartPos);
					m_isResetCameraPosition = false;
					return;
				}
				m_isResetCameraPosition = false;
			}
			else
			{
				if ((localPosition - new Vector3(m_cameraStartPos.x, m_cameraStartPos.y, 0f)).magnitude >= m_itemStructDic[0].m_yLimit.y - m_itemStructDic[0].m_itemPos.y)
				{
					RefreshCameraPosition(m_cameraStartPos);
					m_isResetCameraPosition = false;
					return;
				}
				m_isResetCameraPosition = false;
			}
		}
		// The threshold is half the size of any template along the scroll axis, so the smallest
		// template decides. With heights 80 and 200, a move of 40 is enough.
		bool movedEnough = false;
		if (m_direction == ScrollViewDirection.SVD_Horizontal)
		{
			localPosition = m_draggableGBTrans.localPosition;
			float moveDistance = (localPosition - m_cameraLastPos).magnitude;
			for (int i = 0; i < m_scaleList.Count; i++)
			{
				if (moveDistance >= m_scaleList[i].x / 2f)
				{
					movedEnough = true;
					break;
				}
			}
		}
		else
		{
			// Vertical lists pin the camera's x to 0 every frame; horizontal lists leave y alone.
			m_draggableGBTrans.localPosition = new Vector3(0f, m_draggableGBTrans.localPosition.y, m_draggableGBTrans.localPosition.z);
			localPosition = m_draggableGBTrans.localPosition;
			float moveDistance = (localPosition - m_cameraLastPos).magnitude;
			for (int j = 0; j < m_scaleList.Count; j++)
			{
				if (moveDistance >= m_scaleList[j].y / 2f)
				{
					movedEnough = true;
					break;
				}
			}
		}
		if (!movedEnough)
		{
			return;
		}
		RefreshCameraPosition(localPosition);
	}

	/// <summary>
	/// Records the position as m_cameraLastPos (z becomes 0 through the Vector2), then finds the
	/// items that hold each edge of the view and widens that range by m_addedShowItemNum on each
	/// side.
	/// </summary>
	private void RefreshCameraPosition(Vector2 cameraPos)
	{
		m_cameraLastPos = cameraPos;
		int startIndex = 0;
		int endIndex = 0;
		float startEdge = 0f;
		float endEdge = 0f;
		bool foundStart = false;
		bool foundEnd = false;
		if (m_direction == ScrollViewDirection.SVD_Vertical)
		{
			// Example: a view 400 high with the camera at y = 0 gives startEdge 200 and endEdge
			// -200.
			startEdge = cameraPos.y + m_rootBoxSize.y / 2f;
			endEdge = cameraPos.y - m_rootBoxSize.y / 2f;
		}
		else
		{
			startEdge = cameraPos.x - m_rootBoxSize.x / 2f;
			endEdge = cameraPos.x + m_rootBoxSize.x / 2f;
		}
		int lastKey = m_listCount - 1;
		foreach (int key in m_itemStructDic.Keys)
		{
			ItemStruct itemStruct = m_itemStructDic[key];
			Vector2 limit = Vector2.zero;
			limit = ((m_direction != ScrollViewDirection.SVD_Vertical) ? itemStruct.m_xLimit : itemStruct.m_yLimit);
			// The test is half-open, (lower, upper], so an edge that lies exactly on a boundary
			// between two items belongs to the lower item.
			if (!foundStart && startEdge <= limit.y && startEdge > limit.x)
			{
				startIndex = key - m_addedShowItemNum;
				if (startIndex < 0)
				{
					startIndex = 0;
				}
				foundStart = true;
			}
			if (!foundEnd && endEdge <= limit.y && endEdge > limit.x)
			{
				endIndex = key + m_addedShowItemNum;
				if (key > lastKey)
				{
					endIndex = lastKey;
				}
				foundEnd = true;
			}
			if (foundStart && foundEnd)
			{
				break;
			}
		}
		// If an edge falls outside every item (past either end of the list, or in a gap), the
		// range falls back to the first or the last key.
		if (!foundStart)
		{
			startIndex = 0;
			foundStart = true;
		}
		if (!foundEnd)
		{
			endIndex = lastKey;
			foundEnd = true;
		}
		if (foundStart && foundEnd)
		{
			RefreshVisibleItems(startIndex, endIndex);
		}
	}

	/// <summary>
	/// Clamps the range to valid keys and releases transforms from keys that have left the range.
	/// It then binds a transform to each key in range that has none. Example: last range 0..6 and
	/// new range 2..8 releases 0 and 1, binds 7 and 8, and leaves 2..6 as they are.
	/// </summary>
	private void RefreshVisibleItems(int startIndex, int endIndex)
	{
		if (startIndex < 0)
		{
			startIndex = 0;
		}
		if (endIndex >= m_listCount)
		{
			endIndex = m_listCount - 1;
		}
		// Released transforms are hidden only when the new range is narrower than the old one.
		// Otherwise they go back to the spare pool still active, and the binding loop below can
		// reuse them.
		bool needSetActiveFalse = m_lastSeeEndIndex - m_lastSeeStartIndex > endIndex - startIndex;
		if (m_lastSeeStartIndex < startIndex)
		{
			// Releasing runs before binding, so transforms freed here are already in the spare
			// pools when new keys are bound.
			for (int i = m_lastSeeStartIndex; i < startIndex; i++)
			{
				ItemStruct freeStruct = m_itemStructDic[i];
				if (freeStruct.m_trans != null)
				{
					if (needSetActiveFalse)
					{
						SetActive(freeStruct.m_trans, state: false);
					}
					m_canUseTransListHash[freeStruct.m_itemType].Add(freeStruct.m_trans);
					m_hasUsedTransListHash[freeStruct.m_itemType].Remove(freeStruct.m_trans);
					freeStruct.m_trans = null;
				}
				m_curShowItemList.Remove(i);
			}
		}
		if (m_lastSeeEndIndex > endIndex)
		{
			for (int j = endIndex + 1; j <= m_lastSeeEndIndex; j++)
			{
				ItemStruct freeStruct = m_itemStructDic[j];
				if (freeStruct.m_trans != null)
				{
					if (needSetActiveFalse)
					{
						SetActive(freeStruct.m_trans, state: false);
					}
					m_canUseTransListHash[freeStruct.m_itemType].Add(freeStruct.m_trans);
					m_hasUsedTransListHash[freeStruct.m_itemType].Remove(freeStruct.m_trans);
					freeStruct.m_trans = null;
				}
				m_curShowItemList.Remove(j);
			}
		}
		for (int k = startIndex; k <= endIndex; k++)
		{
			// Stops at the first key missing from the dictionary.
			if (!m_itemStructDic.ContainsKey(k))
			{
				break;
			}
			if (!m_curShowItemList.Contains(k))
			{
				ItemStruct itemStruct = m_itemStructDic[k];
				// Takes the front spare of the item's template, or makes a new instance from the
				// template prefab when the pool is empty.
				List<Transform> spareList = m_canUseTransListHash[itemStruct.m_itemType];
				Transform spareItemTransform = null;
				if (spareList.Count > 0)
				{
					spareItemTransform = spareList[0];
					spareList.RemoveAt(0);
				}
				else
				{
					GameObject newItem = UnityEngine.Object.Instantiate(m_gbList[itemStruct.m_itemType]);
					spareItemTransform = newItem.transform;
				}
				m_hasUsedTransListHash[itemStruct.m_itemType].Add(spareItemTransform);
				SetActive(spareItemTransform, state: true);
				// Parenting under m_itemParentTrans puts the item inside the camera's
				// rootForBounds.
				spareItemTransform.parent = m_itemParentTrans;
				spareItemTransform.localScale = Vector3.one;
				spareItemTransform.localPosition = Vector3.zero;
				if (itemStruct.m_showFunc != null)
				{
					itemStruct.m_showFunc(spareItemTransform, itemStruct.m_itemType, itemStruct.m_itemSort);
				}
                if (!string.IsNullOrEmpty(m_luaShowFunCB))
                {
                    WindowBaseLua.m_luaMgr.CallLuaFunction(m_luaShowFunCB, new object[] { spareItemTransform, itemStruct.m_itemType, itemStruct.m_itemSort });
                }
				// Runs after the callbacks, so any position a callback sets is overwritten by the
				// laid-out position.
				SetTrans(spareItemTransform, itemStruct.m_itemPos);
				itemStruct.m_trans = spareItemTransform;
				m_curShowItemList.Add(k);
			}
		}
		m_lastSeeStartIndex = startIndex;
		m_lastSeeEndIndex = endIndex;
	}

	public void setUICameraEnable(bool isActive)
	{
		m_uicamera.enabled = isActive;
	}

	/// <summary>
	/// Moves every in-use transform into the spare pool, hides it and renames it. m_needClearName
	/// picks which name it gets.
	/// </summary>
	public void Clear()
	{
		m_uicamera.enabled = false;
		for (int i = 0; i < m_hasUsedTransListHashCount; i++)
		{
			List<Transform> list = m_hasUsedTransListHash[i];
			for (int j = 0; j < list.Count; j++)
			{
				m_canUseTransListHash[i].Add(list[j]);
				SetActive(list[j], state: false);
				if (m_needClearName)
				{
					list[j].name = "scrollViewItemTmp";
				}
				else
				{
					list[j].name = "unUse_SVItem";
				}
			}
			list.Clear();
		}
	}

	/// <summary>
	/// After Clear, every instantiated item is in a spare list, so destroying the spare lists
	/// destroys all of them.
	/// </summary>
	public void ClearAndDestoryFromMemory()
	{
		dicTransList.Clear();
		Clear();
		foreach (int key in m_canUseTransListHash.Keys)
		{
			List<Transform> list = m_canUseTransListHash[key];
			for (int i = 0; i < list.Count; i++)
			{
				UnityEngine.Object.Destroy(list[i].gameObject);
			}
			list.Clear();
		}
	}

	/// <summary>
	/// Drops references only and destroys no GameObjects. With the template count at 0, later Clear
	/// calls skip the pools.
	/// </summary>
	public void Destory()
	{
		m_gbList.Clear();
		m_canUseTransListHash.Clear();
		m_hasUsedTransListHash.Clear();
		m_hasUsedTransListHashCount = 0;
	}

	public void UpdateProgressBar()
	{
	}

	/// <summary>
	/// Calls NGUITools.SetActive only when the state actually changes; a null transform is ignored.
	/// </summary>
	private void SetActive(Transform trans, bool state)
	{
		if (!(trans == null))
		{
			if (trans.gameObject.activeSelf != state)
			{
				NGUITools.SetActive(trans.gameObject, state);
			}
		}
	}

	/// <summary>
	/// Walks up from m_rootTrans until a node name contains "ui_window"; m_rootTrans must already
	/// be set.
	/// </summary>
	private Transform FindWindowTrans()
	{
		Transform node = m_rootTrans;
		while (!node.name.Contains("ui_window"))
		{
			if (node.parent == null)
			{
				break;
			}
			node = node.parent;
		}
		return node;
	}

	/// <summary>
	/// Adds a UIDragCamera to the item and to every child that has a BoxCollider, so a drag that
	/// starts on the item scrolls the list. This runs each time a transform is bound, including
	/// reused ones.
	/// </summary>
	public void SetDragCamera(Transform trans)
	{
		TortaDorTools.GetOrAddComponent<UIDragCamera>(trans.gameObject).draggableCamera = m_draggableCamera;
		BoxCollider[] componentsInChildren = trans.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider boxCollider in componentsInChildren)
		{
			TortaDorTools.GetOrAddComponent<UIDragCamera>(boxCollider.gameObject).draggableCamera = m_draggableCamera;
		}
		if (m_noClickWhileDrag)
		{
			// Only one UIButtonMessage is changed: the item's own, or failing that the first one
			// GetComponentInChildren returns.
			UIButtonMessage buttonMessage = TortaDorTools.GetComponent<UIButtonMessage>(trans.gameObject);
			if (buttonMessage == null)
			{
				buttonMessage = trans.gameObject.GetComponentInChildren<UIButtonMessage>();
			}
			if (buttonMessage != null)
			{
				buttonMessage.trigger = UIButtonMessage.Trigger.OnMouseOver;
				buttonMessage.mTweenScaleOpen = false;
			}
		}
	}

	private void SetTrans(Transform trans, Vector3 pos)
	{
		trans.localPosition = pos;
		SetDragCamera(trans);
	}

	/// <summary>
	/// Builds the camera under the root and the empty item parent used as its bounds root. It turns
	/// the root BoxCollider into a viewport rect, precomputes each template's start position,
	/// places the edge shadows, and then replaces the root collider with one on the camera object.
	/// </summary>
	private void InitDraggableCamera()
	{
		GameObject game;
		game = (GameObject)ResourceMgr.GetInstantiateAsset(ResourceMgr.GetCameraRessType(), "DraggableCamera", RessStorgeType.RST_Never, true, null);
		game.name = "DraggableCamera";
		Transform cameraTrans = game.transform;
		cameraTrans.parent = m_rootTrans;
		cameraTrans.localPosition = Vector3.zero;
		GameObject itemParentObj = new GameObject();
		itemParentObj.name = m_rootTrans.name;
		m_itemParentTrans = itemParentObj.transform;
		m_itemParentTrans.parent = m_rootTrans;
		m_itemParentTrans.localPosition = Vector3.zero;
		m_itemParentTrans.localScale = Vector3.one;
		m_itemParentTrans.localEulerAngles = Vector3.zero;
		m_draggableGBTrans = cameraTrans;
		m_draggableCamera = cameraTrans.GetComponent<UIDraggableCamera>();
		m_draggableCamera.rootForBounds = m_itemParentTrans;
		m_draggableCamera.gameObject.transform.localScale = Vector3.one;
		m_camera = cameraTrans.camera;
		BoxCollider rootBox = m_rootTrans.GetComponent<BoxCollider>();
		int screenHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
		// Scales the root's world position by half the screen height, divided by the x scale of
		// "animation_ui_root" if that node exists.
		Vector3 a = m_rootTrans.position * screenHeight / 2f;
		Transform trans = TortaDorUITools.GetTrans(m_windowRootTrans, "animation_ui_root");
		if (null != trans)
		{
			a /= trans.localScale.x;
		}
		// Integer arithmetic is done before the float conversion, so the virtual width is
		// truncated.
		float virtualWidth = Screen.width * screenHeight / Screen.height;
		// Example: screen 1280x720, box centre (0,0), size (400,600), a = 0 gives x = 0.5 -
		// 200/1280 = 0.34375, y = 0.5 - 300/720 ≈ 0.083, width 0.3125, height ≈ 0.833.
		float x = 0.5f + (rootBox.center.x + a.x - rootBox.size.x / 2f) / virtualWidth;
		float y = 0.5f + (rootBox.center.y + a.y - rootBox.size.y / 2f) / screenHeight;
		float width = rootBox.size.x / virtualWidth;
		float height = rootBox.size.y / screenHeight;
		m_cameraRect = new Rect(x, y, width, height);
		// The orthographic size is set to the viewport's normalized height.
		float orthoSize = m_cameraRect.height;
		if (m_cameraRect != m_camera.rect)
		{
			m_camera.rect = m_cameraRect;
		}
		if (m_camera.orthographicSize != orthoSize)
		{
			m_camera.orthographicSize = orthoSize;
		}
		m_rootBoxSize = new Vector2(rootBox.size.x, rootBox.size.y);
		m_cameraStartPos = new Vector3(rootBox.center.x, rootBox.center.y, 0f);
		m_camera.transform.localPosition = m_cameraStartPos;
		Transform startShadow;
		float viewLength;
		if (m_direction == ScrollViewDirection.SVD_Vertical)
		{
			m_draggableCamera.scale = new Vector2(0f, 1f);
			for (int i = 0; i < m_scaleList.Count; i++)
			{
				Vector3 startPos = Vector3.zero;
				// The template's first item sits against the top of the box: size 600, height 100
				// and centre 0 give y = 250. It is left-aligned in x only when the template width
				// is non-zero.
				startPos.y = rootBox.size.y / 2f - m_scaleList[i].y / 2f + rootBox.center.y;
				if (m_scaleList[i].x != 0f)
				{
					startPos.x = (0f - rootBox.size.x) / 2f + m_scaleList[i].x / 2f + rootBox.center.x;
				}
				m_itemStartPos.Add(startPos);
			}
			NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Horizontal").gameObject, state: false);
			startShadow = TortaDorUITools.GetTrans(m_draggableGBTrans, "shadow_up");
			Transform endShadow = TortaDorUITools.GetTrans(m_draggableGBTrans, "shadow_down");
			viewLength = m_cameraRect.height * TortaDorWindowMgr.Instance.GetScreenHeight();
			// The shadows sit 2 units outside the view edges. A 600-unit view puts them at y = 302
			// and y = -302.
			startShadow.localPosition = new Vector3(0f, Mathf.FloorToInt(viewLength / 2f) + 2, 0f);
			endShadow.localPosition = new Vector3(0f, -Mathf.FloorToInt(viewLength / 2f) - 2, 0f);
			startShadow.GetComponent<UIWidget>().width = Mathf.FloorToInt(m_cameraRect.width * TortaDorWindowMgr.Instance.GetScreenWidth());
			endShadow.GetComponent<UIWidget>().width = Mathf.FloorToInt(m_cameraRect.width * TortaDorWindowMgr.Instance.GetScreenWidth());
		}
		else
		{
			m_draggableCamera.scale = new Vector2(1f, 0f);
			for (int j = 0; j < m_scaleList.Count; j++)
			{
				Vector3 startPos = Vector3.zero;
				startPos.x = (0f - rootBox.size.x) / 2f + m_scaleList[j].x / 2f + rootBox.center.x;
				// This reads template 0's height for every template, so top alignment is used for
				// all templates or for none.
				if (m_scaleList[0].y != 0f)
				{
					startPos.y = rootBox.size.y / 2f - m_scaleList[j].y / 2f + rootBox.center.y;
				}
				m_itemStartPos.Add(startPos);
			}
			NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Vertical").gameObject, state: false);
			startShadow = TortaDorUITools.GetTrans(m_draggableGBTrans, "shadow_left");
			Transform endShadow = TortaDorUITools.GetTrans(m_draggableGBTrans, "shadow_right");
			viewLength = m_cameraRect.width * TortaDorWindowMgr.Instance.GetScreenWidth();
			startShadow.localPosition = new Vector3(-Mathf.FloorToInt(viewLength / 2f) - 2, 0f, 0f);
			endShadow.localPosition = new Vector3(Mathf.FloorToInt(viewLength / 2f) + 2, 0f, 0f);
			startShadow.GetComponent<UIWidget>().width = Mathf.FloorToInt(m_cameraRect.height * TortaDorWindowMgr.Instance.GetScreenHeight());
			endShadow.GetComponent<UIWidget>().width = Mathf.FloorToInt(m_cameraRect.height * TortaDorWindowMgr.Instance.GetScreenHeight());
		}
		// Input now hits this collider on the camera object, sized like the destroyed root box,
		// and drags the camera.
		BoxCollider boxCollider = m_draggableGBTrans.gameObject.AddComponent<BoxCollider>();
		boxCollider.center = new Vector3(0f, 0f, 1f);
		boxCollider.size = rootBox.size;
		m_draggableGBTrans.gameObject.AddComponent<UIDragCamera>().draggableCamera = m_draggableCamera;
		UnityEngine.Object.Destroy(rootBox);
		m_uicamera = m_draggableGBTrans.GetComponent<UICamera>();
		m_draggableCamera.momentumAmount = 100f;
		// Pushes the root back in z by 3000 plus 500 per scroll view id; id 1 gives -3500. A root
		// already at -3000 or beyond is left alone.
		if (m_rootTrans.localPosition.z > -3000f)
		{
			m_rootTrans.localPosition += new Vector3(0f, 0f, -3000f + -500f * m_scrollViewId);
		}
		// Clip planes of -0.5 to 0.5 around the camera keep only objects near its own depth in
		// view.
		m_camera.nearClipPlane = -0.5f;
		m_camera.farClipPlane = 0.5f;
	}

	/// <summary>
	/// Scales the stored rect about the screen centre. Example: x = 0.34375 with scale 0.5 becomes
	/// 0.5 - 0.15625 * 0.5 = 0.421875. The orthographic size follows the new height.
	/// </summary>
	public void UpdateCameraRect(float scale)
	{
		Rect rect = new Rect(m_cameraRect.x, m_cameraRect.y, m_cameraRect.width * scale, m_cameraRect.height * scale);
		if (rect.x >= 0.5f)
		{
			rect.x = 0.5f + (rect.x - 0.5f) * scale;
		}
		else
		{
			rect.x = 0.5f - (0.5f - rect.x) * scale;
		}
		if (rect.y >= 0.5f)
		{
			rect.y = 0.5f + (rect.y - 0.5f) * scale;
		}
		else
		{
			rect.y = 0.5f - (0.5f - rect.y) * scale;
		}
		float height = rect.height;
		if (rect != m_camera.rect)
		{
			m_camera.rect = rect;
		}
		if (m_camera.orthographicSize != height)
		{
			m_camera.orthographicSize = height;
		}
	}

	public void ResetCameraRect()
	{
		if (m_cameraRect != m_camera.rect)
		{
			m_camera.rect = m_cameraRect;
		}
		if (m_camera.orthographicSize != m_cameraRect.height)
		{
			m_camera.orthographicSize = m_cameraRect.height;
		}
	}

	/// <summary>
	/// Writes enabled only when the requested state differs from the current one.
	/// </summary>
	public void setDragCameraTouched(bool isCanTouched)
	{
		if (!m_draggableGBTrans.GetComponent<BoxCollider>().enabled && isCanTouched)
		{
			m_draggableGBTrans.GetComponent<BoxCollider>().enabled = isCanTouched;
			return;
		}
		if (m_draggableGBTrans.GetComponent<BoxCollider>().enabled && !isCanTouched)
		{
			m_draggableGBTrans.GetComponent<BoxCollider>().enabled = isCanTouched;
		}
	}

	/// <summary>
	/// Draws one depth above the window's camera and limits both rendering and input to the
	/// window's layer. It also moves the whole root subtree, including items already created, onto
	/// that layer.
	/// </summary>
	public void SetDepth()
	{
		TortaDorWindowMgr.UICameraStruct cameraStruct = m_windowRootTrans.GetComponent<WindowRoot>().GetCameraStruct();
		TortaDorTools.SetCameraDepth(m_camera, cameraStruct.m_depth + 1);
		int windowLayer = m_windowRootTrans.gameObject.layer;
		m_InBatchLayer = windowLayer;
		m_camera.cullingMask = 1 << windowLayer;
		m_uicamera.eventReceiverMask = 1 << windowLayer;
		WindowRoot.SetLayer(m_rootTrans.gameObject, windowLayer);
		m_layer = windowLayer;
	}

	/// <summary>
	/// Sets the layer on go and then on every descendant, depth first.
	/// </summary>
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform goTrans = go.transform;
		int i = 0;
		for (int childCount = goTrans.childCount; i < childCount; i++)
		{
			SetLayer(goTrans.GetChild(i).gameObject, layer);
		}
	}

	public UIDraggableCamera getDraggableCamera()
	{
		return m_draggableCamera;
	}

	public Camera GetCamera()
	{
		return m_camera;
	}

	/// <summary>
	/// Totals the content length along the scroll axis. Rows are m_count divided by the side
	/// number, rounded up: 7 items with side number 3 give 3 rows, and at height 100 that is 300. A
	/// side number of zero throws DivideByZeroException.
	/// </summary>
	private void SetDragBox(List<CScrollGet> getList)
	{
		float totalWidth = 0f;
		float totalHeight = 0f;
		CScrollGet scrollGet = null;
		for (int i = 0; i < getList.Count; i++)
		{
			scrollGet = getList[i];
			if (scrollGet.m_count <= 0)
			{
				continue;
			}
			float rowCount = scrollGet.m_count / m_sideNumbersList[scrollGet.m_index];
			if (scrollGet.m_count % m_sideNumbersList[scrollGet.m_index] > 0)
			{
				rowCount += 1f;
			}
			if (m_direction == ScrollViewDirection.SVD_Vertical)
			{
				totalHeight += rowCount * m_scaleList[scrollGet.m_index].y;
			}
			else
			{
				totalWidth += rowCount * m_scaleList[scrollGet.m_index].x;
			}
		}
		m_dragBox = new Rect(m_cameraStartPos.x, m_cameraStartPos.y, totalWidth - m_rootBoxSize.x, totalHeight - m_rootBoxSize.y);
	}

	/// <summary>
	/// InitDraggableCamera always sets a non-zero scale, so m_hasShowd decides. When true, only the
	/// child named after m_direction is shown.
	/// </summary>
	private void SetShadow()
	{
		if (m_hasShowd && m_draggableCamera.scale != Vector2.zero)
		{
			switch (m_direction)
			{
			case ScrollViewDirection.SVD_Horizontal:
				NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Horizontal").gameObject, state: true);
				NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Vertical").gameObject, state: false);
				break;
			case ScrollViewDirection.SVD_Vertical:
				NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Horizontal").gameObject, state: false);
				NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Vertical").gameObject, state: true);
				break;
			}
		}
		else
		{
			NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Horizontal").gameObject, state: false);
			NGUITools.SetActive(TortaDorUITools.GetTrans(m_draggableGBTrans, "Vertical").gameObject, state: false);
		}
	}

	/// <summary>
	/// Toggles the camera's drag collider and the UIDragCamera components on transforms currently
	/// in use; spare transforms are not touched.
	/// </summary>
	public void SetCanDrag(bool canDrag)
	{
		BoxCollider dragCollider = m_draggableCamera.transform.GetComponent<BoxCollider>();
		if (dragCollider != null)
		{
			dragCollider.enabled = canDrag;
		}
		foreach (KeyValuePair<int, List<Transform>> item in m_hasUsedTransListHash)
		{
			List<Transform> value = item.Value;
			if (value == null)
			{
				continue;
			}
			for (int i = 0; i < value.Count; i++)
			{
				Transform itemTrans = value[i];
				if (itemTrans == null)
				{
					continue;
				}
				UIDragCamera[] componentsInChildren = itemTrans.GetComponentsInChildren<UIDragCamera>();
				foreach (UIDragCamera dragCamera in componentsInChildren)
				{
					dragCamera.enabled = canDrag;
				}
			}
		}
	}

	/// <summary>
	/// With no name, every in-use item gets canClick. With a name, the matching item gets canClick
	/// and every other item gets the opposite; canClick false with name "a" disables only "a".
	/// </summary>
	public void SetCanClickItem(bool canClick, string name = null)
	{
		foreach (KeyValuePair<int, List<Transform>> item in m_hasUsedTransListHash)
		{
			List<Transform> value = item.Value;
			if (value == null)
			{
				continue;
			}
			for (int i = 0; i < value.Count; i++)
			{
				Transform itemTrans = value[i];
				if (!(itemTrans == null))
				{
					BoxCollider itemCollider = itemTrans.GetComponent<BoxCollider>();
					if (!(itemCollider == null))
					{
						if (name == null || name.Equals(""))
						{
							itemCollider.enabled = canClick;
						}
						else if (itemTrans.name.Equals(name))
						{
							itemCollider.enabled = canClick;
						}
						else
						{
							itemCollider.enabled = !canClick;
						}
					}
				}
			}
		}
	}

	public Vector2 GetRootBoxSize()
	{
		return m_rootBoxSize;
	}

	public void SetMomentumDragEffect()
	{
		m_draggableCamera.dragEffect = UIDragObject.DragEffect.Momentum;
	}

	public void SetLayerGetType(int get_type)
	{
		m_layerGetType = get_type;
	}

	/// <summary>
	/// Moves the camera to the new start and points the spring there, so later resets and
	/// InitVisibleView repositioning use this position.
	/// </summary>
	public void SetCameraStartPos(Vector3 pos)
	{
		m_cameraStartPos = pos;
		m_camera.transform.localPosition = m_cameraStartPos;
		SpringPosition spring = m_draggableCamera.GetComponent<SpringPosition>();
		if (spring != null)
		{
			spring.target = m_camera.transform.position;
		}
	}

	/// <summary>
	/// Disabling the spring ends any spring motion. If a reset is pending, this also lets
	/// LateUpdate's check run.
	/// </summary>
	public void StopScroll()
	{
		SpringPosition spring = m_draggableCamera.GetComponent<SpringPosition>();
		if (spring != null)
		{
			spring.enabled = false;
		}
	}
}
