using UnityEngine;
using ProtoBuf;


public	partial class ISystem : MonoBehaviour
{
	protected bool	m_isControlUpdate;
	
	/// <summary>
	///  系统模块初始化
	/// </summary>
	public virtual void	Init()
	{
	}

	public void	BaseReset()
	{
		Reset();
	}

	public virtual void Reset()
	{
	}
	
	/// <summary>
	///  系统模块退出
	/// </summary>
	public virtual void Release()
	{
	}
	
	/// <summary>
	/// 系统模块MonoBehavior的Update函数
	/// </summary>
	public virtual void	SysUpdate() 
	{
	}
	
	/// <summary>
	/// 系统模块MonoBehavior的LateUpdate函数
	/// </summary>
	public virtual void	SysLateUpdate()
	{
	}

	/// <summary>
	/// 获取系统模块的名字字符串
	/// </summary>
	public string GetName()
	{
		return GetType().Name;
	}


	int _m_randomNum;

	public	int		m_randomNum
	{
		get { return _m_randomNum; }
		set { _m_randomNum = value; }
	}

	/// <summary>
	/// 检查系统模块是否有SysUpdate函数
	/// </summary>
	public bool	CheckNeedCtlUpdate()
	{
		return m_isControlUpdate;
	}
};
