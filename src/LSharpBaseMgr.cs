/*
 * Base class whose virtual lifecycle hooks all do nothing, so subclasses override only the stages
 * they need.
 */
using UnityEngine;



public class LSharpBaseMgr  {

  

    public virtual void Init() {
    
    }
    public virtual void MgrUpdate() { 
    
    }
    public virtual void MgrLateUpdate()
    {
     
    }
    public virtual void Reset()
    {
   
    }
    public virtual void Release()
    {
   
    }
}
