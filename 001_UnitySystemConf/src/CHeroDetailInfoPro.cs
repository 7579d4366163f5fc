/*
 * Shows the detail sheet for one hero, whose id comes in as the activation argument. When
 * activation completes, the frame object is bound once, the back button is wired, and the resource
 * bar is closed. The panel then fills in the head icon, four base stats, a scrollable list of
 * secondary attributes, and the name, level and ability. Secondary rows are clones of a hidden
 * template. They are tracked in m_GetAttrInfos so that each showing destroys the previous rows
 * before building new ones. Closing deactivates the panel and reactivates the resource bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CHeroDetailInfoPro : UIBasePanel
{
    public GameObject m_UIView;

    public UI_HeroDetailInfoProUI m_UIInfo;

    /// <summary>
    /// Maps each cloned attribute row to its 1-based position in the list; only the keys are read,
    /// to destroy the rows on the next showing.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAttrInfos = new Dictionary<GameObject,int>();

    private int m_heroId = 0;

    /// <summary>
    /// Number of rows placed so far in the current ShowAtt pass; it sets each new row's vertical
    /// offset and is reset to 0 before the list is rebuilt.
    /// </summary>
    private int m_nAttrInfoNum = 0;

    public GameObject HeroHead = null;

    public CHeroDetailInfoPro(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base(id, resName, impower)
    {

    }

    public override void Active(System.Object arg)
    {
        // The argument must be a boxed int; a null or any other type fails at this cast.
        m_heroId = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // The order matters: Initialization reads m_UIView, which Creat sets, and ShowUI relies on
        // m_UIInfo, which Initialization fetches.
        Creat();
        base.ActiveComplete();
        Initialization();
        ShowUI();
    }

    public void Creat()
    {
        if (BeCreate == false)
        {
            m_UIView = FrameObj;
            Mgr.UI.AddFrameChild(FrameID.FRAME_HEROATTRIBUTE, frameObj);
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    private void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_HeroDetailInfoProUI>();

        // The template row stays hidden, and AddAttr activates only its clones, so the template
        // itself never shows as a list entry.
        m_UIInfo.m_GameObject_SecAtr.SetActive(false);

        UIEventListener.Get(m_UIInfo.m_Back).onClick = OnClose;

    }

    private void ShowHeroHead()
    {
        UnityEngine.GameObject.Destroy(HeroHead);
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
        HeroHead.transform.parent = m_UIInfo.m_HeroIconPos.transform;
        HeroHead.transform.localScale = Vector3.one;
        HeroHead.transform.localPosition = Vector3.zero;
        HeroHead.SetActive(true);
        UIherohead _head = HeroHead.AddComponent<UIherohead>();
        _head.SetHeroHead(m_heroId,0);
    }

    void ShowAtt()
    {
        // This indexer requires the hero to be present in the property data, unlike ShowOther,
        // which checks ContainsKey first.
        Class_HeroProperty _pro = Data_HeroProperty.GetData().m_Data[m_heroId];
        float[] _heroProperty = _pro.m_heroFinalProperty;

        // The base stats are truncated toward zero by the int cast, so 1234.9 displays as "1234".
        m_UIInfo.m_Label_HP.text = ((int)_heroProperty[(int)CData_Hero_Element.emAttr.EA_Hp]).ToString();
        m_UIInfo.m_Label_LightDefense.text = ((int)_heroProperty[(int)CData_Hero_Element.emAttr.EA_LightDef]).ToString();
        m_UIInfo.m_Label_AT.text = ((int)_heroProperty[(int)CData_Hero_Element.emAttr.EA_Att]).ToString();
        m_UIInfo.m_Label_BlackDefense.text = ((int)_heroProperty[(int)CData_Hero_Element.emAttr.EA_DarkDef]).ToString();
        int nPropertySize = _heroProperty.Length;
        // Rows from the previous showing are destroyed before the map is cleared, so repeated
        // activations do not stack duplicate rows.
        foreach (GameObject go in m_GetAttrInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetAttrInfos.Clear();
        m_nAttrInfoNum = 0;

        // Each array index is cast to the attribute enum, and only the cases listed below produce
        // a row; the base stats and any unlisted index fall to default. AddAttr also drops zero
        // values.
        for (int i = 0; i < nPropertySize; ++i)
        {
            switch ((CData_Hero_Element.emAttr)i)
            {
                case CData_Hero_Element.emAttr.EA_HpGrowth:
                case CData_Hero_Element.emAttr.EA_AttGrowth:
                case CData_Hero_Element.emAttr.EA_LightDefGrowth:
                case CData_Hero_Element.emAttr.EA_DarkDefGrowth:
                case CData_Hero_Element.emAttr.EA_LightThrough:
                case CData_Hero_Element.emAttr.EA_DarkThrough:
                case CData_Hero_Element.emAttr.EA_HitOdds:
                case CData_Hero_Element.emAttr.EA_Dodge:
                case CData_Hero_Element.emAttr.EA_Sorb:
                case CData_Hero_Element.emAttr.EA_Crit:
                case CData_Hero_Element.emAttr.EA_CritSub:
                case CData_Hero_Element.emAttr.EA_CritMultAdd:
                case CData_Hero_Element.emAttr.EA_CritMultSub:
                case CData_Hero_Element.emAttr.EA_TreatAdd:
                case CData_Hero_Element.emAttr.EA_BeTreatAdd:
                case CData_Hero_Element.emAttr.EA_FloatRes:

                case CData_Hero_Element.emAttr.EA_RealDamage:
                case CData_Hero_Element.emAttr.EA_HumanHurtSub:
                case CData_Hero_Element.emAttr.EA_BloodHurtSub:
                case CData_Hero_Element.emAttr.EA_WolfHurtSub:
                case CData_Hero_Element.emAttr.EA_DevilHurtSub:
                    AddAttr(i, _heroProperty[i]);
                    break;
                default:
                    break;
            }
        }

        //面板跳到顶部
        UIScrollView scrollView = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        // Resets the scroll so the rebuilt list starts at its first row.
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    void ShowOther()
    {
        // The indexer here needs the hero in m_heroInfos, even though the level lookup further
        // down guards the same key with ContainsKey.
        int nQualityLv = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;
        CData_HeroQuality_Element heroQuality = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(m_heroId, nQualityLv);
        // The quality sprite changes only on a successful table lookup; on error, the sprite set
        // by an earlier showing stays.
        if (heroQuality.GetError() == false)
        {
            m_UIInfo.m_Sprite_Lord.spriteName = heroQuality.m_QualityPicture;

        }
        //根据英雄ID查表取英雄名字

        string _Name = string.Empty;
        CData_Hero_Element _heroInfo = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        if (_heroInfo.GetError() == false)
        {
            _Name = _heroInfo.m_Name;
        }
        // For the main hero, the player's own name replaces the table name.
        if (m_heroId == Data_HeroProperty.m_MainHeroID)
        {
            _Name = UnitySystemConf.SystemData.m_strName;
        }
        m_UIInfo.m_Label_HeroName.text = _Name;
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
        {
            m_UIInfo.m_Label_levelNum.text = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel.ToString();
        }

        if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroId))
        {
            m_UIInfo.m_Label_Ability.text = Data_HeroProperty.GetData().m_Data[m_heroId].GetFinalAbility().ToString();
        }
    }

    private void ShowUI()
    {
        // The resource bar is hidden while this panel is open; OnClose brings it back.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        ShowHeroHead();
        ShowAtt();
        ShowOther();
    }

    void OnClose(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
    }

    void AddAttr(int nAttrIndex, float fAttr)
    {
        // A zero-valued attribute creates no row and does not advance the counter, so the visible
        // rows stay packed without gaps.
        if (fAttr == 0)
            return;
        GameObject obj_temp = (GameObject)GameObject.Instantiate(m_UIInfo.m_GameObject_SecAtr);
        obj_temp.transform.parent = m_UIInfo.m_Panel.transform;
        obj_temp.transform.localScale = Vector3.one;
        //属性间距 45
        obj_temp.transform.localPosition = new Vector3(0, -5 - (m_nAttrInfoNum * 45), 0);
        obj_temp.SetActive(true);
        m_nAttrInfoNum++;
        // The counter is incremented before the Add, so the stored positions start at 1.
        m_GetAttrInfos.Add(obj_temp, m_nAttrInfoNum);
        UILabel _attrName = obj_temp.transform.FindChild("Label_AtrName").GetComponent<UILabel>();
        UILabel _attrNump = obj_temp.transform.FindChild("Label_AtrNum").GetComponent<UILabel>();

        if (_attrName != null && _attrNump != null)
        {
            string _Name = string.Empty;
            // The enum name with its "EA_" prefix removed is the lookup key; EA_Crit, for example,
            // looks up "Crit". On a lookup error, the name label is left empty.
            string inddd = ((CData_Hero_Element.emAttr)nAttrIndex).ToString().Replace("EA_", "");
            CData_AttributeName_Element _AttrName = DataHelper.GetValue_ByIndex_AttributeName(inddd);
            if (_AttrName.GetError() == false)
            {
                _Name = _AttrName.m_Name;
            }
            _attrName.text = _Name;
            // The value is shown as a raw float, not truncated the way the base stats are.
            _attrNump.text = fAttr.ToString();
        }
    }
}
