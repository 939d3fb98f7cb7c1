/*
 * Applies one attack-speed factor to every effect under this object. Particle playback, Animator
 * speed and the speed of each legacy Animation's default clip are set to it. Each
 * DelayShowParticle delay is divided by it, so with a factor of 2 a 0.4 s delay becomes 0.2 s.
 */
using UnityEngine;

public class AttackSpeedAdd : MonoBehaviour
{
    public float m_attackSpeedAdd = 1f;

    public void Init(float attackSpeed)
    {
        ParticleSystem[] particleSystemArray = GetComponentsInChildren<ParticleSystem>();

        for (int i = 0; i < particleSystemArray.Length; i++)
        {
            particleSystemArray[i].playbackSpeed = attackSpeed;
        }
        Animator[] animatorArray = GetComponentsInChildren<Animator>();

        for (int i = 0; i < animatorArray.Length; i++)
        {
            animatorArray[i].speed = attackSpeed;
        }

        Animation[] animations = GetComponentsInChildren<Animation>();
        for (int i = 0; i < animations.Length; i++)
        {
            // Only the clip assigned as the Animation's default clip is rescaled.
            animations[i][animations[i].clip.name].speed = attackSpeed;
        }

        DelayShowParticle[] delayShowParticles = GetComponentsInChildren<DelayShowParticle>();
        for (int i = 0; i < delayShowParticles.Length; i++)
        {
            delayShowParticles[i].Init();
            delayShowParticles[i].delayShowTime /= attackSpeed;
        }
    }
}
