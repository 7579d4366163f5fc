/*
 * Keeps one crane combo bar per target object in a lazily created singleton and reuses each bar
 * across showings. Init finds the target's "UIPanel" child or builds one, spawns the bar under it
 * and attaches CraneRefreshBar the first time that target is seen. On every call it activates the
 * bar and re-inits it with the given state. DeActive stops the bar's refresh and hides it.
 */
using UnityEngine;
using System.Collections.Generic;

class CraneStateUI
{
    private static CraneStateUI _script;
    /// <summary>
    /// Key is the target object and value is its bar instance; entries are never removed here.
    /// </summary>
    public Dictionary<GameObject, GameObject> m_AllUI = new Dictionary<GameObject, GameObject>();


    public static CraneStateUI Instance()
    {
        if (_script == null) { _script = new CraneStateUI(); }
        return _script;
    }

    public void Init(GameObject target, StateBase targetState)
    {
        GameObject instance;
        CraneRefreshBar _craneCombo;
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
                // A 0.003 scale turns the pixel-sized UI into small world units under the target.
                _panel.transform.localScale = Vector3.one * 0.003f;
                _panel.transform.parent = target.transform;
                _panel.transform.localPosition = Vector3.zero;
                UIPanel _panelScript = _panel.AddComponent<UIPanel>();
                _panelScript.depth = -1;
            }
            _panel.layer = 12;

            instance = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Battle_crane_combo, _panel);
            _craneCombo = instance.AddComponent<CraneRefreshBar>();

            m_AllUI.Add(target, instance);
        }
        else
        {
            instance = m_AllUI[target];
        }
        instance.SetActive(true);
        // Fetched again because the reuse branch never assigns _craneCombo.
        _craneCombo = instance.GetComponent<CraneRefreshBar>();
        _craneCombo.Init(targetState);
    }

    public void DeActive(GameObject target)
    {
        // Targets that never received a bar are ignored.
        if (!m_AllUI.ContainsKey(target))
            return;
        m_AllUI[target].GetComponent<CraneRefreshBar>().End();
        m_AllUI[target].SetActive(false);
    }
}
