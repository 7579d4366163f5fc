/*
 * Shows a skill-learned popup and spawns floating text labels. UILearnSkill takes a skill table
 * element through Active, binds its child widgets once, fills in the icon, name and description
 * when activation completes, and closes itself after about three seconds counted in Update. The
 * static methods of UINumber take prefabs from UIPrefabPool, attach a UINumber component and set
 * label text; the attached component destroys its object when the TweenPosition finishes. The
 * fight skill-name banner instead reuses one shared object, which preInstanceFightNumber must
 * build before CreatUINumberForFight shows anything.
 */
using UnityEngine;

class UILearnSkill : UIBasePanel
{
    /// <summary>
    /// Skill data from Active; ShowView reads the icon, name and tip text from it, so it must be
    /// set before activation completes.
    /// </summary>
    CData_Skill_Element temp_info;
    float _curTime;
    public UILearnSkill(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Prompt) 
        : base(id, resName, impower)
    { }

    public  override void Active(object arg)
    {
        // Stored before base.Active so that ShowView, reached through ActiveComplete, already has
        // data; any arg that is not a CData_Skill_Element throws InvalidCastException here.
        temp_info = (CData_Skill_Element)arg;
        base.Active(arg);
    }

    /// <summary>
    /// Order matters: Create binds the widgets before ShowView writes to them.
    /// </summary>
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();    
        ShowView();
    }

   
       
    public override void DeActive()
    {
        base.DeActive();
    }

    void Create()
    {
        if (!BeCreate)
        {
            Initialization();
        }
    }

    public void ShowView()
    {
        // Resetting here restarts the three-second countdown each time the panel is shown again.
        _curTime = 0;
        m_skillIcon.spriteName = temp_info.m_SkillIcon;
        m_skillName.text = temp_info.m_SkillName;
        // Table text stores line breaks as the literal two characters /n, and these become real
        // newlines for the label.
        m_skillDes.text = temp_info.m_SkillTipText.Replace("/n", "\n");
    }    
   
    public override void Update()
    {
        base.Update();
        _curTime += Time.deltaTime;
        // At 60 fps deltaTime is about 1/60, so roughly 180 frames pass before the panel
        // deactivates.
        if (_curTime >= 3)
        {
            DeActive();
        }
       
    }

    void ClosedView()
    {
        DeActive();
    }

    public Transform m_pos;
    public UISprite m_skillIcon;
    public UILabel m_skillName;
    public UILabel m_skillDes;

    void Initialization()
    {
        // All three widgets sit under the UI_Pos child; if a name is missing, FindChild returns
        // null and the next call throws.
        m_pos = FrameObj.transform.FindChild("UI_Pos");

        m_skillIcon = m_pos.FindChild("Sprite_SkillIcon").GetComponent<UISprite>();
        m_skillName = m_pos.FindChild("Label_SkillName").GetComponent<UILabel>();
        m_skillDes = m_pos.FindChild("Label_SkilInfo").GetComponent<UILabel>();
    }
}
/// <summary>
/// 飘字类
/// </summary>
public class UINumber : MonoBehaviour
{

    /// <summary>
    /// Single shared skill-name banner, built by preInstanceFightNumber and reused by every
    /// CreatUINumberForFight call.
    /// </summary>
    private static GameObject s_objShowSkillName = null;
    private static UI_ShowSkillNameUI s_scptSkillNameUI = null;
    /// <summary>
    /// All UITweeners under the banner, replayed from the start each time a skill name is shown at
    /// a non-Normal level.
    /// </summary>
    private static UITweener[] s_arySkillNTween = null;

    /// <summary>
    /// Puts a pooled text prefab under pos and can shift its tweens; a delay of 0.5 on a tween
    /// already delayed 0.2 gives 0.7, so numbers can be staggered.
    /// </summary>
    public static void CreatUINumber(Transform pos, string showString, float delay = 0.0f)
    {
        GameObject numberObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowText) as GameObject;
        // Start on this component links the TweenPosition finish to DestroyGo, so the label
        // removes itself after its motion.
        numberObj.AddComponent<UINumber>();
        SetPos(numberObj,pos);
        numberObj.SetActive(true);
        SetShowString(numberObj,showString);

