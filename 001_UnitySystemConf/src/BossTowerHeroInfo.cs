/*
 * Pairs a one-byte hero ID with a signed 32-bit hit-point count.
 */
using System;

internal struct BossTowerHeroInfo
{
    public byte m_ucHeroID;
    public Int32 m_uiHeroHP;
}
