/*
 * Shows and drives a boss-entrance overlay of top and bottom bars whose TweenPosition components
 * are grouped by their tweenGroup number. A lazily created single instance holds the spawned
 * object, its UI component and both tween arrays. PlaySkipLabelAnim and SetSkipButtonVisible read
 * the cached UI component, so Create has to run before them. Group 0 plays on every Create, other
 * groups are started by callers through SetPosPlay, and the first delayed group-1 bottom tween, if
 * there is one, closes the overlay when it finishes. Close destroys the object unless the fight
 * story line is still running, so the next Create rebuilds everything.
 */
using Game;
using UnityEngine;

public class BossBornBlackLine
{
    /// <summary>
    /// Values are cast to int and compared with each tween's tweenGroup, so NoSequence matches 0,
    /// Sequence1 matches 1 and Sequence2 matches 2.
    /// </summary>
    public enum TweenGroup
    {
        NoSequence = 0,
        Sequence1,
        Sequence2,
    }

    static BossBornBlackLine m_Instance = null;
    public GameObject m_bossBornBlackLine = null;


    UI_BossBornBlackLineUI m_uibossBornBlackLine = null;
    TweenPosition[] posArryUp;
    TweenPosition[] posArryDown;

    /// <summary>
    /// Set when the player taps the skip label and no jump to player creation is pending; nothing
    /// in this class clears it again.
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

    public void Create()
    {
        // First show: spawn the prefab under the UI root and cache its tweens; an object that
        // still exists takes the else branch and is reused.
        if (!m_bossBornBlackLine)
        {
            m_bossBornBlackLine = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BossBornBlackLine, null);

            if (m_bossBornBlackLine)
            {
                m_bossBornBlackLine.transform.parent = Mgr.UI.Root.transform;
                m_bossBornBlackLine.transform.localScale = Vector3.one;

                m_bossBornBlackLine.SetActive(true);

                m_uibossBornBlackLine = m_bossBornBlackLine.GetComponent<UI_BossBornBlackLineUI>();

                if (null != m_uibossBornBlackLine)
                {
                    posArryDown = m_uibossBornBlackLine.m_Sprite_downbg.GetComponents<TweenPosition>();
                    posArryUp = m_uibossBornBlackLine.m_Sprite_topbg.GetComponents<TweenPosition>();

                    // Only the first bottom tween in group 1 with a positive delay gets Close as
                    // its finish callback, so the overlay is removed when that delayed tween ends.
                    for (int i = 0; i < posArryDown.Length; i++ )
                    {
                        if (posArryDown[i].tweenGroup == 1 && posArryDown[i].delay > 0)
                        {
                            EventDelegate.Add(posArryDown[i].onFinished, Close);
                            break;
                        }
                    }

                    UIEventListener.Get(m_uibossBornBlackLine.m_SkipAnimation_lable.gameObject).onClick = OnSkipAnimClicked;

                    SetPosPlay(TweenGroup.NoSequence);
                }
                else
                {
                    // Without the UI component the bars cannot be animated, so the spawned object
                    // is dropped at once.
                    Close();
                }
            }
        }
        else
        {
            // On reuse, group-1 tweens on both bars are disabled before group 0 restarts, so only
            // the entry group plays.
            for (int i = 0; i < posArryDown.Length; i++)
            {
                if (posArryDown[i].tweenGroup == 1)
                {
                    posArryDown[i].enabled = false;
                }
            }
            for (int i = 0; i < posArryUp.Length; i++)
            {
                if (posArryUp[i].tweenGroup == 1)
                {
                    posArryUp[i].enabled = false;
                }
            }

            SetPosPlay(TweenGroup.NoSequence);
        }

        m_bossBornBlackLine.SetActive(true);
        m_uibossBornBlackLine.m_SkipAnimation_lable.gameObject.SetActive(Mgr.Prop.WorldMap.PassID == 3? false:true);	//第四段时关底动画不显示“点击屏幕跳过动画”板
        PlaySkipLabelAnim();
    }

    public void PlaySkipLabelAnim()
    {
        TweenPosition pos = m_uibossBornBlackLine.m_SkipAnimation_lable.GetComponent<TweenPosition>();
        if (pos)
        {
            pos.ResetToBeginning();
            pos.PlayForward();
        }
    }

    /// <summary>
    /// A tap either marks the animation as skipped, hides the label and clears the story line's
    /// action flag, or, when the story line reports a skip to player creation, only pauses its
    /// timer.
    /// </summary>
    public void OnSkipAnimClicked(GameObject go)
    {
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

    /// <summary>
    /// Restarts from the beginning every top and bottom tween whose group equals the given value;
    /// before Create has cached the arrays it returns without effect.
    /// </summary>
    public void SetPosPlay(TweenGroup tweenGroup)
    {
        if (!m_bossBornBlackLine)
        {
            return;
        }

        if (posArryDown == null || posArryUp == null)
        {
            return;
        }

        for (int i = 0; i < posArryDown.Length; i++)
        {
            if ((int)tweenGroup == posArryDown[i].tweenGroup)
            {
                posArryDown[i].ResetToBeginning();
                posArryDown[i].PlayForward();
            }
        }
        for (int i = 0; i < posArryUp.Length; i++)
        {
            if ((int)tweenGroup == posArryUp[i].tweenGroup)
            {
                posArryUp[i].ResetToBeginning();
                posArryUp[i].PlayForward();
            }
        }
    }

    public void SetSkipButtonVisible(bool bVisible)
    {
        m_uibossBornBlackLine.m_SkipAnimation_lable.gameObject.SetActive(bVisible);
    }

    /// <summary>
    /// While the story line's UpdateRun is true the call is ignored, so a tween finishing mid-story
    /// leaves the overlay up; otherwise the object is destroyed and the reference cleared.
    /// </summary>
    public void Close()
    {
        if (m_bossBornBlackLine)
        {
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
