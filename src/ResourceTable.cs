using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 资源表: one loaded table, its rows by key (the row's first field).
/// </summary>
public class ResourceTable : Dictionary<object, IExtensible>
{
}
