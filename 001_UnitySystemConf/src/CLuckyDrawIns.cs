using UnityEngine;

/// <summary>
/// The explanation of the lucky draw (UI_LuckyDrawIns): opened with the id of a Readme table row,
/// whose title and text it shows.
/// </summary>
public class CLuckyDrawIns : UIBasePanel
{
	private UI_LuckyDrawInsUI m_UIInfo;
	private int m_ReadmeID;

	public CLuckyDrawIns(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	public override void Active(object arg)
	{
		m_ReadmeID = (int)arg;
		base.Active(arg);
	}

	protected override void InitView()
	{
		base.InitView();
		m_UIInfo = frameObj.GetComponent<UI_LuckyDrawInsUI>();
		UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClose;
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		// The item template of the grid is not a reward of its own.
		m_UIInfo.m_ItemIcon.gameObject.SetActive(false);
		CData_Readme_Element element = CData_Readme.GetInstance().GetValue_ByID(m_ReadmeID);
		if (!element.GetError())
		{
			m_UIInfo.m_Label_bg1.text = element.m_ReadmeTitle.Replace("@", "\n");
			m_UIInfo.m_Label_ReplaceSign1.text = element.m_ReadmeContent.Replace("@", "\n");
		}
	}

	private void OnBtnClose(GameObject go)
	{
		DeActive();
	}
}
