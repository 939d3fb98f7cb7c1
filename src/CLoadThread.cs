/*
 * Runs loading work on a background thread so the game thread can keep going. In the first Run of
 * the process, it warms up protobuf serialization and then loads the resource tables. After that
 * it polls every millisecond until the game thread passes a server package through
 * BeginNetCallBack. It then initialises the card, weapon and skill systems from that package and
 * exits. The game thread polls the Check methods to follow progress, and Close ends the loop
 * early.
 */
using UnityEngine;
using System.Threading;
using tortador;
using ProtoBuf;
using System.IO;
using zenrelin;
using System;

public class CLoadThread
{

	public CLoadThread()
	{

	}

	Thread m_thread;
	bool m_quit = false;

	bool m_packDone=false;
	bool m_loadTableDone = false;
	bool m_netCBDone = false;

	/// <summary>
	/// Returns at once while a run is active. Otherwise it joins any previous thread before
	/// resetting the flags, so that old thread cannot see the new state.
	/// </summary>
	public void Run()
	{
		if (m_isInRun)
			return;

		if (m_thread != null && m_thread.IsAlive)
			m_thread.Join();

		m_isInRun = true;
		m_netCBDone = false;
		m_quit = false;
		m_cswmsg = null;
		// The thread builds protobuf-net's serializers (BeginPack, the tables) under the library's one lock, for
		// seconds on a busy device: the game thread's first messages (the login's) wait for it rather than throw
		// after the library's default 5 s.
		ProtoBuf.Meta.RuntimeTypeModel.Default.MetadataTimeoutMilliseconds = int.MaxValue;

		m_thread = new Thread(this.Main);
		m_thread.Start();
		
	}

	/// <summary>
	/// Set from the game thread; Main picks it up on its next poll.
	/// </summary>
	SCPackage m_cswmsg = null;

	public void BeginNetCallBack(tortador.SCPackage cswms)
	{
		m_cswmsg = cswms;
	}

	public void Close()
	{
		m_quit = true;
		m_isInRun = false;
	}

	/// <summary>
	/// Static, so BeginPack and BeginLoad run only on the first Run in the process. Later runs only
	/// wait for a callback.
	/// </summary>
	static bool m_hasInit = false;
	bool m_isInRun = false;
	void Main()
	{
		if(!m_hasInit)
		{
			BeginPack();

			BeginLoad();


		}
		m_hasInit = true;

		while (m_quit == false)
		{
			if (m_netCBDone == false && m_cswmsg!=null)
			{
				RunCallBack();
			}

			Thread.Sleep(1);
		}

		m_isInRun = false;
	}

	/// <summary>
	/// Serializes a request package, then round-trips a response package through a byte array, so
	/// both types' serializers are built here rather than on the first real message. The results
	/// are discarded.
	/// </summary>
	void BeginPack()
	{
		CSPackage header = new CSPackage();
		CSPackageHead head = new CSPackageHead();
		head.cmd = CS_CMD.CS_LOGIC_CMD_ROUTER_GET;
		header.head = head;
		
		CSPackageBody b = new CSPackageBody();
		
		header.body = b;
		
		MemoryStream mem = new MemoryStream();
		Serializer.Serialize<CSPackage>(mem, header);
		Byte[] dest = new byte[mem.Length];
		// Copies just mem.Length bytes, because GetBuffer returns the whole internal buffer, which
		// can be longer.
		System.Buffer.BlockCopy(mem.GetBuffer(), 0, dest, 0, (int)mem.Length);


		SCPackage body = new SCPackage();
		SCPackageHead head2 = new SCPackageHead();

		head2.cmd = CS_CMD.CS_LOGIC_CMD_ROUTER_GET;
		head2.errno = CS_ERRNO.COMMON_SUCCESS;
		head2.seq = 0;
		body.head = head2;
		
		SCPackageBody b2 = new SCPackageBody();
		
		body.body = b2;
		
		MemoryStream mem2 = new MemoryStream();
		Serializer.Serialize<SCPackage>(mem2, body);
		Byte[] dest2 = new byte[mem2.Length];
		System.Buffer.BlockCopy(mem2.GetBuffer(), 0, dest2, 0, (int)mem2.Length);
		
		MemoryStream mem3 = new MemoryStream(dest2);
		
		Serializer.Deserialize<SCPackage>(mem3);

		m_packDone = true;
		
		
	}

	void BeginLoad()
	{
		WindowBaseLua.m_luaMgr = new LuaScriptMgr();
		// Any table that throws stops the rest of the list. The error is only logged, and the done
		// flag is still set, so pollers never wait forever.
		try
		{
			ResourceSys r = ResourceSys.Instance;
			//******************资源表*******************	********
			r.GetTable<ResMonsterList>();
			r.GetTable<ResMonsterModelList>();
			r.GetTable<ResSkillList>();
			r.GetTable<ResSkillDisplayList>();
			r.GetTable<ResDamageList>();
			r.GetTable<ResComBoList>();
			r.GetTable<ResTaskList>();
			r.GetTable<ResGuideStepConditionList>();
			r.GetTable<ResPlotList>();
			r.GetTable<ResCardStateList>();
			r.GetTable<ResCardEquipList>();
			r.GetTable<ResCardStarUpList>();
			r.GetTable<ResCardSkillList>();
			
			r.GetTable<ResShopList>();
			r.GetTable<ResConstellationList>();
			r.GetTable<ResConstellationModelList>();
			
			r.GetTable<ResWeaponList>();
			
			r.GetTable<ResPlayerSkillLevelUpList>();
			r.GetTable<NewResPassiveSkillDescList>();
			r.GetTable<ResSkillPointAwardList>();
			r.GetTable<ResBattleSoundList>();
			
			r.GetTable<ResWeaponAnimList>();
			r.GetTable<ResWeaponStrongList>();
			
			r.GetTable<ResChapterList>();
			r.GetTable<ResMapList>();
			r.GetTable<ResVIPList>();
		}
		catch(Exception e)
		{
			Debug.LogError("Load Table Error:"+e.ToString());
		}
		m_loadTableDone = true;

		{
			// ResBuffList loads after the done flag is set, and a failure here is swallowed
			// silently.
			try
			{
				ResourceSys.Instance.GetTable<ResBuffList>();
			}
			catch
			{
			}
		}
	}


	/// <summary>
	/// Each system initialises in its own try, so one exception does not skip the others. Setting
	/// m_quit then ends Main after this single callback.
	/// </summary>
	void RunCallBack()
	{
		
		try
		{
			CCardSys.Instance.InitCard(m_cswmsg.body.cardData_one_Rsp);
		}
		catch (Exception e)
		{
			Debug.LogError("[Exception]"+e.ToString());
		}
		try
		{
			WeaponSys.CreateInstance().InitData(m_cswmsg);
		}
		catch (Exception e)
		{
			Debug.LogError("[Exception]"+e.ToString());
		}
		try
		{
			PSkillSys.Instance.InitPSkill(m_cswmsg,true);
		}
		catch (Exception e)
		{
			Debug.LogError("[Exception]"+e.ToString());
		}

		m_netCBDone = true;
		
		m_quit = true;
	}


	public bool CheckPackDone()
	{
		return m_packDone;
	}

	public bool CheckLoadTableDone()
	{
		return m_loadTableDone;
	}

	public bool CheckNetCBDone()
	{
		return m_netCBDone;
	}
}
