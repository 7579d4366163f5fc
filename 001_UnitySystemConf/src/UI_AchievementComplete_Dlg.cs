/*
 * Shows one completed achievement as a tip panel. Active stores the packed type and index passed
 * by CAchievementCompleteTipMgr. RefreshView looks up the achievement and its icon item, fills the
 * labels, restarts every tween and starts a countdown after which light effects are attached
 * beside the panel. InitView measures the tweens into static durations that the manager reads to
 * decide how long each tip stays up, and the effect objects are kept across tips while more are
 * queued.
 */
using UnityEngine;

public class UI_AchievementComplete_Dlg : UIBasePanel
{
    public UI_AchievementCompleteUI m_UIInfo;
    uint m_unAchieve;
    private UITweener[] m_aryUITweens;
    /// <summary>
    /// Longest delay plus duration over all tweens, in seconds; it only grows, and the tip manager
    /// turns it into display time.
    /// </summary>
    public static float s_fUITwDur = 0f;
    private static float s_fUITwDur0 = 0f;
    /// <summary>
    /// Milliseconds left before the light effects start, counted down in Update.
    /// </summary>
    private int m_nTw0Tm;

    GameObject m_objCommon_ui_light_new_01;
    GameObject m_objCommon_ui_light_new_02;
    //===================================================
    public UI_AchievementComplete_Dlg(
        FrameID id, Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default )
        : base( id, resName, impower )
	{
	}
	//override
	public override void Active( object arg )
	{
        if( null != arg )
        {
            System.Type it = typeof(uint);
            // Only a boxed uint updates the stored achievement; any other argument keeps the
            // previous one.
            if( it.IsAssignableFrom( arg.GetType() ) )
            {
                m_unAchieve = (uint)arg;
            }
        }
        base.Active( arg );
	}

	public override void DeActive()
	{
        base.DeActive();
        destroyUIEffects();
	}

	override protected void ActiveComplete()
	{
		base.ActiveComplete();
	}

    public override void Update() 
    {
        base.Update();

        if (m_nTw0Tm > 0)
        {
            m_nTw0Tm -= (int)(1000 * Time.deltaTime);

            // The effects play once per refresh, because the countdown is rearmed only by
            // RefreshView.
            if (m_nTw0Tm <= 0)
            {
                playUIEffects();
            }
        }
    }

    private void playUIEffects()
    {
        // An existing effect object is just reactivated; otherwise the resource is loaded and the
        // callback creates and places it.
        if (null == m_objCommon_ui_light_new_01)
        {
            Game.ResourceManager.Instance.AddTaskLoad("common_ui_light_new_02", playLight_new_01);
        }
        else
        {
            m_objCommon_ui_light_new_01.SetActive(true);
        }
        if (null == m_objCommon_ui_light_new_02)
        {
            Game.ResourceManager.Instance.AddTaskLoad("common_ui_light_new_01", playLight_new_02);
        }
        else
        {
            m_objCommon_ui_light_new_02.SetActive(true);
        }
    }

