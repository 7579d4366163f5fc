/*
 * Seeded generator for repeatable sequences: the same seed gives the same numbers, and GetSeed
 * returns the seed as first set, not the current state.
 */
using UnityEngine;

using System;

public class GameRandom
{
    static uint m_unSeed;
	static uint m_unOgriSeed;
    public static void SetSeed(UInt32 unSeed )
	{
		m_unSeed = unSeed;
		m_unOgriSeed = unSeed;
	}	
	public static uint GetSeed()
	{
		return m_unOgriSeed;
	}
    private static UInt32 Random()
	{
		UInt32 unSeed = m_unSeed;
        unSeed *= 1103515245;
        unSeed += 12345;
        // Three linear congruential steps supply 11, 10 and 10 bits, so every result is below
        // 2^31.
        UInt32 unRan = ((unSeed / 65536) % 2048);
        unSeed *= 1103515245;
        unSeed += 12345;
        unRan <<= 10;
        unRan ^= ((unSeed / 65536) % 1024);
        unSeed *= 1103515245;
        unSeed += 12345;
        unRan <<= 10;
        unRan ^= ((unSeed / 65536) % 1024);
        m_unSeed = unSeed;
        
		return unRan;
	}
	// 从[0,nRange)生成随机数;
	public static UInt32 Random(UInt32 unRange)
	{
		if ( unRange == 0 )
			return 0;
		return (Random() % unRange );
	}
	public static int Random(int nMinRange, int nMaxRange)
	{
		if ( nMinRange >= nMaxRange )
		{
			return nMaxRange;
		}
		// The upper bound is exclusive, so Random(2,5) yields 2, 3 or 4.
		int nRet = ( int )Random( ( UInt32 )( nMaxRange - nMinRange ) );
		nRet = nRet + nMinRange;
		return nRet;
	}
	
}
