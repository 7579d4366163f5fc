/*
 * Shows a treasure chip's attribute bonus text at a given world position and hides it after three
 * seconds. Active stores a TreasureTipData, and InitView caches the UI component. RefreshView
 * positions the panel, fills the text through TreasureData and restarts the timer that Update
 * advances.
 */
using UnityEngine;

class TreasureTip : UIBasePanel
{
    /// <summary>
    /// 宝物提示信息
    /// </summary>
    private TreasureTipData m_treasureTipData;
    /// <summary>
    /// UI显示时长
    /// </summary>
    private float m_showTm;
    /// <summary>
    /// 当前UI显示时长
    /// </summary>
    private float m_curShowTm;

    /// <summary>
    /// 宝物提示UI窗口
    /// </summary>
    private UI_TreasureTipUI m_uiTreasureTip;

    public TreasureTip(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    {
        m_showTm = 3.0f;
    }
    public override void Active(object arg)
    {
        m_treasureTipData = (TreasureTipData)arg;
        base.Active(arg);
    }
	
	protected override void InitView()
	{
		base.InitView();
        m_uiTreasureTip = FrameObj.GetComponent<UI_TreasureTipUI>();
	}
    /// <summary>
    /// 刷新视图
    /// </summary>
    public override void RefreshView()
    {
        // Returns early until InitView has cached the UI component.
        if (m_uiTreasureTip == null)
        {
            return;
        }
        base.RefreshView();

        // The world position is converted into GUIRoot's local space so the panel can be placed
        // with localPosition.
        Vector3 vec = GUIRoot.Instance.gameObject.transform.InverseTransformPoint(m_treasureTipData.DstPos);
        FrameObj.transform.localPosition = vec;

        m_uiTreasureTip.m_Label_TreasureAddDec.text = GetTreasurePromote();
        m_curShowTm = 0.0f;
    }
    /// <summary>
    /// 获取宝物属性提示
    /// </summary>
    /// <returns></returns>
    public string GetTreasurePromote()
    {
        string treasureProMoteStr = string.Empty;
        treasureProMoteStr = TreasureData.GetInstance().GetPromoteByTreasureIDAndChip(m_treasureTipData.TreaureID,m_treasureTipData.Chip);
        return treasureProMoteStr;
    }

    public override void DeActive()
    {
        base.DeActive();
    }
    public override void Update()
    {
        base.Update();
        // The timer starts at 0 and is reset to 0 on refresh. Once it exceeds m_showTm, the frame
        // object is hidden without deactivating the panel.
        if (m_curShowTm >= 0.0f)
        {
            m_curShowTm += Time.deltaTime;
            if (m_curShowTm > m_showTm)
            {
                FrameObj.SetActive(false);
            }
        }
    }
}
