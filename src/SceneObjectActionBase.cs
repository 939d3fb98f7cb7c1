/*
 * Base for scene object actions: Init only runs SetEventHandler, an empty hook that subclasses
 * override to register their event handlers.
 */
using UnityEngine;

public class SceneObjectActionBase : TortaDorMonoBehaviour
{

    // Initialize
    public virtual void Init()
    {
        SetEventHandler();
    }


    // Event
    protected virtual void SetEventHandler() { }

    public virtual string GetTaskAdditionalStr() { return ""; }
}
