using UnityEngine;

public class ISystem : IProtocol
{
	// 游戏系统开始的时候
	public virtual void Init()
	{
		
	}
	
	// 游戏系统update 函数
	public virtual void SysUpdate()
	{
		
	}
	
	// 游戏结束的时候释放系统
	public virtual void Release()
	{
		
	}

	// 游戏结束以及重登的时候瞬间清理数据(包括长连接数据等）
	public virtual void Clear()
	{
		
	}
}
