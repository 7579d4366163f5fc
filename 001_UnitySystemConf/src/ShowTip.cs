/*
 * Shows one shared tooltip for an item or a monster next to a UI element. Start stores the request
 * and creates the tip prefab on its first use. It then reparents the tip under the given
 * transform, or under the UI root for popup panels, resets its position, caches the GlobTip script
 * and the two sub-panels, and calls Show. Show fills the item or monster panel from the data
 * tables, sizes the background to the text, and shifts the tip so it sits above the anchor sprite
 * and stays on screen. Close only hides the tip, so the next Start reuses the same object.
 */
using System;
using UnityEngine;
using Game;

public class ShowTip
{
    /// <summary>
    /// Instance creates the object on first access; this public static field holds it and can also
    /// be assigned directly.
    /// </summary>
    public static ShowTip showtip;
    GameObject UI_ItemMonSampleTip;
    GlobTip Script;
    GameObject Itemtip;
    GameObject Monstertip;

    int m_ID;
    DescTipType m_Type;
    Transform m_Transform;
    bool m_bHasPanel = false; //记录是否在弹出界面中显示
    public static ShowTip Instance
    {
        get
        {
            if (showtip == null)
            {
                showtip = new ShowTip();
            }
            return showtip;
        }
    }

    /// <summary>
    /// bIsHasPanel picks the parent: false keeps the tip under tran, true places it under the UI
    /// root.
    /// </summary>
    public void Start(int id, DescTipType type, Transform tran, bool bIsHasPanel = false)
    {
        m_ID = id;
        m_Type = type;
        m_Transform = tran;
        m_bHasPanel = bIsHasPanel;
        LoadPrefabCallback(); 
    }
    void LoadPrefabCallback()
    {
        // The prefab is fetched and scaled only once; later calls reuse it and only reparent and
        // reposition it.
        if (null == UI_ItemMonSampleTip)
        {
            UI_ItemMonSampleTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemMonSampleTip, null);
            UI_ItemMonSampleTip.transform.localScale = new Vector3(0.003f, 0.003f, 0f);
        }

        if (m_bHasPanel == false)
        {
            UI_ItemMonSampleTip.transform.parent = m_Transform;
        }
        else
        {
            UI_ItemMonSampleTip.transform.parent = Mgr.UI.Root.transform;
        }

