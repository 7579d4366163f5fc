/*
 * Shows the boss-entrance top and bottom bar sprites and tears them down, through a singleton
 * created on first use. Create either builds the prefab under the UI root and caches the
 * TweenPosition components of both bars, or, if the object still exists, disables the Sequence1
 * tweens so they can run again. Both paths then restart the NoSequence tweens and the skip label's
 * tween. The first delayed Sequence1 tween on the bottom bar calls Close when it finishes. Close
 * keeps the object while the story line reports UpdateRun.
 */
using UnityEngine;

public class BossBornBlackLine {
    /// <summary>
    /// These values are compared with each TweenPosition's integer tweenGroup, so they must match
    /// the group numbers set on the tweens.
    /// </summary>
    public enum TweenGroup
    {
        NoSequence = 0,   //无序列的Group
        Sequence1 = 1,  //序列1的Group
        Sequence2 = 2,
    }

    /// <summary>
    /// Set by the first GetInstance call. Close destroys only the GameObject, so this instance and
    /// its cached fields remain.
    /// </summary>
    private static BossBornBlackLine m_Instance = null;
    public GameObject m_bossBornBlackLine;
    private UI_BossBornBlackLineUI m_uibossBornBlackLine;
    /// <summary>
    /// Filled from the top and bottom sprites in Create, and only when the UI component is found.
    /// SetPosPlay returns early while either array is null.
    /// </summary>
    TweenPosition[] posArryUp;
    TweenPosition[] posArryDown;
    /// <summary>
    /// Set to true by the skip click and never reset inside this class.
    /// </summary>
    public bool SkipAnim = false;

    public static BossBornBlackLine GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new BossBornBlackLine();
        }
        return m_Instance;
    }

    //创建对象
    public void Create()
    {
        // A null field means no live object: either the first call, or a call after Close
        // destroyed it.
        if (m_bossBornBlackLine == null)
        {
            m_bossBornBlackLine = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BossBornBlackLine, null);
            if (m_bossBornBlackLine != null)
            {
                // Parenting to the UI root and resetting the scale makes the prefab appear at its
                // authored size under the root.
                m_bossBornBlackLine.transform.parent = Mgr.UI.Root.transform;
                m_bossBornBlackLine.transform.localScale = Vector3.one;

                m_bossBornBlackLine.SetActive(true);
                m_uibossBornBlackLine = m_bossBornBlackLine.GetComponent<UI_BossBornBlackLineUI>();
                if (null != m_uibossBornBlackLine)
                {
                    posArryDown = m_uibossBornBlackLine.m_Sprite_downbg.GetComponents<TweenPosition>();
                    posArryUp = m_uibossBornBlackLine.m_Sprite_topbg.GetComponents<TweenPosition>();
                    // Only the first Sequence1 tween with a positive delay gets Close. The break
                    // stops Close from being added to a second tween.
                    for (int i = 0; i < posArryDown.Length; i++)
                    {  
                        if (posArryDown[i].tweenGroup == ((int)BossBornBlackLine.TweenGroup.Sequence1) && posArryDown[i].delay>0)
                        {
                            //或者父节点的OnFinish函数
                            EventDelegate.Add(posArryDown[i].onFinished, Close);
                            break;
                        }

                    }

                    UIEventListener.Get(m_uibossBornBlackLine.m_SkipAnimation_lable.gameObject).onClick = OnSkipAnimClicked;
                    SetPosPlay(BossBornBlackLine.TweenGroup.NoSequence);
                }
                else {
                    // Without the UI component the bars cannot be animated, so the object is
                    // destroyed at once.
                    Close();
                }
             }
        }
        else
        {

            //重置播放进度   发送一下Group中的播放点
            for (int i = 0; i < posArryDown.Length; i++)
            {
                if ( posArryDown[i].tweenGroup == ((int)BossBornBlackLine.TweenGroup.Sequence1))
                { 
                    posArryDown[i].enabled = false;
                }   
            }
            for (int i = 0; i < posArryUp.Length; i++)
            {
                if (posArryUp[i].tweenGroup == ((int)BossBornBlackLine.TweenGroup.Sequence1))
                {
                    posArryUp[i].enabled = false;
                }
            }
            SetPosPlay(BossBornBlackLine.TweenGroup.NoSequence);
        }


        m_bossBornBlackLine.SetActive(true);
        // The skip label is shown unless the world map PassID equals 3.
        m_uibossBornBlackLine.m_SkipAnimation_lable.gameObject.SetActive(Mgr.Prop.WorldMap.PassID!=3);
        PlaySkipLabelAnim();
    }
    public void PlaySkipLabelAnim()
    {
        // The label's own tween, if it has one, replays from the start each time Create runs.
        TweenPosition TweenPos = m_uibossBornBlackLine.m_SkipAnimation_lable.GetComponent<TweenPosition>();
        if (TweenPos)
        {
            TweenPos.ResetToBeginning();
            TweenPos.PlayForward();
        }
    }
    public void OnSkipAnimClicked(GameObject go)
    {
        // If the story line is not skipping to player creation, the click marks the animation
        // skipped, hides the label and clears SetHaveAction. Otherwise it asks the story line to
        // pause.
        if (!CLuaFightStoryLine.GetInstance().IsSkipToCraetePlayer())
        {
            SkipAnim = true;
            m_uibossBornBlackLine.m_SkipAnimation_lable.gameObject.SetActive(false);
            CLuaFightStoryLine.GetInstance().SetHaveAction = false;
        }
        else
        {
            CLuaFightStoryLine.GetInstance().SetStoryLineToPauseTm();
        }

    }
    //从黑线消失到黑线做定帧起跳
    public void SetPosPlay(BossBornBlackLine.TweenGroup tweenGroup)
    {
        // Unity's bool check on a GameObject is false for null and for destroyed objects. Only
        // tweens in the given group, on both bars, are reset and played forward; tweens in other
        // groups keep their state.
        if ( !m_bossBornBlackLine)
        {
            return;
        }
        if (posArryDown == null || posArryUp == null)
        {
            return;
        }
        for (int i = 0; i < posArryDown.Length; i++)
        {
            if (tweenGroup == ((BossBornBlackLine.TweenGroup)posArryDown[i].tweenGroup))
            {
                posArryDown[i].ResetToBeginning();
                posArryDown[i].PlayForward();
            }
        }
        for (int i = 0; i < posArryUp.Length; i++)
        { 
            if (tweenGroup == ((BossBornBlackLine.TweenGroup)posArryUp[i].tweenGroup))
            {
                posArryUp[i].ResetToBeginning();
                posArryUp[i].PlayForward();
            }
        }
    }

    public void SetSkipButtonVisible(bool bVisible)
    {
        // Needs Create to have found the UI component first, because the field is otherwise null.
        m_uibossBornBlackLine.m_SkipAnimation_lable.gameObject.SetActive(bVisible);
    }

   // 销毁对象
    public void Close() {
        
        if (m_bossBornBlackLine)
        {
            // While the story line is still updating, the bars stay alive, so a finish event
            // arriving at that time does nothing. Setting the field to null makes the next Create
            // build a fresh object.
            if (CLuaFightStoryLine.GetInstance().UpdateRun)
            {
                return;
            }
            m_bossBornBlackLine.SetActive(false);
            GameObject.Destroy(m_bossBornBlackLine);
            m_bossBornBlackLine = null;       
        }
    }
}
