/*
 * Declares OnBezierMoveEnd, a void callback that receives one GameObject.
 */
using UnityEngine;

public delegate void OnBezierMoveEnd(GameObject obj);
