/*
 * Fills an NGUI hero attribute panel from two HeroProperty components, one holding base values and
 * one holding added values. FirstShow stores both in m_basePro and m_addPro, runs the display
 * steps that read them, and then rewinds the scroll bar. RefreshBase and RefreshAdd rerun subsets
 * of those steps against the pair already stored. ShowAllPro builds one multi-line string and
 * assigns it to m_allPro; each line has an attribute label from DataHelper, the base value, and an
 * optional green bonus. Back is wired to the back button by Initialization; it hides this panel
 * and re-shows the base property object's parent and the hero card's star display.
 */
using UnityEngine;
using System;

public class UIHeroInfo : MonoBehaviour
{
    public Transform m_uiPos;
    public Transform m_dragPos;

    public UILabel m_allPro;

    public UILabel m_heroDes;

    public UIButton m_button_back;

    public UIScrollBar m_DragPosBar;

    public HeroProperty m_basePro;
    public HeroProperty m_addPro;

    /// <summary>
    /// These are NGUI color tags, each closed by "[-]": wordColor1 colors attribute labels,
    /// wordColor2 growth values, and wordColor3 the "+" bonus built by ShowProToString.
    /// </summary>
    string wordColor1 = "[cc9c48]";
    string wordColor2 = "[d04615]";
    string wordColor3 = "[8cd015]";

    public void FirstShow(HeroProperty basePro, HeroProperty addPro)
    {
        // GetData has to run first, because every later step reads m_basePro and m_addPro.
        GetData(basePro, addPro);

        ShowPro1(); 

        ShowPro1Grow(); 

        ShowAllPro();

        ShowAbility(); 

        ShowOtherPro(); 

        // Resets the scroll bar to 0 after the text is rebuilt, so the panel does not keep the
        // scroll position of the previous hero.
        m_DragPosBar.value = 0f;
    }

    void GetData(HeroProperty basePro, HeroProperty addPro)
    {
        m_basePro = basePro;
        m_addPro = addPro;
    }

    void ShowPro1()
    { 
    }

    void ShowPro1Grow()
    {
        string value = DataHelper.GetValue_ByIndex_AttributeName("HeroAddText").m_Name;
        // The prefix is the label in wordColor1 followed by a colon, then an open wordColor2 tag;
        // each stat line below closes that tag with its own "[-]".
        string heroAddText = wordColor1 + value + ":[-]" + wordColor2;
	 	 
	 	string hp = heroAddText + m_basePro.m_HpPer + "[-]";
        // PadRight counts the markup characters toward the 28 width, so the visible text is
        // shorter than 28 characters; a string already 28 or longer is returned unchanged.
        hp = hp.PadRight(28);

        string att = heroAddText + m_basePro.m_AttPer + "[-]";
        att = att.PadRight(28);

        string lightDef = heroAddText + m_basePro.m_LightDefPer + "[-]";
        lightDef = lightDef.PadRight(28);

        string darkDef = heroAddText + m_basePro.m_DarkDefPer + "[-]";
        darkDef = darkDef.PadRight(28);

	 }

