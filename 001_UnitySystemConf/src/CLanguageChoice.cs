/*
 * Shows one button per configured language, and a language change takes effect only after a
 * restart. InitView clones a hidden template button for each entry in CData_LanguageChange and
 * records each clone's language ID in BtnList. SelLanguage looks up the clicked button there and
 * asks for confirmation when the language differs from the current one. On confirm, OnRestartApp
 * stores the ID in PlayerPrefs and runs ConfigSave, which saves the prefs and restarts the app
 * half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class CLanguageChoice : UIBasePanel {
    public CLanguageChoice(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) {
    }
    private UI_LanguageChoiceUI m_UIinfo;
    private int nCurLanguageID;
    /// <summary>
    /// Set by SelLanguage before the confirm dialog opens, so OnRestartApp and GetSelLanguage read
    /// the most recently clicked ID even if it was never confirmed.
    /// </summary>
    private int nSelLanguageID;
    /// <summary>
    /// Maps each cloned button to its language ID. SelLanguage indexes it directly, so only buttons
    /// registered in InitView may use SelLanguage as their click handler.
    /// </summary>
    private Dictionary<GameObject, int> BtnList = new Dictionary<GameObject, int>();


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
    protected override void InitView()
    {
        base.InitView();
        m_UIinfo = this.FrameObj.GetComponent<UI_LanguageChoiceUI>();

        UIEventListener.Get(m_UIinfo.m_Back).onClick = OnCloseBG;

        // The component is added to the template before cloning, so every Instantiate copy already
        // carries a BtnInfo pointing at its own sprite.
        BtnInfo btnInfo = m_UIinfo.m_Button_CountryName.AddComponent<BtnInfo>();
        btnInfo.m_Sprite_CountryName = m_UIinfo.m_Sprite_CountryName;

        // The template itself stays hidden, and only the clones are shown.
        if (btnInfo.gameObject.activeSelf)
            btnInfo.gameObject.SetActive(false);

        int nCount = 0;
        Dictionary<int, CData_LanguageChange_Element> dictLanguages = CData_LanguageChange.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_LanguageChange_Element> kvp in dictLanguages)
        {
            GameObject item = GameObject.Instantiate(m_UIinfo.m_Button_CountryName) as GameObject;
            item.transform.parent = m_UIinfo.m_Buttonpos.transform;
            item.transform.localScale = m_UIinfo.m_Buttonpos.transform.localScale;
            // Lays the clones out in two columns 70 units apart. Index 0 goes to (-100,0), 1 to
            // (100,0), 2 to (-100,-70) and 3 to (100,-70).
            item.transform.localPosition = new Vector3(nCount % 2 == 0 ? -100 : 100, -70 * (nCount / 2), 0);
            nCount++;

            BtnList.Add(item, kvp.Value.m_LanguageID);

            if (!item.activeSelf)
                item.SetActive(true);

            BtnInfo pInfo = item.GetComponent<BtnInfo>();
            pInfo.m_Sprite_CountryName.spriteName = kvp.Value.m_LanguagePic;

            UIEventListener.Get(item).onClick = SelLanguage;

            UIButton btn = item.GetComponent<UIButton>();
            if(btn != null)
            {
                // The button for the language already in use is disabled. SelLanguage also returns
                // early for it, so no dialog can appear for it.
                btn.isEnabled = kvp.Value.m_LanguageID != CLanguage.GetCurLanguageID();
            }
        }
    }
    public void SelLanguage(GameObject go)
    {
        nSelLanguageID = BtnList[go];
        if (nSelLanguageID == CLanguage.GetCurLanguageID())
            return;
        CSystemTip.Instance.ResetView();
        string txt = DataHelper.LanguageFormat("ReStartGame","");
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, txt, OnRestartApp, null);
        data.strCmd = DataHelper.LanguageFormat("Confirm","");
        data.strCancel = DataHelper.LanguageFormat("Cancel","");
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
    }
    /// <summary>
    /// Runs as a coroutine on Mgr.Instance so that it keeps running after this panel is
    /// deactivated. The prefs are flushed to disk before the restart.
    /// </summary>
    public IEnumerator ConfigSave()
    {
        PlayerPrefs.Save();
        yield return new WaitForSeconds(0.5f);
        ComFunc.PluginReStart();
    }
    private void OnRestartApp(object obj)
    {
        // The key written here is the same one the chosen language is expected to be read from on
        // the next start.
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
    
    public class BtnInfo : MonoBehaviour {
        public UISprite m_Sprite_CountryName;
    }
   
}
