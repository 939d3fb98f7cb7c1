using System.Collections.Generic;
using tortador;
using zenrelin;


/// <summary>
/// 国家势力国家状态
/// </summary>
public class CountryStatus
{
	/// <summary>
	/// 国家状态id
	/// </summary>
	public int m_id;
	/// <summary>
	/// 国家状态 0未入侵 1 我们入侵别国 2别国侵略我们
	/// </summary>
	public int m_state;

	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="id">国家id</param>
	/// <param name="state">国家状态</param>
	public CountryStatus(int id,int state)
	{
		m_id = id;
		m_state = state;
	}
}

/// <summary>
/// 国家任命组件添加数据
/// </summary>
public class CountryJobsInfo
{
	/// <summary>
	/// 职位
	/// </summary>
	public int m_job;
	/// <summary>
	/// 名字
	/// </summary>
	public string m_name;
	/// <summary>
	/// rid
	/// </summary>
	public long m_rid;
	/// <summary>
	///  国家任命
	/// </summary>
	/// <param name="rid"></param>
	/// <param name="name"></param>
	/// <param name="job"></param>
	public CountryJobsInfo(long rid, string name, int job)
	{
		m_rid = rid;
		m_name = name;
		m_job = job;
	}

}

/// <summary>
/// 国家玩家信息
/// </summary>
public class CountryUserInfo
{
	/// <summary>
	/// 功勋
	/// </summary>
	public int m_feat;
	/// <summary>
	/// 日增功勋
	/// </summary>
	public int m_dayFeat;
	/// <summary> 
	/// 职务俸禄是否已领取  1已领取
	/// </summary>
	public bool m_jobSalary;
	/// <summary>
	/// 爵位俸禄是否已领取 1已领取
	/// </summary>
	public bool m_peerageSalary;
	/// <summary>
	/// 捐献次数
	/// </summary>
	public int m_donateTime;
	/// <summary>
	/// 爵位等级
	/// </summary>
	public int m_peerage;
	/// <summary>
	/// 国家迁移 
	/// </summary>
	public long m_immigrate_cd;
	/// <summary>
	/// 邮件剩余时间
	/// </summary>
	public int m_mail;

	/// <summary>
	/// 国家玩家信息结构
	/// </summary>
	/// <param name="feat">功勋</param>
	/// <param name="dayfeat">日增功勋</param>
	/// <param name="jobSalary">职务俸禄</param>
	/// <param name="peerageSalary">爵位俸禄</param>
	/// <param name="donateTime">捐赠时间</param>
	/// <param name="peerage">爵位</param>
	/// <param name="immigrate_cd">迁移cd</param>
	public CountryUserInfo(int feat, int dayfeat, bool jobSalary, bool peerageSalary , int donateTime, int peerage,long immigrate_cd,int mailTime)
	{
		m_feat = feat;
		m_dayFeat = dayfeat;
		m_jobSalary = jobSalary;
		m_peerageSalary = peerageSalary;
		m_donateTime = donateTime;
		m_peerage = peerage;
		m_immigrate_cd = immigrate_cd;
		m_mail = mailTime;
	}

