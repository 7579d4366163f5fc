/*
 * Pairs a MonoBehaviour, found by type name on a GameObject, with a start time and duration;
 * StoryLineCamera enables it only while story time lies inside that window.
 */
using UnityEngine;

/// <summary>
/// 脚本参数.
/// 脚本参数和脚本绑定统一挂到NoParamScript上;
/// 也有可能是无脚本参数;
/// </summary>
public class NoParamScript
{
	private MonoBehaviour mScp;
	private float mT;
	private float mDurTm;
	private bool mbFirstCall;

	public MonoBehaviour Scp
	{
		get{
			return mScp;
		}
	}

	public float showTm
	{
		get{
			return mT;
		}
	}

	public float durTm
	{
		get{
			return mDurTm;
		}
	}

	public bool FirstCall
	{
		set{
			mbFirstCall = value;
		}
		get{
			return mbFirstCall;
		}
	}

	public NoParamScript(GameObject go, string name, float t, float durTm)
	{
		// A null GameObject leaves every field at its default.
		if(go)
		{
            mScp = go.GetComponent(name) as MonoBehaviour;
			mT = t;
			mDurTm = durTm;
			FirstCall = true;
		}
	}
}
