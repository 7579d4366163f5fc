/*
 * Data holder for an item's id, count and hero flags.
 */
using UnityEngine;

public class GoodsInfo
{
	public int proId;
	public int propNum;
	public bool isHero;
	public bool isNewHero;
}
