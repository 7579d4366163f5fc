/*
 * Runs a panel for opening a box item from the bag, either one at a time or as a timed chain, with
 * a scrolling strip of the box's possible contents and a growing list of opening results. Active
 * stores the box item ID and raises the strip and list panels above the main panel. ActiveComplete
 * then loads the show-item and luck-threshold pairs from box config and builds the strip. Button
 * clicks set bAll and call SendUseItem, which sends one use-item request; AddAnduyareward turns
 * each reward into a numbered result row and, in chain mode, requests the next box. Closing runs
 * ClearData, which destroys every spawned row, icon and effect before DeActive resets the chain
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;
using System.Collections;

class CAnduyaBox : UIBasePanel
{
    public UI_AnduyaBoxUI m_UIInfo;
    /// <summary>
    /// Box item ID taken from the Active argument; used for the config lookups, the bag count and
    /// every use-item request.
    /// </summary>
    int m_nGiftID;
    /// <summary>
    /// Running number printed on each result row and used by InfoSort for layout; it wraps after
    /// nMaxSaveNum, so with a cap of 50 the 51st row is numbered 1.
    /// </summary>
    private int m_nUIListInfoNum=0;
    public GameObject ItemPosObj;
    /// <summary>
    /// Width of one full strip of icons, set in ShowInfos and reused by both tween restarts.
    /// </summary>
    private float m_nLen;
    /// <summary>
    /// True while an open-all chain runs; AddAnduyareward reads it to decide whether to request the
    /// next box.
    /// </summary>
    public bool bAll = false;  
    /// <summary>
    /// Local box count, read from the bag in ShowUI and decremented once per reward rather than
    /// re-read.
    /// </summary>
    public int nAnDuYaBoxNum = 0;
    /// <summary>
    /// Requests sent in the current chain; SendUseItem ends the chain once this passes nMaxListNum.
    /// </summary>
    public int nCurListNum = 0;
    public int nMaxListNum = 20;
    /// <summary>
    /// Cap on stored result rows; AddAnduyareward trims the list once its count exceeds this.
    /// </summary>
    public int nMaxSaveNum = 50;
    /// <summary>
    /// Seconds for the first strip's opening pass; every looping pass takes twice as long over
    /// twice the distance, so the speed stays the same.
    /// </summary>
    private float m_MoveTime = 20f;
    /// <summary>
    /// Quality sprite of the first non-63 icon in the latest reward; CreateEffect orders the effect
    /// before it, then resets it to null.
    /// </summary>
    public UISprite effPosPic = null;

    private string common_ui_anduya_getitem = "common_ui_anduya_getitem";
    /// <summary>
    /// Spawned reward effects, oldest first; CreateEffect destroys the oldest when the count
    /// reaches three.
    /// </summary>
    private List<GameObject> EffObjList = new List<GameObject>();
    /// <summary>
    /// One effect anchor per result row, appended in AddAnduyareward; CreateEffect uses only the
    /// last entry.
    /// </summary>
    private List<GameObject> EffPlayPos = new List<GameObject>();
    /// <summary>
    /// Holds the labels and anchors of a result row; InitView attaches it to the row template, so
    /// each Instantiate clone carries a copy.
    /// </summary>
    public class AnduyaRewardInfo : MonoBehaviour
    {
        public UILabel m_Label_ItemDec1;
        public GameObject m_GetItemPos;
        public GameObject m_GetItemEffPos;
        public UILabel m_Label_Luck;
    };

    public CAnduyaBox(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// 存储物品GameObject 对应的 index值（用于显示信息排序）
    /// </summary>
    public Dictionary<GameObject, int> m_AnduyaItemInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Result rows mapped to their row number; InfoSort orders rows by this value.
    /// </summary>
    public Dictionary<GameObject, int> m_GetItemCommonInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Item ID to count pairs from the box's m_ShowItem config, shown in the scrolling strip.
    /// </summary>
    public Dictionary<int,int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();
    /// <summary>
    /// 引起世界通知的物品信息，包括itemid与num
    /// </summary>
    public Dictionary<int, int> m_ItemIDAndItemNumInfos_Notice = new Dictionary<int, int>();

    /// <summary>
    /// The argument must be a boxed int, or the cast throws before base.Active runs.
    /// </summary>
    public override void Active(object arg)//创建
    {
        m_nGiftID = (int)arg;           
        base.Active(arg);
        UIPanel ChoosePanel = m_UIInfo.m_GameObject_showitem.GetComponent<UIPanel>();
        if (ChoosePanel != null)
        {
            UIPanel curpanel = this.m_UIInfo.GetComponent<UIPanel>();
            if (curpanel != null )
            {
                // The strip is drawn 10 depth levels above the panel and the result list 11, so
                // the list sits over the strip.
                ChoosePanel.depth = curpanel.depth + 10;
            }
        }
        UIPanel scrollpanel = m_UIInfo.m_DecList.GetComponent<UIPanel>();
        if (scrollpanel != null)
        {
            UIPanel curpanel = this.m_UIInfo.GetComponent<UIPanel>();
            if (curpanel != null)
            {
                scrollpanel.depth = curpanel.depth + 11;
            }
        }
    }

    /// <summary>
    /// Only resets chain state; spawned objects are destroyed by ClearData, which OnBtnClosed calls
    /// first.
    /// </summary>
    public override void DeActive()//销毁
    {
        base.DeActive();
        bAll = false;
        nCurListNum = 0;
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_AnduyaBoxUI>();
        // The result list scrolls with its bar (InfoSort and ClearData move it), as OpenHeroSuit joins its own.
        m_UIInfo.m_DecList.GetComponent<UIScrollView>().verticalScrollBar = m_UIInfo.m_ScrollBar.GetComponent<UIScrollBar>();
        SetScreenAdapt();
        // The component is added to the hidden template once, so rows cloned later already have
        // their references set.
        AnduyaRewardInfo Anduyachoosereward = m_UIInfo.m_GameObject_GetItemShow.AddComponent<AnduyaRewardInfo>();
        Anduyachoosereward.m_GetItemPos = m_UIInfo.m_GetItemPos;
        Anduyachoosereward.m_Label_ItemDec1 = m_UIInfo.m_Label_ItemDec1;
        Anduyachoosereward.m_GetItemEffPos = m_UIInfo.m_GetItemEffPos;
        Anduyachoosereward.m_Label_Luck = m_UIInfo.m_Label_Luck;
        // The template stays hidden; AddAnduyareward activates each clone it makes.
        if(Anduyachoosereward.gameObject.activeSelf == true)
            Anduyachoosereward.gameObject.SetActive(false);
        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = OnBtnClosed;
        UIEventListener.Get(m_UIInfo.m_Button_OpenBox).onClick = OnBtnOpenBox;
        UIEventListener.Get(m_UIInfo.m_Button_OpenAllBox).onClick = OnBtnOpenAllBox;
        // Clicking the dark background closes the panel just like the close button.
        UIEventListener.Get(m_UIInfo.m_Sprite_bgblack.gameObject).onClick = OnBtnClosed;
    }
    /// <summary>
    /// Config arrays are flat ID, count pairs: m_ShowItem {101,5,102,1,103} yields {101:5, 102:1}.
    /// The unpaired trailing 103 is dropped, and a repeated ID keeps its first count. On a config
    /// error both dictionaries stay empty and the strip shows nothing.
    /// </summary>
    private void InitItemIDAndItemNumInfos(int nGiftID)
    {
        m_UIInfo.m_Label_TltleName.text = WorldNoticeCommon.GetItemName(nGiftID);

        m_ItemIDAndItemNumInfos.Clear();
        m_ItemIDAndItemNumInfos_Notice.Clear();
        
        CData_Box_Element boxinfo = CData_Box.GetInstance().GetValue_ByID(nGiftID);
        if (boxinfo.GetError() == false)
        {
            for (int i = 0; i < boxinfo.m_ShowItem.Length; i++)
            {
                if (i % 2 == 0)
                {
                    if (i + 1 < boxinfo.m_ShowItem.Length)
                    {
                        if (!m_ItemIDAndItemNumInfos.ContainsKey(boxinfo.m_ShowItem[i]))
                        {
                            m_ItemIDAndItemNumInfos.Add(boxinfo.m_ShowItem[i], boxinfo.m_ShowItem[i + 1]);
                            
                        }
                    }
                }
            }
            for (int i = 0; i < boxinfo.m_LucyItem.Length; i++)
            {
                if (i % 2 == 0)
                {
                    if (i + 1 < boxinfo.m_LucyItem.Length)
                    {
                        if (!m_ItemIDAndItemNumInfos_Notice.ContainsKey(boxinfo.m_LucyItem[i]))
                        {
                            m_ItemIDAndItemNumInfos_Notice.Add(boxinfo.m_LucyItem[i], boxinfo.m_LucyItem[i + 1]);
                        }
                    }
                }
            }
        }
    }

    private void OnBtnOpenBox(GameObject go)
    {
        bAll = false;
        SendUseItem();
    }
    private void OnBtnOpenAllBox(GameObject go)
    {
        bAll = true; 
        SendUseItem();
    }
    /// <summary>
    /// 发送用礼盒的协议
    /// </summary>
    public void SendUseItem()
    {
        // With no boxes left, a single open shows tip 13018, while a chain just stops without a
        // message.
        if (nAnDuYaBoxNum <= 0)
        {
            if (bAll == false)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13018, null);
            }
            return;
        }
        if(bAll)
        {
            // The first click also counts, so with nMaxListNum 20, sends 1 through 20 go out. On
            // the 21st call the counter resets, bAll clears and the buttons come back.
            nCurListNum++;
            if (nCurListNum > nMaxListNum )
            {
                nCurListNum = 0;
                bAll = false;

                SetBtnState(true);

                return;
            }
            // Buttons stay disabled for the whole chain, so a second chain cannot start while one
            // is running.
            SetBtnState(false);

            // In chain mode the request goes out 0.4 s later through delaySendMsg, which is
            // started on Mgr.Instance.
            Mgr.Instance.StartCoroutine(delaySendMsg());
        }
        else
        {
            SendMsg();
        }
    }
    private void SetBtnState(bool Isenable)
    {
        UIButton buttonAll = m_UIInfo.m_Button_OpenAllBox.GetComponent<UIButton>();
        if (buttonAll != null)
        {
            buttonAll.isEnabled = Isenable;
        }
        UIButton buttonOpen = m_UIInfo.m_Button_OpenBox.GetComponent<UIButton>();
        if (buttonOpen != null)
        {
            buttonOpen.isEnabled = Isenable;
        }
    }

    /// <summary>
    /// Each request opens exactly one box for the main hero.
    /// </summary>
    private void SendMsg()
    {
        C2SMsgUseItem msg = new C2SMsgUseItem();
        msg.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
        msg.m_usUseCount = 1;
        msg.m_uiItemID = (uint)m_nGiftID;
        object[] param = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
    }
    public IEnumerator delaySendMsg()
    {
        yield return new WaitForSeconds(0.4f);
        // Skips the send if the panel was hidden during the delay, which ends the chain.
        if(m_UIInfo.gameObject.activeSelf)
            SendMsg();

    }
    private void OnBtnClosed(GameObject go)
    {
        // ClearData runs before DeActive so the spawned objects are destroyed while m_UIInfo is
        // still set.
        ClearData();
        DeActive();
    }

    /// <summary>
    /// 界面创建完毕后调用
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // The config must be loaded before ShowUI, because ShowInfos lays out the strip from these
        // dictionaries.
        InitItemIDAndItemNumInfos(m_nGiftID);
        ShowUI();
    }

    /// <summary>
    /// 设置界面适配
    /// </summary>
    public override void SetScreenAdapt()
    {
    }
    /// <summary>
    ///  清除用于显示物品的预制体数据
    /// </summary>
    public void InitItemInfos()
    {
        // Destroys the result rows and strip icons and empties both maps, so a reopened panel does
        // not stack new icons on old ones.
        foreach (GameObject itemObj in m_GetItemCommonInfos.Keys)
        {
            GameObject.Destroy(itemObj);
        }
        foreach (GameObject itemObj in m_AnduyaItemInfos.Keys)
        {
            GameObject.Destroy(itemObj);
        }
        m_AnduyaItemInfos.Clear();
        m_GetItemCommonInfos.Clear();
    }

    /// <summary>
    /// 每次被打开后执行UI更新
    /// </summary>
    private void ShowUI()
    {
        //开启按钮状态
        SetBtnState(true);
        //获取数量
        nAnDuYaBoxNum = StaticMethod.GetItemNumInBag(m_nGiftID);
        RefNumUI();

        CData_Present_Element presentinfo = CData_Present.GetInstance().GetValue_ByItemId(m_nGiftID);
        if (presentinfo.GetError() == true)
        {
            return;
        }
        // The strip is built only for present type 3; for any other type the panel shows just the
        // box count.
        if (presentinfo.m_Type != 3)
        {
            return;
        }
        InitItemInfos();
        ShowInfos();

    }
    /// <summary>
    /// 刷新拥有宝箱数量
    /// </summary>
    public void RefNumUI()
    {
        CData_AttributeName_Element dataName = CData_AttributeName.GetInstance().GetValue_ByIndex("HaveAnduyaBoxNum");
        if (!dataName.GetError())
        {
            m_UIInfo.m_Label_boxnum.text = SystemTextManager.ModifyString(dataName.m_Name, "%d", nAnDuYaBoxNum);
        }
    }
    /// <summary>
    /// Builds two identical icon strips side by side so the scroll can repeat without a gap. With 5
    /// items: icon size 60, step 66, m_nLen 330. Strip 1 sits at 0 with icons at 0..264, and strip
    /// 2 sits at 330. Its icons continue i from 5 to 9, but subtracting nShowItemLen gives the same
    /// local spots, 0..264.
    /// </summary>
    public void ShowInfos()
    {
        float nScale = 0.6f;
        float ItemSize = 100f * nScale;
        float ItemInterv = 6f;
        int nShowItemLen = m_ItemIDAndItemNumInfos.Count;
        m_nLen = (nShowItemLen) * (ItemSize + ItemInterv);
        m_UIInfo.m_GameObject_showpos1.transform.localPosition = Vector3.zero;
        m_UIInfo.m_GameObject_showpos2.transform.localPosition = new Vector3(m_nLen, 0f, 0f);
        GameObject showIcon1;
        GameObject showIcon2;

        int i = 0;
        foreach (KeyValuePair<int, int> itemSur in m_ItemIDAndItemNumInfos)
        {
            if(itemSur.Key == 0)
                continue;
            showIcon1 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            showIcon1.transform.parent = m_UIInfo.m_GameObject_showpos1.transform;
            showIcon1.transform.localScale = new Vector3(nScale, nScale, nScale);
            showIcon1.transform.localPosition = new Vector3((ItemInterv + ItemSize) * i, 0f, 0f);
            showIcon1.SetActive(true);


            showIcon1.AddComponent<UIEquipPro>().SetItemPro(itemSur.Key);
            showIcon1.GetComponent<UIEquipPro>().ShowNum(itemSur.Value, itemSur.Value > 0);
            // The strip index is stored so InitItemInfos and ClearData can find and destroy every
            // icon.
            m_AnduyaItemInfos.Add(showIcon1, i);
            UIEventListener.Get(showIcon1).onPress = IconPress;
            i += 1;
        }
        foreach (KeyValuePair<int,int> itemSur in m_ItemIDAndItemNumInfos)
        {
            if (itemSur.Key == 0)
                continue;
            showIcon2 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            showIcon2.transform.parent = m_UIInfo.m_GameObject_showpos2.transform;
            showIcon2.transform.localScale = new Vector3(nScale, nScale, nScale);
            showIcon2.transform.localPosition = new Vector3((ItemInterv + ItemSize) * (i - nShowItemLen), 0f, 0f);
            showIcon2.SetActive(true);

            
            showIcon2.AddComponent<UIEquipPro>().SetItemPro(itemSur.Key);
            showIcon2.GetComponent<UIEquipPro>().ShowNum(itemSur.Value, itemSur.Value > 0);
            m_AnduyaItemInfos.Add(showIcon2,i);
            UIEventListener.Get(showIcon2).onPress = IconPress;
            i += 1;
        }
        {
            // Strip 1 makes one pass from 0 to -330 in 20 s, and strip 2 goes from 330 to -330 in
            // 40 s, both at 16.5 units per second; each hands off to its loop callback when done.
            TweenPosition tween = m_UIInfo.m_GameObject_showpos1.transform.GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.from = new Vector3(0f, 0f, 0f);
                tween.to = new Vector3(-m_nLen, 0f, 0f);
                tween.duration = m_MoveTime;
                tween.style = UITweener.Style.Once;
                tween.ResetToBeginning();
                tween.SetOnFinished(PlayPos1);
                tween.PlayForward();
            }

            {
                TweenPosition tween2 = m_UIInfo.m_GameObject_showpos2.transform.GetComponent<TweenPosition>();
                if (tween2 != null)
                {
                    tween2.from = new Vector3(m_nLen, 0f, 0f);
                    tween2.to = new Vector3(-m_nLen, 0f, 0f);
                    tween2.duration = m_MoveTime * 2;
                    tween2.style = UITweener.Style.Once;
                    tween2.ResetToBeginning();
                    tween2.SetOnFinished(PlayPos2);
                    tween2.PlayForward();
                }
            }
        }
    }
    /// <summary>
    /// Once its first pass ends, strip 1 jumps to +m_nLen and loops over the full 2·m_nLen path,
    /// trailing strip 2 by exactly one strip width.
    /// </summary>
    public void PlayPos1()
    {
        TweenPosition tween = m_UIInfo.m_GameObject_showpos1.transform.GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.from = new Vector3(m_nLen, 0f, 0f);
            tween.to = new Vector3(-m_nLen, 0f, 0f);
            tween.duration = m_MoveTime * 2;
            tween.style = UITweener.Style.Loop;
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }
    /// <summary>
    /// Strip 2 restarts after 40 s; at that moment strip 1, which started looping at 20 s, has
    /// reached 0, so the one-width gap between the strips holds on every loop.
    /// </summary>
    public void PlayPos2()
    {
        TweenPosition tween = m_UIInfo.m_GameObject_showpos2.transform.GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.from = new Vector3(m_nLen, 0f, 0f);
            tween.to = new Vector3(-m_nLen, 0f, 0f);
            tween.duration = m_MoveTime * 2;
            tween.style = UITweener.Style.Loop;
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }
    /// <summary>
    /// 实现图标按键动作
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bIsPress"></param>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress == true)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    /// <summary>
    /// 添加奖励
    /// </summary>
    /// <param name="dicItem"></param>
    public void AddAnduyareward(Dictionary<int, int> dicItem, bool bHasHero)
    {
        nAnDuYaBoxNum--;
        RefNumUI();
        GameObject getItemShow = GameObject.Instantiate(m_UIInfo.m_GameObject_GetItemShow) as GameObject;
        getItemShow.transform.parent = m_UIInfo.m_DecList.transform;
        getItemShow.transform.localScale = Vector3.one;

        // Wraps the row number: 50 becomes 51, which exceeds the cap and becomes 1.
        m_nUIListInfoNum++;
        if (m_nUIListInfoNum > nMaxSaveNum)
        {
            m_nUIListInfoNum = m_nUIListInfoNum-nMaxSaveNum;
        }
        m_GetItemCommonInfos.Add(getItemShow, m_nUIListInfoNum);
        if (getItemShow.activeSelf == false)
        {
            getItemShow.SetActive(true);
        }
        MusicPlayer.StartPlayMusic("luckdraw_getitem", false);

        AnduyaRewardInfo Anduyachoosereward = getItemShow.GetComponent<AnduyaRewardInfo>();
        bool bRes = false;
        //获得节点添加进来时 的序号
        CData_AttributeName_Element dataName = CData_AttributeName.GetInstance().GetValue_ByIndex("OpenAnduyaTime");
        if (!dataName.GetError())
        {
            Anduyachoosereward.m_Label_ItemDec1.text = SystemTextManager.ModifyString(dataName.m_Name, "%d", m_nUIListInfoNum);
        }
        // CreateEffect reads the last anchor in the list, which at this point is this row's
        // anchor.
        EffPlayPos.Add(Anduyachoosereward.m_GetItemEffPos);
        GameObject Obj;
        int i = 0;
        //用来播放爱杜亚所获得灵魂石的动画
        #region 灵魂石
        foreach (KeyValuePair<int, int> itemSur in dicItem)
        {
            if (itemSur.Key == 63)
            {
                Obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                Obj.transform.parent = Anduyachoosereward.m_GetItemPos.transform;
                float nScale = 0.8f;
                Obj.transform.localScale = new Vector3(nScale, nScale, nScale);
                Obj.transform.localPosition = new Vector3(Obj.transform.position.x + 100 * i, Obj.transform.position.y, 0f);
                Obj.SetActive(true);

                Obj.AddComponent<UIEquipPro>().SetItemPro(itemSur.Key);
                Obj.GetComponent<UIEquipPro>().ShowNum(itemSur.Value, true);
                Obj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(itemSur.Key).m_ItemName;

                UIEventListener.Get(Obj).onPress = IconPress;
                TweenScale scale = Obj.GetComponent<TweenScale>();
                if (scale != null)
                {
                    scale.ResetToBeginning();
                    scale.PlayForward();
                }
                if (m_ItemIDAndItemNumInfos_Notice.ContainsKey(itemSur.Key))
                {
                    // bRes keeps the result of the last item here that has a threshold: with a
                    // threshold of 10, a count of 12 sets it true.
                    bRes = itemSur.Value >= m_ItemIDAndItemNumInfos_Notice[itemSur.Key];
                }
                i++; 
            }
        }
        #endregion
        GameObject itemIcon;
        //显示其他的物品
        foreach (KeyValuePair<int, int> itemSur in dicItem)
        {
            // Item ID 0 is skipped here, and so is 63, which was already placed.
            if (itemSur.Key != 0 && itemSur.Key != 63 )
            {
                itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                itemIcon.transform.parent = Anduyachoosereward.m_GetItemPos.transform;
                float nScale = 0.8f;
                itemIcon.transform.localScale = new Vector3(nScale, nScale, nScale);
                itemIcon.transform.localPosition = new Vector3(itemIcon.transform.position.x + 100 * i, itemIcon.transform.position.y, 0f);
                itemIcon.SetActive(true);

                itemIcon.AddComponent<UIEquipPro>().SetItemPro(itemSur.Key);
                itemIcon.GetComponent<UIEquipPro>().ShowNum(itemSur.Value, true);
                itemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(itemSur.Key).m_ItemName;
                UIEventListener.Get(itemIcon).onPress = IconPress;
                // Only the first other item's quality sprite is kept as the effect's draw-order
                // target.
                if (effPosPic == null)
                {
                    effPosPic = itemIcon.GetComponent<UIEquipPro>().qualityPos;
                }
                TweenScale scale = itemIcon.GetComponent<TweenScale>();
                if ( scale!= null)
                {
                    scale.ResetToBeginning();
                    scale.PlayForward();
                }
                if (m_ItemIDAndItemNumInfos_Notice.ContainsKey(itemSur.Key))
                {
                    bRes = itemSur.Value >= m_ItemIDAndItemNumInfos_Notice[itemSur.Key];
                }
                i += 1;
                
            }

        }

        Anduyachoosereward.m_Label_Luck.gameObject.SetActive(bRes);
        if(bRes)
        {
            MusicPlayer.StartPlayMusic("lvupview",false);
        }
        this.InfoSort();
        //弹出界面特效
        ResourceManager.Instance.TryGetResObj(common_ui_anduya_getitem, CreateEffect, null, true, true);


        // The chain continues through SendUseItem (again delayed 0.4 s) only when no hero came
        // out.
        if (bAll == true && bHasHero == false)
        {
            SendUseItem();
        }
        
        if (bHasHero == true)
        {
            SetBtnState(true);
        }           

        // Removes the first nMaxSaveNum keys in enumeration order and destroys those rows; with 51
        // rows this leaves one.
        if (m_GetItemCommonInfos.Count > nMaxSaveNum)
        {
            List<GameObject> delkey = new List<GameObject>();      
            int u=0;
            foreach (GameObject itemObj in m_GetItemCommonInfos.Keys)
            {
                if (u < nMaxSaveNum)
                {
                    delkey.Add(itemObj);
                }
                u++;
            }
            foreach (GameObject itemObj in delkey)
            {
                if (m_GetItemCommonInfos.ContainsKey(itemObj))
                {
                    m_GetItemCommonInfos.Remove(itemObj);
                    GameObject.Destroy(itemObj);
                }
               
            }
            delkey.Clear();
        }
        // Called again because the trim may have removed rows that the earlier InfoSort call had
        // placed.
        InfoSort();
    }
    private void CreateEffect(UnityEngine.Object effectRes)
    {
        // Gives up if the load failed, m_UIInfo has been destroyed (Unity's bool conversion), or
        // the panel is hidden.
        if (effectRes == null || m_UIInfo == false || FrameObj.activeSelf == false)
        {
            return;
        }
       
        GameObject EffPlayS = null;
        if (EffPlayPos.Count >= 1)
        {
            EffPlayS = EffPlayPos[EffPlayPos.Count - 1];
        }

        if (EffPlayS != null)
        {
            GameObject effect = GameObject.Instantiate(effectRes) as GameObject;
            effect.transform.parent = EffPlayS.transform.parent;
            effect.transform.position = EffPlayS.transform.position;
            // Sets the effect's render order relative to effPosPic so it draws against the reward
            // icon.
            ChangeRenderQueue.SetGoBeforeTarget(effect, effPosPic);
            EffObjList.Add(effect);
        }
        effPosPic = null;
        // Caps live effects at two: when a third is added, the oldest is destroyed and removed.
        if (EffObjList.Count >= 3)
        {
            if (EffObjList[0] != null)
            {
                GameObject.Destroy(EffObjList[0]);
            }
            EffObjList.RemoveAt(0);
        }
    }
    /// <summary>
    /// 获得列表信息排序
    /// </summary>
    public void InfoSort()
    {      
        //得到物品排序后index
        List<KeyValuePair<GameObject, int>> myList = new List<KeyValuePair<GameObject, int>>(m_GetItemCommonInfos);
        // Rows are ordered by ascending row number and stacked 83 units apart.
        myList.Sort((firstPair, nextPair) =>
        {
            return firstPair.Value.CompareTo(nextPair.Value);
        });
        
        int i = 0;
        // With three or fewer rows, row k sits at y = 80 - 83k (80, -3, -86) and the scroll resets
        // to the top with a full-size bar.
        if (m_nUIListInfoNum <= 3)
        {
            foreach (KeyValuePair<GameObject, int> pair in myList)
            {
                pair.Key.transform.localPosition = new Vector3(3f, 80f - i * 83f, 0f);
                i = i + 1;

            }
            UIScrollView scroll = m_UIInfo.m_DecList.GetComponent<UIScrollView>();
            if (scroll != null)
            {

                scroll.restrictWithinPanel = true;
                scroll.verticalScrollBar.value = 0f;
                scroll.UpdatePosition();
            }
            UIScrollBar scrollbar = m_UIInfo.m_ScrollBar.GetComponent<UIScrollBar>();
            if (scrollbar != null)
            {
                scrollbar.value = 0;
                scrollbar.barSize = 1f;
            }

        }
        else
        {
            foreach (KeyValuePair<GameObject, int> pair in myList)
            {
                // With n rows, row k sits at y = (n - k - 2)·83; for n = 5 that gives 249, 166,
                // 83, 0 and -83, and the bar jumps to the end so the newest row shows.
                pair.Key.transform.localPosition = new Vector3(3f, (m_nUIListInfoNum - i - 2) * 83f, 0f);
                i = i + 1;
            }
            UIScrollView scroll = m_UIInfo.m_DecList.GetComponent<UIScrollView>();
            if (scroll != null)
            {
                scroll.verticalScrollBar.value = 1f;
                scroll.RestrictWithinBounds(true);
            }

        }
    }
    /// <summary>
    /// 释放内存
    /// </summary>
    private void ClearData()
    {
        // Resetting the counter makes the next result row start at 1 with the short-list layout.
        m_nUIListInfoNum = 0;
        
        foreach (GameObject itemObj in m_GetItemCommonInfos.Keys)
        {
            GameObject.Destroy(itemObj);
        }
        foreach (GameObject itemObj in m_AnduyaItemInfos.Keys)
        {
            GameObject.Destroy(itemObj);
        }
        //销毁缓存的特效
        for (int i = 0; i < EffObjList.Count; i++)
        {
            if (EffObjList[i] != null)
            {
                GameObject.Destroy(EffObjList[i]);
            }
        }
        EffObjList.Clear();
        m_AnduyaItemInfos.Clear();
        m_GetItemCommonInfos.Clear();
        effPosPic = null;      
        
        UIScrollView scroll = m_UIInfo.m_DecList.GetComponent<UIScrollView>();
        if (scroll != null)
        {
            // Scroll state is reset after the rows are destroyed so the empty list opens at the
            // top.
            scroll.verticalScrollBar.value = 0f;
            scroll.UpdateScrollbars();
            scroll.UpdatePosition();
        }
    }
}
