using UnityEngine;

/// <summary>
/// Engine helpers the Lua scripts call through WrapSys: camera components, bit shifts and playing
/// animations and tweens under an object.
/// </summary>
public static class PortingForLua
{
    public static Camera GetOrAddCamera(Transform trans)
    {
        if (trans == null)
        {
            return null;
        }
        return TortaDorTools.GetOrAddComponent<Camera>(trans.gameObject);
    }

    public static UICamera GetOrAddUICamera(Transform trans)
    {
        if (trans == null)
        {
            return null;
        }
        return TortaDorTools.GetOrAddComponent<UICamera>(trans.gameObject);
    }

    public static int BinaryMoveLeft(int value, int count)
    {
        return value << count;
    }

    public static int BinaryMoveRight(int value, int count)
    {
        return value >> count;
    }

    /// <summary>Plays the state on every Animator under trans.</summary>
    public static void PlayAnimInAnimator(Transform trans, string name)
    {
        if (trans == null || string.IsNullOrEmpty(name))
        {
            return;
        }
        Animator[] animators = trans.GetComponentsInChildren<Animator>(true);
        for (int i = 0; i < animators.Length; i++)
        {
            animators[i].Play(name);
        }
    }

    /// <summary>Plays each Animation's default clip under trans and then its "idle" clip.</summary>
    public static void PlayAnimEndPlayIdle(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        Animation[] animations = trans.GetComponentsInChildren<Animation>(true);
        for (int i = 0; i < animations.Length; i++)
        {
            animations[i].Play();
            if (animations[i].GetClip("idle") != null)
            {
                animations[i].PlayQueued("idle");
            }
        }
    }

    /// <summary>Restarts every tween under trans from its beginning.</summary>
    public static void PlayTweensInChildren(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        UITweener[] tweens = trans.GetComponentsInChildren<UITweener>(true);
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning();
            tweens[i].PlayForward();
        }
    }

    /// <summary>Plays the named clip on every Animation under trans.</summary>
    public static void PlayAnimationByName(Transform trans, string ani)
    {
        if (trans == null || string.IsNullOrEmpty(ani))
        {
            return;
        }
        Animation[] animations = trans.GetComponentsInChildren<Animation>(true);
        for (int i = 0; i < animations.Length; i++)
        {
            animations[i].Play(ani);
        }
    }
}
