using UnityEngine;
using System;


//被自己这个奇怪的逻辑所证明的浮点数的比较
public class MathFComp
{
	//浮點數比較稍微將比較精度調低後才會相等的值
	const int FloatSclComp = 1000;
	
	/// <summary>
	/// True only when a exceeds b by more than 0.0001, e.g. MoreThan(1.00005f, 1f) is false.
	/// </summary>
	public static bool MoreThan(float a, float b)
	{
		if (a > b && Mathf.Abs(a - b) > 0.0001f)
		{
			return true;
		}
		return false;
	}
	
	public static bool MoreEqThan(float a, float b)
	{
		if (MoreThan(a, b))
		{
			return true;
		}
		// The equal case uses the same 0.0001 tolerance, so values such as 1.00005 and 1 give true.
		return Equal(a, b);
	}
	
	public static bool LessThan(float a, float b)
	{
		if (a < b && Mathf.Abs(a - b) > 0.0001f)
		{
			return true;
		}
		return false;
	}
	
	public static bool LessEqThan(float a, float b)
	{
		if (LessThan(a, b) )
		{
			return true;
		}
		return Equal(a, b);
	}
	
	public static bool Equal(float a, float b)
	{
		// Like MoreEqThan and LessEqThan, this uses the 0.0001 tolerance.
		return Mathf.Abs(a - b) < 0.0001f;
	}
}
