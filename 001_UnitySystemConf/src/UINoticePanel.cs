/*
 * Runs the notice panel. When activation completes it fills the activity and bulletin labels from
 * the shared NoticeData, and it loads the background images through a small state machine that
 * Update steps. Each loading state starts its work once, guarded by a flag, and then polls the
 * shared Downloader each frame while a download is active. A successful download stores the
 * texture and moves to State_SaveImg, where the image is shown. From there, states pass through
 * State_Ok to State_End, where Update does nothing. Closing deactivates the frame, and Destory
 * resets the flags and unloads the image path last used.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr.Resource;

/// <summary>
/// 公告
/// </summary>

class UINoticePanel : UIBasePanel {

	#region 变量
	private UI_NoticeUI m_script = null;
	//数据
	private NoticeData noticeData = null;
	public enum eState{
		State_Unknow = -1,
		State_Init = 0,
		State_LoadAct,
		State_LoadNotice,
		State_SaveImg,
		State_Ok,
		State_End,
	};
	//初始化
	private bool bInit = false;
	//加载活动
	private bool bLoadAct = false;
	//加载公告
	private bool bLoadNotice = false;
	//是否保存
	private bool bSave = false;
	//是否完成
	private bool bStateOk = false;
	//贴图数据
	private Texture texture = null;

	/// <summary>
	/// Records which image the pending load is for, set when LoadImg runs.
	/// </summary>
	private eState loadImgState = eState.State_Unknow;
	//状态
	private eState state = eState.State_Unknow;

	private string m_strImgPath;
	#endregion

	#region 构造
	public UINoticePanel(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower) { bHistory = false; }
    #endregion

	#region Handle
	private string strTypeFold = "";
	private string strFileName = "";
	private bool bDownLoadUpdate = false;
	#endregion

	#region 界面显示

	protected override void InitView()
	{
		base.InitView();

		noticeData = Mgr.Instance.initServer.noticeData;
		m_script = FrameObj.GetComponent<UI_NoticeUI>();
		
		UIEventListener.Get(m_script.m_Button_Close).onClick = OnCloseHandler;
        UIEventListener.Get(m_script.m_tog_Act).onClick = OnBtnMusic;
		UIEventListener.Get(m_script.m_tog_Updata).onClick = OnBtnMusic;
	}
	
	/// <summary>
	/// Callbacks arrive after state may have moved on, so loadImgState, not state, decides which
	/// texture receives the image. Any other value shows nothing.
	/// </summary>
	private void ShowImg(string fileName, Texture texture)
	{
		if(loadImgState == eState.State_LoadAct)
		{
			m_script.m_actTxture.mainTexture = texture;
		}
		else if(loadImgState == eState.State_LoadNotice)
		{
			m_script.m_updateTxture.mainTexture = texture;
		}
	}
	
	protected override void ActiveComplete()
	{
		base.ActiveComplete();

		m_script.m_Label_ActText.text = noticeData.strActContent;
		m_script.m_Label_UpdataText.text = noticeData.strBulletinContent;
	}

	private void OnInit()
	{
		GotoState(eState.State_Ok);
	}

	private void OnBtnMusic(GameObject go)
	{
		
	}

	private void LoadImg(string typeFole, string url, string fileName)
	{
		loadImgState = state;
		strTypeFold = typeFole;
		strFileName = fileName;
		string m_strBgPath;
		// A file already in persistent storage is loaded from there. Otherwise it is downloaded
		// into the persistent path.
		bool bLoad = ResPathMgr.CheckLocalPersistentFile(strTypeFold, strFileName);
		if(bLoad)
		{
			m_strBgPath = ResPathMgr.GetRemotePersistentPath(typeFole, fileName);
			UFResource.ReqTexture(m_strBgPath, LoadLocalImgCompelte);
		}else
		{
			bDownLoadUpdate = true;
			Downloader down = Mgr.Instance.initServer.m_downLoader;
			string strPath = ResPathMgr.m_LocalPersistentPath;
			// The active background keeps its whole url list; the bulletin image has the one url passed.
			down.StartDownload(loadImgState == eState.State_LoadAct ? noticeData.actBgUrlList : new List<string>() { url }, strPath, fileName, "img/", eDownloadType.Type_Texture, LoadRemoteImgCompelte, LoadRemoteImgFail);
			// This is the first poll. While bDownLoadUpdate is set, Update keeps calling
			// UpdateDownload each frame.
			down.UpdateDownload();
			m_strBgPath = strPath;
		}
		// This is the path Destory unloads.
		m_strImgPath = m_strBgPath;
	}

	private void LoadLocalImgCompelte(Texture texture)
	{
		ShowImg(strFileName, texture);
		SaveImgComplte(null);
	}

	private void LoadRemoteImgCompelte(object obj)
	{
		texture = obj as Texture;
		// Setting bSave lets the State_SaveImg case call OnSaveImg on the next Update, so the
		// image is shown from Update rather than inside the download callback.
		bSave = true;
		GotoState(eState.State_SaveImg);
	}

	private void LoadRemoteImgFail(object data)
	{
		// On failure, nothing is shown and the panel moves straight to State_Ok.
		GotoState(eState.State_Ok);
	}

	private void OnSaveImg()
	{
		ShowImg(strFileName, texture);
		SaveImgComplte(null);
	}

	private void SaveImgComplte(object data)
	{
		if(!bLoadNotice)
		{
			GotoState(eState.State_Ok);
		}else
		{
			GotoState(eState.State_Ok);
		}
	}

	private void OnSateOk()
	{
	}

	private void OnCloseHandler(GameObject go)
	{
		Mgr.UI.DeActive(FrameID.FRAME_NOTICE);
		Destory();
	}

	public override void Destory()
	{
		base.Destory();
		bInit = false;
		bLoadAct = false;
		bLoadNotice = false;
		bSave = false;
		state = eState.State_Unknow;
		UFResource.UnLoadAsset(UFResUseType.UFRUTYPE_NORMAL,UFResourceObjectType.UFROT_Texture,m_strImgPath);
	}

	public override void Update()
	{
		base.Update();

		switch(state)
		{
		case eState.State_Init:
			{
				if(!bInit)
				{
					bInit = true;
					OnInit();
				}
			}
			break;

		case eState.State_LoadAct:
			{
				if(!bLoadAct)
				{
					bLoadAct = true;
					// Element 0 must exist. ParseData adds at least one url whenever the active
					// section is present.
					LoadImg("img/", noticeData.actBgUrlList[0], noticeData.strActBgName);
				}
				else if(bDownLoadUpdate)
				{
					Mgr.Instance.initServer.m_downLoader.UpdateDownload();
				}
			}
			break;
		case eState.State_LoadNotice:
			{
				if(!bLoadNotice)
				{
					bLoadNotice = true;
					LoadImg("img/", noticeData.strBulletinBgUrl, noticeData.strBulletBgName);	
				}
				else if(bDownLoadUpdate)
				{
					Mgr.Instance.initServer.m_downLoader.UpdateDownload();
				}
			}
			break;
		case eState.State_SaveImg:
			{
				if(bSave)
				{
					OnSaveImg();
				}
			}
			break;
		case eState.State_Ok:
			{
				if(!bStateOk)
				{
					OnSateOk();
				}
				// State_Ok moves on to State_End in the same frame, and State_End has no case, so
				// the machine stops.
				GotoState(eState.State_End);
			}
			break;
		}
	}

	private void GotoState(eState value)
	{
		state = value;
	}

	#endregion
}
