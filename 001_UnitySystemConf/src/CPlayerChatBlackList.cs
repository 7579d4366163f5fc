/*
 * Shows the chat blacklist as a column of rows. Each row is cloned from a hidden template and
 * holds a blocked player's name and a remove button. InitView wires the close controls and turns
 * the template into a row component. Each activation then rebuilds the rows from
 * CreatePlayerChat's GetLaiHeiNew map. A row's button finds its account ID in chatHInfos, asks
 * CreatePlayerChat to remove it, and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CPlayerChatBlackList : UIBasePanel
{
    public UI_PlayerChatBlackListUI m_UIInfo;
    
    /// <summary>
    /// Row clones now on screen; ShowUI destroys and empties them before each rebuild.
    /// </summary>
    public List<GameObject> LaheiListInfos = new List<GameObject>();
    /// <summary>
    /// Maps each row's remove button to the account ID it removes; onBtnRemove reads it back from
    /// here.
    /// </summary>
    public Dictionary<GameObject, uint> chatHInfos = new Dictionary<GameObject, uint>();
    
    /// <summary>
    /// Index of the next row, which sets its vertical offset; reset to 0 at the start of each
    /// rebuild.
    /// </summary>
    private int nListNum = 0;
    
    public CPlayerChatBlackList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
                : base(id, resName, impower)
    {
    }
    
    public override void Active(object arg) 
    {  
        base.Active(arg);      
    }
    
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        
        ShowUI();
    }
    
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PlayerChatBlackListUI>();

        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_Sprite_Bg3.gameObject).onClick = OnBtnClose;
        
        // The template gets the row component and its button and label references before it is
        // hidden, so clones made in AddLaheiList can read them through GetComponent.
        var info = m_UIInfo.m_BlackListSamplexx.AddComponent<UIPlayerChatBlackListInfo>();
        info.m_Button_Cancal = m_UIInfo.m_Button_Cancal;
        info.m_Label_PlayerName = m_UIInfo.m_Label_PlayerName;
        
        if (info.gameObject.activeSelf)
        {
            info.gameObject.SetActive(false);
        }
    }
    
    private void ShowUI()
    {
        foreach (var info in LaheiListInfos)
        {
            UnityEngine.Object.Destroy(info);
        }
        LaheiListInfos.Clear();

        nListNum = 0;
        
        Dictionary<uint, string> LaheiList = CreatePlayerChat.GetInstance().GetLaiHeiNew();
        foreach (var laheiInfo in LaheiList)
        {
            AddLaheiList(laheiInfo.Key, laheiInfo.Value);
        }
    }
    
    private void AddLaheiList(uint uiAccID, string strName)
    {
        GameObject go = UnityEngine.Object.Instantiate(m_UIInfo.m_BlackListSamplexx) as GameObject;
        var info = go.GetComponent<UIPlayerChatBlackListInfo>();
        go.transform.parent = m_UIInfo.m_BlackListGroup.transform;
        go.transform.localScale = Vector3.one;
        // Rows step down 67 units each from the template's y. With the template at y 100, the
        // third row (nListNum 2) lands at 100 - 134 = -34.
        go.transform.localPosition = new Vector3(0, m_UIInfo.m_BlackListSamplexx.transform.localPosition.y + nListNum * -67, 0);
        nListNum++;
        go.SetActive(true);

        info.m_Label_PlayerName.text = strName;

        chatHInfos.Add(info.m_Button_Cancal, uiAccID);

        UIEventListener.Get(info.m_Button_Cancal).onClick = onBtnRemove;

        LaheiListInfos.Add(go);
    }

    private void onBtnRemove(GameObject go)
    {
        uint uiAccID = chatHInfos[go];

        CreatePlayerChat.GetInstance().RemoveLaHei(uiAccID);
        
        // Rebuilding from the source map keeps the shown rows in step with the removal.
        ShowUI();
    }

    private void OnBtnClose(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        base.DeActive();
    }
    
    public class UIPlayerChatBlackListInfo : MonoBehaviour
    {
        public GameObject m_Button_Cancal;
        public UILabel m_Label_PlayerName;
    }
}
