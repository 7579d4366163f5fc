/*
 * Shows a level-up unlock notice. SetInfo looks up the level's experience row. When that row is
 * marked for display, it replays the fade tweens, fills the icon and labels, and requests two
 * effects and a sound. The effects arrive later through load callbacks that parent them under
 * anchor widgets. ActiveComplete wires the close button and starts a one-second delay before
 * clicks count. Closing destroys the icon effect and music, then, while the tutorial guide is
 * unfinished, routes by panel type to the main city or back through the map/city panel.
 */
using UnityEngine;
using System.Collections;

internal class LevelupUnlock : UIBasePanel
{
    public string lvlupunlockEffect = "common_ui_LevelupUnlockIcon";
    private string lineeffect = "common_ui_LevelupUnlock_Star";
    private string musicname = "lvupview";

    private GameObject effectInstance;
    private GameObject lineEffectObj;
    private GameObject musicobj;
    /// <summary>
    /// Gate for ClickCloseTip. ShowBgClider sets it one second after activation and DeActive clears
    /// it, so a tap during the opening animation is ignored.
    /// </summary>
    private bool cancollidder = false;
    /// <summary>
    /// view
    /// 0.基本类型
    /// 1.战斗胜利
    /// 2.推图
    /// </summary>
    private int paneltype;

    public LevelupUnlock(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower) { }

    /// <summary>
    /// Resolves the view component on every access and yields null until FrameObj exists; most
    /// callers dereference it directly, so they need the frame object already loaded.
    /// </summary>
    private UI_LevelupUnlockUI lvlupUnLock
    {
        get 
        {
            if (!FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_LevelupUnlockUI>();
        }
    }

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
        // Resets the type on every activation, so a type passed to SetInfo only sticks if SetInfo
        // runs after this.
        paneltype = 0;

        UIEventListener.Get(lvlupUnLock.m_Button_Close).onClick = ClickCloseTip;

        // The delay coroutine runs on Mgr.Instance; WaitForSeconds counts scaled time.
        Mgr.Instance.StartCoroutine(ShowBgClider());
	}

    IEnumerator ShowBgClider()
    {
        yield return new WaitForSeconds(1f);
        cancollidder = true;
    }


    public override void Active(object arg)
    {
        base.Active(arg);
    }

	public override void DeActive()
    {
        // Clearing the flag means a reopened panel needs a fresh delay before closing works again.
        cancollidder = false;
        base.DeActive();
	}

    private void ClickCloseTip(GameObject go)
    {
        if (!cancollidder)
        {
            return;
        }
        //关闭界面
        Mgr.UI.DeActive(FrameID.FRAME_LEVELUPUNLOCK);
        // Unity's overloaded == treats destroyed objects as null, so the next SetInfo reloads the
        // icon effect and restarts the music. lineEffectObj is not destroyed here and is reused
        // instead.
        if (effectInstance != null)
        {
            Object.Destroy(effectInstance);
        }
        if (musicobj != null)
        {
            Object.Destroy(musicobj);
        }

        // Once the guide is finished no navigation follows; the branches below only apply during
        // the tutorial.
        if(CTutorial.IsFinishGuide())
        {            
            return;
        }

        //检测是否需要返回主城

        if(paneltype == 1)
        {
            // Battle victory: when the tutorial needs the city, BattleWinFrame's GotoMainCity
            // performs the move.
            if(CTutorial.CheckNeedToCity())
            {
                Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GotoMainCity(null);
                return;
            }
        }
        else if(paneltype == 2)
        {
            if(CTutorial.CheckNeedToCity())
            {
                // Map progression: the city is entered through MapFrame instead.
                MapFrame involve = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
                involve.OnEnterCity(null);
                return;
            }
        }
        else    //通用UI
        {
            // Any other type value is normalised to 0 here.
            paneltype = 0;
            MapFrame mapframeactive = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            // Passes false when the map frame is active and true otherwise.
            if(mapframeactive != null && mapframeactive.Actived == true)
            {
                CTutorial.MapOrCityFrameOpenPanel(false);
                return;
            }

            CTutorial.MapOrCityFrameOpenPanel(true);
        }
    }

