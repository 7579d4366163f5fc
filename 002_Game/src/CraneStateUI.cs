/*
 * Attaches a floating progress bar to battle targets under a crane effect state. CraneStateUI is a
 * lazily created singleton holding one bar object per target. Init creates that bar on first use
 * under the target's UIPanel child, creating the child if it is absent, or reuses the existing
 * bar; it then activates the bar and hands the state to its CraneRefreshBar. CraneRefreshBar sets
 * up a portrait once, then each frame follows an anchor on the target, faces the main camera and
 * sets its fill from the state's elapsed time. DeActive stops the refreshing and hides the bar
 * without destroying it.
 */
using System.Collections.Generic;
using UnityEngine;

class CraneStateUI
{
    private static CraneStateUI _script = null;
    public static CraneStateUI Instance()
    {
        if (_script == null)
        {
            _script = new CraneStateUI();
        }
        return _script;
    }
    /// <summary>
    /// Maps each target object to its bar instance. Entries are never removed, so a target keeps
    /// the same bar across activations.
    /// </summary>
    public Dictionary<GameObject, GameObject> m_AllUI = new Dictionary<GameObject, GameObject>();

    public void Init(GameObject target, StateBase targetState)
    {
        GameObject uiobj;
        CraneRefreshBar bar;
        if (!m_AllUI.ContainsKey(target))
        {
            Transform UIpanel = target.transform.FindChild("UIPanel");
            GameObject UIpanelobj;
            if (UIpanel)
            {
                UIpanelobj = UIpanel.gameObject;
            }
            else
            {
                UIpanelobj = new GameObject("UIPanel");
                // A newly made panel is scaled to 0.003, centered on the target and given depth
                // -1.
                UIpanelobj.transform.localScale = Vector3.one * 0.003f;
                UIpanelobj.transform.parent = target.transform;
                UIpanelobj.transform.localPosition = Vector3.zero;
                UIPanel panel = UIpanelobj.AddComponent<UIPanel>();
                panel.depth = -1;
            }
            // Layer 12 is set here and on every child of the portrait in CraneRefreshBar.
            UIpanelobj.layer = 12;
            uiobj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Battle_crane_combo, UIpanelobj);
            bar = uiobj.AddComponent<CraneRefreshBar>();
            m_AllUI.Add(target, uiobj);
        }
        else
        {
            uiobj = m_AllUI[target];
        }
        uiobj.SetActive(true);
        // Fetched after both branches, so a reused bar also receives the new state.
        bar = uiobj.GetComponent<CraneRefreshBar>();
        bar.Init(targetState);
    }

    public void DeActive(GameObject target)
    {
        if (!m_AllUI.ContainsKey(target))
        {
            return;
        }
        m_AllUI[target].GetComponent<CraneRefreshBar>().End();
        m_AllUI[target].SetActive(false);
    }
}
public class CraneRefreshBar : MonoBehaviour
{
    public StateBase m_targetState;
    public UI_Battle_crane_comboUI m_UIinfo;
    bool bRefresh = false;
    public GameObject m_head;
    public Transform m_pos;
    public void Init(StateBase target)
    {
        m_targetState = target;
        // Portrait setup runs only on the first Init, while m_UIinfo is unset. Later calls only
        // swap the state and resume refreshing.
        if (!m_UIinfo)
        {
            m_UIinfo = GetComponent<UI_Battle_crane_comboUI>();
            // The UI root is turned 180 degrees about Y relative to the object that Refresh aims
            // at the camera with LookAt.
            m_UIinfo.m_uipos.transform.localRotation =
                Quaternion.Euler(new Vector3(0, 180, 0));
            // A hero portrait is used in PVP or when the enemy's RoleStates marks a player;
            // otherwise a monster portrait is used.
            if (SystemGlobal.s_BattleType == BattleType.BaType_PVP || target.enemy.GetComponent<RoleStates>().isplayer)
            {
                m_head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_UIinfo.m_MonHeadPos);
                UIherohead head = m_head.AddComponent<UIherohead>();
                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                {
                    // In PVP the portrait is built from the enemy's own hero info, copied into a
                    // simple info, rather than from the hero id alone.
                    var simpleInfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                    var heroInfo = target.enemy.m_heroInfo;
                    simpleInfo.m_heroID = heroInfo.m_heroID;
                    simpleInfo.m_heroLevel = heroInfo.m_heroLevel;
                    simpleInfo.m_heroQuality = heroInfo.m_heroQuality;
                    simpleInfo.m_heroStage = heroInfo.m_heroStage;
                    head.SetHeroHeadEx_Simple(simpleInfo);
                }
                else
                head.SetHeroHead(target.enemy.heroID);
            }
            else
            {
                m_head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, m_UIinfo.m_MonHeadPos);
                UIMonsterhead head = m_head.AddComponent<UIMonsterhead>();
                
                head.SetIcon(target.enemy.heroID, false);
            }
            var tran = m_head.GetComponentsInChildren<Transform>(true);
            foreach (var t in tran)
            {
                t.gameObject.layer = 12;
            }
            m_head.SetActive(true);
            // The anchor is the attack position of the first ObjectOption under the enemy. If none
            // exists yet, Refresh keeps looking each frame.
            var optiton = target.enemy.GetComponentInChildren<ObjectOption>();
            if (null != optiton)
            {
                m_pos = optiton.attPos;
            }
        }
        bRefresh = true;
    }
    void Start()
    {

    }

    void Update()
    {
        Refresh();
    }
    void Refresh()
    {
        if (bRefresh)
        {
            // While the anchor is missing it is searched for again. Until it is found, the bar is
            // neither moved nor filled.
            if (!m_pos)
            {
                var optiton = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
                if (null != optiton)
                {
                    m_pos = optiton.attPos;
                }
            }
            if (null == m_pos)
            {
                return;
            }
            gameObject.transform.position = m_pos.transform.position;
            if (null != Camera.main)
            {
                gameObject.transform.LookAt(Camera.main.transform);
            }
            // Fill is chanTatolTime times 1000 divided by m_effectInfo.m_Value1. For example, 1.5
            // with m_Value1 3000 gives 0.5.
            m_UIinfo.m_Foreground.fillAmount = m_targetState.chanTatolTime * 1000 / m_targetState.m_effectInfo.m_Value1;
        }
    }
    public void End()
    {
        // Only stops the per-frame updates. Hiding the bar is done by CraneStateUI.DeActive.
        bRefresh = false;
    }
}
