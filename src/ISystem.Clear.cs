using UnityEngine;

public partial class ISystem : IProtocol
{
	// 游戏结束以及重登的时候瞬间清理数据(包括长连接数据等）
	public virtual void Clear()
	{
		
	}
}
