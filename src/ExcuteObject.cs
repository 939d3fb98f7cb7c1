using System;

/// <summary>
/// A behaviour a scene object is asked to run, with the callback to call when it finishes.
/// </summary>
public class ExcuteObject
{
    public SceneObjectBehaviorType type;

    public Action cb;
}
