/*
 * Binds the download-activity panel's widgets to public fields by looking up fixed child paths
 * under the panel's root, so the dialog class can read them once InitView has run. InitArray and
 * InitCloneObj run last; InitArray only calls InitArray2, and both of the others have empty
 * bodies.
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

    public override void InitView()
	{
		// With no root object every field keeps its existing value and the helper calls are
		// skipped too.
		if (gameObject == null)
		{
			return;
		}
		// Each path is relative to the root and must exist, because the lookup result is
		// dereferenced at once; the two labels sit under m_GameObject_Download.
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
