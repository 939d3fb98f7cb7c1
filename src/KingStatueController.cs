/*
 * A controller component added to every spawned statue; it runs the base Start, its Update is
 * empty and its LateUpdate returns at once.
 */
using UnityEngine;
using tortador;

/// <summary>
/// 国王雕像控制器
/// </summary>
public class KingStatueController : RTPVPPlayerController
{
	private void Start()
	{
        base.Start();
	}

	private void Update()
	{
	}

	protected void LateUpdate()
	{
		return;
	}
}