        // The position is reset on every call because Show adds offsets to localPosition; without
        // this reset the offsets would pile up from one tip to the next.
        UI_ItemMonSampleTip.transform.localPosition = new Vector3(0f, 0f, -600f);
        Script = UI_ItemMonSampleTip.GetComponent<GlobTip>();
        // The two sub-panels are looked up by child name on every call; Show switches between
        // them.
        Itemtip = UI_ItemMonSampleTip.transform.Find("Itemtip").gameObject;
        Monstertip = UI_ItemMonSampleTip.transform.Find("monstertip").gameObject;
        Show(m_ID, m_Type, m_Transform);
    }

    /// <summary>
    /// A press shows the tip for item 242, anchored to a newly created GameObject; a release hides
    /// it.
    /// </summary>
    void OnPress(bool IsPress)
    {
        if (IsPress)
        {
            Show(242, DescTipType.Item, new GameObject().transform);
        }
        else
        {
            Close();
        }
    }


    /// <summary>
    /// Show expects LoadPrefabCallback to have set Script, Itemtip, Monstertip and the tip object,
    /// and uses them without null checks.
    /// </summary>
    public void Show(int id, DescTipType Type, Transform Tran)
    {
        UISprite TipBG = Script.Spr_TipBG;
        // Cleared first because the properties label is filled only for equipment.
        Script.Lab_ItemPro.text = null;
        UI_ItemMonSampleTip.SetActive(true);

        switch (Type)
        {
            case DescTipType.Item:
                UISprite parent = null;
                // Tran is optional; without an anchor sprite the vertical lift (scale) is 0.
                if (Tran)
                {
                    parent = Tran.GetComponent<UISprite>();
                }

                Itemtip.SetActive(true);
                Monstertip.SetActive(false);
                CData_Item_Element ele = CData_Item.GetInstance().GetValue_ByItemID(id);
             
                Script.Lab_ItemName.text = ele.m_ItemName;
                if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(ele.m_atlas))
                {
                    Script.Spr_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[ele.m_atlas];
                }
                Script.Spr_ItemIcon.spriteName = ele.m_Icon;
                // The quality frame name is built from the quality value and is cleared for type 5
                // items.
                Script.Spr_ItemQuality.spriteName = "iconquality_" + ele.m_Quality;

                if(5 == ele.m_Type)
                {
                    Script.Spr_ItemQuality.spriteName = "";
                }

                // The sell row shows only for a positive price; zero or a negative price hides
                // both the sprite and the label.
                if (ele.m_SellGold > 0)
                {
                    Script.Spr_Sell.enabled = true;
                    Script.Lab_Sell.enabled = true;
                    Script.Lab_Sell.text = ele.m_SellGold.ToString();

                }
                else
                {
                    Script.Spr_Sell.enabled = false;
                    Script.Lab_Sell.enabled = false;
                }

                // Type 50 items are shown as equipment with an attribute list; every other type
                // shows its description text.
                if (ele.m_Type != 50)
                {
                    Script.Lab_ItemPro.enabled = false;
                    Script.Lab_ItemDes.enabled = true;
                    // Table text uses the two characters /n for line breaks, which are turned into
                    // real newlines before the label height is read.
                    Script.Lab_ItemDes.text = ele.m_Description.Replace("/n", "\n");
                    Script.Lab_Level.enabled = false;
                    // The background grows with the text: a description 100 high gives 270, while
                    // 60 or less keeps 220.
                    if (Script.Lab_ItemDes.height > 60)
                    {
                        Script.Spr_TipBG.height = Script.Lab_ItemDes.height + 170;
                    }
                    else
                    {
                        Script.Spr_TipBG.height = 220;
                    }
                }
                else if (ele.m_Type == 50)
                {
                    Script.Lab_ItemPro.enabled = true;
                    Script.Lab_ItemDes.enabled = false ;
                    CData_Equip_Element equEle = CData_Equip.GetInstance().GetValue_ByEquipID(id);
                    string str = string.Empty;
                    // Each nonzero slot of m_EnumAttr becomes one line. The slot index is cast to
                    // emAttr, and the enum name without its first three characters is the key into
                    // the attribute-name table. Slots whose key is not found are left out.
                    for (int i = 0; i < equEle.m_EnumAttr.Length; i++)
                    {
                        if (equEle.m_EnumAttr[i] != 0)
                        {
                            //去掉前缀EM
                            string s = ((CData_Equip_Element.emAttr)i).ToString().Substring(3);
                           CData_AttributeName_Element attributeNameEle = DataHelper.GetValue_ByIndex_AttributeName(s);
                            if (!attributeNameEle.GetError())
                                str += attributeNameEle.m_Name + " : +" + equEle.m_EnumAttr[i] + "\n";
                        }
                    }
                    Script.Lab_ItemPro.text = str;
                    // Equipment uses a threshold of 100 and padding of 220; for example, a list
                    // 150 high gives a background of 370.
                    if (Script.Lab_ItemPro.height > 100)
                    {
                        Script.Spr_TipBG.height = Script.Lab_ItemPro.height + 220;
                    }
                    else
                    {
                        Script.Spr_TipBG.height = 220;
                    }

                    Script.Lab_Level.enabled = true;
                    CData_AttributeName_Element attName = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipLev");
                    // The %d in the level template is replaced with the item level.
                    Script.Lab_Level.text = attName.m_Name.Replace("%d", ele.m_ItemLevel.ToString());
                }
                //调整菜单出现位置
                float scale = parent ? TipBG.height / 2f + parent.height / 2f : 0f;
                //计算上下余量
                int topMargin = (int)((GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (1 - GUIRoot.Instance.GetScreenAdapt().Fov)) / 2);
                // With a non-zero Fov, the usable area is that fraction of the screen height,
                // centred vertically. A screen height of 720 with Fov 0.9 gives a top margin of 36
                // and a height of 648.
                int height = (int)((GUIRoot.Instance.GetScreenAdapt().m_fScreenH * GUIRoot.Instance.GetScreenAdapt().Fov));
                // When Fov is 0, the full screen height is used with no margin.
                if (GUIRoot.Instance.GetScreenAdapt().Fov == 0)
                {
                    topMargin = 0;
                    height = GUIRoot.Instance.GetScreenAdapt().m_fScreenH;
                }
                // +Offset
                Vector3 point = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(TipBG.transform.position);
                // scale is half the tip height plus half the anchor sprite height, e.g. 220/2 +
                // 100/2 = 160, or 0 with no sprite. TipBG.height here is this tip's, sized above.
                point += new Vector3(-TipBG.width / 2, scale - topMargin, 0);
                //计算屏幕横向位置
                int winWidth = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenW * GUIRoot.Instance.GetScreenAdapt().Foh);
                float xOffset = 0f;
                float yOffset = 0f;
                // A tip past the left edge is pushed right to start 100 inside; one past winWidth
                // (screen width times Foh) is pushed left to end 100 inside. For example, winWidth
                // 1280, point.x 1200 and width 300 give xOffset -320.
                if (point.x < 0)
                {
                    xOffset = -point.x + 100;
                }
                else if (point.x + TipBG.width > winWidth)
                {
                    xOffset = -(point.x + TipBG.width - winWidth) - 100;
                }

                // Only the top is clamped: a point above the usable height is pulled back down to
                // it.
                if (point.y > height)
                {
                    yOffset = height - point.y;
                }
                // scale is added again here after being used in the clamp test, so the final lift
                // equals scale plus any clamp correction.
                UI_ItemMonSampleTip.transform.localPosition += new Vector3(xOffset, yOffset + scale, 0);

                // IDs 50 to 59 and type 4 items show no bag count. Other items show the count
                // template with %d replaced by the number held in the bag.
                if ((id >= 50 && id < 60) || (ele.m_Type == 4))
                {
                    Script.Lab_ItemNum.text = "";
                }
                else
                {
                    Script.Lab_ItemNum.text = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipNums").m_Name.Replace("%d", StaticMethod.GetItemNumInBag(id).ToString());
                }
                break;
            case DescTipType.Monster:
                UISprite parent1 = null;
                if (Tran)
                {
                    // The monster anchor must carry UIMonsterhead; its head icon sprite supplies
                    // the height used for the lift.
                    parent1 = Tran.GetComponent<UIMonsterhead>().m_UIInfo.m_Monster_HeadIcon;
                }
                Itemtip.SetActive(false);
                Monstertip.SetActive(true);
                CData_Monster_Element ele1 = CData_Monster.GetInstance().GetValue_ByID(id);
                CData_MonsterModle_Element modeleEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(ele1.m_ModleID);
                // If either table lookup fails, the monster labels keep their previous text, but
                // the positioning below still runs.
                if (!ele1.GetError() && !modeleEle.GetError())
                {
                    string nation = "Nation" + modeleEle.m_Nation;
                    Script.m_monster_Nation.text = DataHelper.GetValue_ByIndex_AttributeName(nation).m_Name;
                    string path = string.Empty;
                    // The head picture name chooses the atlas: names containing mon_ use one atlas
                    // name and names containing HeroHead another. For any other name, path stays
                    // empty.
                    if (modeleEle.m_HeadPic.Contains("mon_"))
                    {
                        path = "newUIsource_Icon6";
                    }
                    else if (modeleEle.m_HeadPic.Contains("HeroHead"))
                    {
                        path = "newUIsource_Icon4";
                    }
                    foreach (UIAtlas u  in Mgr.UI.CommAtlas.m_IconAtlas.Values)
                    {
                        if (u &&  u.name == path)
                        {
                            Script.Spr_MonsterHead.atlas = u;
                            break;
                        }
                    }

                    Script.Spr_MonsterHead.spriteName = modeleEle.m_HeadPic;
                    Script.Lab_MonsterName.text = ele1.m_Name;
                    Script.Spr_MonsterQuality.enabled = true;
                    Script.Spr_MonsterQuality.spriteName = "role_kuang_" + ele1.m_MonsterQuality;
                    // Monster types 3 and 2 show a type label read from keys MonsterType_3 and
                    // MonsterType_4; all other types hide the label.
                    if (ele1.m_MonsterType == 3)
                    {
                        Script.Lab_MonsterType.enabled = true;
                        Script.Lab_MonsterType.text = DataHelper.GetValue_ByIndex_AttributeName("MonsterType_3").m_Name;
                    }
                    else if (ele1.m_MonsterType == 2)
                    {
                        Script.Lab_MonsterType.enabled = true;
                        Script.Lab_MonsterType.text = DataHelper.GetValue_ByIndex_AttributeName("MonsterType_4").m_Name;
                    }
                    else
                    {
                        Script.Lab_MonsterType.enabled = false;
                    }
                    Script.Lab_MonsterDes.text = modeleEle.m_Info.Replace("/n", "\n");
                    if (Script.Lab_MonsterDes.height > 60)
                    {
                        Script.Spr_TipBG.height = Script.Lab_MonsterDes.height + 170;
                    }
                    else
                    {
                        Script.Spr_TipBG.height = 220;
                    }
                    string str = string.Empty;
                    // The level prefix comes from the table; if it is missing, only the level
                    // number is shown.
                    CData_AttributeName_Element attributeNameEle = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipEquipLev");
                    if (!attributeNameEle.GetError())
                    {
                        str = attributeNameEle.m_Name;
                    }
                    Script.Lab_MonsterLevel.text = str + ele1.m_Level;
                   
                }
                //调整菜单出现位置  
                float scale1 = parent1 ? TipBG.height / 2f + parent1.height / 2f : 0f;
                //计算上下余量  
                int topMargin1 = (int)((GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (1 - GUIRoot.Instance.GetScreenAdapt().Fov)) / 2);
                int height1 = (int)((GUIRoot.Instance.GetScreenAdapt().m_fScreenH * GUIRoot.Instance.GetScreenAdapt().Fov));
                if (GUIRoot.Instance.GetScreenAdapt().Fov == 0)
                {
                    topMargin1 = 0;
                    height1 = GUIRoot.Instance.GetScreenAdapt().m_fScreenH;
                }
                // +Offset  
                Vector3 point1 = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(TipBG.transform.position);
                point1 += new Vector3(-TipBG.width / 2, scale1 - topMargin1, 0);
                //计算屏幕横向位置  
                int winWidth1 = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenW * GUIRoot.Instance.GetScreenAdapt().Foh);
                // From here the monster branch repeats the item branch's margin and clamp steps,
                // using the monster background height and head icon.
                float xOffset1 = 0f;
                float yOffset1 = 0f;
                if (point1.x < 0)
                {
                    xOffset1 = -point1.x + 100;
                }
                else if (point1.x + TipBG.width > winWidth1)
                {
                    xOffset1 = -(point1.x + TipBG.width - winWidth1) - 100;
                }

                if (point1.y > height1)
                {
                    yOffset1 = height1 - point1.y;
                }
                UI_ItemMonSampleTip.transform.localPosition += new Vector3(xOffset1, yOffset1 + scale1, 0);
                break;
        }

        // After either branch, the id is looked up in the item table, and the count label is
        // hidden when that entry's type is 7.
        CData_Item_Element ItemEle = CData_Item.GetInstance().GetValue_ByItemID(id);
        Script.Lab_ItemNum.gameObject.SetActive(!(7 == ItemEle.m_Type));
        UI_ItemMonSampleTip.SetActive(true);
    }

    /// <summary>
    /// Hides the tip but keeps the object for reuse; does nothing if no tip has been created yet.
    /// </summary>
    public void Close()
    {
        if (UI_ItemMonSampleTip)
        {
            UI_ItemMonSampleTip.SetActive(false);
        }
    }

    #region Monobehavior
     void Update()
    {
    }
    #endregion
}
