/*
 * Shows a floating progress bar over battle targets under a breakdown effect. The lazily created
 * DownStateUI singleton keeps one bar object per target, creating it under the target's UIPanel
 * child or reusing it, then activates it and passes the state to DownRefreshBar. The bar follows
 * the target's body anchor, faces the main camera and fills from elapsed time each frame until End
 * is called. The last bar created or reused, and its UI script, are also held in the shared
 * m_UIView and m_UIinfo fields, which each Init overwrites.
 */
using System.Collections.Generic;
using UnityEngine;

class DownStateUI
{
    private static DownStateUI _script = null;
    /// <summary>
    /// These hold the most recently initialized target's bar. RefreshShow relies on m_UIView having
    /// been set just before it runs.
    /// </summary>
    public UI_Battle_breakdown_comboUI m_UIinfo = null;
    public GameObject m_UIView = null;
    public Dictionary<GameObject, GameObject> m_AllUI = new Dictionary<GameObject, GameObject>();

 
    public static DownStateUI Instance()
    {
        if (_script == null)
        {
            _script = new DownStateUI();
        }
        return _script;
    }
  
    public void Init(GameObject target, StateBase targetState)
    {
        if (!m_AllUI.ContainsKey(target))
        {
            Transform UIpanel = target.transform.FindChild("UIPanel");
            GameObject UIpanelobj ;
            if (UIpanel)
            {
                UIpanelobj=UIpanel.gameObject;
            }
            else
            {
                UIpanelobj = new GameObject("UIPanel");
                UIpanelobj.transform.localScale = Vector3.one * 0.003f;
                UIpanelobj.transform.parent = target.transform;
                UIpanelobj.transform.localPosition = Vector3.zero;
                // A new panel keeps the default depth here.
                UIPanel panel = UIpanelobj.AddComponent<UIPanel>();
            }
            UIpanelobj.layer = 12;
            m_UIView = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Battle_breakdown_combo, UIpanelobj);
            m_UIView.AddComponent<DownRefreshBar>();
            m_AllUI.Add(target, m_UIView);
        }
        else
        {
            m_UIView =m_AllUI[target];
        }
        m_UIinfo = m_UIView.GetComponent<UI_Battle_breakdown_comboUI>();
        m_UIView.SetActive(true);
        // Must follow the assignment of m_UIView above, since RefreshShow reads the bar from it.
        RefreshShow(targetState);
    }
    private void RefreshShow(StateBase targetState)
    {
        var bar = m_UIView.GetComponent<DownRefreshBar>();
        bar.Init(targetState);
    }
    public void DeActive(GameObject target)
    {
        if (!m_AllUI.ContainsKey(target))
        {
            return;
        }
        m_AllUI[target].GetComponent<DownRefreshBar>().End();
        m_AllUI[target].SetActive(false);
    }
}
public class DownRefreshBar : MonoBehaviour
{
    public StateBase m_targetState;
    public UI_Battle_breakdown_comboUI m_UIinfo;
    bool bRefresh = false;
    public Transform m_pos;
    public void Init(StateBase target)
    {
        m_targetState = target;
        // Only the first Init orients the UI root and finds the body anchor. Later calls replace
        // the state and resume refreshing.
        if (!m_UIinfo)
        {
            m_UIinfo = GetComponent<UI_Battle_breakdown_comboUI>();
            m_UIinfo.m_uipos.transform.localRotation =
                Quaternion.Euler(new Vector3(0, 180, 0));
            var optiton = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
            if (null != optiton)
            {
                m_pos = optiton.pos_Body;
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
            // While the anchor is missing, this frame returns early if neither an ObjectOption nor
            // its body position is found.
            if (!m_pos)
            {
                var optiton = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
                if (null == optiton)
                {
                    return;
                }
                m_pos = optiton.pos_Body;
                if (null == m_pos)
                {
                    return;
                }
            }
            gameObject.transform.position = m_pos.transform.position;
            if (null != Camera.main)
            {
                gameObject.transform.LookAt(Camera.main.transform);
            }
            // Same ratio as the crane bar: for example, chanTatolTime 0.25 with m_Value1 1000
            // gives a fill of 0.25.
            m_UIinfo.m_Foreground.fillAmount = m_targetState.chanTatolTime * 1000 / m_targetState.m_effectInfo.m_Value1;
        }
    }
    public void End()
    {
        // Stops the per-frame updates. Hiding the bar is done by DownStateUI.DeActive.
        bRefresh = false;
    }
}
