/*
 * Attaches a pooled health-bar widget to each unit that needs one and takes it back when the unit
 * goes away. preInstance fills a fixed array that is used as a stack, and m_usPooSize counts the
 * idle bars in it. absGetHeroHpBar pops a bar from that stack, or makes a new one when the stack
 * is empty, parents it under the unit's HP root and records it in m_allHPbar. detachHeroHpBar
 * pushes the bar back, or destroys it when the stack is full. ShowOrHideHP parks mapped bars far
 * away and later restores them, and freeAll destroys every bar, pooled or mapped.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterHpBar
{
    /// <summary>
    /// Resolved once per instance; every bar handed out is moved, along with all its children, onto
    /// this layer.
    /// </summary>
    private int nLayer = LayerMask.NameToLayer("hurtEffect");
    public Dictionary<HeroProperty, HpBarShow> m_allHPbar = new Dictionary<HeroProperty, HpBarShow>();//路人血条
    private static MonsterHpBar _script;
    /// <summary>
    /// Stack storage: slots below m_usPooSize hold idle bars, and slots at or above it are free.
    /// </summary>
    private HpBarShow[] m_aryPool;
    private ushort m_usPooSize;
    private GameObject go;

    /// <summary>
    /// Bars parked by the last hide call, so the next show call restores exactly these.
    /// </summary>
    private List<HpBarShow> _curShowHpPool = new List<HpBarShow>();

    /// <summary>
    /// Lazily created single instance, shared by every caller.
    /// </summary>
    public static MonsterHpBar Instance()
    {
        if (_script == null)
        {
            _script = new MonsterHpBar();
        }
        return _script;
    }

    public void InitShow(HeroProperty target)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL) //新手副本的怪物血条头像在lua进行处理
        {
            return;
        }

        // The battle panel's current boss gets no bar here; a boss id of 0 excludes no unit.
        int _infobossId = (Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN)).bossId;
        if (_infobossId != 0 && target.heroID == _infobossId)
        {
            return;
        }

        HpBarShow script = absGetHeroHpBar(target);
        if (null == script)
        {
            return;
        }
        script.Init(target);
    }

    //预生成num个Hpbar控件
    public void preInstance(ushort poolSize)
    {
        // The count rises only for bars that were actually created, so a failed load leaves the
        // array longer than the count. For example, poolSize 5 with one failed load gives 4 idle
        // bars in slots 0 to 3, and slot 4 stays free for later returns.
        m_usPooSize = 0;
        m_aryPool = new HpBarShow[poolSize];
        for (ushort i = 0; i < poolSize; ++i)
        {
            HpBarShow hpBar = newHPBar();
            if (null != hpBar)
            {
                hpBar.gameObject.SetActive(false);
                m_aryPool[m_usPooSize++] = hpBar;
            }
        }
    }

    private HpBarShow newHPBar()
    {
        // Returns null when the prefab cannot be produced, and callers treat that as no bar.
        GameObject hpBarObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HPBar, Mgr.UI.Root.gameObject);
        if (null == hpBarObj)
        {
            return null;
        }
        HpBarShow scrip = hpBarObj.AddComponent<HpBarShow>();
        return scrip;
    }

    private HpBarShow absGetHeroHpBar(HeroProperty pro)
    {
        if (null == pro)
        {
            return null;
        }
        // A unit that already holds a bar gets the same one back, so repeated InitShow calls never
        // attach a second bar.
        if (m_allHPbar.ContainsKey(pro))
        {
            return m_allHPbar[pro];
        }
        HpBarShow script = null;

        // Pops the top of the stack: with 3 idle bars, slot 2 is taken and the count drops to 2.
        if (m_usPooSize > 0 && m_aryPool != null)
        {
            script = m_aryPool[m_usPooSize - 1];
            m_usPooSize--;
        }

        if (null == script)
        {
            script = newHPBar();
        }
        if (null != script)
        {
            // The cached AI reference is preferred, and the component lookup is the fallback.
            BaseUnitAI aiPter = pro.m_aiFter;
            if (null == aiPter)
            {
                aiPter = pro.GetComponent<BaseUnitAI>();
            }
            script.transform.parent = aiPter.m_HpRoot.transform;
            if (!script.gameObject.activeSelf)
            {
                script.gameObject.SetActive(true);
            }
        }
        //set layer  nLayer
        if (script.gameObject.layer != nLayer)
        {
            script.gameObject.layer = nLayer;
            // Passing true includes inactive children, so sub-parts that are hidden now are also
            // on the bar's layer once they are shown.
            Transform[] allChildren = script.GetComponentsInChildren<Transform>(true);
            foreach (Transform child in allChildren)
            {
                child.gameObject.layer = nLayer;
            }
        }
        // Dictionary.Add throws on a duplicate key; the ContainsKey check above keeps one bar per
        // unit.
        m_allHPbar.Add(pro, script);
        return script;
    }

    private void detachHeroHpBar(HeroProperty pro)
    {
        if (null == pro)
        {
            return;
        }
        if (m_allHPbar.ContainsKey(pro))
        {
            HpBarShow script = m_allHPbar[pro];
            if (null != script)
            {
                script.detatch();
                script.gameObject.SetActive(false);
                script.transform.parent = Mgr.UI.Root.gameObject.transform;
                // Room is measured against the array length, not the preInstance count. After
                // freeAll the array is null, so every bar detached from then on is destroyed
                // instead of pooled.
                if (m_aryPool == null || m_usPooSize >= m_aryPool.Length)
                {
                    GameObject.DestroyImmediate(script.gameObject);
                }
                else
                {
                    m_aryPool[m_usPooSize] = script;
                    m_usPooSize++;
                }
                m_allHPbar.Remove(pro);
            }
        }
    }

    public void freeAll()
    {
        if (null != m_aryPool)
        {
            // Only the occupied slots below the count hold idle bars; bars handed out are reached
            // through the dictionary below instead.
            for (ushort i = 0; i < m_usPooSize; i++)
            {
                if (null != m_aryPool[i])
                {
                    GameObject.DestroyImmediate(m_aryPool[i].gameObject);
                    m_aryPool[i] = null;
                }
            }
        }
        m_aryPool = null;
        m_usPooSize = 0;
        foreach (var hpBarPair in m_allHPbar)
        {
            if (null != hpBarPair.Value)
            {
                GameObject.DestroyImmediate(hpBarPair.Value.gameObject);
            }
        }
        m_allHPbar.Clear();
    }
    /// <summary>
    /// 元素死亡后删除所有这个元素自身及其子节点挂载的HP血条.
    /// </summary>
    public void DeleteUI(HeroProperty target)
    {
        detachHeroHpBar(target);
    }

    /// <summary>
    /// 显示或隐藏所有HP血条
    /// </summary>
    public void ShowOrHideHP(bool active)
    {
        Vector3 pos = Vector3.zero;
        if (active == false)
        {
            pos = new Vector3(0.0f, 10000.0f, 0.0f);   // w3 的hp是使用的ngui ，为了避免重写的UI的显示隐藏，哪里访问碰撞盒等问题，所以先不动调了。
            foreach (var hpBarPair in m_allHPbar)
            {
                // Only bars not already parked are recorded, so the show branch restores just the
                // ones hidden since the last show.
                if (hpBarPair.Value.m_UIInfo != null && hpBarPair.Value.transform.localPosition != pos)
                {
                    hpBarPair.Value.transform.localPosition = pos;
                    hpBarPair.Value.m_beRefresh = false;
                    _curShowHpPool.Add(hpBarPair.Value);
                }
            }
        }
        else
        {
            // Restoring puts the bar back at the local origin under its HP root and sets its
            // refresh flag again.
            foreach (var hpBarPair in _curShowHpPool)
            {
                if (hpBarPair != null && hpBarPair.transform.localPosition != pos)
                {
                    hpBarPair.m_beRefresh = true;
                    hpBarPair.transform.localPosition = pos;
                }
            }
            _curShowHpPool.Clear();
        }
        return;
    }
}
