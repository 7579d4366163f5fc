/*
 * Shows a detail panel for one hero, whose id arrives as the activation argument. Active stores
 * the id. ActiveComplete then creates the view, wires the back button and fills the UI: it hides
 * the resource bar, rebuilds the hero head icon, fills four base stat labels and a scrolling list
 * of secondary attributes, and sets the quality sprite, name, level and ability. The list rows are
 * clones of a hidden template and are tracked in m_GetAttrInfos, so each refresh destroys the
 * previous rows before building new ones. Closing deactivates the panel and reactivates the
 * resource bar.
 */
using System.Collections.Generic;
using UnityEngine;

class CHeroDetailInfoPro:UIBasePanel
{
    public GameObject m_UIView;
    public UI_HeroDetailInfoProUI m_UIInfo;

    /// <summary>
    /// Hero id unboxed from the Active argument. Every Show method looks up tables by it, so it
    /// must be set before ActiveComplete runs.
    /// </summary>
    int m_heroId;

    /// <summary>
    /// Count of attribute rows placed in the current refresh. It sets each new row's vertical
    /// offset and is reset to zero in ShowAtt.
    /// </summary>
    int m_nAttrInfoNum;
    /// <summary>
    /// Maps each cloned attribute row to its 1-based position. Only the keys are read, to destroy
    /// the rows on the next refresh.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAttrInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Current hero head instance. It is destroyed and replaced on each ShowHeroHead, so reopening
    /// the panel does not stack icons.
    /// </summary>
    public GameObject HeroHead;


    public CHeroDetailInfoPro(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int hero id, as OpenHeroInfo passes, or this cast throws.
        m_heroId = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must assign m_UIView before Initialization reads the UI script from it, so this
        // order is required.
        Creat();
        base.ActiveComplete();
        Initialization();
        ShowUI();
      
    }
    public void Creat()
    {
        // The frame object is only attached under the hero attribute frame while BeCreate is
        // false.
        if (!BeCreate)
        {
            m_UIView = this.FrameObj;
            Mgr.UI.AddFrameChild(FrameID.FRAME_HEROATTRIBUTE, frameObj);
         
        }
    }
    public override void DeActive()
    {
        base.DeActive();

    }
    void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent <UI_HeroDetailInfoProUI>();
        // Hides the row template. AddAttr clones it and activates each clone, so the template
        // itself stays invisible.
        m_UIInfo.m_GameObject_SecAtr.SetActive(false);

