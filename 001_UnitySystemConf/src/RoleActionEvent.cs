/*
 * Freezes a battle while one unit performs a skill and resumes it afterwards. OnPauseAI records
 * the attacker and gathers the players and the current wave's enemies from the scene's BetterMain.
 * It then pauses every unit except the attacker through OnRoleAction and halts the hit effects.
 * OnResetAI removes the mask plane and camera, resumes the same units from the stored array and
 * restarts the effects. Because the two calls share static state, OnResetAI resumes the units
 * gathered by the latest OnPauseAI. Helpers read the playing or a named animation on a game
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleActionEvent : MonoBehaviour {

    /// <summary>
    /// Units gathered by the last OnPauseAI, players first and then the current wave's enemies;
    /// kept after OnResetAI until the next pause replaces it.
    /// </summary>
    private static BaseUnitAI[] m_RoleArray = null;
    private static GameObject m_AttackObj = null;
    /// <summary>
    /// Every attacker passed to OnPauseAI since the last OnResetAI, which clears it.
    /// </summary>
    private static List<GameObject> m_AttackObjList = new List<GameObject>();

    /// <summary>
    /// Gets the curreAnimiton.
    /// </summary>
    /// <returns>The curreAnimiton.</returns>
    public static string GetCurreAnimitionName(GameObject obj)
    {
        // Returns the first state, in the Animation component's own order, that is playing, or an
        // empty string for a null object or when nothing plays; a non-null obj must have an
        // Animation component.
        if (obj == null)
        {
            return string.Empty;
        }
        foreach (AnimationState state in obj.animation)
        {
            if (obj.animation.IsPlaying(state.name))
            {
                return state.name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Checks whether the object has an animation with the given name.
    /// </summary>
    /// <returns><c>true</c>, if the animation exists, <c>false</c> otherwise.</returns>
    /// <param name="obj">Object.</param>
    /// <param name="name">Name.</param>
    public static bool isExsitAnimationName(GameObject obj, string name)
    {
        // There is no null check here, so obj and its Animation component must exist.
        foreach (AnimationState state in obj.animation)
        {
            if (state.name == name)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
    /// Pauses or resumes the role's action.
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="isOk">If set to <c>true</c> the role resumes, otherwise it is paused.</param>
    public static void OnRoleAction( GameObject obj, bool isOk)
    {
        // Pausing calls the unit's pause hooks, sets every animation state's speed to 0, and flags
        // the unit as paused and out of fighting.
        if (!isOk)
        {
            BaseUnitAI baseUnitAi = obj.GetComponent<BaseUnitAI>();
            baseUnitAi.OnPausedStart();
            //paused effect
            baseUnitAi.OnPausedSameEffect();
  
            Animation animation = baseUnitAi.getAnimation();

            if (null != animation)
            {
                foreach (AnimationState state in animation)
                {
                    animation[state.name].speed = 0.0f;
	            }
            }

            baseUnitAi.isPaused = true;
            baseUnitAi.isFightSt = false;
        }
        else
        {
            RoleStates role = obj.GetComponent<RoleStates>();
            BaseUnitAI baseUnitAi = obj.GetComponent<BaseUnitAI>();
            // Resuming calls OnPausedEnd only for a unit in flight, sets every state's speed to 1
            // rather than to any earlier value, and clears isPaused only if the unit is not
            // moving; obj must carry both RoleStates and BaseUnitAI.
            if(role.isFlight)
            {
                baseUnitAi.OnPausedEnd();
            }
            baseUnitAi.OnPlaySameEffect();
            Animation animation = baseUnitAi.getAnimation();

            if (null != animation)
            {
                foreach (AnimationState state in animation)
                {
                    animation[state.name].speed = 1.0f;
                }
            }
            baseUnitAi.isFightSt = true;
            if (!role.isMoving)
            {
                baseUnitAi.isPaused = false;
            }
        }
    }

    public static GameObject getAttackObj()
    {
        // m_AttackObj is not cleared by OnResetAI, so this returns the last attacker given to
        // OnPauseAI.
        return m_AttackObj;
    }

    public static void OnPauseAI(GameObject p_AttackObj)
    {
        m_AttackObj=p_AttackObj;
        // The object is listed even when null; only a live attacker gets isTouchSkillState set.
        m_AttackObjList.Add(p_AttackObj);

        if (m_AttackObj)
        {
            m_AttackObj.GetComponent<BaseUnitAI>().isTouchSkillState = true;
        }
        // Needs a BetterMain in the scene; curreWave counts from 1, so wave 1 reads
        // emenyAllList[0].
        BetterMain betterMian = GameObject.FindObjectOfType(typeof(BetterMain)) as BetterMain;

        int heroNum = betterMian.playerList.Count;
        int monsterNum = betterMian.emenyAllList[betterMian.curreWave - 1].emenyList.Count;

        // Sized as players plus enemies; for example, 3 heroes and 5 enemies give 8 slots, with
        // the enemies starting at index 3.
        m_RoleArray = new BaseUnitAI[heroNum + monsterNum];

        betterMian.playerList.CopyTo(m_RoleArray);
        betterMian.emenyAllList[betterMian.curreWave - 1].emenyList.CopyTo(m_RoleArray,heroNum);

        for (int i = 0; i < m_RoleArray.Length; i++)
        {
            if (null != m_RoleArray[i])
            {
                // Comparing the attacker with each role's game object uses the Unity Object equality;
                // this check decides which entry keeps running.
                if (!(m_AttackObj != null && m_AttackObj == m_RoleArray[i].gameObject))
                {
                    OnRoleAction(m_RoleArray[i].gameObject, false);
                }
            }
        }
        // Hit effects are frozen separately: Animation components are stopped rather than slowed,
        // so OnResetAI's Play starts their default clip again, while Animators are set to speed 0
        // and particle systems are paused.
        for (int i = 0; i < betterMian.m_ListHitEffects.Count; i++)
        {
            if (betterMian.m_ListHitEffects[i])
            {
                foreach(Animation animation in betterMian.m_ListHitEffects[i].GetComponentsInChildren<Animation>())
                {
                    animation.Stop();
                }
                foreach(Animator animator in betterMian.m_ListHitEffects[i].GetComponentsInChildren<Animator>())
                {
                    animator.speed = 0.0f;
                }
                foreach(ParticleSystem particleSystem in betterMian.m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>())
                {
                    particleSystem.Pause();
                }
            }
        }
    }

    public static void OnResetAI()
    {
        ObjectManager.OnDeleteMaskPlane();
        ObjectManager.OnDeleteCamera();
        int i;
        // Nothing is resumed when no pause has run; units are skipped by the same attacker test as
        // in OnPauseAI, so the attacker is left in the state it already had.
        if (m_RoleArray != null)
        {
            for (i = 0; i < m_RoleArray.Length; i++)
            {
                if (null != m_RoleArray[i])
                {
                    if (!(m_AttackObj != null && m_AttackObj == m_RoleArray[i].gameObject))
                    {
                        m_RoleArray[i].GetComponent<BaseUnitAI>().isTouchSkillState = false;
                        OnRoleAction(m_RoleArray[i].gameObject, true);
                    }
                }
            }
        }

        // The hit effects are restarted from the scene's current list, which may hold other
        // objects than the list frozen by OnPauseAI.
        BetterMain betterMian = GameObject.FindObjectOfType(typeof(BetterMain)) as BetterMain;

        for (int j = 0; j < betterMian.m_ListHitEffects.Count; j++)
        {
            if (betterMian.m_ListHitEffects[j])
            {
                foreach (Animation animation in betterMian.m_ListHitEffects[j].GetComponentsInChildren<Animation>())
                {
                    animation.Play();
                }
                foreach (Animator animator in betterMian.m_ListHitEffects[j].GetComponentsInChildren<Animator>())
                {
                    animator.speed = 1.0f;
                }

                foreach (ParticleSystem particleSystem in betterMian.m_ListHitEffects[j].GetComponentsInChildren<ParticleSystem>())
                {
                    particleSystem.Play();
                }
            }
        }
        m_AttackObjList.Clear();
    }

    public static void OnCameraFocus(GameObject go ,Vector3 pos, Vector3 rot)
    {
        ObjectManager.OnModificationLayer(go, 19, -1);
       
    }

    public static void OnDestroyCamera()
    {

    }
}