    void ShowAllPro()
    {
        string allPro = string.Empty;
        // Each of the 26 lines has the form label:base followed by a bonus, with the base cast to
        // int, which truncates toward zero. For example, a base maxHp of 1500.8 with 200 added
        // gives "[cc9c48]<Hp name>:[-]1500[8cd015]+200[-]". The Hp line reads maxHp, while the Mp
        // line reads m_Mp.
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Hp").m_Name + ":[-]" + (int)m_basePro.maxHp + ShowProToString(m_addPro.maxHp) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Mp").m_Name + ":[-]" + (int)m_basePro.m_Mp + ShowProToString(m_addPro.m_Mp) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Att").m_Name + ":[-]" + (int)m_basePro.maxAtt + ShowProToString(m_addPro.maxAtt) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("LightDef").m_Name + ":[-]" + (int)m_basePro.maxLightDef + ShowProToString(m_addPro.maxLightDef) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DarkDef").m_Name + ":[-]" + (int)m_basePro.maxDarkDef + ShowProToString(m_addPro.maxDarkDef) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("LightThrough").m_Name + ":[-]" + (int)m_basePro.m_LightThrough + ShowProToString(m_addPro.m_LightThrough) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DarkThrough").m_Name + ":[-]" + (int)m_basePro.m_DarkThrough + ShowProToString(m_addPro.m_DarkThrough) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Crit").m_Name + ":[-]" + (int)m_basePro.m_Crit + ShowProToString(m_addPro.m_Crit) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Sorb").m_Name + ":[-]" + (int)m_basePro.m_Sorb + ShowProToString(m_addPro.m_Sorb) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("Dodge").m_Name + ":[-]" + (int)m_basePro.m_Dodge + ShowProToString(m_addPro.m_Dodge) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HitOdds").m_Name + ":[-]" + (int)m_basePro.m_HitOdds + ShowProToString(m_addPro.m_HitOdds) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("TreatAdd").m_Name + ":[-]" + (int)m_basePro.m_TreatAdd + ShowProToString(m_addPro.m_TreatAdd) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("BeTreatAdd").m_Name + ":[-]" + (int)m_basePro.m_BeTreatAdd + ShowProToString(m_addPro.m_BeTreatAdd) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("LightHurtSub").m_Name + ":[-]" + (int)m_basePro.m_LightHurtSub + ShowProToString(m_addPro.m_LightHurtSub) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DarkHurtSub").m_Name + ":[-]" + (int)m_basePro.m_DarkHurtSub + ShowProToString(m_addPro.m_DarkHurtSub) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("MpTimeGrowth").m_Name + ":[-]" + (int)m_basePro.m_MpTimeGrowth + ShowProToString(m_addPro.m_MpTimeGrowth) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HpPassGrowth").m_Name + ":[-]" + (int)m_basePro.m_HpPassGrowth + ShowProToString(m_addPro.m_HpPassGrowth) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("MpPassGrowth").m_Name + ":[-]" + (int)m_basePro.m_MpPassGrowth + ShowProToString(m_addPro.m_MpPassGrowth) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HumanHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_HumanHurtAdd + ShowProToString(m_addPro.m_HumanHurtAdd) + "\n"; 
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("BloodHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_BloodHurtAdd + ShowProToString(m_addPro.m_BloodHurtAdd) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("WolfHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_WolfHurtAdd + ShowProToString(m_addPro.m_WolfHurtAdd) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DevilHurtAdd").m_Name + ":[-]" + (int)m_basePro.m_DevilHurtAdd + ShowProToString(m_addPro.m_DevilHurtAdd) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("HumanHurtSub").m_Name + ":[-]" + (int)m_basePro.m_HumanHurtSub + ShowProToString(m_addPro.m_HumanHurtSub) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("BloodHurtSub").m_Name + ":[-]" + (int)m_basePro.m_BloodHurtSub + ShowProToString(m_addPro.m_BloodHurtSub) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("WolfHurtSub").m_Name + ":[-]" + (int)m_basePro.m_WolfHurtSub + ShowProToString(m_addPro.m_WolfHurtSub) + "\n";
        allPro = allPro + wordColor1 + DataHelper.GetValue_ByIndex_AttributeName("DevilHurtSub").m_Name + ":[-]" + (int)m_basePro.m_DevilHurtSub + ShowProToString(m_addPro.m_DevilHurtSub) + "\n";

        // The text is assigned in one step, so the last line also ends with a newline.
        m_allPro.text = allPro;
    }

    void ShowOtherPro()
    {
    }

    public void RefreshHeroQuality()
    {
    }

    public void RefreshHeroStarLv()
    {
    }

    void ShowAbility()
    {
    }

    public void RefreshBase()
    {
        // Reruns every step that reads m_basePro; ShowAllPro also reads m_addPro again, so both
        // stored references must still be set.
        ShowPro1();

        ShowPro1Grow();

        ShowAbility();

        ShowAllPro();
    }

    public void RefreshAdd()
    {
        // Only ShowAbility and ShowAllPro are rerun here, because the growth text reads base
        // values only.
        ShowAbility();

        ShowAllPro();
    }

    string ShowProToString(float proValue)
    {
        string valueString = string.Empty;
		 
		// Exactly 0 gives an empty string, so an attribute with nothing added shows no bonus. Any
		// other value becomes "+" plus its truncated int in wordColor3: 12.7 gives
		// "[8cd015]+12[-]", and 0.4 passes the check and gives "+0".
		if(proValue!=0)
        	valueString = wordColor3+"+" + (int)proValue + "[-]";
		else
			valueString = string.Empty;
		 
        return valueString;
    }


    // ui与函数绑定
    public void Back(GameObject go)
    {
        // Depends on m_basePro having been set by FirstShow. The parent of that object is
        // reactivated, the hero card from Mgr.UI shows its star object again, and only then does
        // this panel hide itself.
        m_basePro.transform.parent.gameObject.SetActive(true); 
        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_allStar.SetActive(true);
        gameObject.SetActive(false);
    }


    /// <summary>
    /// 生成式使用
    /// </summary>
    void Initialization()
    {
        // The lookups are chained: UI_pos comes first, then ScrollView inside it, then the two
        // labels inside ScrollView, while Back and ScrollBar sit directly under UI_pos. If a child
        // is missing, the GetComponent call that follows it throws.
        m_uiPos = transform.FindChild("UI_pos");
        m_dragPos = m_uiPos.FindChild("ScrollView");

        m_allPro = m_dragPos.FindChild("Attribute").GetComponent<UILabel>();
          
        m_heroDes = m_dragPos.FindChild("HeroInfo").GetComponent<UILabel>();

        m_button_back = m_uiPos.FindChild("Back").GetComponent<UIButton>();
        // NGUI's onClick passes the clicked GameObject, which matches the single parameter of
        // Back.
        UIEventListener.Get(m_button_back.gameObject).onClick = Back;

        m_DragPosBar = m_uiPos.FindChild("ScrollBar").GetComponent<UIScrollBar>();
    }

    void Awake()
    { 
    }

	// Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
