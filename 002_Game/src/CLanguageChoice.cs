/*
 * Lets the player pick a display language and restarts the app to apply it. InitView clones a
 * hidden template button once per row of the language table, records each clone's language id in
 * BtnList, and disables the button of the language already in use. A click on another language
 * opens a confirm/cancel system tip. Confirming stores the chosen id in PlayerPrefs, saves, waits
 * half a second and restarts through ComFunc.PluginReStart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MisaVia;

class CLanguageChoice : UIBasePanel
{
    #region  Member
    UI_LanguageChoiceUI m_UIinfo;
    public class BtnInfo : MonoBehaviour
    {
        public UISprite m_Sprite_CountryName;
    }
    /// <summary>
    /// Maps each cloned button to the language id it selects; SelLanguage reads the id back from
    /// the clicked GameObject.
    /// </summary>
    Dictionary<GameObject, int> BtnList = new Dictionary<GameObject, int>();
    int nCurLanguageID;
    int nSelLanguageID;
    #endregion
    #region Interface
    public CLanguageChoice(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_LowRank) : base(id, resName, impower) { }
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        ShowUI();
        base.ActiveComplete();
    }
    public int GetSelLanguage()
    {
        return nSelLanguageID;
    }
    #endregion

    #region  override
    protected override void InitView()
    {
        base.InitView();
        m_UIinfo = FrameObj.GetComponent<UI_LanguageChoiceUI>();
        UIEventListener.Get(m_UIinfo.m_Back).onClick = OnCloseBG;
        BtnInfo m_Info = m_UIinfo.m_Button_CountryName.AddComponent<BtnInfo>();
        m_Info.m_Sprite_CountryName = m_UIinfo.m_Sprite_CountryName;
        // The template itself stays hidden so that only the clones are shown, and each clone is
        // switched on again below.
        if (m_Info.gameObject.activeSelf)
        {
            m_Info.gameObject.SetActive(false);
        }
        int nIndex = 0;
        Dictionary<int, CData_LanguageChange_Element> DictAll = CData_LanguageChange.GetInstance().GetAll();
        foreach (var item in DictAll)
        {
            GameObject obj = Object.Instantiate(m_UIinfo.m_Button_CountryName) as GameObject;
            obj.transform.parent = m_UIinfo.m_Buttonpos.transform;
            obj.transform.localScale = m_UIinfo.m_Buttonpos.transform.localScale;
            // Two-column grid: even indices sit at x = -100 and odd ones at x = 100, and each pair
            // of entries is placed 70 units lower; index 3 lands at (100, -70).
            obj.transform.localPosition = new Vector3(nIndex % 2 == 0 ? -100 : 100, -70 * (nIndex / 2));
            nIndex++;

            BtnList.Add(obj, item.Value.m_LanguageID);


            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
            BtnInfo m_Remove = obj.GetComponent<BtnInfo>();
            m_Remove.m_Sprite_CountryName.spriteName = item.Value.m_LanguagePic;
            UIEventListener.Get(obj).onClick = SelLanguage;
            UIButton tmpbutton = obj.GetComponent<UIButton>();
            if (tmpbutton != null)
            {
                // The language already active gets a disabled button, so only other languages can
                // be clicked.
                tmpbutton.isEnabled = item.Value.m_LanguageID == CLanguage.GetCurLanguageID() ? false : true;
            }
        }
    }


    public void SelLanguage(GameObject go)
    {
        nSelLanguageID = BtnList[go];
        if (nSelLanguageID == CLanguage.GetCurLanguageID())
        {
            return;
        }
        CSystemTip.Instance.ResetView();
        string strTips = DataHelper.LanguageFormat("ReStartGame");
        SystemTipData sd = SystemTipData.ParseData(
                                       eSystemTipType.SimpleTxt_ConfirmAndCancel,
                                       strTips,
                                       OnRestartApp,
                                       null
                                       );
        sd.strCmd = DataHelper.LanguageFormat("Confirm");
        sd.strCancel = DataHelper.LanguageFormat("Cancel");
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, sd);
    }
    /// <summary>
    /// Flushes PlayerPrefs to disk and waits 0.5 seconds, so the stored language id is saved before
    /// the restart.
    /// </summary>
    public IEnumerator ConfigSave()
    {
        PlayerPrefs.Save();
        yield return new WaitForSeconds(0.5f);
        ComFunc.PluginReStart();
    }
    /// <summary>
    /// Runs only on confirm, because the tip's cancel callback is null; the save coroutine is
    /// hosted on Mgr.Instance.
    /// </summary>
    void OnRestartApp(System.Object obj)
    {
        PlayerPrefs.SetInt(JsonHashIDs.languageid, nSelLanguageID);
        Mgr.Instance.StartCoroutine(ConfigSave());
    }
    public void OnCloseBG(GameObject go)
    {
        DeActive();
    }
    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
    }
    #endregion




}