        if (delay != 0.0f)
        {
            UITweener []tweener = numberObj.GetComponents<UITweener>();
            foreach (UITweener tween in tweener)
            {
                tween.delay += delay;
            }
        }
    }
    /// <summary>
    /// Critical-hit text with a top-to-bottom gradient; the text and colours apply only when the
    /// root carries a UILabel.
    /// </summary>
    public static void CreatUINumberCrit(Transform pos, string showString,Color colorTop,Color colorBottom)
    {
        GameObject critObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowCrit2) as GameObject;
        critObj.AddComponent<UINumber>();
        SetPos(critObj, pos);
        critObj.SetActive(true);
        UILabel label = critObj.GetComponent<UILabel>();

        if (label != null)
        {
            label.text = showString;
            label.gradientTop = colorTop;
            label.gradientBottom = colorBottom;
        }
    }

    public static void CreatUINumberCritEx(Transform pos, string showString)
    {
        // The parent goes to the pool call instead of SetPos, so local position and scale are not
        // reset here.
        GameObject critObj=UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowCrit2, pos.gameObject) as GameObject;
        critObj.SetActive(true);
        critObj.AddComponent<UINumber>();
        UILabel label = critObj.GetComponent<UILabel>();

        if (label != null)
        {
            label.text = showString;
        }
    }

    /// <summary>
    /// showString is split on ';' and needs at least three parts, of which only part 0 (label text)
    /// and part 1 (item id) are read; "Potion;1001;x" shows Potion with the icon of item 1001.
    /// </summary>
    public static void CreatUINumberEx(Transform pos, string showString)
    {
        GameObject critObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.GetItemSimple, pos.gameObject) as GameObject;
        critObj.SetActive(true);
        string[] contents = showString.Split(';');
        if(contents.Length >= 3)
        {
            UILabel label = critObj.transform.FindChild("uipos").FindChild("Label_Item").GetComponent<UILabel>();
            if(label != null)
            {
                label.text = contents[0];
            }
            Transform IconPos = critObj.transform.FindChild("uipos").FindChild("GameObject_iconpos");
            if(IconPos != null)
            {
                GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon) as GameObject;
                icon.transform.parent = IconPos;
                icon.transform.localScale = Vector3.one;
                icon.transform.localPosition = Vector3.zero;
                icon.SetActive(true);
                // int.Parse throws FormatException when part 1 is not an integer.
                int id = int.Parse(contents[1]);
                UIEquipPro ep = icon.AddComponent<UIEquipPro>();
                ep.SetItemPro(id);


                //圣物箱的添加宝石爽烂动效在这加
                if (id == 50)
                {
                    Mgr.UI.Active(FrameID.UI_GetGemEffPos, null, true, eUIPrioType.Prio_Default);
                }
            }
        }
    }

    /// <summary>
    /// Shows showString on the shared banner for fTime seconds; it returns at once while the banner
    /// has not been built.
    /// </summary>
    public static void CreatUINumberForFight(string showString, float fTime)
    {
        GameObject critObj = s_objShowSkillName;
        if (null == critObj)
        {
            return;
        }

        // True when the custom performance level equals Normal; this path shows the low-quality
        // title and skips the tweens.
        bool bLowQ = PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Normal;

        if (null != s_scptSkillNameUI)
        {
            s_scptSkillNameUI.m_Label_ShowSkillName.text = showString;
            s_scptSkillNameUI.m_Label_ShowSkillName2.text = showString;
            s_scptSkillNameUI.m_Label_ShowSkillName_LQ.text = showString;
            if (s_scptSkillNameUI.m_TitleLowQuality.activeSelf != bLowQ)
            {
                s_scptSkillNameUI.m_TitleLowQuality.SetActive(bLowQ);
            }       
        }

        if (!bLowQ && null != s_arySkillNTween)
        {
            int nTags = s_arySkillNTween.Length;
            for (int i = 0; i < nTags; ++i )
            {
                if (null == s_arySkillNTween[i])
                {
                    continue;
                }
                // ResetToBeginning before PlayForward restarts each tween from its first frame,
                // even while an earlier showing is still playing.
                s_arySkillNTween[i].ResetToBeginning();
                s_arySkillNTween[i].PlayForward();
            }
        }
        
        if (!critObj.activeSelf)
        {
            critObj.SetActive(true);
        }

        // fTime becomes whole milliseconds: 1.5 s gives 1500, and anything under 1 ms truncates to
        // 0.
        CDelayDeactive delayScpt = StaticMethod.AbsoluteGetComponent<CDelayDeactive>(critObj);
        if (null != delayScpt)
        {
            delayScpt.reset((int)(fTime * 1000));
        }
    }

    /// <summary>
    /// Builds the banner once under the UI root. At the Normal level it disables its tweens and
    /// hides both animated titles, and the banner starts hidden.
    /// </summary>
    public static void preInstanceFightNumber()
    {
        if (null == s_objShowSkillName)
        {
            s_objShowSkillName = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShowSkillName, Mgr.UI.Root.gameObject) as GameObject;
            s_objShowSkillName.AddComponent<CDelayDeactive>();
        }

        if (null != s_objShowSkillName)
        {
            s_scptSkillNameUI = s_objShowSkillName.GetComponent<UI_ShowSkillNameUI>();

            bool bLowQ = PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Normal;
            s_arySkillNTween = s_scptSkillNameUI.GetComponentsInChildren<UITweener>();
            if (bLowQ)
            {
                int nTags = s_arySkillNTween.Length;
                for (int i = 0; i < nTags; ++i )
                {
                    if (s_arySkillNTween[i].enabled)
                    {
                        s_arySkillNTween[i].enabled = false;
                    }
                }

                s_scptSkillNameUI.m_Title1.SetActive(false);
                s_scptSkillNameUI.m_Title2.SetActive(false);
            }
            s_objShowSkillName.SetActive(false);
        }
    }

    public static void destroyFightNumber()
    {
        if (null != s_objShowSkillName)
        {
            GameObject.Destroy(s_objShowSkillName);
        }
        // With the array cleared, CreatUINumberForFight skips the tween replay until
        // preInstanceFightNumber runs again.
        s_arySkillNTween = null;
    }

    static void SetPos(GameObject go,Transform pos)
    {
        go.transform.parent = pos;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    static void SetShowString(GameObject go,string showString)
    {
        // Requires a UILabel on the root object, or setting text throws NullReferenceException.
        go.GetComponent<UILabel>().text = showString;
    }

    public static void CreatFailureText(Transform pos, string showString)
    {
        GameObject numberObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowTextFailure, pos.gameObject) as GameObject;
        numberObj.AddComponent<UINumber>();
        SetShowString(numberObj, showString);
    }

    public void DestroyGo()
    {
        GameObject.Destroy(this.gameObject);
    }

    void Start()
    {
        // Each UINumber object needs a TweenPosition; its finish callback destroys the whole
        // GameObject, found by method name.
        this.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate(this, "DestroyGo"));
    }
}
