/*
 * Keeps one breakdown combo bar per target object in a lazily created singleton, creating the
 * "UIPanel" holder and the bar on the first Init for a target and reusing it afterwards. Unlike
 * the crane manager, it keeps the most recently shown bar and its UI script in shared fields, so
 * m_UIView and m_UIinfo describe only the last target passed to Init. Each Init re-activates the
 * bar and re-inits its DownRefreshBar with the new state.
 */
using UnityEngine;
using System.Collections.Generic;

class DownStateUI
{
    private static DownStateUI _script;
    public Dictionary<GameObject, GameObject> m_AllUI = new Dictionary<GameObject, GameObject>();
    public GameObject m_UIView;
    public UI_Battle_breakdown_comboUI m_UIinfo;

    public static DownStateUI Instance()
    {
        if (_script == null) { _script = new DownStateUI(); }
        return _script;
    }

    public void Init(GameObject target, StateBase targetState)
    {
        if (false == m_AllUI.ContainsKey(target))
        {
            Transform _panelTf = target.transform.FindChild("UIPanel");
            GameObject _panel = null;
            if (_panelTf)
            {
                _panel = _panelTf.gameObject;
            }
            else
            {
                _panel = new GameObject("UIPanel");
                _panel.transform.localScale = Vector3.one * 0.003f;
                _panel.transform.parent = target.transform;
                _panel.transform.localPosition = Vector3.zero;
                // The UIPanel keeps its default depth here, whereas the crane manager sets -1.
                _panel.AddComponent<UIPanel>(); 
            }
            _panel.layer = 12;

            m_UIView = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Battle_breakdown_combo, _panel);
            m_UIView.AddComponent<DownRefreshBar>();
            m_AllUI.Add(target, m_UIView);
        }
        else
        {
            m_UIView = m_AllUI[target];
        }

        m_UIinfo = m_UIView.GetComponent<UI_Battle_breakdown_comboUI>();
        m_UIView.SetActive(true);
        RefreshShow(targetState);
    }

    private void RefreshShow(StateBase targetState)
    {
        // Passes the new state to the bar's refresher, which resumes its per-frame updates.
        DownRefreshBar _craneCombo = m_UIView.GetComponent<DownRefreshBar>();
        _craneCombo.Init(targetState);
    }

    public void DeActive(GameObject target)
    {
        // Looks up the bar by target rather than through m_UIView, so hiding one target leaves the
        // other bars, including the most recent one, untouched.
        if (!m_AllUI.ContainsKey(target))
            return;
        m_AllUI[target].GetComponent<DownRefreshBar>().End();
        m_AllUI[target].SetActive(false);
    }
}