        // Assigning onClick replaces any earlier handler, so repeated opens leave a single close
        // handler.
        UIEventListener.Get(m_UIInfo.m_Back).onClick = OnClose; 
    }

    void ShowHeroHead()
    {
        Destroy(HeroHead);
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        HeroHead.transform.parent = m_UIInfo.m_HeroIconPos.transform;
        HeroHead.transform.localScale = Vector3.one;
        HeroHead.transform.localPosition = Vector3.zero;
        HeroHead.SetActive(true);
        // A fresh head component is added to the new instance and given the hero id to draw.
        UIherohead head = HeroHead.AddComponent<UIherohead>();
        head.SetHeroHead(m_heroId);
    }

    void ShowAtt()
    {
        // The final property array is indexed directly: indices 9, 11, 10 and 12 feed the HP,
        // light defense, attack and dark defense labels, truncated to int.
        Class_HeroProperty heroProperty = Data_HeroProperty.GetData().m_Data[m_heroId];
        float[] attr = heroProperty.m_heroFinalProperty;

        m_UIInfo.m_Label_HP.text = ((int)attr[9]).ToString();
        m_UIInfo.m_Label_LightDefense.text = ((int)attr[11]).ToString();
        
        m_UIInfo.m_Label_AT.text = ((int)attr[10]).ToString();
        m_UIInfo.m_Label_BlackDefense.text = ((int)attr[12]).ToString(); 

           int nCount = attr.Length;
           // Clears the rows of the previous refresh and restarts the counter, so new rows begin
           // at the top.
           foreach (var info in m_GetAttrInfos.Keys)
           {
               Destroy(info);
           }
           m_GetAttrInfos.Clear();
           m_nAttrInfoNum = 0;
           // Walks every property index and casts it to the attribute enum. Indices matching a
           // listed case break out of the switch and reach AddAttr. Any other index hits default
           // and continue, so it gets no row.
           for (int i = 0; i < nCount; i++)
           {
               switch ((CData_Hero_Element.emAttr)i)
               {
                   case CData_Hero_Element.emAttr.EA_LightThrough:
                       break;
                   case CData_Hero_Element.emAttr.EA_DarkThrough:
                       break;
                   case CData_Hero_Element.emAttr.EA_HitOdds:
                       break;
                   case CData_Hero_Element.emAttr.EA_Dodge:
                       break;
                   case CData_Hero_Element.emAttr.EA_Sorb:
                       break;
                   case CData_Hero_Element.emAttr.EA_Crit:
                       break;
                   case CData_Hero_Element.emAttr.EA_CritSub:
                       break;
                   case CData_Hero_Element.emAttr.EA_CritMultAdd:
                       break;
                   case CData_Hero_Element.emAttr.EA_CritMultSub:
                       break;
                   case CData_Hero_Element.emAttr.EA_TreatAdd:
                       break;
                   case CData_Hero_Element.emAttr.EA_BeTreatAdd:
                       break;
                   case CData_Hero_Element.emAttr.EA_FloatRes:
                       break;
                   case CData_Hero_Element.emAttr.EA_RealDamage:
                       break;
                   case CData_Hero_Element.emAttr.EA_HpGrowth:
                       break;
                   case CData_Hero_Element.emAttr.EA_AttGrowth:
                       break;
                   case CData_Hero_Element.emAttr.EA_LightDefGrowth:
                       break;
                   case CData_Hero_Element.emAttr.EA_DarkDefGrowth:
                       break;
                   case CData_Hero_Element.emAttr.EA_HumanHurtSub:
                       break;
                   case CData_Hero_Element.emAttr.EA_BloodHurtSub:
                       break;
                   case CData_Hero_Element.emAttr.EA_WolfHurtSub:
                       break;
                   case CData_Hero_Element.emAttr.EA_DevilHurtSub:
                       break;
                   default:
                       continue;
               }
               AddAttr(i, attr[i]);
           }
           // After the rows change, resetting the scroll view brings the list back to its start
           // position.
           var panel = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
           if (panel != null)
           {
               panel.ResetPosition();
           } 
    }
    void ShowOther()
    {
        // The saved hero quality selects the quality element, whose picture becomes the frame
        // sprite. If the lookup reports an error, the sprite is left unchanged.
        int nHeroQua = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;
        CData_HeroQuality_Element tempQualeityElement = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(m_heroId, nHeroQua);
        if (!tempQualeityElement.GetError())
        {
            m_UIInfo.m_Sprite_Lord.spriteName =  tempQualeityElement.m_QualityPicture;
        }

        string strName = string.Empty;
        CData_Hero_Element tempElement = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        if (!tempElement.GetError())
        {
            strName = tempElement.m_Name;
        }
        // The main hero shows the player's own name instead of the table name.
        if (m_heroId == Data_HeroProperty.m_MainHeroID)
        {
            strName = UnitySystemConf.SystemData.m_strName;
        }
        m_UIInfo.m_Label_HeroName.text = strName;
        // The level and ability labels are only set when the hero exists in the respective data.
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
        {
            m_UIInfo.m_Label_levelNum.text = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel.ToString();
        } 

        if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroId))
        {
            m_UIInfo.m_Label_Ability.text = Data_HeroProperty.GetData().m_Data[m_heroId].GetFinalAbility().ToString();
        }

    }
    void ShowUI()
    {
        //隐藏左上角资源条
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        ShowHeroHead();
        ShowAtt();
        ShowOther();
    }
    /// <summary>
    /// Deactivates the panel and brings back the resource bar that ShowUI closed.
    /// </summary>
    void OnClose(GameObject go)
    {
        //显示左上角资源条
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
    }

    void AddAttr(int nAttrIndex, float fAttr)
    {
        // Zero-valued attributes get no row, so the counter and the spacing only advance for shown
        // rows.
        if (fAttr == 0)
        {
            return;
        }
        GameObject go = (GameObject)Instantiate(m_UIInfo.m_GameObject_SecAtr);
        go.transform.parent = m_UIInfo.m_Panel.transform;
        go.transform.localScale = Vector3.one;
        // Rows stack downward 45 units apart, starting at y -5: the first row sits at -5, the
        // second at -50 and the third at -95.
        go.transform.localPosition = new Vector3(0, -5 - m_nAttrInfoNum * 45, 0);
        go.SetActive(true);
        m_nAttrInfoNum++;
        // Stored after the increment, so the first row maps to 1.
        m_GetAttrInfos.Add(go, m_nAttrInfoNum);

        UILabel label_1 = go.transform.FindChild("Label_AtrName").GetComponent<UILabel>();
        UILabel label_2 = go.transform.FindChild("Label_AtrNum").GetComponent<UILabel>();
        if (label_1!=null && label_2!=null)
        {
            string str = string.Empty;
            // The lookup key is the enum name without its EA_ prefix, for example EA_Crit becomes
            // Crit. An error element leaves the name label blank.
            string tempATR = ((CData_Hero_Element.emAttr)nAttrIndex).ToString().Replace("EA_", string.Empty);
 
            CData_AttributeName_Element tempElement = DataHelper.GetValue_ByIndex_AttributeName(tempATR);
            if (!tempElement.GetError())
            {
                str = tempElement.m_Name;
            }

            label_1.text = str;
            // The raw float is shown here, unlike the four base stat labels, which are truncated.
            label_2.text = fAttr.ToString();
        }
    }

}
