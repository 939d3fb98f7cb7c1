/// <summary>
/// Key for a scene object: two IDs are equal only when rid and type both match. The hash adds rid
/// cast to int to the type's value, so rid 5/type 0 and rid 4/type 1 collide yet stay distinct. ==
/// treats two nulls as equal.
/// </summary>
public class SceneObjectID
{
	public long rid;
	public SceneObjectIDType type;

	public SceneObjectID(long _rid, SceneObjectIDType _type)
	{
		rid = _rid;
		type = _type;
	}

    public SceneObjectID()
    {

    }
	public override int GetHashCode()
	{
		return (int)rid + (int)type;
	}

	public override bool Equals(object obj)
	{
		if (obj is SceneObjectID)
		{
			SceneObjectID soid = (SceneObjectID)obj;

			return (soid.type == type && soid.rid == rid);
		}
		return false;
	}

	public static bool operator ==(SceneObjectID obj, SceneObjectID obj1)
	{
		if (ReferenceEquals(obj, obj1))
		{
			return true;
		}
		if (((object)obj == null) || ((object)obj1 == null))
		{
			return false;
		}

		return (obj.Equals(obj1));
	}

	public static bool operator !=(SceneObjectID obj, SceneObjectID obj1)
	{
		return !(obj == obj1);
	}
}
