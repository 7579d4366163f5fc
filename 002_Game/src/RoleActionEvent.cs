/*
 * Freezes and resumes a battle around one acting unit. OnPauseAI snapshots the player list and the
 * current wave's enemies into a static array. It then pauses every unit in that array except the
 * attacker through OnRoleAction(false) and halts the hit effects. OnResetAI walks the same
 * snapshot to resume those units and restart the effects. Both methods look up the scene's
 * BetterMain on each call, and the static fields link them, so OnResetAI acts on whatever the last
 * OnPauseAI stored. Two helpers read the legacy Animation states of an object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class RoleActionEvent : MonoBehaviour
{
    /// <summary>
    /// Snapshot filled by OnPauseAI and walked by OnResetAI; it is not cleared on reset, so a later
    /// reset reuses the last snapshot.
    /// </summary>
    private static BaseUnitAI[] m_RoleArray;
    /// <summary>
    /// Unit left running during the pause; both loops skip it, and a null value means no unit is
    /// skipped.
    /// </summary>
    private static GameObject m_AttackObj;
    //记录被技能弹开的英雄
    private static List<GameObject> m_AttackObjList = new List<GameObject>();
    /// <summary>
    /// 获取当前角色播放的动画名称
    /// </summary>
    /// <returns>The name of the curr animition.</returns>
    /// <param name="obj">可爱角色对象</param>
    public static string GetCurreAnimitionName(GameObject obj)
    {
        string name = "";
        if (obj == null) { return string.Empty; }

        // Returns the first state in enumeration order that is playing, so with blended clips only
        // one name comes back; when none is playing the result is an empty string.
        IEnumerator iEnumerat = obj.animation.GetEnumerator();
  
        while (iEnumerat.MoveNext())
        {
            AnimationState state = iEnumerat.Current as AnimationState;
            if (obj.animation.IsPlaying(state.name))
            {
                name = state.name;
                return (name);
            }
        }
        return name;
    }

    //   <summary>
    //   判断功能的动画是否是当前对象的动画
    //   </summary>
    //   <param name="obj">英雄对象</param>
    //   <param name="name">功能名称</param>
    //   <returns>返回True,动画则存在方法False不存在</returns>
    public static bool isExsitAnimationName(GameObject obj, string name)
    {
        // Matches only clip state names on the object's Animation component; obj must be non-null
        // and carry one, as nothing here checks for null.
        IEnumerator iEnumerat = obj.animation.GetEnumerator();
        while (iEnumerat.MoveNext())
        {
            AnimationState state = iEnumerat.Current as AnimationState;
            if (state.name == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// AI角色状态
    /// True 转换到继续AI动作
    /// False 转换到停止AI动作
    /// </summary>
    /// <param name="obj"></param>
    static public void OnRoleAction( GameObject obj ,bool isOk )
    {
        // Pausing sets every clip's speed to zero so each freezes on its current frame instead of
        // rewinding, and it also clears isFightSt.
        if (!isOk)
        {
            BaseUnitAI baseUnit = obj.GetComponent<BaseUnitAI>();
            baseUnit.OnPausedStart();
            baseUnit.OnPausedSameEffect();
            Animation anmation = baseUnit.getAnimation();
            if(null != anmation)
            {
                foreach (AnimationState item in anmation)
                {
                    anmation[item.name].speed = 0.0f;
                }
            }   
            baseUnit.isPaused = true;
            baseUnit.isFightSt = false;
        }
        else
        {
            RoleStates states = obj.GetComponent<RoleStates>();
            BaseUnitAI baseUnit = obj.GetComponent<BaseUnitAI>();

            if (states.isFlight) { baseUnit.OnPausedEnd(); }

            baseUnit.OnPlaySameEffect();
            Animation anmation = baseUnit.getAnimation();
            if (null != anmation)
            {
                foreach (AnimationState item in anmation)
                {
                    anmation[item.name].speed = 1.0f;
                }
            }
            
            baseUnit.isFightSt = true;
            // A unit still moving keeps isPaused true on resume; only stationary units drop it.
            if (!states.isMoving)
            {
                baseUnit.isPaused = false;
            }
        }
    }

    public static GameObject getAttackObj()
    {
        return m_AttackObj;
    }

    /// <summary>
    ///  时间停止
    /// </summary>
    /// <param name="p_AttackObj"></param>
    public static void OnPauseAI( GameObject p_AttackObj)
    {
        // Stored and listed before the null check, so a null attacker still replaces the previous
        // one and every unit is then paused.
        m_AttackObj = p_AttackObj;
        m_AttackObjList.Add(m_AttackObj);
        if(m_AttackObj)
        {
            m_AttackObj.GetComponent<BaseUnitAI>().isTouchSkillState = true;            
        }
        //停止动画
        BetterMain mBetterMain = FindObjectOfType<BetterMain>() as BetterMain;

        int playerIndex = 0;
        int enemyIndex = 0;

        playerIndex = mBetterMain.playerList.Count;
        // curreWave counts from 1, so wave 1 reads emenyAllList[0]; for example 3 players and 5
        // enemies give an array of 8, with the enemies at indices 3 to 7.
        enemyIndex = mBetterMain.emenyAllList[mBetterMain.curreWave - 1].emenyList.Count;
        m_RoleArray = new BaseUnitAI[playerIndex + enemyIndex];

        mBetterMain.playerList.CopyTo(m_RoleArray);
        mBetterMain.emenyAllList[mBetterMain.curreWave - 1].emenyList.CopyTo(m_RoleArray, playerIndex);

        for (int i = 0; i < m_RoleArray.Length; i++)
        {
            if (null != m_RoleArray[i])
            {
                if(null != m_AttackObj && m_AttackObj == m_RoleArray[i].gameObject)
                {
                    continue;
                }

                OnRoleAction(m_RoleArray[i].gameObject, false);
            }
        }

        for (int i = 0; i < mBetterMain.m_ListHitEffects.Count; i ++)
        {
            // Destroyed or null effects test false and are skipped.
            if (mBetterMain.m_ListHitEffects[i])
            {
                Animation[] anim = mBetterMain.m_ListHitEffects[i].GetComponentsInChildren<Animation>();
                for (int a = 0; a < anim.Length; a ++)
                {
                    // Legacy Animation is stopped rather than slowed, while Animator speed is
                    // zeroed and particles are paused; on reset, Play starts the default clip
                    // again from its beginning.
                    anim[a].Stop();
                }
                Animator[] animator = mBetterMain.m_ListHitEffects[i].GetComponentsInChildren<Animator>();
                for (int a = 0; a < animator.Length; a ++)
                {
                    animator[a].speed = 0.0f;
                }
                ParticleSystem[] particle = mBetterMain.m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>();
                for (int a = 0; a < particle.Length; a ++)
                {
                    particle[a].Pause();
                }
            }
        }

      
       
    }

    /// <summary>
    ///  时间恢复
    /// </summary>
    public static void OnResetAI()
    {
        ObjectManager.OnDeleteMaskPlane();
        ObjectManager.OnDeleteCamera();
        // Stays null until OnPauseAI has run once; in that case only the mask, camera and effects
        // are handled.
        if (m_RoleArray != null)
        {
            for (int i = 0; i < m_RoleArray.Length; i++)
            {
                if (null != m_RoleArray[i])
                {
                    if (null != m_AttackObj && m_AttackObj == m_RoleArray[i].gameObject)
                    {
                        continue;
                    }
                    // Only non-attackers lose isTouchSkillState here; the attacker's flag set in
                    // OnPauseAI is left as is.
                    m_RoleArray[i].GetComponent<BaseUnitAI>().isTouchSkillState = false;
                    OnRoleAction(m_RoleArray[i].gameObject, true);
                }
            }
        }
        BetterMain mBetterMain = FindObjectOfType<BetterMain>() as BetterMain;

        for (int i = 0; i < mBetterMain.m_ListHitEffects.Count; i ++)
        {
            if (mBetterMain.m_ListHitEffects[i])
            {
                Animation[] anim = mBetterMain.m_ListHitEffects[i].GetComponentsInChildren<Animation>();
                for (int a = 0; a < anim.Length; a ++)
                {
                    anim[a].Play();
                }
                Animator[] animator = mBetterMain.m_ListHitEffects[i].GetComponentsInChildren<Animator>();
                for (int a = 0; a < animator.Length; a ++)
                {
                    animator[a].speed = 1.0f;
                }
                ParticleSystem[] particle = mBetterMain.m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>();
                for (int a = 0; a < particle.Length; a ++)
                {
                    particle[a].Play();
                }
            }
        }
        // The attacker list is emptied on each reset, while m_AttackObj and m_RoleArray keep their
        // values.
        m_AttackObjList.Clear();
    }
    
    public static void OnCameraFocus(GameObject go, Vector3 pos, Vector3 rot)
    {
        ObjectManager.OnModificationLayer(go, 19, -1);
    }

    public static void OnDestroyCamera()
    {
    }
}
