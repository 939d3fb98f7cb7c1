/*
 * Drives one dropped reward through a step machine advanced by Update each frame. The first
 * constructor looks the item up, chooses a prefab path and display text, and spawns the prefab
 * with a random launch velocity. m_step then moves from waiting (0) to falling (1) and resting
 * (2), and for gold and experience on to a pickup effect (3). InitColor must run before any item
 * spawns, because item particles read the shared color table.
 */
using UnityEngine;
using System;
using zenrelin;

public class DropItem
{
	//物品特效的显示及折射
	public int m_step;
	/// <summary>
	/// Child object names: index 0 is shown while dropped and resting, and index 1 is the pickup
	/// effect.
	/// </summary>
	private string[] m_stepShowName = new string[]{"drop_outItem", "pickup_effect"};
	
	public bool m_isItem; //是否是物品
	public string m_itemPath;

	public float m_startTime; //开始显示的时间
	private const float m_beforPickupTime = 1.0f; //物品可以被拾取的时间
	private const float m_goldStayTime = 0.5f; //停留的时间
	private const float m_itemStayTime = 0.5f; //停留的时间
	private const float m_pickupEffectTime = 1.0f; //金币吸收特效时间
	private const float m_pickUpTime = 3.0f;//拾取停留时间

	
	public float m_stayStartTime; //落地开始停留的时间
	public float m_pickUpStartTime; //拾取该物体时的开始时间


	public GameObject m_gb;
	private const float m_dispearDistance = 0.1f; //小于该距离则消失
	private const float m_startSpeed = 3.0f; //初始速度
	private const float m_rotateSpeed = 0f; //旋转速度
	private const float m_gravity = -50f; //重力加速度

	public Vector3 m_speed;
	public Vector3 m_originalPos;
	public string m_showText;

	private bool m_flagShowText;

	public ResItem m_item;

	private static Color[] m_itemColor = new Color[6];
	public static void InitColor()
	{
		// Each quality color string is read as one leading character followed by hex pairs for
		// red, green and blue. For example, "80" gives 128/256 = 0.5.
		for(int i = 0; i < 6; i++)
		{
			Color c;
			string color = WindowRoot.GetQualityColorByQuality(i).Substring(1, 2);
			c = new Color();
			c.r = Convert.ToInt32(color, 16) / 256f;
			color = WindowRoot.GetQualityColorByQuality(i).Substring(3, 2);
			c.g = Convert.ToInt32(color, 16) / 256f;
			color = WindowRoot.GetQualityColorByQuality(i).Substring(5, 2);
			c.b = Convert.ToInt32(color, 16) / 256f;
			c.a = 1;
			
			m_itemColor[i] = c;
		}
	}
	public DropItem(GameObject drop_itemRoot, RateDropItem item, Vector3 pos, float start_time)
	{
		ResItem ri = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.id);
		if(ri == null)
		{
			// On a failed lookup nothing is spawned and m_gb stays null.
			return;
		}
		m_item = ri;
		
		if(item.id == 100000) //100000为金币的ID
		{
			m_showText = "+" + item.num + "G";
			m_itemPath = "DropGold";
			m_isItem = false;
		}
		else if(item.id == 100040) //100040 为经验的ID
		{
			m_showText = "+" + item.num;
			m_itemPath = "DropExp";
			m_isItem = false;
		}
		else
		{
			m_showText = TortaDorString.LinkString(new object[]{TortaDorUITools.GetQualityColor(ri.quality), ri.name, "x", item.num});

			m_itemPath = "DropItem";
			m_isItem = true;
		}


		// x and z are random in [-1, 1] and y is 3, all scaled by 3 times a factor from 0.8 to
		// 1.2. With factor 1 the vertical speed is 9, so under gravity -50 the object is back at
		// its start height after 2*9/50 = 0.36 s.
		m_speed = new Vector3(UnityEngine.Random.Range(-1f,1f), m_startSpeed, UnityEngine.Random.Range(-1f,1f)) * (m_startSpeed * UnityEngine.Random.Range(0.8f,1.2f));

		m_startTime = start_time;

