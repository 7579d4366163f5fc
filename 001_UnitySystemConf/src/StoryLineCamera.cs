/*
 * Runs the first-person camera of a story sequence on a separate camera rig and drives its timed
 * effects from one story clock. Create spawns the rig, clones every FX_ child of the main scene
 * camera into it, copies the background colour, starts the first camera animation and deactivates
 * the main camera object. The Add methods queue fog settings, named scripts, a grayscale ramp,
 * camera animations and aim-picture commands by start time. Update(t) applies each queue in turn,
 * and RemoveAll destroys the rig and picture and empties the queues. Create must run first,
 * because the script, grayscale and fog schedules act on the rig's camera.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;

/// <summary>
/// story line 剧情第一人称眼部相机操作类，
/// </summary>
public class StoryLineCamera
{
	/// <summary>
	/// 存放眼部相机特效
	/// </summary>
	private List<GameObject> mfxEff = new List<GameObject>();

	/// <summary>
	/// 统一挂接NoParamScript
	/// </summary>
	private Dictionary<string, List<NoParamScript>> mdicNoParamScp = new Dictionary<string, List<NoParamScript>>();

	/// <summary>
	/// Fog settings keyed by window start time; a later entry at the same exact time is dropped.
	/// </summary>
	private Dictionary<float, CScriptControll> mdicGlobalFog = new Dictionary<float, CScriptControll>();

	/// <summary>
	/// 动作播放开始时间-相机动作名称
	/// </summary>
	private Dictionary<float, string> mdicCamAnim = new Dictionary<float, string>();
	
	/// <summary>
	/// 是否需要删除该动作;为了dic迭代的中间结果不出错
	/// </summary>
	private bool mbNeedDel;
	/// <summary>
	/// 需要删除的动作列表
	/// </summary>
	private List<float> mlNeedDelList = new List<float>();
	
	/// <summary>
	/// Holds a single grayscale window; each AddGrayscaleOffset call replaces the previous one.
	/// </summary>
	private GrayScaleEff mGrayscaleEff = new GrayScaleEff();

	private List<CamPic> mCamPic = new List<CamPic>();
	/// <summary>
	/// Picture commands that fired this frame; they are removed from mCamPic after the loop,
	/// because a List cannot change while it is being enumerated.
	/// </summary>
	private List<CamPic> mDelCamPic = new List<CamPic>();

	//视角相机
	private BetterMain mscpBetterMain;
	//包含特效，动画，脚本
	private GameObject mgoMonBorn;
    private GameObject mgoCamAnim;
    private GameObject mgoCam;
	private GlobalFog mscpGlbFog;
	//view point
	private GameObject mgoCamPic;

	public GameObject MonBorn
	{
		get{ return mgoMonBorn; }
	}

	/// <summary>
	/// x is passed to the camera animation component as its X position, and a nonzero aimPic starts
	/// an asynchronous load of the aim picture.
	/// </summary>
	public void Create(string camerAnim, float x, float t, int aimPic = 0)
    {
        GameObject go = GameObject.FindGameObjectWithTag("GameController");
		mscpBetterMain = go.GetComponent<BetterMain>();
		mgoMonBorn = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.BossBornCamera, null);
        if (mgoMonBorn && null != go && null != mscpBetterMain)
		{
            GameObject monBase = go.GetComponent<UnitySystemConf.BetterCreaterBase>().cm3d;
			foreach(Transform c in monBase.GetComponentsInChildren<Transform>())
			{
				// Only children whose names start with FX_ are cloned, e.g. FX_Snow matches while
				// FX is too short; the clones are tracked so SetCamEffFollow can keep them on the
				// camera.
				if(c.name.Length >= 3 && "FX_" == c.name.Substring(0,3))
				{
					GameObject eff = Object.Instantiate(c.gameObject) as GameObject;
					if(null != eff)
					{
						eff.transform.localPosition = Vector3.zero;
						eff.transform.parent = mgoMonBorn.transform;
						mfxEff.Add(eff);
					}
				}
			}
			mgoCamAnim = mgoMonBorn.transform.FindChild("CameraAni").transform.gameObject;
            MonsterBornCameraAnim ani = mgoCamAnim.GetComponent<MonsterBornCameraAnim>();
            if (ani != null)
            {
                ani.m_fCameraPosx = x;
            }
			mgoCam = mgoMonBorn.transform.FindChild("3dcamera_BossBorn").gameObject;

			mgoCam.camera.backgroundColor = monBase.camera.backgroundColor;
            mOriCol = monBase.camera.backgroundColor;
            if (aimPic != 0)
            {
                //target pic
                Game.ResourceManager.Instance.AddTaskLoad("UI_Gunskill_yinji", OnYinjiResLoaded);
            }
           
			mgoMonBorn.SetActive(true);
			monBase.SetActive(false);

            if (camerAnim.CompareTo("BossCamera_gamestar") != 0)//掉落动画不在这里进行播放
			{
				if (mgoCamAnim.animation[camerAnim])
				{
					mgoCamAnim.animation[camerAnim].wrapMode = WrapMode.Once;
                    ILog.Debug("PlayCamAnim:" + camerAnim);
					mgoCamAnim.animation.Play(camerAnim, PlayMode.StopAll);
				}
			}

			// Null when the camera has no GlobalFog, in which case the fog schedule is skipped.
			mscpGlbFog = mgoCam.GetComponent("GlobalFog") as GlobalFog;
		}
	}

    /// <summary>
    /// Load callback for the aim picture: the copy is parented to the 2D UI camera and stays hidden
    /// until a CLOSEAIM command shows it.
    /// </summary>
    void OnYinjiResLoaded(UnityEngine.Object obj)
    {
        if (null == obj || this == null)
            return;
        mgoCamPic = Object.Instantiate(obj) as GameObject;
        mgoCamPic.transform.parent = GUIRoot.Instance.ui_2D_Camera.transform;
        mgoCamPic.transform.localScale = new Vector3(1,1,1);
        mgoCamPic.SetActive(false);
    }

	/// <summary>
	/// 获取相机角度
	/// </summary>
	/// <returns>The cam rot.</returns>
	public Quaternion GetCamRot()
	{
		return mgoCam.transform.rotation;
	}

	private Color mOriCol;
	/// <summary>
	/// 设置相机背景颜色
	/// </summary>
	/// <param name="col">Col.</param>
	public void SetCamBgColor(Color col)
	{
		mgoCam.camera.backgroundColor = col;
	}

	/// <summary>
	/// 恢复mgoCam背景颜色
	/// </summary>
	public void ResetCamBgColor()
	{
		if(mgoCam)
			mgoCam.camera.backgroundColor = mOriCol;
	}

	/// <summary>
	/// 新增无脚本参数脚本的调度;
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="durTm">DurTm.</param>
	public void AddNoParamScpShow(string name, float t, float durTm)
	{
		// Entries are grouped by script name; a new instance never equals a stored one by
		// reference, so every call adds its own window to the group.
		NoParamScript nps = new NoParamScript(mgoCam, name,t, durTm);
		if(!mdicNoParamScp.ContainsKey(name))
		{
			List<NoParamScript> lns = new List<NoParamScript>();
			lns.Add(nps);
			mdicNoParamScp.Add(name, lns);
		}
		else
		{
			if(!mdicNoParamScp[name].Contains(nps))
				mdicNoParamScp[name].Add(nps);
		}
	}
	
	/// <summary>
	/// 加载图片控制回调
	/// </summary>
	/// <returns></returns>
	public void AddCamPicCtl(float t, int state)
	{
		// CamPic is filled as a value, so Contains compares its fields and the same start time and
		// state pair is stored only once.
		CamPic campic = default(CamPic);
		campic.startTm = t;
		campic.state = state;

		if(!mCamPic.Contains(campic))
			mCamPic.Add(campic);
	}

	public void DelCamPicCtl(CamPic cp)
	{
		if(mCamPic.Contains(cp))
			mCamPic.Remove(cp);
	}

	/// <summary>
	/// 新增需要控制的特殊参数三个参数
	/// </summary>
	/// <param name="t">T.控制脚本参数的起始时间</param>
	/// <param name="durTm">DurTm.控制脚本参数的持续时间</param>
	/// <param name="distance">Distance.距离</param>
	/// <param name="density">Density.密度</param>
	/// <param name="scale">Scale.缩放</param>
	/// <param name="height">Height.高度</param>
	public void AddGlobalFogShow(float t, float durTm, float distance, float density, float scale, float height)
	{
		if(!mdicGlobalFog.ContainsKey(t))
		{
			mdicGlobalFog.Add(t, new CScriptControll(durTm,distance,density,scale,height));
		}
	}

	/// <summary>
	/// 新增GrayScaleEffect
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="durTm">DurTm.</param>
	/// <param name="offset">Offset.rampOffset</param>
	public void AddGrayscaleOffset(float t, float durTm, float offset)
	{
		// The ramp offset takes effect at once, but enabling is left to SetScriptsState for the
		// window (t, t + durTm).
		NoParamScript nps = new NoParamScript(mgoCam, "GrayscaleEffect",t, durTm);
		mGrayscaleEff.np = nps;
		mGrayscaleEff.grayscaleEff = mgoCam.GetComponent("GrayscaleEffect") as GrayscaleEffect;
		mGrayscaleEff.grayscaleEff.rampOffset = offset;
	}

	/// <summary>
	/// 调用脚本时调度设置状态
	/// </summary>
	/// <param name="t">
	/// 播放决定点
	/// </param>
	public void SetScriptsState(float t)
	{
		// All fog entries drive one component, so fog is disabled only when entries exist and none
		// covers t.
		bool bFogInTm = false;
		foreach(KeyValuePair<float, CScriptControll> kp in mdicGlobalFog)
		{
			if(mscpGlbFog)
			{
				// Windows are open at both ends: a start of 2 with duration 3 covers t in (2, 5),
				// so exactly 2 or 5 falls outside.
				if(t > kp.Key && t < kp.Key + kp.Value.DurTm)
				{
					bFogInTm = true;
					// Each entry writes its values once; when windows overlap, each writes on its
					// own first frame, and within one call the entry iterated last wins.
					if(kp.Value.FirstCall)
					{
						mscpGlbFog.startDistance = kp.Value.Distance;
						mscpGlbFog.globalDensity = kp.Value.Density;
						mscpGlbFog.heightScale = kp.Value.Scale;
						mscpGlbFog.height = kp.Value.Height;
						mscpGlbFog.enabled = true;
						kp.Value.FirstCall = false;
					}
				}
			}
		}
		if(mscpGlbFog && mdicGlobalFog.Count != 0 && !bFogInTm)
		{
			mscpGlbFog.enabled = false;
		}

		foreach(KeyValuePair<string, List<NoParamScript>> kp in mdicNoParamScp)
		{
			bool bInTm = false;
			foreach(NoParamScript nps in kp.Value)
			{
				if(t > nps.showTm && t < nps.showTm + nps.durTm)
				{
					bInTm = true;
				}
			}
			// The first entry's component stands for the whole group, since every entry looks up
			// the same name on mgoCam; it is on when any window in the group covers t.
			if(kp.Value.Count != 0)
			{
				kp.Value[0].Scp.enabled = bInTm;
			}
		}
		
		// Evaluated from the first frame after showTm while the effect is on, so it is switched
		// off once its window ends.
		if(mGrayscaleEff.grayscaleEff && (mGrayscaleEff.np.FirstCall || mGrayscaleEff.grayscaleEff.enabled) && t > mGrayscaleEff.np.showTm)
		{
			// Clearing FirstCall means that once the window ends and the effect is switched off,
			// this block stops touching it.
			mGrayscaleEff.np.FirstCall = false;
			bool bInTm = t > mGrayscaleEff.np.showTm && t < (mGrayscaleEff.np.showTm + mGrayscaleEff.np.durTm);
			mGrayscaleEff.grayscaleEff.enabled = bInTm;
		}
	}

	public void SetCamEffFollow()
	{
		if(mfxEff.Count != 0 && null != mgoCam)
		{
			foreach(GameObject eff in mfxEff)
			{
				// The camera is a direct child of the rig, like the FX clones, so copying its
				// local position puts each effect at the camera.
				Vector3 pos = mgoCam.transform.localPosition;
				eff.transform.localPosition = pos;
			}
		}
	}

	/// <summary>
	/// 增加相机动画
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="anim">Anim.</param>
	public void AddCamerAnim(float t, string anim)
	{
		if(!mdicCamAnim.ContainsKey(t))
		{
			mdicCamAnim.Add(t, anim);
		}
	}

	/// <summary>
	/// 分段处理动画
	/// </summary>
	/// <param name="t">T.</param>
	public void DoCamAnim(float t)
	{
		if(mdicCamAnim.Count == 0)
		{
			return;
		}
		// Every entry whose start time has passed plays in the same call; because of StopAll, when
		// two are due at once (e.g. at 1 and 2 when t first reaches 2.5), the one iterated last
		// keeps playing.
		foreach(KeyValuePair<float, string> kp in mdicCamAnim)
		{
			if(t > kp.Key)
			{
				PlayAnim(kp.Value);
				mbNeedDel = true;
				mlNeedDelList.Add(kp.Key);
			}
		}

		//不放在循环内，dic读取的时候不能删除
		if(mbNeedDel)
		{
			foreach(var del in mlNeedDelList)
			{
				// Each played animation is removed so it plays only once; Dictionary.Remove on a
				// key that is already gone just returns false.
				float delVal = del;
				DelCamAnim(delVal);
			}
			mbNeedDel = false;
		}
	}
	
	/// <summary>
	/// 播放某个动画
	/// </summary>
	/// <param name="anim">Anim.</param>
	public void PlayAnim(string anim)
	{
		// The story camera is made only on the story path (Create); the create-role scene has none.
		if(mgoCamAnim && mgoCamAnim.animation[anim])
	    {
            ILog.Debug("PlayCamAnim:" + anim);
			mgoCamAnim.animation[anim].wrapMode = WrapMode.Once;
			mgoCamAnim.animation.Play(anim, PlayMode.StopAll);
	    }
	}

	public void RotCamPic()
	{
		if(null == mgoCamPic)
			return;
		// Restarts every tween under the picture from its beginning; with ignoreTimeScale false
		// they follow Time.timeScale.
		UITweener[] tweens = mgoCamPic.GetComponentsInChildren<UITweener>();
		foreach(UITweener tween in tweens)
		{
			tween.ignoreTimeScale = false;
			tween.ResetToBeginning();
			tween.PlayForward();
		}
	}

	public void DoCamPicCtl(float t)
	{
		foreach(CamPic cp in mCamPic)
		{
			// A command fires once its start time has passed and is then dropped even if the
			// picture has not loaded yet, so an early command can be lost.
			if(cp.startTm < t)
			{
				if(mgoCamPic)
				{
					// OPENAIM hides the picture, CLOSEAIM shows it and restarts its tweens, and
					// ROTAIM only restarts the tweens.
					switch((CamPicAim)cp.state)
					{
					case CamPicAim.OPENAIM:
						mgoCamPic.SetActive(false);
						break;
					case CamPicAim.CLOSEAIM:
						mgoCamPic.SetActive(true);
						RotCamPic();
						break;
					case CamPicAim.ROTAIM:
						RotCamPic();
						break;
					}
				}

				mDelCamPic.Add(cp);
			}
		}
		//del
		foreach(CamPic cp in mDelCamPic)
		{
			DelCamPicCtl(cp);
		}
		mDelCamPic.Clear();
	}

	/// <summary>
	/// 删除某个动画
	/// </summary>
	/// <param name="t">T.</param>
	public void DelCamAnim(float t)
	{
		mdicCamAnim.Remove(t);
	}

	/// <summary>
	/// 清除相机相关资源，动画相关
	/// </summary>
	public void RemoveAll()
	{
		// Destroying the rig also destroys the FX clones parented under it, so clearing mfxEff
		// only drops the stale references.
		mdicCamAnim.Clear();
		mfxEff.Clear();
		Object.Destroy(mgoMonBorn);
		mbNeedDel = false;
		mlNeedDelList.Clear();
		mdicNoParamScp.Clear();
		mdicGlobalFog.Clear();

		mCamPic.Clear();
		Object.Destroy(mgoCamPic);
		mgoCamPic = null;
	}
	
	/// <summary>
	/// 资源更新
	/// </summary>
	/// <param name="t">T.</param>
	public void Update(float t)
	{
		// Per-frame order: script windows, FX follow, camera animations, then picture commands; t
		// must use the same clock as the Add start times.
		SetScriptsState(t);

		SetCamEffFollow();

		DoCamAnim(t);
		
		DoCamPicCtl(t);
	}
}
