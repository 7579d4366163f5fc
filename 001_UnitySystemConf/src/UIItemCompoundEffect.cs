/*
 * Plays the crafting success animation: copies of the shown material icons slide and shrink toward
 * a copy of the target icon, then an effect is spawned there and UIItemCompound.CompoundSucceed is
 * called. GetInit keeps one shared instance. InitEffect sets up the copies, and Update steps a
 * moving, arrive and end state machine. Because the class is not a MonoBehaviour, Update advances
 * only when something calls it.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using System;

public class UIItemCompoundEffect
{
	
    private UIItemCompound m_UIItemCompound;
    public List<GameObject> m_material = new List<GameObject>();
    public Vector3 m_targetPos = Vector3.zero;
    private float[] curSale;
    public GameObject m_target;
    public List<GameObject> m_effect = new List<GameObject>();
    /// <summary>
    /// Makes a second InitEffect return early and lets Update work only while an animation runs.
    /// </summary>
    public bool bPlaying;
    /// <summary>
    /// 合成成功后的特效
    /// </summary>
    private string _arriveEffectName = "common_jm_jintongsmall";
    enum playState
    {
        none,
        moving,
        arrive,
        end,
    }
    private playState m_playState;

    private static UIItemCompoundEffect _Script;
    /// <summary>
    /// Creates the single shared instance on first call.
    /// </summary>
    public static UIItemCompoundEffect GetInit()
    {
        if (_Script == null)
        {
            _Script = new UIItemCompoundEffect();
        }
        return _Script;
    }
	// Use this for initialization
	public void InitEffect() 
    {
        if (bPlaying)
        {
            return;
        }
        if (m_UIItemCompound == null)
        {
            m_UIItemCompound = Mgr.UI.GetPanel<UIItemCompound>(FrameID.FRAME_ITEMCOMPOUND);
        }
        // A panel that was never created has no icons to animate.
        if (!m_UIItemCompound.BeCreate)
        {
            return;
        }

        m_target = NGUITools.AddChild(m_UIItemCompound.FrameObj, m_UIItemCompound.m_ItemIcons[0]);
        m_target.transform.position = m_UIItemCompound.m_ItemIcons[0].transform.position;
        // The target position is local to FrameObj; the copies share that parent, so the moves
        // below use the same space.
        m_targetPos = m_target.transform.localPosition;
        m_target.SetActive(false);

        // Copies every material icon that is shown for the current recipe.
        for (int tempIndex = 1; tempIndex < m_UIItemCompound.m_ItemIcons.Length;tempIndex++)
        {
            if (m_UIItemCompound.m_ItemIcons[tempIndex] != null && m_UIItemCompound.m_ItemPos2[tempIndex - 1].activeSelf)
            {
                GameObject go = NGUITools.AddChild(m_UIItemCompound.FrameObj, m_UIItemCompound.m_ItemIcons[tempIndex]);
                go.SetActive(true);
                go.transform.position = m_UIItemCompound.m_ItemIcons[tempIndex].transform.position;
                m_material.Add(go);
            }
        }
        // One SmoothDamp velocity per material copy.
        curSale = new float[m_material.Count];
        // The craft button stays disabled until the end state, so no request is sent during the
        // animation.
        m_UIItemCompound.m_Button[0].collider.enabled = false;
        bPlaying = true;
        m_playState = playState.moving;
	}

    public void Update()
    {
        if (!bPlaying)
        {
            return;
        }
        switch (m_playState)
        {
            case playState.moving:
                for (int i = 0; i < m_material.Count; i++)
                {                  
                    // Each call moves a copy at most 20 units and eases its scale toward 0.5 over
                    // about 0.5 seconds.
                    m_material[i].transform.localPosition = Vector3.MoveTowards(m_material[i].transform.localPosition, m_targetPos, 20);
                    float cueSaleX = Mathf.SmoothDamp(m_material[i].transform.localScale.x, 0.5f, ref curSale[i], 0.5f);
                    m_material[i].transform.localScale = Vector3.one * cueSaleX;
                    // The first copy within 2 units below the target's height ends the moving
                    // state for all of them.
                    if (m_targetPos.y - m_material[i].transform.localPosition.y < 2)
                    {                       
                        m_playState = playState.arrive;                       
                    }
                }
                break;
            case playState.arrive:
                for(int i = 0; i < m_material.Count; i++)
                {
                    UnityEngine.Object.Destroy(m_material[i]);
                }
                UnityEngine.Object.Destroy(m_target);
                m_material = new List<GameObject>();
                // The effect loads asynchronously; the end state runs on the next call whether or
                // not it has arrived.
                Game.ResourceManager.Instance.AddTaskLoad(_arriveEffectName,CreateEffect);
                m_playState = playState.end;
                break;
            case playState.end:
                bPlaying = false;
                m_UIItemCompound.m_Button[0].collider.enabled = true;
                m_UIItemCompound.CompoundSucceed();
                break;
        }
    }
    private void CreateEffect(UnityEngine.Object obj)
    {
        if (!obj)
        {
            return;
        }
        // TransformPoint turns the stored local position back into a world position for the spawn.
        GameObject effect = UnityEngine.Object.Instantiate(obj, m_UIItemCompound.FrameObj.transform.TransformPoint(m_targetPos), Quaternion.identity) as GameObject;
        // A render queue of 4000 is set on the effect; each spawned effect is also kept in
        // m_effect.
        ChangeRenderQueue.SetTargetRenderQueue(effect, 4000);
        m_effect.Add(effect);
    }
}