		InitDropItem(drop_itemRoot, pos, ri.quality);
	}

	/// <summary>
	/// Fills only the lookup and the item-styled text; no GameObject, velocity or start time is
	/// set.
	/// </summary>
	public DropItem(int itemid, int num)
	{
		ResItem ri = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(itemid);
		if(ri == null)
		{
			return;
		}

		m_item = ri;

		m_showText = TortaDorString.LinkString(new object[]{TortaDorUITools.GetQualityColor(ri.quality), ri.name, "x", num});
		m_itemPath = "DropItem";
		m_isItem = true;

	}

	//是否公会镂桃祭之类的物品
	public DropItem(int itemid, int num,bool isGuildPeachParty)
	{
		ResItem ri = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(itemid);
		if(ri == null)
		{
			return;
		}
		
		m_item = ri;
		// Text is just "+" and the count, and m_isItem is false although the item prefab path is
		// used.
		m_showText = TortaDorString.LinkString(new object[]{"+", num});
		m_itemPath = "DropItem";
		m_isItem = false;
		
	}

	//根据掉落物的ID获得掉落物的名字和子物体
	private void InitDropItem(GameObject gb, Vector3 pos, int quality)
	{
		GameObject drop_item = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, m_itemPath, RessStorgeType.RST_Never);
		drop_item.transform.parent = gb.transform;

		if(m_isItem)
		{
			ParticleSystem[] pss = drop_item.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem ps in pss)
			{
				// The x component is used as a 1-based index, so it must be 1 to 6 to address the
				// six colors.
				ps.startColor = m_itemColor[(int)WindowRoot.GetQualityByAdvLevel(quality).x - 1];
			}
		}
		
		m_gb = drop_item;
		// Spawns 1 unit above the given point, and m_originalPos anchors the whole fall trajectory
		// in DropOut.
		m_gb.transform.position = pos + new Vector3(0, 1f, 0);
		m_originalPos = m_gb.transform.position;

		m_step = 0;
		
		drop_item.SetActive(true);
	}


	//控制隐藏父物体层级结构的显示
	private void ShowAndHideObject(GameObject ob, int step)
	{
		if(ob == null)
			return;
		for(int i = 0; i < m_stepShowName.Length; i++)
		{
			// The active index is step minus 2, so step 2 shows index 0 and hides index 1. Both
			// named children must exist, since FindChild's result is used directly.
			if(i == step - 1 - 1)
			{
				ob.transform.FindChild(m_stepShowName[i]).gameObject.SetActive(true);
			}
			else
			{
				ob.transform.FindChild(m_stepShowName[i]).gameObject.SetActive(false);
			}
				
		}
	}


	//获得当前的中心点距离地面的高度
	private float GetGroundHeight(Transform trans)
	{
		Ray ray = new Ray(trans.position + new Vector3(0, 0.5f, 0), new Vector3(0, -1, 0));
		RaycastHit hit = new RaycastHit();
		Physics.Raycast(ray, out hit, 100, (1<<(LayerMask.NameToLayer("Ground") )));
		// If nothing on the Ground layer is hit within 100 units, hit keeps its default point and
		// 0 is returned.
		return hit.point.y;
	}

	//下落物体
	private void DropOut()
	{
		// Gold and experience do not fall; they go straight to resting.
		if(!m_isItem)
		{
			m_step = 2;
			m_stayStartTime =  GameRoot.m_gameTime;
			return;
		}
			
		
		
		if(m_gb == null)
			return;
		float gdHeight = GetGroundHeight(m_gb.transform);
		float deltaTime = GameRoot.m_gameTime - m_startTime;
		// Position comes from total elapsed time, not per-frame steps, so it follows the exact
		// parabola at any frame rate.
		m_gb.transform.position = m_originalPos + m_speed * deltaTime + 0.5f * new Vector3(0, m_gravity, 0) * deltaTime * deltaTime;
		// With m_rotateSpeed at 0 this always sets zero angles.
		m_gb.transform.localEulerAngles = new Vector3(m_speed.z, 0, m_speed.x) * m_rotateSpeed * deltaTime;
		// On dipping below ground plus 0.1, the object is snapped to that height and the rest
		// timer starts.
		if(m_gb.transform.position.y < gdHeight + m_dispearDistance)
		{
			Vector3 tmpVector3 = m_gb.transform.position;
			tmpVector3.y = gdHeight + m_dispearDistance;
			m_gb.transform.position = tmpVector3;
			m_gb.transform.localEulerAngles = new Vector3(0, 0, 0);

			m_step = 2;
			m_stayStartTime =  GameRoot.m_gameTime;
			ShowAndHideObject(m_gb, 2);
		}
	}
	//停留
	private bool CheckStayTime()
	{

		// Items report removal after resting 0.5 s.
		if(m_isItem)
		{
			if(GameRoot.m_gameTime - m_stayStartTime >= m_itemStayTime)
			{
				return true;
			}
		}
		else
		{
			// Non-items never return true here. After 1 s they move to step 3, and because
			// m_stayStartTime is not reset, step 3 is still timed from the rest start.
			if(GameRoot.m_gameTime - m_stayStartTime >= m_pickupEffectTime)//等待吸收震动的1秒
			{
				
				m_step = 3;
				m_gb.transform.FindChild(m_stepShowName[1]).gameObject.SetActive(true);
			}
		}
		return false;
	}
	
	
	//显示吸收过程
	private bool CheckShowPickupEffectTime()
	{
		// Step 3 begins at least 1 s after the rest start, so this 0.5 s test passes on the first
		// step-3 call. m_flagShowText limits the hide, popup event and sound to once.
		if(GameRoot.m_gameTime - m_stayStartTime >= m_goldStayTime && ! m_flagShowText)//等待吸收震动效果的时间
		{
			m_flagShowText = true;
			m_gb.transform.FindChild(m_stepShowName[0]).gameObject.SetActive(false);

			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, this, false);

			SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_PickMoney);
		}
		// Removal comes 2 s after the rest began, about 1 s after the pickup effect appeared.
		if(GameRoot.m_gameTime - m_stayStartTime >= 2f)//等待吸收震动效果的时间
		{
			return true;
		}
		return false;
	}

	private void ShowChild(Transform parent, string child_name)
	{
		Transform childtrans;
		for (int i = 0; i < parent.childCount; i++)
		{
			childtrans = parent.GetChild(i);
			if (childtrans != null)
			{
				// Only the child named child_name ends up active.
				NGUITools.SetActive(childtrans.gameObject, childtrans.name == child_name);
			}
		}
	}
	
	/// <summary>
	/// Makes at most one stage transition per call and returns true when the drop should be
	/// removed. Step 0 waits until game time passes m_startTime before playing the drop sound.
	/// </summary>
	public bool Update()
	{
		bool isRemove = false;
		if(m_step == 0 && GameRoot.m_gameTime > m_startTime)
		{
			if(m_isItem)
			{
				SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_DropItem);
			}
			else
			{
				SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_DropMoney);
			}
			m_step = 1;
			ShowAndHideObject(m_gb, 2);
		}
		else if(m_step == 1)
		{
			DropOut();
		}
		else if(m_step == 2)
		{
			isRemove = CheckStayTime();
		}
		else if(m_step == 3)
		{
			isRemove = CheckShowPickupEffectTime();
		}
		return isRemove;
	}
}
