/*
 * Pools floating combat text objects. preInstance clones the panel's frame object into a
 * fixed-size array of hidden copies. CreatUI pops one and restarts it at a screen position derived
 * from a world point, and Recycle hides a finished copy and pushes it back. The array works as a
 * stack, with m_usPoolSize counting the usable entries at its front. Activating the panel with a
 * TextStruct shows one text once activation completes, and ClearText destroys the pooled objects.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗飘字
/// </summary>
class FightEffectText : UIBasePanel
{
    /// <summary>
    /// 飘字Data
    /// </summary>
    private TextStruct _TextStruct;

    private List<GameObject> m_Text = new List<GameObject>();

    static FightEffectText _script;

    private GameObject _prefab;

    private Camera m_uiCamera;

    private ushort m_usPoolSize = 0;

    private UIFightEffectTextLogic[] m_aryTextPool = null;

    //===================================================================================

    public FightEffectText(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        // Each construction overwrites the static instance, so Instance returns the most recently
        // built panel.
        _script = this;
    }

    //激活UI
    public override void Active(object arg)
    {
        // With a null argument the previous TextStruct is kept and shown again on completion.
        if (arg != null)
        {
            _TextStruct = (TextStruct)arg;
        }

        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        // Runs after the base completion and shows nothing when the pool is empty.
        CreatUI(_TextStruct);
    }

    //检查是否第一次实例化，如果是，保存
    private void Create()
    {
        if (!BeCreate && FrameObj != null)
        {
            _prefab = FrameObj;
        }
    }

    //获取实例化
    public static FightEffectText Instance()
    {
        if (_script == null)
        {
            _script = new FightEffectText(FrameID.FRAME_FIGHTEFFECTTEXT, Enum_PrefabName.UI_FightEffectText, eUIPrioType.Prio_Default);
        }
        return _script;
    }

    /// <summary>
    /// 实例化战斗飘字
    /// </summary>
    /// <param name="arg"></param>
    public void CreatUI(TextStruct arg)
    {
        string _showText = arg.showText;
        bool _bPlayer = arg.bPlayer;
        Vector3 _orgPos = arg.orgPos;

        UIFightEffectTextLogic text = this.absCreateOne();
        if (null == text)
        {
            return;
        }

        // The point is moved half a unit down in world space and projected to screen pixels by the
        // main camera. The UI camera then maps it back into world space, so the text sits just
        // under the target.
        Vector3 pos = Camera.main.WorldToScreenPoint(_orgPos + new Vector3(0, -0.5f, 0));
        if (!this.m_uiCamera)
        {
            this.m_uiCamera = StaticMethod.GetUICamera();
        }

        Vector3 uiPos = this.m_uiCamera.ScreenToWorldPoint(pos);

        text.ReStart(_showText, _bPlayer, uiPos);
                
    }

    //回收
    public void Recycle(UIFightEffectTextLogic text)
    {
        // 有可能自己已经死掉了
        if (null == text || this.m_aryTextPool == null)
        {
            return;
        }
        text.gameObject.SetActive(false);
        // When the stack is already full, the object stays hidden and is not stored.
        if (this.m_usPoolSize >= this.m_aryTextPool.Length)
        {
            return;
        }
        this.m_aryTextPool[this.m_usPoolSize] = text;
        this.m_usPoolSize++;
    }

    //取出可以用使用的
    private UIFightEffectTextLogic absCreateOne()
    {
        if (this.m_usPoolSize <= 0)
        {
            return null;
        }
        // Takes the last stored entry. The slot is not cleared, so the array still references the
        // object while it is in use.
        UIFightEffectTextLogic text = this.m_aryTextPool[this.m_usPoolSize - 1];
        this.m_usPoolSize--;
        return text;
    }

    public void ClearText()
    {
        DeInitView();
        if (this.m_aryTextPool != null)
        {
            // Walks every slot, not only the first m_usPoolSize, so popped objects that still sit
            // in their old slot are destroyed too.
            for (ushort i = 0; i < this.m_aryTextPool.Length; i++)
            {
                if (null == this.m_aryTextPool[i])
                {
                    continue;
                }
                UnityEngine.Object.DestroyImmediate((UnityEngine.Object)this.m_aryTextPool[i].gameObject, true);
            }
            this.m_aryTextPool = null;
            this.m_usPoolSize = 0;
        }
    }

    private UIFightEffectTextLogic newFightEffectText()
    {
        if (null == FrameObj)
            return null;

        // Each copy is parented to the UI root and gets a UIFightEffectTextLogic added if the
        // clone lacks one.
        GameObject textObj = NGUITools.AddChild(Mgr.UI.Root.gameObject, FrameObj);
        if (null == textObj)
        {
            return null;
        }
        UIFightEffectTextLogic ctext = textObj.GetComponent<UIFightEffectTextLogic>();
        if (null == ctext)
        {
            ctext = textObj.AddComponent<UIFightEffectTextLogic>();
        }
        return ctext;
    }

    public struct TextStruct
    {
        public string showText;
        public bool bPlayer;
        public Vector3 orgPos;
    }

    /// <summary>
    /// The panel is activated briefly so FrameObj exists while the copies are cloned. Failed clones
    /// are skipped, so the pool may hold fewer than poolSize entries.
    /// </summary>
    public void preInstance(ushort poolSize)
    {
        if (poolSize < 1)
        {
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, null, true);
        this.m_aryTextPool = new UIFightEffectTextLogic[poolSize];
        this.m_usPoolSize = 0;
        for (ushort i = 0; i < poolSize; i++)
        {
            UIFightEffectTextLogic text = newFightEffectText();
            if (null == text)
            {
                continue;
            }
            // Successful clones are packed at the front, so m_usPoolSize ends equal to the number
            // that worked.
            this.m_aryTextPool[this.m_usPoolSize++] = text;
            text.gameObject.SetActive(false);
        }
        Mgr.UI.DeActive(FrameID.FRAME_FIGHTEFFECTTEXT);
    }

}
