/*
 * Declares an empty class; it has no members, state or behavior.
 */
using zenrelin;
using UnityEngine;

public class ResourceSysSignin
{
}
