/*
 * Drives one crane combo bar that floats at an enemy's attack anchor and turns toward the main
 * camera each frame. Its fill shows the target state's elapsed time against the effect's Value1.
 * Init may be called many times on the same component, but the UI binding, the head icon and the
 * first anchor lookup happen only on the first call. A hero head is used in PVP or when the enemy
 * is a player, and a monster head otherwise. Update does work only between an Init and the
 * following End.
 */
using UnityEngine;

public class CraneRefreshBar : MonoBehaviour 
{
    public StateBase m_targetState;
    public UI_Battle_crane_comboUI m_UIinfo;
    private bool bRefresh = false;

    public GameObject m_head = null;
    public Transform m_pos;

    public void Init(StateBase target)
    {
        m_targetState = target;
        // m_UIinfo stays set after the first call, so later calls only replace the target state
        // and re-enable refreshing; the head built on the first call is kept.
        if (!m_UIinfo)
        {
            m_UIinfo = GetComponent<UI_Battle_crane_comboUI>();
            // The inner UI is flipped 180° about Y to pair with the LookAt in Refresh, which
            // points the bar's forward axis at the camera.
            m_UIinfo.m_uipos.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

            if (SystemGlobal.s_BattleType == BattleType.BaType_PVP ||
                target.enemy.GetComponent<RoleStates>().isplayer)
            {
                m_head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_UIinfo.m_MonHeadPos);
                var _head = m_head.AddComponent<UIherohead>();
                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                {
                    // In PVP, the enemy's server key info is copied field by field into the simple
                    // info struct that the head component takes.
                    UnitySystemConf.SystemData.HeroInfo_Simple _info = new UnitySystemConf.SystemData.HeroInfo_Simple();
                    UnitySystemConf.SystemData.HeroKeyInfo serverInfo = target.enemy.m_heroInfo;
                    _info.m_heroID = serverInfo.m_heroID;
                    _info.m_heroLevel = serverInfo.m_heroLevel;
                    _info.m_heroQuality = serverInfo.m_heroQuality;
                    _info.m_heroStage = serverInfo.m_heroStage;
                    _head.SetHeroHeadEx_Simple(_info);
                }
                else
                {
                    _head.SetHeroHead(target.enemy.heroID, 0);
                }
            }
            else
            {
                m_head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, m_UIinfo.m_MonHeadPos);
                var _head = m_head.AddComponent<UIMonsterhead>();
                _head.SetIcon(target.enemy.heroID);
            }

            Transform[] objs = m_head.GetComponentsInChildren<Transform>(true);
            foreach (Transform tr in objs) 
            {
                // Every child, including inactive ones (the true argument), is moved to layer 12,
                // the same layer CraneStateUI gives the panel.
                tr.gameObject.layer = 12;
            }
            m_head.SetActive(true);

            var objOption = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
            if (null != objOption)
            {
                m_pos = objOption.attPos;
            }
        }
        bRefresh = true;
    }


    void Start()
    {

    }
	void Update () 
    {
        Refresh();
	}

    void Refresh()
    {
        if (bRefresh)
        {
            // The anchor may not exist yet at Init, so the lookup is retried every frame until it
            // succeeds; until then, the bar is not moved.
            if (!m_pos)
            {
                var objOption = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
                if (null != objOption)
                {
                    m_pos = objOption.attPos;
                }
            }

            if (null == m_pos) return;
            gameObject.transform.position = m_pos.transform.position;

            if (null != Camera.main)
            {
                gameObject.transform.LookAt(Camera.main.transform);
            }

            // Fill ratio = chanTatolTime × 1000 / m_Value1; for example, 1.5 × 1000 / 3000 gives a
            // half-filled bar.
            m_UIinfo.m_Foreground.fillAmount = m_targetState.chanTatolTime * 1000 / m_targetState.m_effectInfo.m_Value1;
        }
    }

    /// <summary>
    /// Only stops the per-frame refresh; hiding the object is left to the caller.
    /// </summary>
    public void End()
    {
        bRefresh = false;
    }
}
