/*
 * Plain data holder, not a MonoBehaviour, grouping a cloned GameObject, render objects and float
 * settings.
 */
using UnityEngine;
using System.Collections.Generic;

public class stOnePlayerSnapshoot
{
	public GameObject clone;
	public float time0;
	public List<GameObject> render = new List<GameObject>();
	public float av;
	public float sv;
	public bool additive = false;
	public float scaleto = 1.0f;
}
