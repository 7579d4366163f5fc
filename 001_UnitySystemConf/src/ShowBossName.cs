/*
 * Shows a boss's name banner at a scheduled time and removes it when its exit tween ends.
 * ShowBossNameMgr holds BossName records. On each Update it compares the given time with each
 * record's ShowTm, builds a ShowBossName for every record that is due, and resets that record so
 * it fires once. ShowBossName loads the banner prefab and fills in the name from the monster
 * table. It delays the group-1 tween by the duration and hooks Close to that tween's finish. Then
 * it requests up to two effects, which are attached under the banner's effect anchors when their
 * loads complete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;


//  表现层显示BossName类
public class ShowBossName
{
    private UI_ShowBossNameUI m_uiShowBossName = null;
    GameObject m_goShowBossName = null;
    int m_monID = 0;
    public GameObject m_effectobj;
    public GameObject m_effectobj2;
    /// <summary>
    /// Becomes the delay of the group-1 tween, so it sets how long the banner stays before that
    /// tween runs and Close is called.
    /// </summary>
    private float  m_durTm;   // 退场计时
    String m_sEff1 = null;
    String m_sEff2 = null;

    //  构造函数
    public ShowBossName(float durTm, int monID, String eff1, String eff2)
    {
        m_durTm = durTm;
        m_monID = monID;
        m_sEff1 = eff1;
        m_sEff2 = eff2;
        // Constructing the object shows the banner at once; there is no separate start call.
        Create(m_monID);
    }

    //  创建显示BossName函数
    public void Create(int monID)
    {
        //加载UI层
        m_goShowBossName = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShowBossName, GUIRoot.Instance.gameObject);
       
        // The rest runs only when the prefab was obtained; otherwise m_uiShowBossName stays null
        // and CreateEffect returns early.
        if (m_goShowBossName)
        {

            m_uiShowBossName = m_goShowBossName.GetComponent<UI_ShowBossNameUI>();

            //  怪物数据表
            CData_Monster_Element ele = CData_Monster.GetInstance().GetValue_ByID(monID);
            // An unknown monster ID stops here, after the prefab was fetched but before it is
            // reparented, activated or given effects.
            if (ele.GetError()) return;

            //  UI赋值
            m_uiShowBossName.m_Label_BossName.text = ele.m_Name;
            m_uiShowBossName.m_Label_BossNameShadow.text = ele.m_Name;
      
            TweenPosition[] arrTP;
            arrTP = m_uiShowBossName.m_uipos.GetComponents<TweenPosition>();
            for (int i = 0; i < arrTP.Length; ++i)
            {
                UITweener item = arrTP[i];
                // Only the first tween in group 1 gets the delay and the Close callback; the other
                // tweens keep their own timing.
                if (item.tweenGroup == 1)
                {
                    item.delay = m_durTm;
                    EventDelegate.Add(item.onFinished, Close);
                    break;
                }
            }

            // Every tween restarts from its start state, so the banner animates from the beginning
            // each time it is created.
            for (int i = 0; i < arrTP.Length; ++i)
            {
                UITweener item = arrTP[i];
                item.ResetToBeginning();
                item.PlayForward();
            }
            //  放进游戏界面
            m_goShowBossName.transform.parent = Mgr.UI.Root.transform;
            m_goShowBossName.transform.localScale = new Vector3(1f, 1f, 1f);
            m_goShowBossName.SetActive(true);
            CreateEffect();
        }
    }

    /// <summary>
    /// Load callback for the first effect. A null asset is ignored, and a missing anchor skips
    /// creation, leaving m_effectobj null.
    /// </summary>
    private void PlayEffStart(UnityEngine.Object obj)
    {
        if (obj == null) return;

        GameObject pos = m_uiShowBossName.m_UI_effect_pos1;
        if (null != pos)
        {
            m_effectobj = GameObject.Instantiate(obj, pos.transform.position, Quaternion.identity) as GameObject;
            // Render queue 4000 is applied to the new effect before it is parented under the
            // anchor and its scale is reset to 1.
            ChangeRenderQueue.SetTargetRenderQueue(m_effectobj, 4000);
            m_effectobj.transform.parent = pos.transform;
            m_effectobj.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Same steps as PlayEffStart, but for the second anchor and m_effectobj2.
    /// </summary>
    private void PlayEffStart2(UnityEngine.Object obj)
    {
        if (obj == null) return;

        GameObject pos = m_uiShowBossName.m_UI_effect_pos2;
        if (null != pos)
        {
            m_effectobj2 = GameObject.Instantiate(obj, pos.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetTargetRenderQueue(m_effectobj2, 4000);
            m_effectobj2.transform.parent = pos.transform;
            m_effectobj2.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    //  创建特效
    public void CreateEffect()
    {
        // The loads finish through callbacks, so effects appear after this returns. A null effect
        // name skips that load.
        if (!m_uiShowBossName)
            return;

        if (m_sEff1 != null)
            Game.ResourceManager.Instance.AddTaskLoad(m_sEff1, PlayEffStart);

        if (m_sEff2 != null)
            Game.ResourceManager.Instance.AddTaskLoad(m_sEff2, PlayEffStart2);
    }

    //   退场
    public void Close()
    {
        // Each null check lets Close run when an effect never arrived or the prefab was missing.
        // The effects are destroyed first, then the banner.
        if (null != m_effectobj)
            GameObject.Destroy(m_effectobj);
        if (null != m_effectobj2)
            GameObject.Destroy(m_effectobj2);
        if (null != m_goShowBossName)
            GameObject.Destroy(m_goShowBossName);
    }
}

// BossName 数据类，存储 表现层 显示Boss名字 需要数据
public class BossName
{
    private float  m_fShowTm;     // 开始时间
    private float  m_fdurTm;	 // 退场计时
    private int m_iMonsterID;   // Boss名字读把怪物名字	
    private String m_sEff1 = null;
    private String m_sEff2 = null;


    public float  ShowTm
    {
        get { return m_fShowTm; }
        set { m_fShowTm = value; }
    }
    public float  DurTm
    {
        get { return m_fdurTm; }
        set { m_fdurTm = value; }
    }
    public int MonsterID
    {
        get { return m_iMonsterID; }
        set { m_iMonsterID = value; }
    }
    public String Eff1
    {
        get { return m_sEff1; }
        set { m_sEff1 = value; }
    }
    public String Eff2
    {
        get { return m_sEff2; }
        set { m_sEff2 = value; }
    }

    //  构造函数
    public BossName(float  showTm, float  durTm, int monID, String eff1, String eff2)
    {
        m_fShowTm = showTm;
        m_fdurTm = durTm;
        m_iMonsterID = monID;
        m_sEff1 = eff1;
        m_sEff2 = eff2;
    }

    //  置空函数
    public void Reset()
    {
        // A ShowTm of -1 marks the record as consumed. IsAlreadyReset tests only this value, so a
        // record built with showTm -1 also counts as used.
        m_fShowTm = -1f;
        m_fdurTm = 0;
        m_iMonsterID = 0;
        m_sEff1 = null;
        m_sEff2 = null;
    }

    //  判断是否已经已经置空
    public bool IsAlreadyReset()
    {
        return m_fShowTm == -1f ? true : false;
    }
}


//  显示Boss名字管理器
public class ShowBossNameMgr
{
    //  初始代码
    List<BossName> m_lBossName = new List<BossName>();
    List<ShowBossName> m_lShowBossName = new List<ShowBossName>();

    //  添加Boss名字
    // Boss数据
    public void AddBossName(BossName bn)
    {
        // Duplicates are checked by reference: the same BossName object is added once, but two
        // objects with equal values both go in.
        if(!m_lBossName.Contains(bn))
        {
            m_lBossName.Add(bn);
        }
    }

    //  清空清空
    public void RemoveAll()
    {
        // Only the lists are cleared; banners already on screen are not closed here and still end
        // through their tween callback.
        m_lBossName.Clear();
        m_lShowBossName.Clear();
    }

    // Update
    public void Update(float time)
    {
        foreach (BossName bn in m_lBossName)
        {
            // The time must be strictly greater than ShowTm. With ShowTm 5, a call at 5 does
            // nothing and a call at 5.1 shows the banner. Because Reset sets ShowTm to -1, the
            // IsAlreadyReset check is what stops a shown record from firing again.
            if (time > bn.ShowTm && !bn.IsAlreadyReset())
            {
                //  构造
                ShowBossName sbn = new ShowBossName(bn.DurTm, bn.MonsterID, bn.Eff1, bn.Eff2);
                //  添加ShowBossName进入显示阵列m_lShowBossName
                if(!m_lShowBossName.Contains(sbn))
                {
                    m_lShowBossName.Add(sbn);
                }

                // The record stays in m_lBossName and is skipped on later calls instead of being
                // removed, so the list is not changed during the foreach.
                bn.Reset();
            }
        }
    }
}
