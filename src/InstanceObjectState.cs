/// <summary> State of a pooled instance object. </summary>
public enum InstanceObjectState
{
    Active = 0,
    Inactive = 1
}
