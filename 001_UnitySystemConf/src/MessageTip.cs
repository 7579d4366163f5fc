/*
 * Shows a single reusable toast: the prefab is created under the UI root on the first call, and
 * later calls restart its tweens instead of creating another. Creat clears the label and picks the
 * text either from a local message type through config lookups or from a server message ID. It
 * hides the toast when no text results, then sizes the label and background to fit. Because only
 * one toast exists, a new call replaces the text of one still on screen.
 */
using UnityEngine;


public class MessageTip
{
    /// <summary>
    /// These are the default sizes that Clear restores before each message is laid out.
    /// </summary>
    private int bgWidth = 260;
    private int bgHeight = 60;
    private int txtWidth = 220;
    /// <summary>
    /// Sets the number of characters per line used to compute the widest label allowed before
    /// wrapping.
    /// </summary>
    private int maxCnt = 24;
    private int fontSize = 22;

    public static MessageTip mMessageTip;
    private TweenAlpha[] arryTA= null;
    private TweenPosition posArry = null;
    private TweenScale ts = null;
    private UI_MessageTipUI m_UI_MessageTipinfo = null;
    public GameObject m_UI_MessageTip = null;
    /// <summary>
    /// The instance is created on the first call and then shared; the prefab object stays in
    /// m_UI_MessageTip between calls.
    /// </summary>
    public static MessageTip Instance()
    {
        if(mMessageTip == null)
        {
            mMessageTip = new MessageTip();
        }
        return mMessageTip;
    }

    public void Creat(Enum_MessageTipType ID , ushort usTipIdFromServer = 0 , params object[] args)
    {
        if ( !m_UI_MessageTip)
        {
            m_UI_MessageTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MessageTip);
            m_UI_MessageTip.SetActive(true);
            // Setting Transform.parent keeps the world pose, so scale and local position are reset
            // right after reparenting.
            m_UI_MessageTip.transform.parent = Mgr.UI.Root.transform;
            m_UI_MessageTip.transform.localScale = Vector3.one;
            m_UI_MessageTip.transform.localPosition = Vector3.zero;

            m_UI_MessageTipinfo = m_UI_MessageTip.GetComponent<UI_MessageTipUI>();
            arryTA = m_UI_MessageTip.GetComponents<TweenAlpha>();
            posArry = m_UI_MessageTip.GetComponent<TweenPosition>();

            ts = m_UI_MessageTip.GetComponent<TweenScale>();

            m_UI_MessageTipinfo.m_Sprite_ActivityRankBG.gameObject.SetActive(false);
        }
        else
        {
            // Each TweenAlpha, plus the position and scale tweens, restarts from the beginning so
            // a repeated message animates again.
            for (int i = 0; i < arryTA.Length; i++)
            {
                arryTA[i].ResetToBeginning();
                arryTA[i].PlayForward();
            }
            if (posArry)
            {
                posArry.ResetToBeginning();
                posArry.PlayForward();
            }
            if (null != ts)
            {
                ts.ResetToBeginning();
                ts.PlayForward();
            }
        }
        m_UI_MessageTip.SetActive(true);
        if (m_UI_MessageTipinfo)
        {
            // fontSize follows the label on each call, so the padding and width limit below match
            // the prefab's font.
            fontSize = m_UI_MessageTipinfo.m_Label_MessageTip.fontSize;
        }