    private void playLight_new_01(UnityEngine.Object obj)
    {
        if (null == m_objCommon_ui_light_new_01)
        {
            // The loaded object is cloned at the left marker's position, then parented to it at
            // zero local offset and ordered to draw before the description label.
            m_objCommon_ui_light_new_01 = GameObject.Instantiate(obj, m_UIInfo.m_Effects_L.transform.position, Quaternion.identity) as GameObject;
        }

        if (null == m_objCommon_ui_light_new_01)
            return;

        m_objCommon_ui_light_new_01.transform.parent = m_UIInfo.m_Effects_L.transform;
        m_objCommon_ui_light_new_01.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_objCommon_ui_light_new_01, m_UIInfo.m_Label_Describe);
    }

    private void playLight_new_02(UnityEngine.Object obj)
    {
        if (null == m_objCommon_ui_light_new_02)
        {
            m_objCommon_ui_light_new_02 = GameObject.Instantiate(obj, m_UIInfo.m_Effects_R.transform.position, Quaternion.identity) as GameObject;
        }

        if (null == m_objCommon_ui_light_new_02)
            return;

        m_objCommon_ui_light_new_02.transform.parent = m_UIInfo.m_Effects_R.transform;
        m_objCommon_ui_light_new_02.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_objCommon_ui_light_new_02, m_UIInfo.m_Label_Describe);
    }

    private void destroyUIEffects()
    {
        // While more tips are queued the effects are kept, so the next tip reuses them.
        if (!CAchievementCompleteTipMgr.isFIFOEmpty())
            return;

        if (null != m_objCommon_ui_light_new_01)
        {
            GameObject.DestroyImmediate(m_objCommon_ui_light_new_01);
        }
        m_objCommon_ui_light_new_01 = null;
        if (null != m_objCommon_ui_light_new_02)
        {
            GameObject.DestroyImmediate(m_objCommon_ui_light_new_02);
        }
        m_objCommon_ui_light_new_02 = null;
    }

	//refresh view date
	public override void RefreshView()
	{
		base.RefreshView();

        // Zero is the tip manager's empty value, so the panel closes instead of showing a blank
        // tip.
        if (m_unAchieve <= 0)
        {
            DeActive();
            return;
        }

        try
        {
            if ( m_UIInfo != null )
            {
                // Type is read from the high 16 bits and index from the low byte of the packed
                // value.
                short type = (short)(m_unAchieve >> 16);
                short index = (short)(m_unAchieve & 0x000000ff);

                CData_Achievement_Element celem = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(type, index);
                if (!celem.GetError())
                {
                    int nItemId = celem.m_AchievePic;

                    CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(nItemId);

                    if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item.m_atlas))
                    {
                        m_UIInfo.m_RewardItemPos.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item.m_atlas];
                    }
                     
                    m_UIInfo.m_RewardItemPos.spriteName = item.m_Icon;

                    m_UIInfo.m_Sprite_Iconquality.spriteName = "iconquality_" + item.m_Quality;
                    if(item.m_Type == 5) 	// 系统图标
                        m_UIInfo.m_Sprite_Iconquality.spriteName = "nopicture";
                    m_UIInfo.m_Label_name.text = celem.m_Name;
                    m_UIInfo.m_Label_Describe.text = celem.m_Describe;
                }
            }
		}
		catch( System.Exception e )
		{
			// A failure while filling the view is only logged, and the countdown and tweens below
			// still restart.
			ILog.Warn( e.Message );
		}

        // Effects start 0.2 seconds after the first tween's duration has elapsed.
        m_nTw0Tm = (int)(1000 * s_fUITwDur0);

        if (m_aryUITweens != null)
        {
            foreach (UITweener tw in m_aryUITweens)
            {
                tw.enabled = true;
                tw.gameObject.SetActive(true);
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
	}

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

	// init 
	protected override void InitView()
	{
        base.InitView();
		m_UIInfo = FrameObj.GetComponent<UI_AchievementCompleteUI> ();
        m_aryUITweens = m_UIInfo.GetComponentsInChildren<UITweener>(true);
        if (m_aryUITweens != null)
        {
            float tot = 0.0f;

            // Example: tweens of (delay 0, duration 0.5) and (delay 0.3, duration 1.0) give
            // s_fUITwDur0 0.7 and s_fUITwDur 1.3, which the manager raises to its 3000 ms minimum.
            for (byte i = 0; i < m_aryUITweens.Length; i ++)
            {
                UITweener tw = m_aryUITweens[i];
                if (i == 0)
                {
                    s_fUITwDur0 = tw.duration + 0.2f;
                }

                tot = tw.delay + tw.duration;
                if (tot > s_fUITwDur)
                {
                    s_fUITwDur = tot;
                }
            }
        }
        SetScreenAdapt();
	}
}
