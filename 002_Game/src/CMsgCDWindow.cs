/*
 * Covers the screen after a message is sent, or shows a fixed text. When Active gets an int, it
 * stores that value as the sent message ID and starts timed wait mode. Any other argument is cast
 * to string and shown with retry, exit and waiting hidden, and in that case Update does nothing.
 * In wait mode, after fFst seconds the spinner appears and a sound starts. After fSec seconds the
 * panel closes, and it also opens the reconnection frame when the network is unreachable or the ID
 * is 1117 or 1142. DeActive clears bFlag, so the next int activation runs in wait mode.
 */
using System;
using UnityEngine;

class CMsgCDWindow : UIBasePanel
{
    public static CMsgCDWindow _Script;
    public GameObject m_UIView;
    public UI_ReLoadingUI m_UIinfo;
    float fTimeTemp;
    bool bShowWaitingjuhua;
    public int nSendMsgID;
    public Packet stSendMsgData;
    GameObject musicObj;
    bool bFlag = false;
    string ShowText = string.Empty;

    /// <summary>
    /// Both values are seconds measured from fTimeTemp: 4 s before the spinner appears, and 10 s
    /// before the panel closes.
    /// </summary>
    float fSec = 10.0f;
    float fFst = 4.0f;
    public CMsgCDWindow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
    }
    public override void Active(object arg)
    {
        // Any argument that is not an int goes through a string cast, which throws if the argument
        // is some other type.
        if (typeof(int) == arg.GetType())
        {
            nSendMsgID = (int)arg;
        }
        else
        {
            bFlag = true;
            ShowText = (string)(arg);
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
            // Each wait-mode activation restarts the timer and hides the spinner again.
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
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
    }

    void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_ReLoadingUI>();
        frameObj.transform.localPosition = new Vector3(0.0f, 0.0f, -2000.0f);
        UIEventListener.Get(m_UIinfo.m_Button_OnlyExit).onClick = OnExit;

        CData_AttributeName_Element AttrName = DataHelper.GetValue_ByIndex_AttributeName("ConnectingExitTip");
        if (!AttrName.GetError())
        {
            // The attribute text stores line breaks as the two characters "/n", which are replaced
            // with real newlines here.
            m_UIinfo.m_Label_ExitTip.text = AttrName.m_Name.Replace("/n", "\n");
        }
    }

    void OnExit(GameObject go)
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
    /// <summary>
    /// The packet is kept only in the battle scene; anywhere else, the stored packet is left
    /// unchanged.
    /// </summary>
    public void InitMsgData(Packet stMsg)
    {
        if (UISceneLoading.Instance.m_SceneType != SceneType.battle)
        {
            return;
        }
        stSendMsgData = stMsg;
    }
    /// <summary>
    /// Passing false keeps the message ID that decides reconnection in Update and drops only the
    /// packet.
    /// </summary>
    public void ClearMsg(bool clearMsgID = true)
    {
        if (clearMsgID)
        {
            nSendMsgID = 0;
        }

        stSendMsgData = null;
    }
    void ShowUI()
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
        // bShowWaitingjuhua makes this run once per activation. musicObj is never cleared, so the
        // sound starts at most once for this panel object.
        if (!bShowWaitingjuhua && Time.time - fTimeTemp > fFst)
        {
            bShowWaitingjuhua = true;
            if (null == musicObj)
            {
                musicObj = MusicPlayer.StartPlayMusic("yd_netline", false, 1, true);
            }
            m_UIinfo.m_Sprite_Waitingjuhua.gameObject.SetActive(bShowWaitingjuhua);
        }
        if (Time.time - fTimeTemp > fSec)
        {
            m_UIinfo.m_Sprite_Waitingjuhua.gameObject.SetActive(false);
            // This is true only when there is no network at all, not just when Wi-Fi is off.
            bool bWifi = Application.internetReachability == NetworkReachability.NotReachable;
            if (bWifi || 1117 == nSendMsgID || 1142 == nSendMsgID)
            {
                ILog.Debug("SendMsgID =" + nSendMsgID);
                Close();
                Mgr.UI.Active(FrameID.FRAME_RECONNECTION, null);
            }
            else
            {
                Close();
            }
        }
    }

}
