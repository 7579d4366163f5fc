/*
 * Shows the PvP rank ladder as a row of entries built from the arena settings table. InitView
 * binds the prefab's field holder, wires the close button and applies screen adaptation.
 * ActiveComplete rebuilds the rank row, replays the entrance tweens and hides the resource bar.
 * DeActive reopens the resource bar and switches it to the PvP coin. Cloned rows are kept in
 * RankInfoList, so each showing destroys the previous set before it builds new ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_PvPRankInstruction_Dlg : UIBasePanel
{
    //Instruction UI控件类
    public UI_PvPRankInstructionUI m_UIInfo = null;

    public UI_PvPRankInstruction_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Normal) :
        base(id, resName, impower)
    {
    }
    #region PVP规则储
    /// <summary>
    /// Holds the rows that RefRankIconInfo creates. ShowUI destroys and clears them at the start of
    /// each rebuild.
    /// </summary>
    List<GameObject> RankInfoList = new List<GameObject>();
    #endregion
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    /// <summary>
    /// This restores the resource bar that ActiveComplete hid, and then sets it to show the PvP
    /// special coin.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
    }

    /// <summary>
    /// The rows are rebuilt and the tweens replayed on every activation, and after that the
    /// resource bar is hidden until DeActive brings it back.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
        playAA();
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Once this flag is set, the anchor positions cached below are reused, so repeated calls add
    /// the deltas to the original positions and never stack them.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3;
    Vector3 m_TopLeftVec3;
    Vector3 m_TopRightVec3;
    Vector3 m_BottomVec3;
    Vector3 m_BottomLeftVec3;
    Vector3 m_BottomRightVec3;
    Vector3 m_LeftVec3;
    Vector3 m_RightVec3;
    /// <summary>
    /// Each edge anchor is pushed outward by the adapt deltas, and the middle anchor is left alone.
    /// For example, with m_fAdaptDeltaX 20 and m_fAdaptDeltaY 10, a top-left base of (-400, 300, 0)
    /// becomes (-420, 310, 0).
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        // Before InitView binds m_UIInfo this returns without caching, so the first real caching
        // happens on the call made from InitView.
        if (m_UIInfo == null) { return; }

        ScreenAdapt cSA = GUIRoot.Instance.GetScreenAdapt();
        // With a non-full-screen layout that uses camera FOV, the anchors are neither cached nor
        // moved.
        if (false == cSA.m_bUseFullScreen && true == cSA.m_bUseCameraFov) { return; }
        if (false == bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-cSA.m_fAdaptDeltaX, cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(cSA.m_fAdaptDeltaX, cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-cSA.m_fAdaptDeltaX, -cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(cSA.m_fAdaptDeltaX, -cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-cSA.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(cSA.m_fAdaptDeltaX, 0, 0);
    }

    /// <summary>
    /// 初始化布局
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        // FrameObj must carry UI_PvPRankInstructionUI. If it does not, m_UIInfo is null and the
        // next line throws.
        m_UIInfo = FrameObj.GetComponent<UI_PvPRankInstructionUI>();

        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PvPRankInstruction_OnClick_Button_Close;
        // This runs after m_UIInfo is assigned, so the null guard passes and the base anchor
        // positions are cached here.
        SetScreenAdapt();
    }

    void UI_PvPRankInstruction_OnClick_Button_Close(GameObject go)
    {
        DeActive();
    }

    #region 动画处理
    private void playAA()
    {
        //通过查找组件，播放指定动画
        TweenPosition aabg = m_UIInfo.m_Label_ReadmeTitle.GetComponent<TweenPosition>();
        if (aabg != null)
        {
            aabg.ResetToBeginning();
            aabg.PlayForward();
        }
        aabg = m_UIInfo.m_SpriteHeroBG4.GetComponent<TweenPosition>();
        if (aabg != null)
        {
            aabg.ResetToBeginning();
            aabg.PlayForward();
        }
    }
    #endregion
    #region PVP规则表现 及数据储存
    /// <summary>
    /// 数据表现处理
    /// </summary>
    private void ShowUI()
    {
        // Old rows are destroyed first so that reopening the dialog does not leave duplicate rows.
        foreach (var item in RankInfoList)
        {
            Object.Destroy(item);
        }
        RankInfoList.Clear();  
        int num = 0;
        // Rows are laid out in the order this collection enumerates, 100 units apart along x.
        var rankSeting = CData_PVPArenaSetting.GetInstance().GetAll();
        foreach (var item in rankSeting)
        {
            //显示 前面的段位
            if (num < rankSeting.Count - 1)
            {
                GameObject go = Object.Instantiate(m_UIInfo.m_GameObject_RankIconxx.gameObject) as GameObject;
                // Setting transform.parent keeps the world transform, so the local scale and
                // position are reset right after it.
                go.transform.parent = m_UIInfo.m_RankIconPos.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(num * 100, 0, 0);
                // Copies start inactive because the template was hidden by InitCloneObj.
                if (!go.activeSelf)
                {
                    go.SetActive(true);
                }
                RefRankIconInfo(go, item.Value);
                num++;
            }
            //显示 最后一个
            else
            {//进入最大段位
                m_UIInfo.m_GameObject_RankEnd.transform.localPosition = new Vector3(num * 100, 0, 0);
                m_UIInfo.m_Label_EndNum.text = item.Value.m_PVPRankID.ToString();
                m_UIInfo.m_Label_EndRankName.text = item.Value.m_PVPRankName;
                m_UIInfo.m_Sprite_EndIcon.spriteName = item.Value.m_RankPicture;
                m_UIInfo.m_Label_EndRankRoma.text = item.Value.m_RankPicRoma;
            }
        }

    }
    /// <summary>
    /// 填充信息
    /// </summary>
    /// <param name="go">需要填充的GameObject</param>
    /// <param name="info">填充的内容</param>
    private void RefRankIconInfo(GameObject go, CData_PVPArenaSetting_Element info)
    {
        // This needs the component copied from the template. An object without it gives a null
        // script, and the next line throws.
        UI_PvPRankInstructionUI.UI_PvPRankInstructionGameObject_RankIcon script = go.GetComponent<UI_PvPRankInstructionUI.UI_PvPRankInstructionGameObject_RankIcon>();
        script.m_Label_Num.text = info.m_PVPRankID.ToString();
        script.m_Label_RankName.text = info.m_PVPRankName;
        script.m_Sprite_Icon.spriteName = info.m_RankPicture;
        script.m_Label_RankRoma.text = info.m_RankPicRoma;
        // Recording the row here lets the next ShowUI destroy it.
        RankInfoList.Add(go);
    }
    #endregion
}
