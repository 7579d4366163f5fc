/*
 * Binds the login and server-select screen. InitView resolves fixed slash-separated paths from
 * this object's transform into public fields, storing buttons, panels, inputs and anchors as
 * GameObjects and text as UILabel components. The two server lists share one shape: a list object
 * holding a DragBox, a panel and a single server button, with the large list adding
 * m_Button_MyServer. The fields are unset until InitView runs, and every lookup must find its
 * node, or the call chained after it throws.
 */
using UnityEngine;
public class UI_LoginServerUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Button_ChangeServer;
	public UILabel m_Label_ServerName;
	public GameObject m_Button_Guest;
	public UILabel m_Label_Guest;
	public GameObject m_Button_ChangeID;
	public GameObject m_GameObject_ServerList;
	public GameObject m_Panel1;
	public GameObject m_Button_Server;
	public GameObject m_GameObject_ServerBigList;
	public GameObject m_Button_MyServer;
	public GameObject m_Panel2;
	public GameObject m_Button_ServerBig;
	public UILabel m_Label_Version;
	public GameObject m_Button_Notice;
	public GameObject m_Input1;
	public UILabel m_Label1;
	public GameObject m_ModelPos;
	public GameObject m_Button_Cancel;
	public GameObject m_Button_FaceBook;
	public UILabel m_Label_FaceBook;
	public GameObject m_Button_LoginIn;
	public UILabel m_Label_LoginIn;
	public override void InitView()
	{
		// When the root object is missing, the method returns before any lookup and binds nothing.
		if (base.gameObject == null)
		{
			return;
		}
		this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_Button_ChangeServer = base.gameObject.transform.FindChild("m_uipos/m_Button_ChangeServer").gameObject;
		this.m_Label_ServerName = base.gameObject.transform.FindChild("m_uipos/m_Button_ChangeServer/m_Label_ServerName").GetComponent<UILabel>();
		this.m_Button_Guest = base.gameObject.transform.FindChild("m_uipos/m_Button_Guest").gameObject;
		this.m_Label_Guest = base.gameObject.transform.FindChild("m_uipos/m_Button_Guest/m_Label_Guest").GetComponent<UILabel>();
		this.m_Button_ChangeID = base.gameObject.transform.FindChild("m_uipos/m_Button_ChangeID").gameObject;
		this.m_GameObject_ServerList = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ServerList").gameObject;
		// DragBox1, GameObject_ServerTip and their large-list counterparts exist only inside these
		// paths, and the code keeps no field for them.
		this.m_Panel1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ServerList/DragBox1/m_Panel1").gameObject;
		this.m_Button_Server = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ServerList/DragBox1/m_Panel1/GameObject_ServerTip/m_Button_Server").gameObject;
		this.m_GameObject_ServerBigList = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList").gameObject;
		this.m_Button_MyServer = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList/m_Button_MyServer").gameObject;
		this.m_Panel2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList/DragBox2/m_Panel2").gameObject;
		// Only one server button per list is bound here, and it sits beneath the panel field bound
		// just above it.
		this.m_Button_ServerBig = base.gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList/DragBox2/m_Panel2/GameObject_ServerBigTip/m_Button_ServerBig").gameObject;
		// GameVersion is only a path step, and the label under it is the node that gets stored.
		this.m_Label_Version = base.gameObject.transform.FindChild("m_uipos/GameVersion/m_Label_Version").GetComponent<UILabel>();
		this.m_Button_Notice = base.gameObject.transform.FindChild("m_uipos/m_Button_Notice").gameObject;
		// The input node is kept as a GameObject, and its text label is bound separately from the
		// path below it.
		this.m_Input1 = base.gameObject.transform.FindChild("m_uipos/InputBox/m_Input1").gameObject;
		this.m_Label1 = base.gameObject.transform.FindChild("m_uipos/InputBox/m_Input1/m_Label1").GetComponent<UILabel>();
		this.m_ModelPos = base.gameObject.transform.FindChild("m_uipos/m_ModelPos").gameObject;
		this.m_Button_Cancel = base.gameObject.transform.FindChild("m_uipos/m_Button_Cancel").gameObject;
		this.m_Button_FaceBook = base.gameObject.transform.FindChild("m_uipos/m_Button_FaceBook").gameObject;
		this.m_Label_FaceBook = base.gameObject.transform.FindChild("m_uipos/m_Button_FaceBook/m_Label_FaceBook").GetComponent<UILabel>();
		this.m_Button_LoginIn = base.gameObject.transform.FindChild("m_uipos/m_Button_LoginIn").gameObject;
		this.m_Label_LoginIn = base.gameObject.transform.FindChild("m_uipos/m_Button_LoginIn/m_Label_LoginIn").GetComponent<UILabel>();
	}
}