	/// <summary>
	/// Empty default, used before any server data arrives.
	/// </summary>
	public CountryUserInfo() { }
}
/// <summary>
/// 国家信息结构
/// </summary>
public class CountryInfo
{
	/// <summary>
	/// 国家信息结构
	/// </summary>
	public CountryInfo(SCCountryInfo countryInfo)
	{
		m_country = countryInfo.country;
		m_notice = countryInfo.notice;
		m_tresury = countryInfo.tresury;
		m_power = countryInfo.power;
		m_rank = countryInfo.rank;
		m_kingThroneTime = countryInfo.kingThroneTime;
		m_kingVoteEndTime = countryInfo.electTimeout;
		m_kingType = countryInfo.king_type;
		// Without user data the default empty CountryUserInfo stays in place, so m_useInfo is
		// never null.
		if (countryInfo.user != null)
		{
			m_useInfo = new CountryUserInfo(countryInfo.user.feat, countryInfo.user.dayFeat, countryInfo.user.job_salary, countryInfo.user.peerage_salary, countryInfo.user.donate, countryInfo.user.peerage, countryInfo.user.immigrate_cd,countryInfo.user.mail);
		}

		// Salary entries are merged by job id: a repeated id overwrites only the salary of the
		// entry already stored, so the last value in job_data wins.
		for (int i = 0; i < countryInfo.job_data.Count; i++)
		{
			if (!m_jobSalary.ContainsKey(countryInfo.job_data[i].job))
			{
				tortador.CountryJobData job = new tortador.CountryJobData();
				job.job = countryInfo.job_data[i].job;
				job.job_salary = countryInfo.job_data[i].job_salary;
				m_jobSalary.Add(job.job, job);
			}
			else
			{
				m_jobSalary[countryInfo.job_data[i].job].job_salary = countryInfo.job_data[i].job_salary;
			}

		}
		// The list is cleared before refilling, so appointments always reflect only this message;
		// only job ids 1 through 8 are kept.
		m_jobsInfoDic.Clear();
		for (int i = 0; i < countryInfo.jobs.Count; i++)
		{
			int jobId = countryInfo.jobs[i].job;
			if (jobId <= 0 || jobId >= 9)
			{
				continue;
			}
			long rid = countryInfo.jobs[i].rid;
			// One entry per player rid: if a rid appears twice, the first appointment is kept and
			// later ones are dropped.
			if (!m_jobsInfoDic.ContainsKey(rid))
			{
				m_jobsInfoDic.Add(rid, new CountryJobsInfo(rid, countryInfo.jobs[i].name, countryInfo.jobs[i].job));
			}
		}

		// This keeps the message's own list, not a copy.
		m_commanders = countryInfo.commanders;
	}
	/// <summary>
	/// 国家id
	/// </summary>
	public int m_country;
	/// <summary>
	/// 公告内容
	/// </summary>
	public string m_notice;
	/// <summary>
	/// 国库
	/// </summary>
	public int m_tresury;
	/// <summary>
	/// 国家实力
	/// </summary>
	public int m_power;
	/// <summary>
	/// 国家名次
	/// </summary>
	public int m_rank;
	/// <summary>
	/// 国王主权手续费或者复活期
	/// </summary>
	public int m_kingThroneTime;
	/// <summary>
	/// 国王竞选结束时间
	/// </summary>
	public int m_kingVoteEndTime;
	/// <summary>
	/// 王位类型 1 默认 2 竞选 3 派系 4 复活
	/// </summary>
	public int m_kingType = 1;
	/// <summary>
	/// 任命状态Rid,name,Job
	/// </summary>
	public Dictionary<long, CountryJobsInfo> m_jobsInfoDic = new Dictionary<long, CountryJobsInfo>();
	/// <summary>
	/// 国家队长数据
	/// </summary>
	public List<CountryCommander> m_commanders = new List<CountryCommander>();

	public CountryUserInfo m_useInfo = new CountryUserInfo();

	public Dictionary<int, tortador.CountryJobData> m_jobSalary = new Dictionary<int, tortador.CountryJobData>();


}
/// <summary>
/// 国家职位数据
/// </summary>
public class CountryJobData
{
	public CountryJobData(int id)
	{
		// If the job id has no table entry, every field keeps its default (id 0, null name, empty
		// salary list).
		ResCountryJob resJob = (ResCountryJob)ResourceSys.Instance.GetEntry<ResCountryJobList>(id);
		if (resJob == null)
		{
			return;
		}
		m_id = resJob.ID;
		m_name = resJob.name;
		m_salary.AddRange(resJob.salary);
		m_help = resJob.help;
		m_appoint = resJob.appoint;
		m_war = resJob.war;
		m_convene = resJob.convene;
		m_command = resJob.command;
		m_teachnology = resJob.technology;
		m_gag = resJob.gag;
		m_announcement = resJob.announcement;
		m_mail = resJob.mail;
		m_avatar = resJob.avatar;
		m_title = resJob.title;
		m_cwar_declare = resJob.cwar_declare;

	}

	/// <summary>
	/// 职位ID
	/// </summary>
	public int m_id;
	/// <summary>
	/// 职位名称
	/// </summary>
	public string m_name;

    /// <summary>
    /// 俸禄
    /// </summary>
    public List<zenrelin.Item> m_salary = new List<zenrelin.Item>();
	/// <summary>
	/// 是否拥有国家帮助权限 0 没有 1 拥有
	/// </summary>
	public int m_help;
    /// <summary>
    /// 是否拥有任命权限 0 没有 1 拥有
    /// </summary>
    public string m_appoint;
    /// <summary>
    /// 是否拥有国家宣战权限 0 没有 1 拥有
    /// </summary>
	public int m_war;
    /// <summary>
    /// 是否拥有召集权限 0 没有 1 拥有
    /// </summary>
	public int m_convene;
    /// <summary>
    /// 是否拥有指挥权限 0 没有 1 拥有
    /// </summary>
	public int m_command;
    /// <summary>
    /// 是否拥有科技权限 0 没有 1 拥有
    /// </summary>
	public int m_teachnology;
    /// <summary>
    /// 是否拥有禁言权限 0 没有 1 拥有
    /// </summary>
	public int m_gag;
    /// <summary>
    /// 是否拥有发公告权限 0 没有 1 拥有
    /// </summary>
	public int m_announcement;
    /// <summary>
    /// 邮件蓝口令 
    /// 小于1：没有允许发邮件的时间间隔 
    /// 大于1：允许发送邮件的时间间隔 单位秒
    /// </summary>
	public int m_mail;

