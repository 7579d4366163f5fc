/*
 * Battle statistics panel listing the damage each side dealt in the current battle. On activation
 * it hides the template rows. SetData then clones an enemy row for at most five enemies and a hero
 * row for each player that is not a summon, adding summon damage to the owner's total. Every bar
 * is scaled against the value from GetMaxHpHurt. The cloned rows are kept in two lists and
 * destroyed by ClearData when the panel deactivates.
 */
using UnityEngine;
using System.Collections;
using UnitySystemConf;
using System.Collections.Generic;
class UI_BattleData : UIBasePanel
{
    private List<GameObject> roleList = new List<GameObject>();
    private List<GameObject> enemyList = new List<GameObject>();
    protected BetterMain betMain;
    public UI_BattleData(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) { }
    /// <summary>
    /// Looked up from FrameObj on every access. Returns null before the frame exists.
    /// </summary>
    UI_BattleDataUI battledata
    {
        get
        {
            if (null == FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent< UI_BattleDataUI>();
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // The battle data is read again at each activation.
        betMain = BetterMain.s_BattleInst;
        // The two templates stay hidden; only their clones are shown.
        battledata.m_HeroData.SetActive(false);
        battledata.m_EnemyData.SetActive(false);
        battledata.m_HeroDamageBar.value = 0;
        battledata.m_EnemyDamageBar.value = 0;
        battledata.m_Label_HeroName.text = "";
        battledata.m_Label_EnemyName.text = "";
        UIEventListener.Get(battledata.m_Button_BuyClose).onClick = ClickClose;

        SetData();
    }

    protected override void InitView()
    {
        base.InitView();
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearData();
    }

    void ClickClose(GameObject go)
    {
        DeActive();
    }

    public void SetData()
    {
        // Does nothing while the panel is not active.
        if (!actived)
        {
            return;
        }
        float MaxDamage = 0;
        MaxDamage = GetMaxHpHurt();
        // j counts enemies across all groups. The break leaves only the inner loop, but later
        // groups push j above 5 at once, so at most five rows are added.
        var j = -1;
        foreach (var one in betMain.emenyAllList)
        {
            foreach (var enemy in one.emenyList)
            {
                j += 1;
                if (j >= 5)
                {
                    break;
                }
                HeroProperty heropropty = enemy.GetComponent<HeroProperty>();
                RoleStates st = enemy.GetComponent<RoleStates>();
                GameObject objRole = Object.Instantiate(battledata.m_EnemyData) as GameObject;
                objRole.SetActive(true);
                objRole.transform.parent = battledata.m_RightData.transform;
                // Rows step down 85 units from y 130; the fifth row (j = 4) sits at -210.
                objRole.transform.localPosition = new Vector3(0f, (130 - j * 85), 0f);
                objRole.transform.localScale = Vector3.one;
                // The background shows only on odd rows, which gives alternating stripes.
                objRole.transform.Find("Sprite_EnemyDamageBG").gameObject.SetActive(j % 2 == 0 ? false : true);
                bool ismine = false;
                // In PVP the enemies get hero heads and hero names. Otherwise they get monster
                // heads and monster names.
                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                {
                    ismine = true;
                }
                else {
                    ismine = false;
                }
                UILabel labName = objRole.transform.Find("m_Label_EnemyName").GetComponent<UILabel>();
                SetBattleHead(heropropty.heroID, objRole.transform.Find("EnemyHead").gameObject, labName,ismine);
                SetBattleBar(st.m_AllHurtNum, MaxDamage, objRole,false);
                enemyList.Add(objRole);
            }
        }
        {
            var i = -1;
            // Summons get no row of their own.
            foreach (var one in betMain.playerList)
            {
                BaseUnitAI unitAI = one.GetComponent<BaseUnitAI>();
                if (!unitAI.IsSummon)
                {
                    i += 1;
                    HeroProperty heropropty = one.GetComponent<HeroProperty>();
                    RoleStates st = one.GetComponent<RoleStates>();
                    GameObject objRole = Object.Instantiate(battledata.m_HeroData) as GameObject;
                    objRole.SetActive(true);
                    objRole.transform.parent = battledata.m_LeftData.transform;
                    objRole.transform.localPosition = new Vector3(0f, (130 - i * 85), 0f);
                    objRole.transform.localScale = Vector3.one;
                    objRole.transform.Find("Sprite_HeroDamageBG").gameObject.SetActive(i % 2 == 0 ? false : true);
                    UILabel labName = objRole.transform.Find("m_Label_HeroName").GetComponent<UILabel>();
                    SetBattleHead(heropropty.heroID, objRole.transform.Find("m_HeroHead").gameObject, labName);
                    float hurt = st.m_AllHurtNum;
                    // Adds the damage of every summon owned by this player, so the bar shows the
                    // owner plus the summons.
                    foreach (var other in betMain.playerList)
                    {
                        BaseUnitAI otherAI = other.GetComponent<BaseUnitAI>();
                        if (otherAI.IsSummon && otherAI.SummonOwner.gameObject == one.gameObject)
                        {
                            hurt += other.GetComponent<RoleStates>().m_AllHurtNum;
                        }
                    }
                    SetBattleBar(hurt, MaxDamage, objRole);
                    roleList.Add(objRole);
                }
            }
        }
    }
    float GetMaxHpHurt()
    {
        float rolehurt = 0;
        float enemyhurt = 0;
        // Uses the same five-enemy cap as SetData.
        int i = -1;
        System.Collections.ArrayList rsize = new System.Collections.ArrayList();
        System.Collections.ArrayList esize = new System.Collections.ArrayList();
        foreach (var one in betMain.emenyAllList)
        {
            foreach (var enemy in one.emenyList)
            {
                i += 1;
                if (i >= 5)
                {
                    break;
                }
                RoleStates st = enemy.GetComponent<RoleStates>();
                esize.Add(st.m_AllHurtNum);
            }
        }
        // The list is sorted ascending, so the last element is the largest enemy damage.
        esize.Sort();
        enemyhurt = ((float)esize[esize.Count - 1]);
        {
            float hurtsummn = 0;
            foreach (var one in betMain.playerList)
            {
                RoleStates st = one.GetComponent<RoleStates>();
                BaseUnitAI unitAI = one.GetComponent<BaseUnitAI>();
                // For a summon, the candidate is the summon's damage plus its owner's. Only the
                // last summon's sum is kept and added once as a candidate.
                if (unitAI.IsSummon)
                {
                    RoleStates rs = unitAI.SummonOwner.GetComponent<RoleStates>();
                    hurtsummn = st.m_AllHurtNum + rs.m_AllHurtNum;
                }
                else {
                    rsize.Add(st.m_AllHurtNum);
                }
            }

            if (hurtsummn > 0)
            {
                rsize.Add(hurtsummn);
            }
            rsize.Sort();
            rolehurt = ((float)rsize[rsize.Count - 1]);
            // Returns the larger of the two side maximums.
            if (rolehurt < enemyhurt)
            {
                return enemyhurt;
            }
            else {
                return rolehurt;
            }
        }
    }
    /// <summary>
    /// With isRole true, it shows a hero head and the hero table name; the main hero shows the
    /// player's own name. Otherwise it shows a monster head and the monster name. The name label is
    /// left unchanged when the lookup reports an error.
    /// </summary>
    void SetBattleHead(int id, GameObject parentObj, UILabel labName, bool isRole = true)
    {
        GameObject headObj = null;
        if (isRole)
        {
            headObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, parentObj);
            var uihead = headObj.AddComponent<UIherohead>();
            if (uihead != null)
            {
                uihead.SetHeroHead(id, 0);
            }
            CData_Hero_Element tempdata = CData_Hero.GetInstance().GetValue_ByID(id);
            if (!tempdata.GetError())
            {
                string name = "";
                if (id == Data_HeroProperty.MainHeroID)
                {
                    name = UnitySystemConf.SystemData.m_strName;
                }
                else {
                    name = tempdata.m_Name;
                }
                labName.text = name;
            }
        }
        else
        {
            headObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, parentObj);
            var uihead = headObj.AddComponent<UIMonsterhead>();
            uihead.SetIcon(id,false);
            CData_Monster_Element tempdata = CData_Monster.GetInstance().GetValue_ByID(id);
            if (!tempdata.GetError())
            {
                labName.text = tempdata.m_Name;
            }

        }
        headObj.SetActive(true);
    }
    void SetBattleBar(float curHurtvalue,float allHurtValue, GameObject barRoot, bool ismine=true)
    {
        // ismine picks the hero or enemy child names inside the row. The bar is the ratio to the
        // maximum: 300 out of 1200 gives 0.25.
        if (ismine)
        {
            UISlider herobar = barRoot.transform.Find("m_HeroDamageBar").GetComponent<UISlider>();
            herobar.value = curHurtvalue / allHurtValue;
            UILabel hurtvalue = barRoot.transform.Find("Label_HeroDamageValue").GetComponent<UILabel>();
            hurtvalue.text = curHurtvalue.ToString();
        }
        else {
            UISlider enemybar = barRoot.transform.Find("m_EnemyDamageBar").GetComponent<UISlider>();
            enemybar.value = curHurtvalue / allHurtValue;
            UILabel hurtvalue = barRoot.transform.Find("Label_EnemyDamageValue").GetComponent<UILabel>();
            hurtvalue.text = curHurtvalue.ToString();
        }
    }
    void ClearData() {
        // Destroys every cloned row and empties both lists, so the next SetData starts from
        // nothing.
        foreach (var item in roleList)
        {
            Object.DestroyObject(item);
        }

        foreach (var item in enemyList)
        {
            Object.DestroyObject(item);
        }

        roleList.Clear();
        enemyList.Clear();
    }
}
