/*
 * Shows the result screen for raising a hero's equipment stage. It compares the hero's current
 * stage data with the next stage, lists each attribute that changes and each skill unlocked at the
 * next stage, draws before and after star rows, and borrows the hero model from the hero card
 * panel to show it enlarged with effects. Active stores the hero id, then ActiveComplete runs
 * Create, the base completion and ShowUI in that order. Rows, stars and effects created here are
 * kept in fields and dictionaries so the next ShowUI or CloseView can destroy or reuse them.
 * CloseView returns the model to the hero card and restores the resource bar and money display,
 * and EquipUp_ReceiveEvent handles the server reply to a stage-up request by opening this panel on
 * success.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using static UnityEngine.Object;

class UIHeroEquipUpInfo : UIBasePanel
{
    public UILabel m_label_proDes;
    UIButton m_button_Up;
    UIButton m_button_Cansel;
    public Transform[] m_headPos;

    public UISprite[] m_StarA;
    public UISprite[] m_StarB;
    public UISprite[] m_MinStarA;
    public UISprite[] m_MinStarB;
    public GameObject m_heroModel;

    public UISprite[] m_effectPos;
    /// <summary>
    /// Two slots, one per entry of m_effectPos; ShowEffect fills each slot once and reuses it on
    /// later calls.
    /// </summary>
    public GameObject[] m_effect = new GameObject[2];
    string _effectName = "common_ui_yanhua";

    public UISprite[] m_StarPos;
    /// <summary>
    /// Sized to match m_StarPos in Initialization; slot i holds the effect attached to the i-th
    /// star clone visited by ShowStarEffect.
    /// </summary>
    public GameObject[] m_Stareffect;
    string _effectStarName = "common_shengxing06";
    public Dictionary<GameObject, int> m_StarEffect = new Dictionary<GameObject, int>();

    public UIMainCity m_UIMainCity;
    public UI_HeroEquipUpInfoUI m_UIInfo;

    /// <summary>
    /// Maps each attribute row clone to its 1-based creation count; ShowUI uses the keys to destroy
    /// the old rows before building new ones.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAttrInfos = new Dictionary<GameObject, int>();
    GameObject HeroHead1;
    GameObject HeroHead2;
    /// <summary>
    /// One "Name+diff" line per changed attribute, built by ShowUI and passed to the equip-up
    /// effect in EquipUp_ReceiveEvent.
    /// </summary>
    public string strAttrText;
    /// <summary>
    /// Rows created since the last reset; AddAttr uses it to stack rows 50 units apart.
    /// </summary>
    int m_nAttrInfoNum;

    /// <summary>
    /// Same pattern as m_GetAttrInfos, for the new-skill entries made by AddSkill.
    /// </summary>
    public Dictionary<GameObject, int> m_GetSkillInfos = new Dictionary<GameObject, int>();
    int m_nSkillInfoNum;

    public class EvoCoroutine : MonoBehaviour
    {

    }

    public GameObject[] m_heroHead;
    /// <summary>
    /// Equipment data for the hero at the current stage plus one, read in ShowUI to compute
    /// attribute differences.
    /// </summary>
    CData_HeroEquip_Element m_nextHeroEquipCSV;
    public int m_heroId;
	public GameObject m_effect_quality;
    /// <summary>
    /// Star clones made by PlayStarEffect mapped to their 0-based index; ShowStarEffect attaches
    /// one effect per key.
    /// </summary>
    public Dictionary<GameObject, int> m_StarInfos = new Dictionary<GameObject, int>();
    public UIHeroEquipUpInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base( id, resName, impower)
    {
    }

    public override void  Active(object arg)
    {
        // The argument must be a boxed int hero id; any other type throws here, before the base
        // activation runs.
        m_heroId = (int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Create must run before ShowUI because it resolves m_UIInfo and the widget arrays that
        // ShowUI reads.
        Create();
        base.ActiveComplete();
        ShowUI();
        MusicPlayer.StartPlayMusic("herojinjie", false, 1, true);
    }


    void Create()
    {
        // Frame parenting, widget lookup and button wiring happen only on first creation; later
        // activations reuse the same widgets.
        if (BeCreate == false)
        {
            Mgr.UI.AddFrameChild(FrameID.FRAME_HEROEQUIPS, frameObj);
            // Subtracting (0, -13, 0) raises the frame by 13 units.
            FrameObj.transform.localPosition = FrameObj.transform.localPosition - new Vector3(0, -13, 0);
            m_UIInfo = FrameObj.GetComponent<UI_HeroEquipUpInfoUI>();
            Initialization();


            UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnShare;

        }
        // Both the share button and the up button stay hidden until the CalTime coroutine, run on
        // Mgr.Instance, shows them two seconds later.
        ShowShareBtn(false);

        Mgr.Instance.StartCoroutine(CalTime());


        m_UIInfo.m_Button_up.SetActive(false);
        
    }

    void ShowShareBtn(bool bShow)
    {

        CData_ParameterConfig_Element csv = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (csv.GetError() == false)
        {
            // Visible only when the ShareSettingOpen value parses to a non-zero int, bShow is true
            // and the iOS review flag is not set; if the config row is missing the button keeps
            // its current state.
            m_UIInfo.m_Button_Share.SetActive((int.Parse(csv.m_Value) != 0 && bShow!= false && ((InitServerConfig.bIosReview != true))));

        }


    }
    void OnShare(GameObject go)
    {
        // Uses the stage currently stored for the hero at click time.
        GameAllEx.Instance.GetShareText(30004, m_heroId, UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage);
    }

    public IEnumerator CalTime()
    {
        yield return new WaitForSeconds(2f);
        m_UIInfo.m_Button_up.SetActive(true);

        ShowShareBtn(true);
    }





    //设置星星
    void PlayStarEffect(int nStarNum)
    {
        // nstageD is the stage after the upgrade; it sets both how many star clones are made and
        // which star position holds them. Example: stage 2 gives three clones at x 0, 50 and 100
        // under the third position.
        int nstageC = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage;
        int nstageD = nstageC + 1;
        //动态加载 英雄升级后的 英雄进阶星级

        int starPosIndex = (nstageD) - 1;
        // The clones are parented under star position starPosIndex, so starPosIndex must index m_StarPos. Any stage
        // outside its ten slots shows no stars and loads no effect.
        if (starPosIndex < 0 || starPosIndex >= m_StarPos.Length)
        {
            return;
        }

        // Clones from a previous call are destroyed first so repeated calls do not stack stars.
        foreach (var VARIABLE in m_StarInfos.Keys)
        {
            Destroy(VARIABLE);
        }
        m_StarInfos.Clear();
        for (int nStar = 0; nStar < nstageD; nStar++)
        {
                GameObject clone = (GameObject)Instantiate(m_UIInfo.m_Sprite_AllStar.gameObject);
                clone.transform.parent = m_StarPos[starPosIndex].transform;
                clone.transform.localScale = Vector3.one;
                clone.transform.localPosition = new Vector3(nStar * 50, 0, 0);
                clone.SetActive(true);

                m_StarInfos.Add(clone, nStar);

                // The tweens restart only when the clone has both of them; otherwise it appears
                // without animation.
                TweenRotation tor = clone.GetComponent<TweenRotation>();
                TweenScale tscal = clone.GetComponent<TweenScale>();

                if (tor != null && tscal != null)
                {
                    tor.ResetToBeginning();
                    tor.PlayForward();
                    tscal.ResetToBeginning();
                    tscal.PlayForward();
                }

            

        }
        // The star effect loads asynchronously; ShowStarEffect attaches it to whichever clones are
        // in m_StarInfos when the load completes.
        Game.ResourceManager.Instance.AddTaskLoad(_effectStarName, ShowStarEffect);
    }

    void ShowStarEffect(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        int i = 0;
        // At most ten clones exist because PlayStarEffect returns for indexes outside m_StarPos,
        // so i stays within m_Stareffect.
        foreach(GameObject VARIABLE in m_StarInfos.Keys)
        {
            // An effect destroyed in CloseView also compares equal to null under Unity's object
            // equality, so its slot is refilled here.
            if (m_Stareffect[i] == null)
            {
                m_Stareffect[i] = Instantiate(effectRes, VARIABLE.transform.position, Quaternion.identity) as GameObject;
                m_Stareffect[i].transform.parent = VARIABLE.transform;
                m_Stareffect[i].transform.localScale = Vector3.one;
            }
            // Runs for reused effects too, keeping every star effect at render queue 4000.
            ChangeRenderQueue.SetTargetRenderQueue(m_Stareffect[i], 4000);

            i += 1;
        }
    }

    //设置星星
    void ShowHeroStar()
    {
        // nstageD is computed before the clamp below, so a stage of -1 shows no stars on either
        // side.
        int nstageC = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage;
        int nstageD = nstageC + 1;

        if (nstageC < 0)
        {
            nstageC = 0;
        }
        // All twenty sprites are hidden first; the loops below only switch sprites on.
        for (int i = 0; i < 5; i++)
        {
            m_StarA[i].gameObject.SetActive(false);
            m_MinStarA[i].gameObject.SetActive(false);
            m_StarB[i].gameObject.SetActive(false);
            m_MinStarB[i].gameObject.SetActive(false);
        }

        //升级前
        for (int i = 0; i < 5; i++)
        {
            //清零
            if (nstageC == 0)
            {
                break;
            }

            // Each slot i shows either a big star worth five stages or a small star worth one,
            // taking big stars first. Example: stage 7 gives a big star in slot 0, small stars in
            // slots 1 and 2, then the count reaches 0 and the loop stops.
            if (nstageC >= 5)
            {
                nstageC -= 5;
                m_StarA[i].gameObject.SetActive(true);
            }
            else if (nstageC >= 1)
            {
                nstageC -= 1;
                m_MinStarA[i].gameObject.SetActive(true);
            }
        }

        //升级后
        for (int i = 0; i < 5; i++)
        {
            //清零
            if (nstageD == 0)
            {
                return;
            }

            // Same split for the stage after the upgrade: stage 8 gives one big star and small
            // stars in slots 1 to 3. With five slots, at most 25 stages are displayed.
            if (nstageD >= 5)
            {
                nstageD -= 5;
                m_StarB[i].gameObject.SetActive(true);
            }
            else if (nstageD >= 1)
            {
                nstageD -= 1;
                m_MinStarB[i].gameObject.SetActive(true);
            }
        }
    }


    public void ShowUI()
    {
        CData_Hero_Element cs = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        if (cs.GetError() == false)
        {
            // The hero's get sound plays only when its hero config row exists.
            MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(cs.m_HeroGetSound), false, 1, true);
        }
        // The resource bar, the card's aura and the money display hidden here are restored in
        // CloseView.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).SetGuangquanEffectShow(false);
        UI_CityMainLogic.Instance().HideMoney();

        // These two star calls use m_heroId from Active; the next line then replaces it with the
        // hero selected in UIHeroEquips, which the rest of ShowUI uses.
        ShowHeroStar();
        PlayStarEffect(0);
        m_heroId = UIHeroEquips.Instance().m_HeroId;
        m_nextHeroEquipCSV = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(m_heroId, UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage + 1);

        m_label_proDes.text = "";
        // The cost shown is the money field of the current-stage row held by UIHeroEquips.
        m_UIInfo.m_Label_ConsumeNum.text = UIHeroEquips.Instance().m_HeroEquipCSV.m_Money.ToString();


        strAttrText = string.Empty;
        // Old attribute rows are destroyed and the counter reset so new rows start again at y 120.
        foreach (GameObject ob in m_GetAttrInfos.Keys)
        {
            Destroy(ob);
        }
        m_GetAttrInfos.Clear();
        m_nAttrInfoNum = 0;




        // Final properties of the hero, indexed by CData_Hero_Element.emAttr values; they fill the
        // current-value column of each row.
        Class_HeroProperty hp = Data_HeroProperty.GetData().m_Data[m_heroId];
        float[] PropertyA = hp.m_heroFinalProperty;


        for (int nItem = 0; nItem < m_nextHeroEquipCSV.m_EnumAttr.Length; nItem++)
        {
            // Difference between the next and current stage for one attribute; only non-zero
            // differences produce text and a row. Example: 120 next and 100 now gives "+20".
            int nResult = m_nextHeroEquipCSV.m_EnumAttr[nItem] - UIHeroEquips.Instance().m_HeroEquipCSV.m_EnumAttr[nItem];
            if (nResult != 0)
            {
                // The enum name without its "EA_" prefix is the key into the attribute-name table.
                string strTemp = ((CData_HeroEquip_Element.emAttr)nItem).ToString().Replace("EA_", "");
                strAttrText += DataHelper.GetValue_ByIndex_AttributeName(strTemp).m_Name;
                strAttrText += "+" + nResult + "\n";

                // Converts between the two attribute enums by name, so each equipment attribute
                // needs a hero attribute of the same name or Enum.Parse throws.
                int nIndex = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), ((CData_HeroEquip_Element.emAttr)nItem).ToString());
                AddAttr(nItem, PropertyA[nIndex], nResult);
            }
        }

        showHeroSkill();
        ShowHeroModel();
        Game.ResourceManager.Instance.TryGetResObj(_effectName, ShowEffect, null, true, true, ResMgr.Resource.UFResUseType.OtherNoDestroy);
    }

    void showHeroSkill()
    {
        // Stays false unless some skill unlocks exactly at the next stage; false hides the whole
        // skill area.
        bool isShow = false;

        m_nSkillInfoNum = 0;
        foreach (GameObject ob in m_GetSkillInfos.Keys)
        {
            Destroy(ob);
        }
        m_GetSkillInfos.Clear();

        int[] skills = (int[])CData_Hero.GetInstance().GetValue_ByID(m_heroId).m_BornSkill.Clone();

        foreach (int skillID in skills)
        {
            CData_Skill_Element csv = CData_Skill.GetInstance().GetValue_BySkillID(skillID);

            // Only skills whose required equip level equals the current stage plus one are listed;
            // skills unlocked earlier or later are left out.
            if (!csv.GetError() && csv.m_NeedEquipLv == UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage + 1)
            {
                AddSkill(csv);
                isShow = true;
            }
        }

        m_UIInfo.m_GameObject_SkillPos.SetActive(isShow);
    }
    void AddSkill(CData_Skill_Element en)
    {
        GameObject clone = (GameObject)Instantiate(m_UIInfo.m_GameObject_NewSkill);
        clone.transform.parent = m_UIInfo.m_GameObject_SkillPos.transform;
        clone.transform.localScale = Vector3.one;
        // Entries run right from x 145 in 25-unit steps at y -185; the count is raised after
        // positioning, so the dictionary value is 1-based.
        clone.transform.localPosition = new Vector3(145+ m_nSkillInfoNum * 25, -185, 0);
        clone.SetActive(true);
        m_nSkillInfoNum++;
        m_GetSkillInfos.Add(clone, m_nSkillInfoNum);

        UILabel label_name = clone.transform.FindChild("Label_SkillName").GetComponent<UILabel>();
        UISprite uisprite = clone.transform.FindChild("m_Sprite_SkillIcon").GetComponent<UISprite>();
        UILabel label_newSkill = clone.transform.FindChild("Label_NewSkill").GetComponent<UILabel>();
        if (label_name != null && uisprite != null && label_newSkill != null)
        {
            label_name.text = en.m_SkillName;
            uisprite.spriteName = en.m_SkillIcon;
            // Config text stores line breaks as the literal "/n", which become real newlines here.
            label_newSkill.text = en.m_SkillTipText.Replace("/n","\n");
        }
    }

    void ShowEffect(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;

        for (int i = 0; i < m_effectPos.Length; i++)
        {
            // Unity's bool conversion is false for both null and destroyed objects, so a missing
            // effect is recreated.
            if (!m_effect[i])
            {
                m_effect[i] = Instantiate(effectRes, m_effectPos[i].transform.position, Quaternion.identity) as GameObject;
                m_effect[i].transform.parent = m_effectPos[i].transform;
                m_effect[i].transform.localScale = Vector3.one;
            }
            // Passes the anchor sprite to SetGoBeforeTarget on every call, including for reused
            // effects.
            ChangeRenderQueue.SetGoBeforeTarget(m_effect[i], m_effectPos[i]);
        }
    }

    void ShowHeroModel()
    {
        // The model belongs to the hero card panel's dictionary; this panel only reparents it and
        // ShowHeromodelToCard puts it back. If the hero has no model, nothing below runs,
        // including the quality effect.
        Dictionary<int, GameObject> dic = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_model;

        if (!dic.ContainsKey(m_heroId))
            return;

        m_heroModel = dic[m_heroId];
        UIEventListener.Get(m_UIInfo.m_Label_RotateModel.gameObject).onDrag = RotateModel;

        m_heroModel.transform.parent = m_UIInfo.m_HeroPos.transform;
        m_heroModel.transform.localPosition = Vector3.zero;
        // Scale is multiplied by 1.2 here and divided by 1.2 in ShowHeromodelToCard, so each show
        // must be paired with one close or the model keeps growing.
        m_heroModel.transform.localScale *= 1.2f;
        m_heroModel.SetActive(true);

        if (m_UIInfo.m_Sprite_lightBG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, m_UIInfo.m_Sprite_lightBG);
        }
        // PlayIdleAnimation then restarts specialidle in once mode and queues the looping idle
        // behind it.
        m_heroModel.animation.Play("specialidle", PlayMode.StopAll);
        PlayIdleAnimation();

        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
            return;
        // Quality divided by ten picks the aura effect: quality 35 loads "common_guangquan3", and
        // any quality below 10 loads none.
        int value = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality / 10;
        if (value > 0)
        {
            string effectName = "common_guangquan" + value;
            Game.ResourceManager.Instance.AddTaskLoad(effectName, this.ShowQualityEffect);
        }
    }

    void RotateModel(GameObject go, Vector2 delta)
    {
        // Only horizontal drag rotates, around the vertical axis by delta.x degrees in the
        // opposite direction.
        if (delta.x != 0)
        {
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
                return;
            GameObject m_tem = m_heroModel;
            if (!m_tem)
                return;

            m_tem.transform.Rotate(0, -delta.x, 0);
        }

    }
    void ShowQualityEffect(UnityEngine.Object effectRes)
    {
        // The tier is read from the main hero's entry, not from m_heroId. An existing aura whose
        // name contains the tier digits is kept and the loaded resource ignored; otherwise the
        // aura is destroyed, even when effectRes is null.
        int value = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10;
        if (m_effect_quality)
        {
            if (!m_effect_quality.name.Contains(value.ToString()))
            {
                UnityEngine.Object.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
                return;
        }
        if (effectRes == null)
            return;

        // Created at the hero position tilted -15 degrees on x, then parented there.
        m_effect_quality = UnityEngine.Object.Instantiate(effectRes, m_UIInfo.m_HeroPos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        m_effect_quality.transform.parent = m_UIInfo.m_HeroPos.transform;

        if (m_UIInfo.m_Sprite_lightBG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIInfo.m_Sprite_lightBG);
        }
    }

    void PlayIdleAnimation()
    {
        // Without a specialidle clip nothing plays. With it, specialidle runs once and city_idle
        // is queued to loop afterwards; both branches below choose the same clip.
        AnimationState state = m_heroModel.animation["specialidle"];
        if (state)
        {

            m_heroModel.animation.Stop();
            state.wrapMode = WrapMode.Once;
            m_heroModel.animation.Play("specialidle");
            string animationStr = String.Empty;
            if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == Data_HeroProperty.MainHeroID)
            {
                animationStr = "city_idle";
            }
            else
            {
                animationStr = "city_idle";
            }
            AnimationState idleState = m_heroModel.animation[animationStr];
            if (idleState)
            {
                idleState.wrapMode = WrapMode.Loop;
                m_heroModel.animation.PlayQueued(animationStr);
            }
        }
    }
    void AddAttr(int nAttrIndex, float fAttr1, float fAttr2)
    {
        GameObject clone = (GameObject)Instantiate(m_UIInfo.m_GameObject_UP);
        clone.transform.parent = m_UIInfo.m_Panel.transform;
        clone.transform.localScale = Vector3.one;
        // Rows stack down from y 120 in 50-unit steps: 120, 70 and 20 for the first three.
        clone.transform.localPosition = new Vector3(0, 120 - m_nAttrInfoNum * 50, 0);
        clone.SetActive(true);
        m_nAttrInfoNum++;
        m_GetAttrInfos.Add(clone, m_nAttrInfoNum);

        UILabel label_name = clone.transform.FindChild("Label_attname").GetComponent<UILabel>();
        UILabel label_value1 = clone.transform.FindChild("Label_attvalue").GetComponent<UILabel>();
        UILabel label_value2 = clone.transform.FindChild("Label_attaddvalue").GetComponent<UILabel>();
        if (label_name != null && label_value1 != null && label_value2 != null)
        {
            string attrName = String.Empty;
            string strTemp = ((CData_HeroEquip_Element.emAttr)nAttrIndex).ToString().Replace("EA_", "");
            CData_AttributeName_Element csv = DataHelper.GetValue_ByIndex_AttributeName(strTemp);
            if (!csv.GetError())
            {
                // The name stays empty when the attribute-name row is missing.
                attrName = csv.m_Name;
            }
            label_name.text = attrName;
            // The value is truncated, not rounded: 99.9 shows as 99.
            label_value1.text = ((int)fAttr1).ToString();
            label_value2.text = "+" + (int)fAttr2;
        }
    }


    void CloseView(GameObject go)
    {
        // Effects on the star clones are destroyed but the array keeps the references;
        // ShowStarEffect's null check treats them as empty next time.
        foreach (GameObject starEffect in m_Stareffect)
        {
            if (starEffect != null){
                Destroy(starEffect);
            } 
     
        }
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        foreach (GameObject VARIABLE in m_StarEffect.Keys)
        {
            Destroy(VARIABLE);
        }
        m_StarEffect.Clear();



        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).SetGuangquanEffectShow(true);
        DeActive();
        UI_CityMainLogic.Instance().ShowMoney();

        // Returns the borrowed model after DeActive; ShowHeroModel borrows it again on the next
        // show.
        ShowHeromodelToCard();
		// ShowQualityEffect creates a fresh aura on the next show.
		Destroy(m_effect_quality);
    }

    void ShowHeromodelToCard()
    {
        // Nothing happens when no model was borrowed, for example when the card had no model for
        // this hero.
        if (m_heroModel == null)
        {
            return;
        }
        m_heroModel.transform.parent = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroPos;
        m_heroModel.transform.localPosition = Vector3.zero;
        m_heroModel.transform.localScale /= 1.2f;
        UIHeroDetailInfo panel = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        // Render order against the detail info background is set only when that panel's UI and
        // background both exist.
        if (panel.m_UIInfo && panel.m_UIInfo.m_Sprite_bg)
        {
           ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, panel.m_UIInfo.m_Sprite_bg);
        }
        string animName = string.Empty;
        if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == Data_HeroProperty.MainHeroID)
        {
            animName = "city_idle";
        }
        else
        {
            animName = "city_idle";
        }
        m_heroModel.animation.Play(animName, PlayMode.StopAll);
        m_heroModel.animation.wrapMode = WrapMode.Loop;
    }


    public override void DeActive()
    {
        base.DeActive();
    }

    void EquipUp(GameObject go)
    {
        // The up button closes the view the same way as the cancel button.
        CloseView(null);
    }

    //返回玩家装备在英雄身上
    public void EquipUp_ReceiveEvent(Receive_UpdateQuality msg)
    {
        // Only Ret_Success changes anything; every other result code is ignored.
        switch ((Receive_UpdateQuality.RetType)msg.m_ucRet)
        {
            case Receive_UpdateQuality.RetType.Ret_Success:
                // The main-role star tutorial starts only while the guide is unfinished, the
                // upgraded hero is the main hero and a guide id above 0 matches the new quality.
                if (!CTutorial.IsFinishGuide() && msg.m_ucHeroID == Data_HeroProperty.MainHeroID)
                {
                    int guideId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_MainRoleStar, msg.m_ucQuality);
                    if (guideId > 0)
                    {
                        CTutorial.Begin(guideId);
                    }
                }

                // The panel is opened before the new stage is written for this hero, and the
                // strAttrText passed below is whatever ShowUI last built.
                Mgr.UI.Active(FrameID.FRAME_HEROEQUIPUPINFO, (int)msg.m_ucHeroID, true, eUIPrioType.Prio_Panel);
                UnitySystemConf.SystemData.m_heroInfos[msg.m_ucHeroID].m_heroStage = msg.m_ucQuality;
                // The hero's equipment count resets to 0 after the stage-up.
                UnitySystemConf.SystemData.m_heroInfos[msg.m_ucHeroID].m_heroEquips = 0;

                UIHeroEquips.Instance().m_UIHeroEquipsEffect.EffectEquipUp(strAttrText);
                //更改技能显示
                Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).UnlockSkill(m_heroId);
                break;
            case Receive_UpdateQuality.RetType.Ret_Enough_Equip://限制标示：Ret_Enough_Equip
                break;
            case Receive_UpdateQuality.RetType.Ret_NoHero://英雄没有
                break;
            case Receive_UpdateQuality.RetType.Ret_LvFull://英雄进阶。达到上限。
                break;
            case Receive_UpdateQuality.RetType.Ret_Error:
                break;
            case Receive_UpdateQuality.RetType.Ret_Enough_Money:
                break;
        }
    }

    void Initialization()
    {
        // Runs once from Create: children are looked up by name under the frame, the up button is
        // wired to EquipUp, cancel to CloseView, and the fixed widget arrays are built from
        // m_UIInfo.
        Transform t = FrameObj.transform;

        m_label_proDes = t.FindChild("Label_proDes").GetComponent<UILabel>();
        m_button_Up = t.FindChild("m_Button_up").GetComponent<UIButton>(); UIEventListener.Get(m_button_Up.gameObject).onClick = EquipUp;
        m_button_Cansel = t.FindChild("m_Button_cancel").GetComponent<UIButton>(); UIEventListener.Get(m_button_Cansel.gameObject).onClick = CloseView;

        m_headPos = new Transform[2];
        m_headPos[0] = t.FindChild("HeadPos_Now");
        m_headPos[1] = t.FindChild("HeadPos_Next");

        // Two head slots are allocated but left empty here.
        m_heroHead = new GameObject[2];

        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();





        // The row template is hidden; AddAttr activates each clone.
        m_UIInfo.m_GameObject_UP.SetActive(false);
        m_effectPos = new UISprite[2] 
        {
            m_UIInfo.m_effectpos1,
            m_UIInfo.m_effectpos2,
        };

        // Ten star positions, indexed by the stage after the upgrade minus one; m_Stareffect is
        // sized from this array.
        m_StarPos = new UISprite[10] 
        {
            m_UIInfo.m_Sprite_Star1,
            m_UIInfo.m_Sprite_Star2,
            m_UIInfo.m_Sprite_Star3,            
            m_UIInfo.m_Sprite_Star4,
            m_UIInfo.m_Sprite_Star5,    
            m_UIInfo.m_Sprite_Star6,
            m_UIInfo.m_Sprite_Star7,            
            m_UIInfo.m_Sprite_Star8,
            m_UIInfo.m_Sprite_Star9,
            m_UIInfo.m_Sprite_Star10,
        };
        m_Stareffect = new GameObject[m_StarPos.Length];
        // The template star is hidden; PlayStarEffect activates each clone.
        m_UIInfo.m_Sprite_AllStar.gameObject.SetActive(false);
        m_StarA = new UISprite[] {
                m_UIInfo.m_Sprite_StarNumA1,
                m_UIInfo.m_Sprite_StarNumA2,
                m_UIInfo.m_Sprite_StarNumA3,
                m_UIInfo.m_Sprite_StarNumA4,
                m_UIInfo.m_Sprite_StarNumA5,
            };
        m_MinStarA = new UISprite[] {
                m_UIInfo.m_Sprite_MiniStarNumA1,
                m_UIInfo.m_Sprite_MiniStarNumA2,
                m_UIInfo.m_Sprite_MiniStarNumA3,
                m_UIInfo.m_Sprite_MiniStarNumA4,
                m_UIInfo.m_Sprite_MiniStarNumA5,
            };

        m_StarB = new UISprite[] {
                m_UIInfo.m_Sprite_StarNumB1,
                m_UIInfo.m_Sprite_StarNumB2,
                m_UIInfo.m_Sprite_StarNumB3,
                m_UIInfo.m_Sprite_StarNumB4,
                m_UIInfo.m_Sprite_StarNumB5,
            };
        m_MinStarB = new UISprite[] {
                m_UIInfo.m_Sprite_MiniStarNumB1,
                m_UIInfo.m_Sprite_MiniStarNumB2,
                m_UIInfo.m_Sprite_MiniStarNumB3,
                m_UIInfo.m_Sprite_MiniStarNumB4,
                m_UIInfo.m_Sprite_MiniStarNumB5,
            };

    }
}
