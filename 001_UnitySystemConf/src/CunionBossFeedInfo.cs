/*
 * Fills a popup with one label per feed news entry stored in SystemData's union sacred info. It
 * clones the template label and lets the CunionSacred panel write each entry's text through
 * SetDesc. Clones are kept in m_feedList and destroyed both before rebuilding on activation and on
 * deactivation, so reopening does not stack duplicate labels.
 */
using System.Collections.Generic;
using UnityEngine;

class CunionBossFeedInfo : UIBasePanel
{
    public CunionBossFeedInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    private List<GameObject>	m_feedList = new List<GameObject>();

    public UI_UnionSacredFeedListUI FeedListInfo
    {
        get
        {
            if (!FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_UnionSacredFeedListUI>();
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ClearData();
        UIEventListener.Get(FeedListInfo.m_Button_CloseSFL).onClick = OnClosePanel;

        // The sacred panel is fetched by frame id and used only for its SetDesc formatting.
        CunionSacred sacredSigleton = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);

        for (int i = 0; i < UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Count; i++)
        {
            GameObject labelDec = GameObject.Instantiate(FeedListInfo.m_Label_SFDec.gameObject) as GameObject;
            labelDec.SetActive(true);
            labelDec.transform.parent = FeedListInfo.m_SFList.transform;
            // Labels are stacked downward from y=175 in steps of 90: for example i=0 is at 175 and
            // i=2 at -5.
            labelDec.transform.localPosition = new Vector3(0, (175-i*90), 0);
            labelDec.transform.localScale = Vector3.one;

            UILabel LabelUI = labelDec.GetComponent <UILabel>();

            m_feedList.Add(labelDec);


            sacredSigleton.SetDesc(UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews[i], labelDec.GetComponent < UILabel >());
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearData();
    }

    /// <summary>
    /// Destroys every cloned label. The template it was cloned from is not in the list and is kept.
    /// </summary>
    private void ClearData()
    {
        for (int i = 0; i < m_feedList.Count; i++)
        {
            GameObject tempObj = m_feedList[i];
            GameObject.Destroy(tempObj);
        }
        m_feedList.Clear();
    }
    private void OnClosePanel(GameObject go)
    {
        DeActive();
    }
}
