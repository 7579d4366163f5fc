/*
 * Plain data holder of public fields, including a GameObject list; it has no methods or behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class stOnePlayerSnapshoot
{
    public float scaleto = 1;
    public GameObject clone = null;
    public float time0 = 0f;
    public List<GameObject> render = new List<GameObject>();
    public float av = 0f;
    public float sv = 0f;
    public bool additive = false;
}
