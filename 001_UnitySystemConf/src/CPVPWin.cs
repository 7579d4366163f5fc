/*
 * Shows the PVP victory screen. ActiveComplete builds the view once, redraws the player and enemy
 * icons, loads the victory effect once, then starts a timed coroutine. The data comes from
 * UnitySystemConf.SystemData and from CPVPEnter's competitor table, which is keyed by rank. The
 * coroutine plays the tweens, swaps the rank labels when m_PVPWinUp is set, then closes the panel.
 * After closing, it may open the first-rank-up panel.
 */
using System.Collections;
using UnityEngine;

internal class CPVPWin : UIBasePanel
{
    public GameObject m_UIView = null;
    public UI_PvPWinUI m_UIInfo = null;

    /// <summary>
    /// Recreated on every ShowUI; the previous instance is destroyed first.
    /// </summary>
    GameObject PlayerIocnInfo = null;
    GameObject EnemyPlayerIocnInfo = null;

    /// <summary>
    /// Kept across activations, so the effect is loaded and instantiated only on the first show.
    /// </summary>
    GameObject VicEffObj;
    string VicEffect = "common_ui_PvPwin01";
        
    public CPVPWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat fills m_UIInfo, which ShowUI needs; the BeCreate check skips it once the view
        // exists.
        Creat();
        base.ActiveComplete();
        ShowUI();
    }

    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
    }

    void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_PvPWinUI>();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    void ShowUI()
    {
        // Kept hidden until PlayAction turns it on after 0.4 s.
        m_UIInfo.m_GameObject_Victory.SetActive(false);
        ShowMe();
        ShowEnemy();

        if (VicEffObj == null)
            Game.ResourceManager.Instance.AddTaskLoad(VicEffect, PlayVicEffect);

        // Runs on Mgr.Instance, so the timing does not depend on this panel being a MonoBehaviour.
        Mgr.Instance.StartCoroutine(PlayAction());
    }
    void ShowMe()
    {
        Object.Destroy(PlayerIocnInfo);
        PlayerIocnInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        UI_PlayerIconUI uiInfo = PlayerIocnInfo.GetComponent<UI_PlayerIconUI>();
        PlayerIocnInfo.transform.parent = m_UIInfo.m_PlayerIconPos1.transform;
        PlayerIocnInfo.transform.localScale = Vector3.one;
        PlayerIocnInfo.transform.localPosition = new Vector3(0, 0, 0);
        PlayerIocnInfo.SetActive(true);

        int headPicID = UnitySystemConf.SystemData.m_ucHeadID;
        int headFrameID = UnitySystemConf.SystemData.m_ucFrameID;
        int headLv = UnitySystemConf.SystemData.m_ucLevel;
        StaticMethod.SetPlayHeadPic(uiInfo.m_Sprite_PlayerHead, headPicID);
        uiInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, headFrameID).m_HeadIcon;
        uiInfo.m_Label_LvNum.text = headLv.ToString();
        uiInfo.m_Sprite_Vip.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipLv > 0 && !InitServerConfig.bIosReview);
        m_UIInfo.m_Label_PlayerName1.text = UnitySystemConf.SystemData.m_strName;
        string strRank = UnitySystemConf.SystemData.m_MyOldPVPRank.ToString();
        // An old rank of 0 is displayed as "10000+".
        if (UnitySystemConf.SystemData.m_MyOldPVPRank == 0)
        {
            strRank = "10000+";
        }
        m_UIInfo.m_Label_PlayerRankNum1.text = strRank;
    }
    void ShowEnemy()
    {
        // When the current enemy rank has no competitor entry, the enemy side keeps whatever it
        // last showed.
        if (CPVPEnter.Instance().m_CompetitorInfos.ContainsKey(UnitySystemConf.SystemData.m_CurEnemyRank))
        {
            Object.Destroy(EnemyPlayerIocnInfo);
            EnemyPlayerIocnInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
            UI_PlayerIconUI uiInfo = EnemyPlayerIocnInfo.GetComponent<UI_PlayerIconUI>();
            EnemyPlayerIocnInfo.transform.parent = m_UIInfo.m_PlayerIconPos2.transform;
            EnemyPlayerIocnInfo.transform.localScale = Vector3.one;
            EnemyPlayerIocnInfo.transform.localPosition = new Vector3(0, 0, 0);
            EnemyPlayerIocnInfo.SetActive(true);

            int headPicID = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_ucHeadID;
            int headFrameID = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_ucFrameID;
            int headLv = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_ucLevel;
            StaticMethod.SetPlayHeadPic(uiInfo.m_Sprite_PlayerHead, headPicID);
            uiInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, headFrameID).m_HeadIcon;
            uiInfo.m_Label_LvNum.text = headLv.ToString();
            uiInfo.m_Sprite_Vip.gameObject.SetActive(false);
            m_UIInfo.m_Label_PlayerRankNum2.text = UnitySystemConf.SystemData.m_CurEnemyRank.ToString();
            m_UIInfo.m_Label_PlayerName2.text = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_szSrcName;
        }
    }

    void ChangeRank()
    {
        // The labels swap after a rank-up win. Example: with old rank 120 and enemy rank 45, the
        // player label shows 45 and the enemy label shows 120.
        if (UnitySystemConf.SystemData.m_PVPWinUp)
        {
            string strRank = UnitySystemConf.SystemData.m_MyOldPVPRank.ToString();
            if (UnitySystemConf.SystemData.m_MyOldPVPRank == 0)
            {
                strRank = "10000+";
            }
            m_UIInfo.m_Label_PlayerRankNum2.text = strRank;
            m_UIInfo.m_Label_PlayerRankNum1.text = UnitySystemConf.SystemData.m_CurEnemyRank.ToString();
        }
    }
    void PlayVicEffect(UnityEngine.Object obj)
    {
        // A failed load leaves VicEffObj null, so the next ShowUI requests the effect again.
        if (obj == null) return;
        VicEffObj = Object.Instantiate(obj, m_UIInfo.m_Sprite_Gear1.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(VicEffObj, m_UIInfo.m_Sprite_Gear1);
        VicEffObj.transform.parent = m_UIInfo.m_Sprite_Gear1.transform;
        VicEffObj.transform.localPosition = Vector3.zero;
        VicEffObj.transform.localScale = Vector3.one;
    }
    public IEnumerator PlayAction()
    {
        // Timeline: victory at 0.4 s, then tweens at 1.4 s (plus 1.5 s more on a rank-up), labels
        // swap 0.5 s later, and the panel closes 2 s after that. This totals 5.9 s with a rank-up
        // and 4.4 s without.
        yield return new WaitForSeconds(0.4f);
        m_UIInfo.m_GameObject_Victory.SetActive(true);
        UIPlayTween playerTween = m_UIInfo.m_Button_1.GetComponent<UIPlayTween>();
        if (playerTween != null)
        {
            playerTween.Play(true);
        }
        
        yield return new WaitForSeconds(1.0f);
        if (UnitySystemConf.SystemData.m_PVPWinUp)
        {
            UIPlayTween enemyTween = m_UIInfo.m_Button_2.GetComponent<UIPlayTween>();
            if (enemyTween != null)
            {
                enemyTween.Play(true);
            }
            yield return new WaitForSeconds(1.5f);
            UIPlayTween upTippop = m_UIInfo.m_Button_4.GetComponent<UIPlayTween>();
            if (upTippop != null)
            {
                upTippop.Play(true);
            }
        }
        else
        {
            UIPlayTween noUpPop = m_UIInfo.m_Button_3.GetComponent<UIPlayTween>();
            if (noUpPop != null)
            {
                noUpPop.Play(true);
            }
        }
        yield return new WaitForSeconds(0.5f);
        ChangeRank();
        yield return new WaitForSeconds(2.0f);
        DeActive();
        // The flag is cleared only after ChangeRank has used it.
        UnitySystemConf.SystemData.m_PVPWinUp = false;
        // The first-rank-up panel opens with the current rank only when it already holds items.
        if (Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.Count > 0)
        {
            Mgr.UI.Active(FrameID.FRAME_PVPFIRSTRANKUP, UnitySystemConf.SystemData.m_PVPInfo.usRank);
        }
    }
}
