/*
 * Declares OnParabolaMoveEnd, a void callback receiving one GameObject.
 */
using UnityEngine;

public delegate void OnParabolaMoveEnd(GameObject obj);
