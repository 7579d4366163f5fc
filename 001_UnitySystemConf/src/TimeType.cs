/*
 * Unit selector for TestTime results: milliseconds or whole seconds.
 */
using UnityEngine;

public enum TimeType : int
{
	MS,
	S
}