    /// <summary>
    /// 国家头像框 0 没有 1 拥有
    /// </summary>
	public int m_avatar;
	/// <summary>
	/// 是否拥有国家头衔 0 没有 1 拥有
	/// </summary>
	public int m_title;
	/// <summary>
	/// 是否拥有国战权限,0 没有 1 拥有
	/// </summary>
	public int m_cwar_declare;


}

/// <summary>
/// 国家爵位数据
/// </summary>
public class CountryPeerageData
{
	public CountryPeerageData(int id)
	{
		// If the peerage id has no table entry, every field keeps its default and the salary list
		// stays empty.
		ResPeerage resPeerage = (ResPeerage)ResourceSys.Instance.GetEntry<ResPeerageList>(id);
		if (resPeerage == null)
		{
			return;
		}
		m_id = resPeerage.ID;
		m_peerage = resPeerage.peerage;
		m_salary.AddRange(resPeerage.salary);
		m_feats = resPeerage.feats;
		m_maxHp = resPeerage.maxHP;
		m_attack = resPeerage.attack;
		m_crit = resPeerage.crit;
		m_score = resPeerage.score;
		m_titleId = resPeerage.titleId;

	}
	/// <summary>
	/// Same field mapping as the id constructor, for a row already in hand; a null row throws here.
	/// </summary>
	public CountryPeerageData(ResPeerage peerage)
	{
		m_id = peerage.ID;
		m_peerage = peerage.peerage;
		m_salary.AddRange(peerage.salary);
		m_feats = peerage.feats;
		m_maxHp = peerage.maxHP;
		m_attack = peerage.attack;
		m_crit = peerage.crit;
		m_score = peerage.score;
		m_titleId = peerage.titleId;
	}
	/// <summary>
	/// 爵位ID
	/// </summary>
	public int m_id;
	/// <summary>
	/// 爵位名称
	/// </summary>
	public string m_peerage;

	/// <summary>
	/// 每日俸禄
	/// </summary>
	public List<zenrelin.Item> m_salary = new List<zenrelin.Item>();
	/// <summary>
	///  每日功勋
	/// </summary>
	public int m_feats;
	/// <summary>
	/// 生命加成
	/// </summary>
	public int m_maxHp;
	/// <summary>
	///  主公攻加成
	/// </summary>
	public int m_attack;
	/// <summary>
	/// 主公暴击加成
	/// </summary>
	public int m_crit;
	/// <summary>
	///　真爱战力加成
	/// </summary>
	public int m_score;
	/// <summary>
	/// 爵位头衔id
	/// </summary>
	public int m_titleId;

}

/// <summary>
/// 国家捐赠数据
/// </summary>
public class CountryDonateData
{
	/// <summary>
	/// 国家捐献数据赋值
	/// </summary>
	/// <param name="donate">国家捐献</param>
	public CountryDonateData(ResCountryDonate donate)
	{
		m_id = donate.ID;
		// The cost is one Item while rewards are a list copied from the row.
		m_costItem = donate.cost;
		m_getItemList.AddRange(donate.item);
		m_treasuryValue = donate.treasuryValue;

	}

	/// <summary>
	///捐赠ID
	/// </summary>
	public int m_id;
	/// <summary>
	/// 花费金币
	/// </summary>
	public zenrelin.Item m_costItem;

	/// <summary>
	/// 获得奖励
	/// </summary>
	public List<zenrelin.Item> m_getItemList = new List<zenrelin.Item>();

	/// <summary>
	/// 获得国库提升值
	/// </summary>
	public int m_treasuryValue;
}
/// <summary>
/// 藏经阁数据
/// </summary>
public class CountryCangjinggeData
{
	/// <summary>
	/// 书数量
	/// </summary>
	public int m_bookNum;
	/// <summary>
	/// 当前章节状态
	/// </summary>
	public CangJingGeState m_state;
}

/// <summary>
/// 国库操作日志
/// </summary>
public class CountryTreasuryLogData
{
	/// <summary>
	/// Log source codes are offsets from this text id, so source 3 reads text 2000402.
	/// </summary>
	private const int sourceTextIdStart = 2000399;
	/// <summary>
	/// 时间
	/// </summary>
	public string timeStr = "";
	/// <summary>
	/// 国库数量
	/// </summary>
	public int treasury;
	/// <summary>
	/// 来源
	/// </summary>
	public string sourceStr = "";

	/// <summary>
	/// 国库日志数据赋值
	/// </summary>
	/// <param name="time">发布时间</param>
	/// <param name="data">国库日志数据结构</param>
	public CountryTreasuryLogData(string time, TreasuryLog data)
	{
		timeStr = time;
		treasury = data.treasury;
		// A source with no matching text entry gives whatever TextData returns for an unknown id.
		sourceStr = TextData.GetText(sourceTextIdStart + data.source);
	}
}
