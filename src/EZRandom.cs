/*
 * Produces pseudo-random values by stepping three multiplicative congruential generators and
 * keeping the fractional part of their summed scaled states.
 */
using System ;

public class EZRandom
{
    int[] m_seed ;
    readonly int[] prime = {30269,30307,30323};
    readonly int[] step = {171,172,170};
    public EZRandom(tortador.RandomSeed seed)
    {
        // Seed needs at least three values, and a zero component stays zero.
        m_seed = new int[prime.Length] ;
        for(int i = 0 ; i < prime.Length ; i++)
            m_seed[i] = seed.seed[i] ;
    }
    /// <summary>
    /// return 0~1
    /// </summary>
    public double random()
    {       
        double r ;
        for(int i = 0 ; i < prime.Length ; i++)
            m_seed[i] = m_seed[i] * step[i] % prime[i] ;
        r = 0 ;
        for(int i = 0 ; i < prime.Length ; i++)
            r += m_seed[i] / (double)prime[i] ;
        // The sum is in [0,3), so 1.6 yields 0.6.
        return r - Math.Floor(r) ;
    }
    /// <summary>
    /// return 0 ~ range-1
    /// </summary>
    public int random(int range)
    {
        return (int)Math.Floor(random() * range) ;
    }
}
