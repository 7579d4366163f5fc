/*
 * Holds one timed fog setting (a duration plus distance, density, scale and height) and a
 * first-call flag; StoryLineCamera stores these by start time and applies them to its GlobalFog
 * component once story time enters the window.
 */
using UnityEngine;

/// <summary>
/// 脚本参数.
/// 脚本参数和脚本绑定统一挂到NoParamScript上;
/// 也有可能是无脚本参数;
/// </summary>
public class CScriptControll
{
	private float m_durTm;
	private float m_distance;
	private float m_density;
	private float m_scale;
	private float m_height;
	private bool m_bFristCall;

	public float DurTm
	{
		set{
			m_durTm = value;
		}
		get{
			return m_durTm;
		}
	}

	public float Distance
	{
		set{
			m_distance = value;
		}
		get{
			return m_distance;
		}
	}

	public float Density
	{
		set{
			m_density = value;
		}
		get{
			return m_density;
		}
	}

	public float Scale
	{
		set{
			m_scale = value;
		}
		get{
			return m_scale;
		}
	}

	public float Height
	{
		set{
			m_height = value;
		}
		get{
			return m_height;
		}
	}

	/// <summary>
	/// Set true by the constructor and cleared after the first application, so later frames inside
	/// the window leave the fog alone.
	/// </summary>
	public bool FirstCall
	{
		set{
			m_bFristCall = value;
		}
		get{
			return m_bFristCall;
		}
	}

	public CScriptControll(float durTm, float distance, float density, float scale, float height)
	{
		DurTm = durTm;
		Distance = distance;
		Density = density;
		Scale = scale;
		Height = height;
		FirstCall = true;
	}
}
