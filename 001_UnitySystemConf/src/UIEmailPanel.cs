/*
 * Builds and drives the mailbox screen: it lists mails as rows, opens a mail's detail panel, shows
 * its rewards as icons, and removes mails once their rewards are claimed. Mail data comes from the
 * CMailMgr singleton. The m_EmailInfo dictionary maps each row GameObject to its CMail and is the
 * shared state that every display, claim and red-dot check reads. Claiming sends ID_C2S_DEL_MAIL
 * to the server, and the row is removed only when DelMail handles the reply; a mail without
 * rewards is removed locally without a request. The claim-all button sets a flag that UpdateView
 * polls every frame, claiming one mail per server round trip, gated by m_CanSend.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

// 邮箱界面基础类
class UIEmailPanel : UIBasePanel
{
    public UIEmailPanel(
        FrameID id,
        Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    // 初始化界面
    protected override void InitView()
    {
        // The JSON manager and the locally saved common mail are loaded first, because
        // ShowSavedMail below reads what GetSavedMailFromClient put into CMailMgr.
        JsonMgr.Init();

        CMailMgr.GetInstance().GetSavedMailFromClient(CMailMgr.MailType.CommonMail);

        // The panel's own frame object becomes the mail list root, re-parented under the UI root
        // at unit scale.
        m_SysEmail = this.FrameObj;
        m_SysEmail.transform.parent = Mgr.UI.Root.transform;
        m_SysEmail.transform.localScale = Vector3.one;

        // The detail panel is created once and then hidden. OpenMailContent fills it in and shows
        // it, and the close handlers hide it again.
        m_EmailContent = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_EMailContent);
        m_EmailContent.transform.parent = Mgr.UI.Root.transform;
        m_EmailContent.transform.localScale = Vector3.one;
        m_EmailContent.SetActive(false);

        m_uiSysEmail = m_SysEmail.GetComponent<UI_SystemEmailUI>();
        m_Panel = m_uiSysEmail.m_Panel;

        m_uiEmailContent = m_EmailContent.GetComponent<UI_EMailContentUI>();

        // The reward-confirm panel is also created once and hidden. OpenGetItemConfirm is what
        // shows it.
        m_GetItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GetItem);
        m_GetItem.transform.parent = Mgr.UI.Root.transform;
        m_GetItem.transform.localScale = Vector3.one;
        m_GetItem.SetActive(false);       

        m_uiGetItem = m_GetItem.GetComponent<UI_GetItemUI>();

        // 注册查看确认界面事件
        UIEventListener.Get(m_uiGetItem.m_Button_Confirm.gameObject).onClick = CloseItemConfirm;

        // 注册点击返回按钮事件
        UIEventListener.Get(m_uiSysEmail.m_Back_SystemEmail).bPlayBtnMusic = false;
        // Sound is turned off for this button, so CloseSysMailView plays the back sound itself and
        // only when the call comes from a click.
        UIEventListener.Get(m_uiSysEmail.m_Back_SystemEmail).onClick = CloseSysMailView;

        // 注册关闭邮件内容的界面事件
        UIEventListener.Get(m_uiEmailContent.m_Button_CloseEmail.gameObject).onClick = CloseEMailContentView;

        // 注册一键领取事件
        UIEventListener.Get(m_uiSysEmail.m_Button_GetAll).onClick = GetAllMailReward;

        // The icon pools must exist before any mail is displayed or opened, because SetIcon and
        // ShowIconPos index into them. CreateContentItem runs second, so m_ItemIconx and
        // m_ItemIcony are left holding the world position of the sixth content icon.
        CreateGetItemConfirm();

        CreateContentItem();

        // 将已存储到本地的邮件创建出来
        ShowSavedMail();

        // 将未存储的邮件(请求而来的邮件)创建出来
        ShowUnSavedMail();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Each time the panel finishes activating, the claim-all state is reset and mail is
        // requested again.
        UpdateEmail();
    }

    public override void Update()
    {
        base.Update();
        // Runs the claim-all step once per frame.
        UpdateView();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    private void UpdateView()
    {
        // Claim-all is a polling loop. While the flag is set, each frame that m_CanSend allows
        // picks the next mail that has rewards.
        if (m_bStartGetMailReward)
        {
            m_allGetStartTm += Time.deltaTime;

            if (m_CanSend)
            {
                int iIndex = 0;
                foreach (KeyValuePair<GameObject, CMail> info in m_EmailInfo)
                {
                    // Only mails that still carry rewards are claimed. The first match in
                    // dictionary order is taken.
                    if (0 != HaveAttachment(info.Value))
                    {
                        iIndex++;

                        // This first removes and destroys whichever row m_DeleteMail still points
                        // to, then holds the new row. DeleteMailClient changes m_EmailInfo, and
                        // the break below stops the enumeration before it can advance over the
                        // changed dictionary.
                        DeleteMailClient();
                        m_DeleteMail = info.Key;

                        // 打开对应的邮件内容界面
                        OnGetItem(info.Key);

                        // 防止发起多个删除请求
                        m_CanSend = false;

                        m_allGetStartTm = 0.0f;

                        break;
                    }
                }

                // No mail with rewards is left, so claim-all ends and the wait indicator is
                // hidden.
                if (0 == iIndex)
                {
                    m_bStartGetMailReward = false;
                    m_allGetStartTm = 0.0f;
                    m_uiSysEmail.m_GameObject_WaitTime.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 关闭领奖界面
    /// </summary>
    /// <param name="go"></param>
    void CloseItemConfirm(GameObject go)
    {
        m_GetItem.SetActive(false);
    }

    /// <summary>
    /// 关闭邮件界面
    /// </summary>
    /// <param name="go"></param>
    void CloseSysMailView(GameObject go)
    {
        if (go != null)
        {
            // A null go means the close was triggered by code rather than a click, so no back
            // sound is played.
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1.0f, true);
        }

        m_EmailContent.SetActive(false);

        // Calls the base DeActive directly, so this class's own DeActive override is skipped.
        base.DeActive();
    }

    /// <summary>
    /// 关闭邮件内容界面
    /// </summary>
    /// <param name="go"></param>
    void CloseEMailContentView(GameObject go)
    {
        // The claim button is shown again because DeleteMailClient may have hidden it after the
        // last claim.
        m_uiEmailContent.m_Button_GetItem.gameObject.SetActive(true);

        m_EmailContent.SetActive(false);

        // A mail closed unclaimed is no longer held, so claim-all does not remove it.
        m_DeleteMail = null;
    }

    /// <summary>
    /// 一键领取按钮
    /// </summary>
    public void GetAllMailReward(GameObject go)
    {
        // This only arms the claim-all loop. The claiming itself happens in UpdateView on the
        // following frames, and only while m_CanSend is true.
        m_bStartGetMailReward = true;
        m_allGetStartTm = 0.0f;
        m_uiSysEmail.m_GameObject_WaitTime.SetActive(true);
    }

    /// <summary>
    /// 创建获得物品界面,不要直接创建物体,需要使用模板
    /// </summary>
    void CreateGetItemConfirm()
    {
        // Creates m_ITEMNUM (six) icons in a row on the confirm panel. ShowIconPos later moves
        // them and shows only as many as are needed.
        for (int i = 0; i < m_ITEMNUM; i++)
        {
            m_LItemIcon.Add(CreateItemIcon(i, m_GetItem.transform, false));
        }
    }

    /// <summary>
    /// 创建物品Icon提示
    /// </summary>
    /// <param name="iconIndex">索引值</param>
    /// <param name="parent">父物体</param>
    /// <param name="lpZero">是否位置设置为ZERO,this is for the EmailInfoUI</param>
    /// <returns></returns>
    GameObject CreateItemIcon(int iconIndex, Transform parent, bool lpZero)
    {
        // Each icon gets a UIEquipPro component. SetIcon and IconPress rely on that component for
        // the item id, count and tooltip.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        go.AddComponent(typeof(UIEquipPro));
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        if (lpZero)
        {
            go.transform.localPosition = Vector3.zero;
        }
        else
        {
            // Row layout starts from the icon's world x. Index 0 sits at x − 200 and each later
            // index adds 100, so index 5 sits at x + 300.
            go.transform.localPosition = new Vector3(go.transform.position.x - 200 + 100 * iconIndex,
                go.transform.position.y,
            0.0f);
        }

        go.transform.FindChild("m_name").gameObject.SetActive(true);
        go.transform.FindChild("qualityeffect").gameObject.SetActive(true);

        go.SetActive(true);

        // Every call overwrites these values. ShowIconPos uses whatever the last created icon left
        // here as the base of its layout.
        m_ItemIconx = go.transform.position.x;
        m_ItemIcony = go.transform.position.y;

        UIEventListener.Get(go).onPress = this.IconPress;

        return go;
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // Pressing an icon opens the tooltip for the item id that SetIcon stored, and
            // releasing it closes the tooltip.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// 创建邮件内容所对应的奖励icon
    /// </summary>
    void CreateContentItem()
    {
        // Six anchors, one per slot, in slot order. The count matches m_ITEMNUM, and the loop
        // below indexes them 0 to 5.
        List<GameObject> Litempos = new List<GameObject>();
        Litempos.Add(m_uiEmailContent.m_Itempos1);
        Litempos.Add(m_uiEmailContent.m_Itempos2);
        Litempos.Add(m_uiEmailContent.m_Itempos3);
        Litempos.Add(m_uiEmailContent.m_Itempos4);
        Litempos.Add(m_uiEmailContent.m_Itempos5);
        Litempos.Add(m_uiEmailContent.m_Itempos6);

        for (int i = 0; i < m_ITEMNUM; i++)
        {
            m_LContentItemIcon.Add(CreateItemIcon(i, Litempos[i].transform, true));
        }
    }

    /// <summary>
    /// 显示存储在本地的邮件
    /// </summary>
    public void ShowSavedMail()
    {
        // Both lists are passed with bIsSaved set to true, so the server delete branch in
        // AddEmailInfo is not taken by these two calls.
        AddEmailInfo(CMailMgr.GetInstance().GetSavedMail(), true);
    }

    /// <summary>
    /// 显示还未存储到本地的邮件
    /// </summary>
    public void ShowUnSavedMail()
    {
        AddEmailInfo(CMailMgr.GetInstance().GetUnSavedMail(), true);
    }

    /// <summary>
    /// 将数据添加到显示界面
    /// </summary>
    /// <param name="cMail">邮件列表</param>
    /// <param name="bIsSaved">是否存储过</param>
    void AddEmailInfo(List<CMail> cMail, bool bIsSaved)
    {
        for (int i = 0; i < cMail.Count; i++)
        {
            bool bDel = false;
            // bDel is true when the mail carries any reward. Such mails show no days-left label
            // and are not stored locally here.
            bDel = 0 == HaveAttachment(cMail[i]) ? false : true;

            // 查看邮件ID是否已经存在列表中(bug#7933，如果接收到的邮件重复了，就不创建了)
            bool bExist = false;

            // A linear scan by mail ID, so a mail already on screen, saved or not, never gets a
            // second row.
            foreach (KeyValuePair<GameObject, CMail> info in m_EmailInfo)
            {
                if (info.Value.m_uiMailID == cMail[i].m_uiMailID)
                {
                    bExist = true;
                    break;
                }
            }
            
            if (bExist)
            {
                // 此Mail已经存在了，不在创建新的Mail界面
                continue;
            }

            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_EmailInfo);
            m_uiEmailInfo = go.GetComponent<UI_EmailInfoUI>();
            go.transform.parent = m_Panel.transform;
            go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            // 设置邮件标题
            m_uiEmailInfo.m_Label_NewMailTitle.text = cMail[i].m_szTitle;
            m_uiEmailInfo.m_Label_OldMailTitle.text = cMail[i].m_szTitle;

            // 修改邮件内容显示的格式,只显示前16个字符
            string strCont = cMail[i].m_szContent;
            // Previews longer than 16 characters are cut to 16 and given "..." at the end, so a
            // 20-character text shows as 19 characters.
            if (strCont.Length > 16)
            {
                strCont = strCont.Substring(0, 16);
                strCont += "...";
            }
            m_uiEmailInfo.m_Label_MailInfoTop20.text = strCont;

            // 天数的计算
            uint dayNum = 0;

            // A zero lifetime shows 0 days. Otherwise seconds are divided by 86400 with integer
            // division, so 200000 seconds shows as 2.
            if (cMail[i].m_uiLiveTime != 0)
            {
                // 后端传过来的m_uiLiveTime的单位是秒
                uint timeTemp = cMail[i].m_uiLiveTime;
                dayNum = (uint)timeTemp / 86400;
            }

            m_uiEmailInfo.m_Label_MailTime.text = dayNum.ToString();

            // The days-left label and its background are hidden for mails that have rewards.
            m_uiEmailInfo.m_Label_MailTimebg.gameObject.SetActive(!bDel);
            m_uiEmailInfo.m_Label_MailTime.gameObject.SetActive(!bDel);

            // 设置邮件对应的物品ICON
            if (cMail[i].m_uiItemID[0] == 0)
            {
                // With no first item, the row uses item 99's icon and quality sprite.
                m_uiEmailInfo.m_Sprite_Icon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(99).m_Icon;
                m_uiEmailInfo.m_Sprite_Iconquality.spriteName = "iconquality_" + CData_Item.GetInstance().GetValue_ByItemID(99).m_Quality.ToString();
            }
            else
            {
                // When the item lookup reports an error, the prefab's default sprite is kept. The
                // atlas is swapped only when the common atlas table knows the item's atlas name.
                CData_Item_Element newItem = CData_Item.GetInstance().GetValue_ByItemID((int)cMail[i].m_uiItemID[0]);
                if (!newItem.GetError())
                {
                    if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(newItem.m_atlas))
                    {
                        m_uiEmailInfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[newItem.m_atlas];
                    }
                    m_uiEmailInfo.m_Sprite_Icon.spriteName = newItem.m_Icon;
                    m_uiEmailInfo.m_Sprite_Iconquality.spriteName = "iconquality_" + newItem.m_Quality;
                }
            }

            // Read and unread rows use different backgrounds. SortMail places unread rows above
            // read ones.
            m_uiEmailInfo.m_Sprite_BgOldMail.gameObject.SetActive(cMail[i].m_bIsRead);
            m_uiEmailInfo.m_Sprite_BgNewMail.gameObject.SetActive(!cMail[i].m_bIsRead);

            // 注册点击事件
            UIEventListener.Get(go.gameObject).onClick = OpenMailContent;

            go.SetActive(true);

            // 添加到列表
            m_EmailInfo.Add(go, cMail[i]);

            // 添加邮件到本地中
            if (!bDel)
            {
                // A mail without rewards moves from CMailMgr's unsaved list to its saved list.
                // StoreSavedMailToClient after the loop writes the saved list out.
                AddMailToClient(cMail[i]);

                // Only for a list marked as not yet saved is the server told to delete the mail,
                // since the client now keeps its own copy.
                if (!bIsSaved)
                {
                    // 向服务器报告,将邮件进行删除
                    CSMsgDeleteMail msgDel = new CSMsgDeleteMail();
                    msgDel.m_uiMailID = cMail[i].m_uiMailID;
                    object[] param = { msgDel };
                    AppInvoker.CallServer((int)MessageKind.ID_C2S_DEL_MAIL, param);     
                }
            }
        }

        // 保存邮件
        CMailMgr.GetInstance().StoreSavedMailToClient(CMailMgr.MailType.CommonMail);

        // 邮件根据是否读取已经未读取显示到对应的层列表上
        SortMail();

        // After each batch, the empty label, scroll lock and main-city red dot are refreshed from
        // the updated dictionary.
        ShowNoMailIcon();
        ProhibitDrag();
        UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(StillHaveAttchmentMail());
    }

    void UpdateEmail()
    {
        // The claim-all state is cleared, and m_CanSend is reopened so claim-all can send its
        // first request.
        m_allGetStartTm = 0.0f;
        m_bStartGetMailReward = false;

        m_CanSend = true;

        ReqEmail();

        SetMailPointState();
    }

    /// <summary>
    /// 邮件排序
    /// </summary>
    void SortMail()
    {
        int iIndex = 0;
        // Two passes: pass 0 places unread mails and pass 1 places read mails, sharing one running
        // index. Rows step down by 120 from y = 100, so the first three land at 100, −20 and −140.
        // Order within a pass follows dictionary enumeration.
        for (int i = 0; i < 2; i++)
        {
            foreach (KeyValuePair<GameObject, CMail> info in m_EmailInfo)
            {
                // 邮件没有查看过,则显示在上面,  查看过,则显示在下面
                if ((!info.Value.m_bIsRead && i == 0) || (info.Value.m_bIsRead && i == 1))
                {
                    info.Key.transform.localPosition = new Vector3(0.0f, 100 - iIndex * 120, 0.0f);
                    iIndex++;
                }
            }
        }
    }

    /// <summary>
    /// 请求邮件
    /// </summary>
    void ReqEmail()
    {
        // The request flag is cleared whether or not a request follows, so SetMailPointState stops
        // counting it.
        m_bIsNeedReq = false;

        // New mail is not requested while any listed mail still carries rewards.
        if (StillHaveMailClient())
        {
            return;
        }

        SetMailPointState();
        CMailMgr.GetInstance().ReqNewMail();
    }

    /// <summary>
    /// 设置邮件红点
    /// </summary>
    public void SetMailPointState()
    {
        // The red dot shows when another caller has set ReqFlag or any listed mail still has
        // rewards.
        UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(m_bIsNeedReq || StillHaveAttchmentMail());
    }

    /// <summary>
    /// 检查当前邮箱是否都已领取
    /// </summary>
    /// <returns></returns>
    public bool StillHaveMailClient()
    {
        // This gives the same answer as StillHaveAttchmentMail: true as soon as one listed mail
        // has a reward.
        bool bHave = false;
        foreach (KeyValuePair<GameObject, CMail> info in m_EmailInfo)
        {
            if (0 != HaveAttachment(info.Value))
            {
                // 还存在未领取的邮件
                bHave = true;
                break;
            }
        }

        return bHave;
    }

    /// <summary>
    /// 是否有附件
    /// </summary>
    /// <returns></returns>
    private int HaveAttachment(CMail cm)
    {
        // Returns how many of the seven reward fields are non-zero, from 0 to 7. Only the first
        // three item slots are checked. For example, diamonds 100 plus one item gives 2. Callers
        // mostly test for zero, while ShowIconPos uses the count itself.
        int iRet = 0;

        if (cm.m_iDiamondMoney != 0)
        {
            // 表示有钻石
            iRet += 1;
        }
        if (cm.m_iMedalMoney != 0)
        {
            // 荣誉币
            iRet += 1;
        }
        if (cm.m_iCoinMoney != 0)
        {
            // 金币
            iRet += 1;
        }
        if (cm.m_iBattleMoney != 0)
        {
            // 粮草
            iRet += 1;
        }
        if (cm.m_uiItemID[0] != 0)
        {
            // 物品1
            iRet += 1;
        }
        if (cm.m_uiItemID[1] != 0)
        {
            // 物品2
            iRet += 1;
        }
        if (cm.m_uiItemID[2] != 0)
        {
            // 物品3
            iRet += 1;
        }

        return iRet;
    }

    /// <summary>
    /// 是否还有未领取的邮件
    /// </summary>
    /// <returns></returns>
    public bool StillHaveAttchmentMail()
    {
        // Returns on the first mail found with a reward; an empty list gives false.
        foreach (KeyValuePair<GameObject, CMail> info in m_EmailInfo)
        {
            if (0 != HaveAttachment(info.Value))
            {
                // 还存在未领取的邮件
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 点击了邮件打开对应的邮件内容界面
    /// </summary>
    /// <param name="go"></param>
    private void OpenMailContent(GameObject go)
    {
        // 改变状态为已经接收过
        m_EmailInfo[go].m_bIsRead = true;

        // 重新排序
        SortMail();

        // 初始化MailContent
        InitMailContent();

        // 设置metailContent上的内容
        m_uiEmailContent.m_Label_MailTitle.text = m_EmailInfo[go].m_szTitle;

        // 发件人 玩家名称去掉最后一个下划线
        string szName = UnitySystemConf.SystemData.m_strName.Substring(0, UnitySystemConf.SystemData.m_strName.Length - 1);
        string szAttributeName = DataHelper.GetValue_ByIndex_AttributeName("MailMyName").m_Name;
        // szName is the player name minus its last character ("ab_" becomes "ab"), and an empty
        // name makes Substring throw. The MailMyName table entry is a format string, filled with
        // an empty {0} and the name as {1}.
        string szAttributeContent = string.Format(szAttributeName, "", szName);
        m_uiEmailContent.m_Label_MailMyName.text = szAttributeContent;

        // 三个\u0002是分割符
        Regex re = new Regex("\u0002{3}");
        // Splits on runs of exactly three U+0002 characters. For example, "Body" + three U+0002 +
        // "Sign" yields the two parts "Body" and "Sign".
        string[] ss = re.Split(m_EmailInfo[go].m_szContent);

        // 设置邮件内容
        if (2 <= ss.Length)
        {
            // With two or more parts, the first becomes the body indented by four spaces and the
            // last becomes the writer line; any middle parts are not shown.
            string szbuffer = "    " + ss[0];
            m_uiEmailContent.m_Label_MailContents.text = szbuffer;

            // 设置邮件署名,或者其他文字
            m_uiEmailContent.m_Label_MailWriter.text = ss[ss.Length - 1];
        }
        else
        {
            // With no separator, the whole text is the body, and the writer label stays empty from
            // InitMailContent.
            m_uiEmailContent.m_Label_MailContents.text = ss[0];
        }

        // 设置邮件创建时间
        DateTime dt = CTools.Instance().TransTimeToServerZone((int)m_EmailInfo[go].m_uiCreateTime);
        // The uint creation time is cast to int before conversion to the server time zone, then
        // shown as year.month.day hour:minute.
        m_uiEmailContent.m_Label_MailCreateTime.text = dt.ToString("yyyy.MM.dd HH:mm");

        // 注册点击邮件内容界面中的领取按钮
        UIEventListener.Get(m_uiEmailContent.m_Button_GetItem).onClick = OnGetItem;

        // 设置邮件的物品ICON
        m_uiEmailContent.m_Sprite_NoGetItem.gameObject.SetActive(false);

        // 初始化
        foreach (GameObject go1 in m_LContentItemIcon)
        {
            go1.SetActive(false);
        }

        int iconSlot;
        // Slots fill in a fixed order: diamonds (50), coins (51), medals (55), battle money (53),
        // then the three items. iconSlot starts at 1 and stops at m_ITEMNUM, so at most six slots show
        // even when seven rewards are present.
        if (0 != HaveAttachment(m_EmailInfo[go]))
        {
            // 邮件里面有物品时
            iconSlot = 1;
			// Every content icon was hidden above, so slots not reached by the checks below stay
			// hidden. SetIcon also fills the matching confirm-panel icon.
			if(m_EmailInfo.ContainsKey(go))
			{
	            // Currency slots check that the lookup is not null, while item slots below check
	            // GetError instead.
	            if (0 != m_EmailInfo[go].m_iDiamondMoney && null != CData_Item.GetInstance().GetValue_ByItemID(50) && iconSlot <= m_ITEMNUM)
	            {
	                SetIcon(iconSlot, 50, m_EmailInfo[go].m_iDiamondMoney);
	                iconSlot++;
	            }
	            if (0 != m_EmailInfo[go].m_iCoinMoney && null != CData_Item.GetInstance().GetValue_ByItemID(51) && iconSlot <= m_ITEMNUM)
	            {
	                SetIcon(iconSlot, 51, m_EmailInfo[go].m_iCoinMoney);
	                iconSlot++;
	            }
	            if (0 != m_EmailInfo[go].m_iMedalMoney && null != CData_Item.GetInstance().GetValue_ByItemID(55) && iconSlot <= m_ITEMNUM)
	            {
	                SetIcon(iconSlot, 55, m_EmailInfo[go].m_iMedalMoney);
	                iconSlot++;
	            }
	            if (0 != m_EmailInfo[go].m_iBattleMoney && null != CData_Item.GetInstance().GetValue_ByItemID(53) && iconSlot <= m_ITEMNUM)
	            {
	                SetIcon(iconSlot, 53, m_EmailInfo[go].m_iBattleMoney);
	                iconSlot++;
	            }
	
	            // 设置id1的物品信息
	            if (0 != m_EmailInfo[go].m_uiItemID[0] && !CData_Item.GetInstance().GetValue_ByItemID((int)m_EmailInfo[go].m_uiItemID[0]).GetError() && iconSlot <= m_ITEMNUM)
	            {
	                SetIcon(iconSlot, (int)m_EmailInfo[go].m_uiItemID[0], m_EmailInfo[go].m_usItemNum[0]);
	                iconSlot++;
	            }
	
	            // 设置id2的物品信息
	            if (0 != m_EmailInfo[go].m_uiItemID[1] && !CData_Item.GetInstance().GetValue_ByItemID((int)m_EmailInfo[go].m_uiItemID[1]).GetError() && iconSlot <= m_ITEMNUM)
	            {
	                SetIcon(iconSlot, (int)m_EmailInfo[go].m_uiItemID[1], m_EmailInfo[go].m_usItemNum[1]);
	                iconSlot++;
	            }
	
	            // 设置id3的物品信息
	            if (0 != m_EmailInfo[go].m_uiItemID[2] && !CData_Item.GetInstance().GetValue_ByItemID((int)m_EmailInfo[go].m_uiItemID[2]).GetError() && iconSlot <= m_ITEMNUM)
	            {
	                SetIcon(iconSlot, (int)m_EmailInfo[go].m_uiItemID[2], m_EmailInfo[go].m_usItemNum[2]);
	                iconSlot++;
	            }
			}             
        }
        else
        {
            // 邮件里面没有物品时
            m_uiEmailContent.m_ui_mailgetitem.SetActive(false);
        }

        // 记录邮件ID
        m_DeleteMail = go;

        // 设置物品位置
        ShowIconPos();

        // 改邮件为已读状态
        CMailMgr.GetInstance().SetSavedMailToRead(m_EmailInfo[go]);
        // The read flag is saved through CMailMgr and persisted at once, so it survives the next
        // load.
        CMailMgr.GetInstance().StoreSavedMailToClient(CMailMgr.MailType.CommonMail);
        // m_uiEmailInfo is pointed at the clicked row so that this row's background switches to
        // the read style.
        m_uiEmailInfo = go.GetComponent<UI_EmailInfoUI>();
        m_uiEmailInfo.m_Sprite_BgOldMail.gameObject.SetActive(true);
        m_uiEmailInfo.m_Sprite_BgNewMail.gameObject.SetActive(false);

        // 设置红点
        UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(StillHaveAttchmentMail());

        // The claim button is shown again because a previous DeleteMailClient may have hidden it.
        m_uiEmailContent.m_Button_GetItem.SetActive(true);

        // 显示邮件内容界面
        m_EmailContent.SetActive(true);
    }

    /// <summary>
    /// 添加邮件到本地
    /// </summary>
    /// <param name="cM"></param>
    void AddMailToClient(CMail cM)
    {
        // The mail is moved from CMailMgr's unsaved list into its saved list.
        CMailMgr.GetInstance().AddSavedMail(cM);
        CMailMgr.GetInstance().DelUnSavedMail(cM);
    }

    /// <summary>
    /// 没有邮件时，显示ICON
    /// </summary>
    void ShowNoMailIcon()
    {
        // The "no mail" label shows only when the dictionary is empty.
        m_uiSysEmail.m_Label_NoMail.gameObject.SetActive(0 == m_EmailInfo.Count);
    }

    /// <summary>
    /// 邮件太少时，禁止拖动
    /// </summary>
    void ProhibitDrag()
    {
        // Scrolling is enabled only when there are three or more rows.
        m_uiSysEmail.m_Panel.GetComponent<UIScrollView>().enabled = 3 <= m_EmailInfo.Count;
    }

    /// <summary>
    /// 初始化邮件内容框
    /// </summary>
    void InitMailContent()
    {
        // 设置邮件内容界面上的内容
        m_uiEmailContent.m_Label_MailTitle.text = "";
        // Clears the fields that may be left unset for the next mail, such as the writer line when
        // the content has no separator.
        m_uiEmailContent.m_Label_MailMyName.text = "";
        m_uiEmailContent.m_Label_MailWriter.text = "";
        m_uiEmailContent.m_Label_MailCreateTime.text = "";

        // 默认显示有对应的邮件
        m_uiEmailContent.m_ui_mailgetitem.SetActive(true);
    }

    /// <summary>
    /// 设置物品ICON
    /// </summary>
    /// <param name="id"></param>
    /// <param name="itemNum"></param>
    void SetIcon(int slot, int id, int itemNum)
    {
        // slot is 1-based; 1 to 6 map to list indexes 0 to 5, and anything else is ignored.
        if (0 < slot && slot < 7)
        {
            // slot − 1 maps the 1-based slot onto both icon lists. Name and quality sprites are
            // read from the item table by id.
            m_LContentItemIcon[slot - 1].GetComponent<UIEquipPro>().SetItemPro(id);
            m_LContentItemIcon[slot - 1].GetComponent<UIEquipPro>().ShowNum(itemNum, true);
            m_LContentItemIcon[slot - 1].transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(id).m_ItemName;
            m_LContentItemIcon[slot - 1].transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(id).m_Quality.ToString();

            // The confirm-panel icon for the same slot is filled too but not activated here.
            // ShowIconPos decides which confirm icons show.
            m_LItemIcon[slot - 1].GetComponent<UIEquipPro>().SetItemPro(id);
            m_LItemIcon[slot - 1].GetComponent<UIEquipPro>().ShowNum(itemNum, true);
            m_LItemIcon[slot - 1].transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(id).m_ItemName;
            m_LItemIcon[slot - 1].transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(id).m_Quality.ToString();

            // Only the detail-panel icon is made visible here.
            m_LContentItemIcon[slot - 1].SetActive(true);
        }
    }

    /// <summary>
    /// 设置物品的位置
    /// </summary>
    private void ShowIconPos()
    {
        // 先关闭
        for (int i = 0; i < m_ITEMNUM; i++)
        {
            // All confirm icons are hidden first, so when the held mail is missing or has no
            // rewards, none are shown.
            m_LItemIcon[i].SetActive(false);
        }

        if (!m_EmailInfo.ContainsKey(m_DeleteMail))
        {
            return;
        }

        // The reward count is capped at m_ITEMNUM. Seven rewards lay out six icons, and zero
        // matches no case.
        int iconCount = HaveAttachment(m_EmailInfo[m_DeleteMail]) > m_ITEMNUM ? m_ITEMNUM :
            HaveAttachment(m_EmailInfo[m_DeleteMail]);

        switch (iconCount)
        {
            case 1:
                {
                    // A single icon sits at m_ItemIconx − 250 on the base row.
                    m_LItemIcon[0].transform.localPosition = new Vector3(m_ItemIconx - 250.0f,
                    m_ItemIcony,
                    1.0f);

                    m_LItemIcon[0].SetActive(true);
                }
                break;
            case 2:
                {
                    m_LItemIcon[0].transform.localPosition = new Vector3(m_ItemIconx - 250.0f,
                    m_ItemIcony,
                    1.0f);

                    // With two icons, the second sits at m_ItemIconx + m_ItemIconConfirm.
                    m_LItemIcon[1].transform.localPosition = new Vector3(m_ItemIconx + m_ItemIconConfirm,
                    m_ItemIcony,
                    1.0f);

                    m_LItemIcon[0].SetActive(true);
                    m_LItemIcon[1].SetActive(true);
                }
                break;

            case 3:
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // With three or more icons, they step right by m_ItemIconConfirm (100)
                        // from m_ItemIconx − 250. Three icons land at x − 250, x − 150 and x − 50.
                        m_LItemIcon[i].transform.localPosition = new Vector3(m_ItemIconx - 250.0f + m_ItemIconConfirm * i,
                        m_ItemIcony,
                        1.0f);

                        m_LItemIcon[i].SetActive(true);
                    }
                }
                break;

            case 4:
                {
                    for (int i = 0; i < 4; i++)
                    {
                        m_LItemIcon[i].transform.localPosition = new Vector3(m_ItemIconx - 250.0f + m_ItemIconConfirm * i,
                        m_ItemIcony,
                        1.0f);

                        m_LItemIcon[i].SetActive(true);
                    }
                }
                break;

            case 5:
                {
                    for (int i = 0; i < 5; i++)
                    {
                        m_LItemIcon[i].transform.localPosition = new Vector3(m_ItemIconx - 250.0f + m_ItemIconConfirm * i,
                        m_ItemIcony,
                        1.0f);

                        m_LItemIcon[i].SetActive(true);
                    }
                }
                break;

            case 6:
                {
                    for (int i = 0; i < 6; i++)
                    {
                        m_LItemIcon[i].transform.localPosition = new Vector3(m_ItemIconx - 250.0f + m_ItemIconConfirm * i,
                        m_ItemIcony,
                        1.0f);

                        m_LItemIcon[i].SetActive(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 领取物品
    /// </summary>
    /// <param name="go"></param>
    void OnGetItem(GameObject go)
    {
        // Works on the held mail m_DeleteMail, not on go, so it acts on whichever mail was last
        // opened or picked by claim-all.
        if (!m_EmailInfo.ContainsKey(m_DeleteMail))
        {
            return;
        }

        // A mail with no rewards is removed locally at once with no server request.
        if (0 == HaveAttachment(m_EmailInfo[m_DeleteMail]))
        {
            DeleteMailClient();
            return;
        }

        // 隐藏邮件内容界面
        m_EmailContent.SetActive(false);

        // The row is kept until the server replies. DelMail then removes it and reopens m_CanSend
        // for claim-all.
        if (m_EmailInfo.ContainsKey(m_DeleteMail))
        {
            CSMsgDeleteMail msgDel = new CSMsgDeleteMail();
            msgDel.m_uiMailID = m_EmailInfo[m_DeleteMail].m_uiMailID;
            object[] param = { msgDel };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_DEL_MAIL, param);
        }      
    }

    /// <summary>
    /// 删除本地邮件
    /// </summary>
    void DeleteMailClient()
    {
        // 删除对应的邮件界面上的邮件
        if (m_DeleteMail)
        {
            // Unity's bool conversion on m_DeleteMail is false for null or destroyed objects. A
            // row missing from the dictionary aborts before anything is destroyed.
            if (!m_EmailInfo.ContainsKey(m_DeleteMail))
            {
                return;
            }

            // The mail leaves CMailMgr's unsaved list and the row map together, so later scans no
            // longer see it.
            CMailMgr.GetInstance().DelUnSavedMail(m_EmailInfo[m_DeleteMail]);
            m_EmailInfo.Remove(m_DeleteMail);
        }
        // When m_DeleteMail is null or already destroyed, this runs without the dictionary step,
        // then the reference is cleared.
        UnityEngine.Object.Destroy(m_DeleteMail);
        m_DeleteMail = null;

        // 设置显示无物品图标 
        m_uiEmailContent.m_Sprite_NoGetItem.gameObject.SetActive(true);
        // The detail panel switches to its "nothing to claim" state: the no-item sprite shows and
        // the claim button hides.
        m_uiEmailContent.m_Button_GetItem.gameObject.SetActive(false);

        ShowNoMailIcon();

        ProhibitDrag();

        SetMailPointState();

        // 邮件重新排序
        SortMail();
    }

    public void DelMail(SCMsgResponseDelMail rd)
    {
        // Any server reply reopens the claim-all gate, even when nothing is removed below.
        m_CanSend = true;

        ShowNoMailIcon();
        ProhibitDrag();

        // With no held mail, only the empty label and scroll lock are refreshed.
        if (null == m_DeleteMail)
        {
            return;
        }

        if (!m_EmailInfo.ContainsKey(m_DeleteMail))
        {
            return;
        }

        // A held mail without rewards is left in place; OnGetItem already removes those locally.
        if (0 == HaveAttachment(m_EmailInfo[m_DeleteMail]))
        {
            return;
        }

        // DeleteMailClient already re-sorts and sets the red dot, so the two calls below repeat
        // that work.
        DeleteMailClient();

        // 邮件重新排序
        SortMail();

        // 邮件红点显示
        SetMailPointState();
    }

    private void OpenGetItemConfirm()
    {
        // Swaps the detail panel for the reward-confirm panel.
        m_EmailContent.SetActive(false);
        m_GetItem.SetActive(true);
    }

    /// <summary>
    /// 删除所有邮件
    /// </summary>
    public void DelAllMail()
    {
        // Destroys every row object before the map is cleared, so no row outlives its entry.
        foreach (KeyValuePair<GameObject, CMail> info in m_EmailInfo)
        {
            UnityEngine.Object.Destroy(info.Key);
        }

        m_EmailInfo.Clear();
        // Resets the claim-all state to match the now empty list.
        m_CanSend = true;
        m_bStartGetMailReward = false;

        // The main city info object may not exist yet, so the red dot is only touched when it
        // does.
        if (null != UI_CityMainLogic.Instance().m_UIinfo)
        {
            UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(false);
        }
    }

    public bool ReqFlag
    {
        // Lets other code mark that a mail request is needed; SetMailPointState lights the red dot
        // while this is set, and ReqEmail clears it.
        get { return m_bIsNeedReq; }
        set { m_bIsNeedReq = value; }
    }

    GameObject m_SysEmail;
    GameObject m_EmailContent;
    /// <summary>
    /// Row GameObject to mail data. The click handlers look mails up by the row that raised the
    /// event.
    /// </summary>
    Dictionary<GameObject, CMail> m_EmailInfo = new Dictionary<GameObject, CMail>();
    List<GameObject> m_LItemIcon = new List<GameObject>();
    List<GameObject> m_LContentItemIcon = new List<GameObject>();
    bool m_bIsNeedReq;

    // 物品的数量
    private int m_ITEMNUM = 6;
    private GameObject m_Panel;
    private UI_SystemEmailUI m_uiSysEmail;
    private UI_EmailInfoUI m_uiEmailInfo;
    private UI_EMailContentUI m_uiEmailContent;
    private GameObject m_GetItem;
    private UI_GetItemUI m_uiGetItem;
    /// <summary>
    /// The row currently held for claiming or deleting: set when a mail is opened or picked by
    /// claim-all, and null when none is held.
    /// </summary>
    private GameObject m_DeleteMail;

    // 物品的起始坐标
    private float m_ItemIconx = 0.0f;
    /// <summary>
    /// Base position for the confirm-icon layout, written by the last CreateItemIcon call.
    /// </summary>
    private float m_ItemIcony = 0.0f;

    // 两个物品相差的值
    private float m_ItemIconConfirm = 100.0f;
    /// <summary>
    /// Reset whenever claim-all starts or picks a mail, and increased each frame while claim-all
    /// runs.
    /// </summary>
    private float m_allGetStartTm = 0.0f;
    private bool m_bStartGetMailReward = false;
    /// <summary>
    /// Gate for claim-all: false while a delete request is awaiting its reply. It starts false and
    /// is opened by UpdateEmail, DelMail or DelAllMail.
    /// </summary>
    private bool m_CanSend = false;
}