    /// <summary>
    /// Stores paneltype, then acts only when the level's row in experience table type 1 has
    /// m_ISView == 1; otherwise the view is left untouched. Example: SetInfo(10, 1) records type 1
    /// and fills the view from the level-10 row.
    /// </summary>
    public void SetInfo(int lvl, int paneltype)
    {
        this.paneltype = paneltype;

        CData_Exp_Element lvlinfo = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1,lvl);

        if(lvlinfo.m_ISView == 1)   //需要显示提示框
        {
            // Restarts every TweenAlpha on m_uipos from its beginning so the fade replays on each
            // showing.
            TweenAlpha[] allalpha = lvlupUnLock.m_uipos.GetComponents<TweenAlpha>();
            for (int i = 0; i < allalpha.Length; i++)
            {
                allalpha[i].ResetToBeginning();
                allalpha[i].PlayForward();
            }
            // Each load or sound starts only when its field is empty, so repeated calls do not
            // stack duplicates.
            if (effectInstance == null)
            {
                Game.ResourceManager.Instance.AddTaskLoad(lvlupunlockEffect, GetLvlUpUnlockEffectCallBack);
            }
            if (lineEffectObj == null)
            {
                Game.ResourceManager.Instance.AddTaskLoad(lineeffect, GeLineEffectCallBack);
            }
            if (musicobj == null)
            {
                musicobj = MusicPlayer.StartPlayMusic(musicname, false);
            }



            lvlupUnLock.m_Sprite_UnlockIcon.spriteName = lvlinfo.m_UnlockSysIcon1;
            // The same name goes into the label and its shadow so both always match.
            lvlupUnLock.m_Label_UnLockContent.text = lvlupUnLock.m_Label_UnLockContentShadow.text = lvlinfo.m_UnlockSysName1;
            lvlupUnLock.m_Label_UnLockInfo.text = lvlinfo.m_UnlockSysInfo1;
        }
    }

    /// <summary>
    /// Ignores a failed load; otherwise instantiates under m_Sprite_UnlockLineStar at zero offset
    /// and unit scale, then orders its render queue with SetGoBeforeTarget against the line sprite.
    /// </summary>
    private void GeLineEffectCallBack(Object obj)
    {
        if (obj == null) return;
        lineEffectObj = Object.Instantiate(obj) as GameObject;
        lineEffectObj.transform.parent = lvlupUnLock.m_Sprite_UnlockLineStar.transform;
        lineEffectObj.transform.localPosition = Vector3.zero;
        lineEffectObj.transform.localScale = Vector3.one;

        if (lvlupUnLock && lvlupUnLock.m_Sprite_UnlockLine)
        {
            ChangeRenderQueue.SetGoBeforeTarget(lineEffectObj, lvlupUnLock.m_Sprite_UnlockLine);
        }

        lineEffectObj.SetActive(true);
    }

    /// <summary>
    /// Same pattern for the icon effect: placed under m_IconEffPos and ordered with
    /// SetGoBehindTarget against the unlock icon sprite.
    /// </summary>
    private void GetLvlUpUnlockEffectCallBack(Object obj)
    {
        if (obj == null) return;
        effectInstance = Object.Instantiate(obj) as GameObject;
        effectInstance.transform.parent = lvlupUnLock.m_IconEffPos.transform;
        effectInstance.transform.localPosition = Vector3.zero;
        effectInstance.transform.localScale = Vector3.one;

        if (lvlupUnLock && lvlupUnLock.m_Sprite_UnlockIcon)
        {
            ChangeRenderQueue.SetGoBehindTarget(effectInstance, lvlupUnLock.m_Sprite_UnlockIcon);
        }

        effectInstance.SetActive(true);
    }
}
