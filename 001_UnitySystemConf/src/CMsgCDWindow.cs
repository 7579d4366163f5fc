/*
 * Panel used either to wait for a reply to a sent request or to show a plain text notice. Active
 * picks the mode: an int argument is a message id and selects waiting, any other argument is cast
 * to string and selects text mode through bFlag. In waiting mode ActiveComplete hides every part
 * and records the start time. Update then shows a spinner and plays a sound after fFst seconds.
 * After fSec seconds it closes, and opens the reconnection frame if the network is unreachable or
 * the message was a verify-sign or verify-token request. The exit button returns to the login
 * scene.
 */
using UnityEngine;

class CMsgCDWindow : UIBasePanel
{
    /// <summary>
    /// Points at the most recently constructed instance.
    /// </summary>
    public static CMsgCDWindow _Script;
    public GameObject m_UIView;
    public UI_ReLoadingUI m_UIinfo;

    float fTimeTemp;
    private bool bShowWaitingjuhua;

    public int nSendMsgID;
    public Packet stSendMsgData;

    /// <summary>
    /// Seconds after activation before the wait times out; fFst is the delay before the spinner
    /// appears.
    /// </summary>
    float fSec = 10f;
    float fFst = 4f;

    private GameObject musicObj = null;
    private bool bFlag          = false;
    private string ShowText     = "";

    public CMsgCDWindow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        _Script = this;
    }

    public override void Active(object arg)
    {
        // A null arg throws here, and a non-int, non-string arg throws at the string cast.
        if (arg.GetType() == typeof(int))
        {
            nSendMsgID  = (int)arg;
        }
        else
        {
            // Text mode stays on until DeActive resets bFlag, and Update does nothing while it is
            // set.
            bFlag       = true;
            ShowText    = (string)arg;
        }
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        if (!bFlag)
        {
            ShowUI();
            fTimeTemp = Time.time;
            bShowWaitingjuhua = false;
        }
        else
        {
            SetText(ShowText);
        }
    }

    public void Creat()
    {
        // UI lookups and the exit handler are set up only on first creation.
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
    }

    private void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_ReLoadingUI>();
        frameObj.transform.localPosition = new Vector3(0, 0, -2000);
        UIEventListener.Get(m_UIinfo.m_Button_OnlyExit).onClick = OnExit;

        var data = DataHelper.GetValue_ByIndex_AttributeName("ConnectingExitTip");
        if (!data.GetError())
        {
            // The tip text marks line breaks with a literal "/n", which is turned into a real
            // newline.
            m_UIinfo.m_Label_ExitTip.text = data.m_Name.Replace("/n", "\n");
        }
    }

    private void OnExit(GameObject go)
    {
        GameAllEx.Instance.GotoLoginScene();
        Close();
    }

    public void SetText(string strText)
    {
        m_UIinfo.m_Retry.SetActive(false);
        m_UIinfo.m_Exit.SetActive(false);
        m_UIinfo.m_Waiting.SetActive(false);
        m_UIinfo.m_Label_Tips.text = strText;
    }

    //保存当前的发送请求
    public void InitMsgData(Packet stMsg)
    {
        // Outside battle scenes the call returns early and leaves any earlier stored packet
        // unchanged.
        if (UISceneLoading.Instance.m_SceneType != SceneType.battle)
        {
            return;
        }
        stSendMsgData = stMsg;
    }

    public void ClearMsg(bool clearMsgID = true)
    {
        if (clearMsgID)
        {
            nSendMsgID = 0;
        }

        stSendMsgData = null;
    }

    private void ShowUI()
    {
        m_UIinfo.m_Retry.SetActive(false);
        m_UIinfo.m_Sprite_Waitingjuhua.gameObject.SetActive(false);
        m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
        m_UIinfo.m_Sprite_juhua.gameObject.SetActive(false);
        m_UIinfo.m_Label_Tips.gameObject.SetActive(false);
        m_UIinfo.m_Exit.SetActive(false);
    }

    
    public override void DeActive()
    {
        base.DeActive();
        bFlag = false;
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void Close()
    {
        DeActive();
    }
    
    public override void Update()
    {
        if (bFlag)
        {
            return;
        }
        //After sent msg fst(4s),show waiting
        if (!bShowWaitingjuhua && (Time.time - fTimeTemp) > fFst)
        {
            bShowWaitingjuhua = true;
            // musicObj is never cleared here, so the sound starts at most once per panel instance.
            if (null == musicObj)
            {
               musicObj = MusicPlayer.StartPlayMusic("yd_netline", false, 1, true);
            }
            m_UIinfo.m_Sprite_Waitingjuhua.gameObject.SetActive(bShowWaitingjuhua);
        }

        if ((Time.time - fTimeTemp) > fSec)
        {
            m_UIinfo.m_Sprite_Waitingjuhua.gameObject.SetActive(false);
            // True when there is no internet connection at all.
            bool bNetReachable = (Application.internetReachability == NetworkReachability.NotReachable);
            if (bNetReachable || nSendMsgID == (int)MessageKind.ID_C2S_REQUESTVERIFYSIGN 
                || nSendMsgID == (int)MessageKind.ID_C2S_REQUESTVERIFYTOKEN)
            {
                ILog.Debug("SendMsgID =" + nSendMsgID);
                Close();
                Mgr.UI.Active(FrameID.FRAME_RECONNECTION);
            }
            else
            {
                Close();
            }
        }
    }
}
