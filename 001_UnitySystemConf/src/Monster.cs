/*
 * Holds the timeline data for one story monster and builds that monster and its effects in the
 * scene. The small classes each describe one timed action: an animation with play counts, camera
 * delay timings, a rotation, a move, or an effect placement. CMonsterList keeps them in
 * collections keyed by start time. For a given time the first entry wins and later ones are
 * ignored. Its getters hand out the live collections. CreateModel must run before SetEffect,
 * because SetEffect needs the spawned m_goMonster and does nothing while it is null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;
using UnitySystemConf;

/// <summary>
/// 剧情怪物动作播放
/// </summary>
public class CMonsterAnim
{
	public int m_iPlayDefaultAnim;
	
	public float m_time
	{get;set;}

	public string m_sAnimName
	{get;set;}

	public int m_iAnimPlayTotalTimes
	{get;set;}

	public int m_iAnimPlayCurTimes
	{get;set;}

	public bool IsPlayAllAnim()
	{
		// Done once the current count reaches the total, e.g. total 2 and current 2 returns true;
		// a total of 0 counts as done before any play.
		return m_iAnimPlayCurTimes >= m_iAnimPlayTotalTimes;
	}
}

/// <summary>
/// 相机延迟时间
/// </summary>
public class CameraDelay
{
	private float mTime;
	private float mScale;
	private float mDurTm;
	private float mRestoreTm;
	private float mEnterTm;

	public float DelayTime
	{
		set{ mTime = value; }
		get{ return mTime; }
	}

	public float DelayScale
	{
		set{ mScale = value; }
		get{ return mScale; }
	}

	public float DelayDurTm
	{
		set{ mDurTm = value; }
		get{ return mDurTm; }
	}

	public float DelayRestoreTm
	{
		set{ mRestoreTm = value; }
		get{ return mRestoreTm; }
	}
	public float DelayEnterTm
	{
		set{ mEnterTm = value;}
		get{ return mEnterTm;}
	}

	public CameraDelay()
	{
	}

	/// <summary>
	/// Argument order differs from property order: enterTm is the third argument and goes straight
	/// into mEnterTm, the field DelayEnterTm wraps.
	/// </summary>
	public CameraDelay(float time, float scale, float enterTm, float durTm, float restoreTm)
	{
		DelayTime = time;
		DelayScale = scale;
		DelayDurTm = durTm;
		DelayRestoreTm = restoreTm;
		mEnterTm = enterTm;
	}
}

/// <summary>
/// 剧情怪物的转向
/// </summary>
public class CMonsterRotation
{
	public CMonsterRotation()
	{
		moveTime = 0.0f;
		targetRot = Vector3.zero;
		FirstTime = false;
		lookRot = Quaternion.identity;
	}

	/// <summary>
	/// Sets only time and target; FirstTime stays false and lookRot keeps the all-zero default
	/// Quaternion, whereas the parameterless constructor sets identity.
	/// </summary>
	public CMonsterRotation(float t, Vector3 v)
	{
		moveTime = t;
		targetRot = v;
	}

	public float moveTime
	{get;set;}
	public Vector3 targetRot
	{get;set;}
	public bool FirstTime
	{get;set;}
	public Quaternion lookRot
	{get;set;}
}

/// <summary>
/// 怪物移动，在剧情编辑过程中实时更新
/// </summary>
public class CMonsterMove
{
	public float m_fMoveSpeed;
	public Vector3 m_MVTG;
	public Vector3 m_Rot;
	public string m_Anim;
	public float mMvTm;
	public float mCurMvTm;
	public bool mFirstReach;
	public Vector3 mInitialPos;
    public Vector3 mFormard;
    public float mDsitance; //两点之间的距离
    public int miDefalutAnim;       //移动之后进行什么动作
    public int miIsNeedLookAtTarget;    //是否面向目标点,0为不需要面向目标点

	public CMonsterMove()
	{
		m_fMoveSpeed = 0.0f;
		m_MVTG = Vector3.zero;
		m_Anim = string.Empty;
		m_Rot = Vector3.zero;
		mMvTm = 0.0f;
		mCurMvTm = 0.0f;
		mFirstReach = true;
		mInitialPos = Vector3.zero;
        miDefalutAnim = 0;
        miIsNeedLookAtTarget = 1;
	}

    /// <summary>
    /// Neither constructor sets mFormard or mDsitance, and this one also leaves mCurMvTm and
    /// mInitialPos at their zero defaults.
    /// </summary>
    public CMonsterMove(float speed, Vector3 dst, Vector3 rot, string anim, float mvTm, int defaultAnim = 0, int iLookAt = 1)
	{
		m_fMoveSpeed = speed;
		m_MVTG = dst;
		m_Rot = rot;
		m_Anim = anim;
		mMvTm = mvTm;
		mFirstReach = true;
        miDefalutAnim = defaultAnim;
        miIsNeedLookAtTarget = iLookAt;
	}
}

/// <summary>
/// 单个特效播放
/// </summary>
public class CEffect
{
	public string Name;
	public Vector3 Rot;
	public Vector3 Pos;

	public CEffect(string name, Vector3 rot, Vector3 pos)
	{
		Name = name;
		Rot = rot;
		Pos = pos;
	}
}

/// <summary>
/// Timeline for one story monster: effects, moves, music and rotations are keyed by exact start
/// time, while animations sit in a plain list in insertion order.
/// </summary>
public class CMonsterList
{
	private Dictionary<float, CEffect> m_EffectList = new Dictionary<float, CEffect>();
	private Dictionary<float, CMonsterMove> m_MvTgList = new Dictionary<float, CMonsterMove>();
	private Dictionary<float, string> m_MusicList = new Dictionary<float, string>();
	private List<CMonsterAnim> m_AnimList = new List<CMonsterAnim>();
	private Dictionary<float, CMonsterRotation> m_RotList = new Dictionary<float, CMonsterRotation>();

	public int m_iUniqueID;
	public float m_delayBornTm;
	public int m_iMonsterID;
	public GameObject m_goMonster;
	public string m_sCurEffectName;
	public Vector3 m_sCurEffRot;
	public Vector3 m_sCurEffPos;
	public Vector3 m_vBornPos;
	public Vector3 m_vRotatePos;
	public float m_MonsterBornScale;
	public string m_defaultAnim;
	public uint m_iTaskID;
    public string m_sUnitName;

	/// <summary>
	/// 获取全部特效字典
	/// </summary>
	/// <returns>The effect.</returns>
	public Dictionary<float, CEffect> GetEffect()
	{
		// Returns the live dictionary, not a copy, so a caller that adds or removes entries
		// changes this timeline directly.
		return m_EffectList;
	}

	/// <summary>
	/// 获取全部移动矢量字典
	/// </summary>
	/// <returns>The mv tg.</returns>
	public Dictionary<float, CMonsterMove> GetMvTg()
	{
		return m_MvTgList;
	}

	/// <summary>
	/// 获取全部配乐字典
	/// </summary>
	/// <returns>The music.</returns>
	public Dictionary<float, string> GetMusic()
	{
		return m_MusicList;
	}

	/// <summary>
	/// 获取全部动作
	/// </summary>
	/// <returns>The anim.</returns>
	public List<CMonsterAnim> GetAnim()
	{
		return m_AnimList;
	}

	public Dictionary<float, CMonsterRotation> GetRot()
	{
		return m_RotList;
	}

	/// <summary>
	/// 创建单个特效进入字典
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="s">S.</param>
	public void AddEffect(float t, CEffect s)
	{
		// Keys compare as exact floats, so 1.0f and 1.00001f are separate entries, and a second
		// effect at the same time is silently dropped.
		if(!m_EffectList.ContainsKey(t))
		{
			m_EffectList.Add(t, s);
		}
	}

	/// <summary>
	/// 创建单个移动矢量进入字典
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="v">V.</param>
	public void AddMVTg(float t, CMonsterMove v)
	{
		if(!m_MvTgList.ContainsKey(t))
		{
			m_MvTgList.Add(t, v);
		}
	}

	/// <summary>
	/// 创建单个音乐进入字典
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="s">S.</param>
	public void AddMusic(float t, string s)
	{
		if(!m_MusicList.ContainsKey(t))
		{
			m_MusicList.Add(t, s);
		}
	}

	/// <summary>
	/// 创建单个动作并进入字典
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="C">C.</param>
	public void AddAnim(float t, CMonsterAnim C)
	{
		// t is not used; Contains compares CMonsterAnim by reference, so two separate objects with
		// equal values are both kept.
		if(!m_AnimList.Contains(C))
		{
			m_AnimList.Add(C);
		}
	}

	public void AddRot(float t, CMonsterRotation C)
	{
		if(!m_RotList.ContainsKey(t))
		{
			m_RotList.Add(t, C);
		}
	}

	/// <summary>
	/// 删除特效
	/// </summary>
	/// <param name="t">T.</param>
	public void DelEffect(float t)
	{
		if(m_EffectList.ContainsKey(t))
		{
			m_EffectList.Remove(t);
		}
	}

	/// <summary>
	/// 删除移动目标
	/// </summary>
	/// <param name="t">T.</param>
	public void DelMVTg(float t)
	{
		if(m_MvTgList.ContainsKey(t))
		{
			m_MvTgList.Remove(t);
		}
	}

	/// <summary>
	/// 删除音乐
	/// </summary>
	/// <param name="t">T.</param>
	public void DelMusic(float t)
	{
		if(m_MusicList.ContainsKey(t))
		{
			m_MusicList.Remove(t);
		}
	}

	/// <summary>
	/// 删除动作
	/// </summary>
	/// <param name="C">C.</param>
	public void DelAnim(CMonsterAnim C)
	{
		if(m_AnimList.Contains(C))
		{
			m_AnimList.Remove(C);
		}
	}

	/// <summary>
	/// 删除所有动作
	/// </summary>
	public void DelAllAnim()
	{
		m_AnimList.Clear();
	}

	public void DelRot(float t)
	{
		if(m_RotList.ContainsKey(t))
		{
			m_RotList.Remove(t);
		}
	}

	/// <summary>
	/// Spawns the effect prefab at the monster and places it from m_sCurEffPos and m_sCurEffRot,
	/// which must be set before each call; the prefab needs a PartoceSystemManager component to be
	/// placed at all.
	/// </summary>
	public void SetEffect(UnityEngine.Object obj)
	{
		if(null == obj || null == m_goMonster)
		{
			return;
		}
		GameObject go = UnityEngine.Object.Instantiate(obj, m_goMonster.transform.position, Quaternion.identity) as GameObject;
		if(!go)
		{
			ILog.Debug("Load Model " + obj.name + " failed!");
			return;
		}

        PartoceSystemManager eff_st = go.GetComponent<PartoceSystemManager>();
        if (eff_st == null)
            return;

        UnitySystemConf.PosEff effPos = eff_st.EffPosSet;

		// Without ObjectOption the effect stays at the monster position, with no offset and no
		// parenting.
		ObjectOption O = m_goMonster.GetComponent<ObjectOption>();
		if(null != O)
		{
			Transform tran = O.PosDef2Transform(effPos);
            if (eff_st.isFollow)
                go.transform.parent = m_goMonster.transform;

            // isFollowBip inserts an empty bindeff object under the anchor transform so the effect
            // moves with it; when isFollow is also on, this replaces the monster parenting.
            if (eff_st.isFollowBip)
            {
                GameObject empty = new GameObject("bindeff");
                go.transform.parent = empty.transform;
                empty.transform.parent = tran;
                empty.transform.position = tran.position;
            }
			// Final position is the anchor's world position plus m_sCurEffPos, e.g. anchor (1, 2,
			// 0) and offset (0, 0.5, 0) give (1, 2.5, 0).
			go.transform.position = new Vector3(tran.position.x+m_sCurEffPos.x,
			                                    tran.position.y+m_sCurEffPos.y,
			                                    tran.position.z+m_sCurEffPos.z);
		}

		// A zero m_sCurEffRot means copying the monster's rotation, so an absolute (0, 0, 0)
		// rotation cannot be requested; any other value is applied as world Euler angles.
		if(Vector3.zero == m_sCurEffRot)
		{
			go.transform.rotation = m_goMonster.transform.rotation;
		}
		else
		{
			go.transform.eulerAngles = m_sCurEffRot;
		}

		// Puts the effect on the BossBornCamera layer, the same layer CreateModel gives the
		// monster.
		int m_nLayer45 = LayerMask.NameToLayer("BossBornCamera");
		ComFunc.ChangeLayer(go, false, m_nLayer45);
	}

	/// <summary>
	/// 引入怪物模型
	/// </summary>
	public void CreateModel(UnityEngine.Object obj)
	{
		// Spawns the monster only once; while m_goMonster is set, every call does nothing.
		if(null == m_goMonster)
		{
            CData_Monster_Element monsterData = CData_Monster.GetInstance().GetValue_ByID(m_iMonsterID);
            // A missing monster or model config entry clears SetHaveAction on the fight story line
            // and aborts; a null prefab only logs, using the model's unit name.
            if (monsterData.GetError())
            {
                CLuaFightStoryLine.GetInstance().SetHaveAction = false;
                return;
            }

            CData_MonsterModle_Element monsterModelData = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterData.m_ModleID);
            if (monsterModelData.GetError())
            {
                CLuaFightStoryLine.GetInstance().SetHaveAction = false;
                return;
            }
			if(null == obj)
			{
				ILog.Debug("Load Model " + monsterModelData.m_UnitName + " failed!");
				return;
			}
			m_goMonster = UnityEngine.Object.Instantiate(obj, m_vBornPos, Quaternion.identity) as GameObject;
			// The team AI component on the spawned copy is disabled, so its per-frame logic does
			// not run during the sequence.
			EmenyTeamAI scpAi = m_goMonster.GetComponent<EmenyTeamAI>();
            if (scpAi != null)
            {
                scpAi.enabled = false;
            }
			int m_nLayer45 = LayerMask.NameToLayer("BossBornCamera");
			ComFunc.ChangeLayer(m_goMonster, false, m_nLayer45);
            // Born scale multiplies the prefab scale per axis, e.g. prefab (2, 2, 2) with
            // m_MonsterBornScale 1.5 gives (3, 3, 3); a value of 0 leaves the model zero-sized.
            float scaleX = m_goMonster.transform.localScale.x * m_MonsterBornScale;
            float scaleY = m_goMonster.transform.localScale.y * m_MonsterBornScale;
            float scaleZ = m_goMonster.transform.localScale.z * m_MonsterBornScale;
			m_goMonster.transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
			m_goMonster.transform.localPosition = m_vBornPos;
            m_goMonster.transform.localRotation = new Quaternion(0, 0, 0, 0);
            // Only the Y angle of m_vRotatePos is used; X and Z tilt are forced to 0.
            m_goMonster.transform.eulerAngles = new Vector3(0, m_vRotatePos.y, 0);
            // The default animation loops only when the model has an Animation component and a
            // clip with that name.
            if (m_goMonster.animation && m_goMonster.animation[m_defaultAnim])
            {
                m_goMonster.animation[m_defaultAnim].wrapMode = WrapMode.Loop;
                m_goMonster.animation.Play(m_defaultAnim);
            }
		}
	}
}