        // Clearing first makes an empty label mean no text was chosen, which the empty-text check
        // further down relies on.
        Clear();
        if (usTipIdFromServer == 0)
        {
            switch (ID)
            {
                // These types, and any type not listed, set no text and so end up hidden by the
                // empty-text check.
                case Enum_MessageTipType.ShowMsg_Enough_Material:
                case Enum_MessageTipType.GoldHandBuyConfirmCountFull:
                    break;
                case Enum_MessageTipType.ConfirmFull:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage1").m_Name;
                    break;
                case Enum_MessageTipType.BuyConfirmCountFull:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage2").m_Name;
                    break;
                case Enum_MessageTipType.Compound_NoItem:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage1").m_Name;
                    break;
                case Enum_MessageTipType.NameLengthWrong:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr3").m_Name;
                    break;
                case Enum_MessageTipType.DiamondNotEnough:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr5").m_Name;
                    break;
                case Enum_MessageTipType.NameExist:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr1").m_Name;
                    break;
                case Enum_MessageTipType.NameInvalid:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr2").m_Name;
                    break;
                case Enum_MessageTipType.SystemError:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr7").m_Name;
                    break;
                case Enum_MessageTipType.OutOfTime:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr4").m_Name;
                    break;
                case Enum_MessageTipType.NameLengthNotEnough:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr3").m_Name;
                    break;
                case Enum_MessageTipType.SelHeroPosMax:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("SlectHeroLimit").m_Name;
                    break;
                case Enum_MessageTipType.ShowMsg_HandGold_Count_Full:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("GetGoldHandNoMoreTime").m_Name;
                    break;
                case Enum_MessageTipType.EnterEctypeLeveNotEnought:
                    // The level limit of the pass currently selected on the world map is passed
                    // into the EnterEctypeLimit text.
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = ParsedString.OneValue("EnterEctypeLimit", new string[] {"%d"} , CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.m_passID).m_EctypeLvLimit.ToString());
                    break;
                case Enum_MessageTipType.CreatePlayerWrong:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage3").m_Name;
                    break;
                case Enum_MessageTipType.EctypeEnterCondErr:
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = EctypeCondition.s_ErrMsg;
                    break;
                case Enum_MessageTipType.WorldMapEnterLimit:
                    CData_AttributeName_Element e = DataHelper.GetValue_ByIndex_AttributeName("WorldEnterLimit");
                    // args[0] must hold the level limit, which replaces every %d in the configured
                    // text. A missing config entry leaves the text empty.
                    if (e.GetError()) break;
                    string strLvLimit = args[0].ToString();
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = e.m_Name.Replace("%d", strLvLimit);
                    break;
                case Enum_MessageTipType.WorldChatLvLimit:
                    CData_ShowMessage_Element ql = CData_ShowMessage.GetInstance().GetValue_ByID(13017);
                    if (ql.GetError()) return;
                    // The config message is a .NET format string, and args[0] fills its {0}
                    // placeholder.
                    string strChatLvLimit = System.String.Format(ql.m_Message, args[0]);
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = strChatLvLimit;
                    break;
                case Enum_MessageTipType.AcitityLevelLimit:
                    var strLimitgLvLimit = args[0].ToString();
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = strLimitgLvLimit;
                    break;
                default:
                    break;
            }
        }
        else
        {
            // When a server ID is given, the local message type is not used.
            CData_ShowMessage_Element ele = CData_ShowMessage.GetInstance().GetValue_ByID(usTipIdFromServer);
            if (ele.GetError() || ele.m_Message == null)
            {
                // A missing entry or a null message shows a placeholder that names the ID instead.
                var msg = "message " + usTipIdFromServer + " does not exit!";
                m_UI_MessageTipinfo.m_Label_MessageTip.text = msg;
            }
            else 
            {
                // Arguments are applied with String.Format only when given; otherwise the message
                // is used as written, braces included.
                if (args != null && args.Length > 0)
                {
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = System.String.Format(ele.m_Message, args);
                }
                else
                {
                    m_UI_MessageTipinfo.m_Label_MessageTip.text = ele.m_Message;
                }

                //活动排名的提示
                bool isShowActRankBg = (14009 == usTipIdFromServer || 14010 == usTipIdFromServer);
                // The activity rank background is shown only for these two server IDs.
                m_UI_MessageTipinfo.m_Sprite_ActivityRankBG.gameObject.SetActive(isShowActRankBg);
            }

        }

        //防报错
        if (string.IsNullOrEmpty(m_UI_MessageTipinfo.m_Label_MessageTip.text))
        {
            // An empty label hides the toast and skips layout.
            m_UI_MessageTip.SetActive(false);
            return;
        }

        // When InitServerConfig.bIosReview is set, any message containing the case-sensitive text
        // VIP is hidden instead of shown.
        if (InitServerConfig.bIosReview)
        {
            int vipIndex = m_UI_MessageTipinfo.m_Label_MessageTip.text.IndexOf("VIP");
            if (vipIndex != -1)
            {
                m_UI_MessageTip.SetActive(false);
                return;
            }
        }
        if (m_UI_MessageTipinfo)
        {
            // ResizeFreely followed by ProcessText measures the text's natural one-line width.
            m_UI_MessageTipinfo.m_Label_MessageTip.overflowMethod = UILabel.Overflow.ResizeFreely;
            m_UI_MessageTipinfo.m_Label_MessageTip.ProcessText();

            int spacingX = m_UI_MessageTipinfo.m_Label_MessageTip.spacingX;
            // This is the widest allowed line, maxCnt characters at fontSize plus spacing: e.g. 24
            // * 22 + 2 * 24 = 576 with spacingX 2.
            int maxWidth = maxCnt * fontSize + spacingX * maxCnt;
            int width = m_UI_MessageTipinfo.m_Label_MessageTip.width;

            // Longer text is wrapped: left-aligned, width fixed at maxWidth, with the height
            // growing to fit the lines. Shorter text stays centred at its measured width.
            if (width > maxWidth)
            {
                m_UI_MessageTipinfo.m_Label_MessageTip.alignment = NGUIText.Alignment.Left;
                m_UI_MessageTipinfo.m_Label_MessageTip.overflowMethod = UILabel.Overflow.ResizeHeight;
                width = m_UI_MessageTipinfo.m_Label_MessageTip.width = maxWidth;
            }
            else
            {
                m_UI_MessageTipinfo.m_Label_MessageTip.overflowMethod = UILabel.Overflow.ShrinkContent;
                m_UI_MessageTipinfo.m_Label_MessageTip.alignment = NGUIText.Alignment.Center;
            }
            m_UI_MessageTipinfo.m_Label_MessageTip.ProcessText();


            // The background adds one fontSize of padding in each direction, e.g. a 300 x 22 label
            // with font size 22 gives a 322 x 44 background.
            m_UI_MessageTipinfo.m_Background_MessageTip.height = m_UI_MessageTipinfo.m_Label_MessageTip.height + fontSize;
            m_UI_MessageTipinfo.m_Background_MessageTip.width = width + fontSize;

        }

    }

    private void Clear()
    {
        // Skipped before the prefab has been created, since m_UI_MessageTipinfo is still null
        // then.
        if (m_UI_MessageTipinfo)
        {
            m_UI_MessageTipinfo.m_Label_MessageTip.text = "";
            m_UI_MessageTipinfo.m_Label_MessageTip.alignment = NGUIText.Alignment.Center;
            m_UI_MessageTipinfo.m_Label_MessageTip.width = txtWidth;
            m_UI_MessageTipinfo.m_Background_MessageTip.width = bgWidth;
            m_UI_MessageTipinfo.m_Background_MessageTip.height = bgHeight;
            m_UI_MessageTipinfo.m_Sprite_ActivityRankBG.gameObject.SetActive(false);

        }
    }


}
