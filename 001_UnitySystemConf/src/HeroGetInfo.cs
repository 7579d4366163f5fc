/*
 * Holds a hero ID and a flag marking whether that hero is new.
 */
using UnityEngine;

public class HeroGetInfo : object
{
	public int m_nHeroID;
	public bool m_bIsNewHero;
}
