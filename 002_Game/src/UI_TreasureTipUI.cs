/// <summary>
/// InitView returns early when the GameObject is null; otherwise it finds the m_uipos child and its
/// m_Label_TreasureAddDec label by path.
/// </summary>
public class UI_TreasureTipUI : UIScriptInfo
{
	public override void InitView()
	{
		if (base.gameObject == null)
		{
			return;
		}
		this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_Label_TreasureAddDec = base.gameObject.transform.FindChild("m_uipos/m_Label_TreasureAddDec").GetComponent<UILabel>();
	}

	public UnityEngine.GameObject m_uipos;

	public UILabel m_Label_TreasureAddDec;
}
