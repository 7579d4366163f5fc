/*
 * Holds references to the child widgets of a download-and-reward panel. InitView finds them by
 * path under m_uipos, then runs the two init hooks, which have empty bodies. If gameObject is
 * null, InitView returns at once and leaves every field unset.
 */
using UnityEngine;
public class UI_BusActDownloadUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Button_Get;
	public GameObject m_GetItem_Pos;
	public UISprite m_Sprite_Got;
	public GameObject m_Button_StartDownload;
	public GameObject m_GameObject_Download;
	public UILabel m_Label_Downloading;
	public UILabel m_Label_DownloadDone;
	public UI_BusActDownloadUI()
	{
	}
	public override void InitView()
	{
		if (null == gameObject)
		{
			return;
		}
		// Each path is relative to this object, and both labels are nested under
		// m_GameObject_Download. If the prefab's hierarchy differs, FindChild returns null and the
		// following member access throws.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_Get = gameObject.transform.FindChild("m_uipos/m_Button_Get").gameObject;
		m_GetItem_Pos = gameObject.transform.FindChild("m_uipos/m_GetItem_Pos").gameObject;
		m_Sprite_Got = gameObject.transform.FindChild("m_uipos/m_Sprite_Got").GetComponent<UISprite>();
		m_Button_StartDownload = gameObject.transform.FindChild("m_uipos/m_Button_StartDownload").gameObject;
		m_GameObject_Download = gameObject.transform.FindChild("m_uipos/m_GameObject_Download").gameObject;
		m_Label_Downloading = gameObject.transform.FindChild("m_uipos/m_GameObject_Download/m_Label_Downloading").GetComponent<UILabel>();
		m_Label_DownloadDone = gameObject.transform.FindChild("m_uipos/m_GameObject_Download/m_Label_DownloadDone").GetComponent<UILabel>();
		InitArray();
		InitCloneObj();
	}
	private void InitArray()
	{
		InitArray2();
	}
	private void InitArray2()
	{
	}
	private void InitCloneObj()
	{
	}
}
