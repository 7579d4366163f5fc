/*
 * MonoMethodUtil forwards coroutine and Invoke calls to GameAllEx.Instance. TestTime is a static
 * stopwatch in milliseconds: Start fixes a base time, StillTime reports the time since then, and
 * DiscusTime reports the time since its own previous call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

class MonoMethodUtil
{
	public static MonoMethodUtil Instance = new MonoMethodUtil();

	public void StartCoroutine(IEnumerator routine)
	{
		GameAllEx.Instance.StartCoroutine(routine);
	}

	public void StopCoroutine(IEnumerator routine)
	{
		GameAllEx.Instance.StopCoroutine(routine);
	}

	public void StopAllCoroutine()
	{
		GameAllEx.Instance.StopAllCoroutines();
	}

	public void Invoke( string methodName, float time )
	{
		GameAllEx.Instance.Invoke( methodName, time );
	}

	public void CancelInvoke( string methodName )
	{
		GameAllEx.Instance.CancelInvoke( methodName );
	}
}

class TestTime
{
	private static long initMs;
	private static long lastMs;

	public static void Start()
	{
		initMs = TimeStamp();
	}

	public static long StillTime(TimeType type = TimeType.MS)
	{
		long nowMs = TimeStamp();
		switch (type)
		{
		case TimeType.MS:
			return nowMs - initMs;
		case TimeType.S:
			return (nowMs - initMs) / 1000;
		default:
			return nowMs - initMs;
		}
	}

	/// <summary>
	/// lastMs starts at 0, so the first call measures from Start. With TimeType.S the result is
	/// truncated, e.g. 1999 ms gives 1.
	/// </summary>
	public static long DiscusTime(TimeType type = TimeType.MS)
	{
		long nowMs = TimeStamp();
		long prevMs = lastMs;
		lastMs = nowMs;
		if (prevMs == 0)
		{
			prevMs = initMs;
		}
		switch (type)
		{
		case TimeType.MS:
			return nowMs - prevMs;
		case TimeType.S:
			return (nowMs - prevMs) / 1000;
		default:
			return nowMs - prevMs;
		}
	}

	public static long TimeStamp()
	{
		DateTime now = DateTime.Now;
		// Subtracting the tick count of the Unix epoch and dividing by 10000 ticks per millisecond
		// gives milliseconds since the epoch in UTC.
		return (now.ToUniversalTime().Ticks - 621355968000000000L) / 10000L;
	}
}
