/*
 * Wraps a delegate so it can be matched by its target object or by that target's runtime type.
 */
using System;
using UnityEngine;

public class CDealerCB
{
	public Delegate cb;

	public CDealerCB(Delegate c)
	{
		cb = c;
	}

	public bool EqualsTarget(System.Object target)
	{
		return cb.Target == target;
	}

	public bool EqualsType<T>()
	{
		return cb.Target.GetType() == typeof(T);
	}
}
