/*
 * Keeps UI navigation history so the back action can restore earlier frames. Showing a window
 * hides the previous window, drops its own older records and appends one record; a panel shown
 * under the current window is stored per window and also appended. ShowList orders frames by how
 * recently Show was called. ShowLastLinkPanel removes the top record and returns the next one,
 * starting a scene load first when that record belongs to another scene; bHoldOnPanel then lets
 * HoldOnLastPanel return it once. UILinkMgr is reached through the lazily created Instance.
 */
using UnityEngine;
using System.Collections.Generic;

// 处理界面之间的link list
//记载UI 界面的类
internal class UILinkMgr
{
	/// <summary>
	/// Back stack with the newest record at the end; records are the same objects held in winDict
	/// and panelDicts, so removal from here goes by reference.
	/// </summary>
	public 	List<UIHistoryData>	LinkList = new List<UIHistoryData>(); 			  // 历史记载，用于点击back，找到上次数据
	
	//窗口
	public FrameID winFrameId; //当前窗口ID
	/// <summary>
	/// One record per window id, reused whenever that window is shown again.
	/// </summary>
	private Dictionary<FrameID, UIHistoryData> winDict= new Dictionary<FrameID, UIHistoryData>(); //永远保留界面恢复记录
	
	//panel界面
	private Dictionary<FrameID, Dictionary<FrameID, UIHistoryData>> panelDicts= new Dictionary<FrameID, Dictionary<FrameID, UIHistoryData>>();//只处理隐藏上个界面的记录


	/// <summary>
	/// Frame ids ordered by how recently Show was called, newest last.
	/// </summary>
	private List<FrameID> ShowList = new List<FrameID>();
	public UIHistoryData GetHistoryDataById(FrameID id=FrameID.UNKNOWN)
	{
		int nIndex=LinkList.Count-1;
		if(nIndex<0)
		{
			return null;
		}
		
		if(id==FrameID.UNKNOWN)
		{
			return LinkList[nIndex];
		}
		
		// Searches from the top down, so the newest record with that key is returned; null when
		// none match.
		for(int i = nIndex; i >= 0; --i)
		{
			if(LinkList[i].key == id)
			{
				return LinkList[i];
			}
		}
		return null;
	}
	
	
	public FrameID LastFrameId
	{
		get
		{
			int nIndex = LinkList.Count - 1;

			if(nIndex < 0)
				return FrameID.UNKNOWN;
			
			UIHistoryData data = LinkList[nIndex];
			if(null == data)
				return FrameID.UNKNOWN;
			
			return data.key;
		}
	}
	
	/// <summary>
	/// Hands back the top record only once after ShowLastPanel started a scene load; the flag is
	/// cleared on the first call.
	/// </summary>
	public UIHistoryData HoldOnLastPanel()
	{
		if(!bHoldOnPanel)
			return null;
		
		bHoldOnPanel = false;
		int nIndex = LinkList.Count - 1;
		if(nIndex < 0)
		{
			return null;
		}
		UIHistoryData data = LinkList[nIndex];
		return data;
	}
	
	public UIHistoryData ShowLastLinkPanel(string strTargetSceneName="")
	{
		if((UISceneLoading.Instance.m_SceneType==SceneType.battle))
		{
			return null;
		}
		
		int nIndex = LinkList.Count - 1;
		//so get the highest
		if(nIndex < 0)
		{
			if(UISceneLoading.Instance.m_SceneName != strTargetSceneName && strTargetSceneName!="")
			{
				UISceneLoading.Instance.StartLoadScene(strTargetSceneName);	
			}
			return null;
		}

		UIHistoryData data = LinkList[nIndex];
		
		//we should delect the data
		if(null!=data)
		{
			// For a window this also removes all its panel records, so more than one entry can
			// leave LinkList.
			RemoveHistory(data.key,data.impower);
		}
		// nIndex was taken before the removal, so 0 means the popped record was the only one and
		// there is nothing to go back to.
		if(nIndex == 0)
		{
			if(UISceneLoading.Instance.m_SceneName != strTargetSceneName && strTargetSceneName!="")
			{
				UISceneLoading.Instance.StartLoadScene(strTargetSceneName);	
			}
			this.winFrameId = FrameID.UNKNOWN;  // no use anymore
			return null;
		}
		// Example: with LinkList [WinA, PanelB] the panel record is removed and ShowLastPanel
		// returns WinA's record.
		return ShowLastPanel(strTargetSceneName);
	}

	
	// 界面呈现
	public UIHistoryData ShowLastPanel(string strTargetSceneName="")
	{		
		if(UISceneLoading.Instance.m_SceneType==SceneType.battle)
			return null;
		
		this.bHoldOnPanel = false;
		int nIndex=LinkList.Count-1;
		//so get the highest
		if(nIndex < 0)
		{
			if(strTargetSceneName!="" && UISceneLoading.Instance.m_SceneName != strTargetSceneName)
			{
				UISceneLoading.Instance.StartLoadScene(strTargetSceneName);	
			}
			return null;
		}
		
		UIHistoryData data = LinkList[nIndex];
		
		// A record made in another scene starts loading that scene and is returned later through
		// HoldOnLastPanel instead of now.
		if(UISceneLoading.Instance.m_SceneName != data.strScene)
		{
			this.bHoldOnPanel = true;
			UISceneLoading.Instance.StartLoadScene(data.strScene);
		}
		
		if(this.bHoldOnPanel)
			return null;
				
		return data;
	}
	
	public void ReStartHistory(FrameID id = FrameID.UNKNOWN)
	{
		// The record is taken before Clear empties every list, then Show rebuilds it as the only
		// history.
		UIHistoryData data = GetHistoryDataById(id);
		Clear();
		if(data==null)
		{
			return;
		}
		Show(data.key, data.data, data.impower);
	}
	//处理连接事件的函数
	public void Clear()
	{
		this.winFrameId = FrameID.UNKNOWN;
		LinkList.Clear();
		ShowList.Clear();
		winDict.Clear();
		panelDicts.Clear();
	}
	
	public void RemoveHistory(FrameID id, eUIPrioType impower=eUIPrioType.Prio_Default)
	{
		// A window removes its own record plus every panel record stored under it from LinkList
		// and ShowList.
		if(impower==eUIPrioType.Prio_Window)
		{
			ShowList.Remove(id);
			
			//删除历史的事情
			//1 删除自身记录
			if(winDict.ContainsKey(id))
			{
				if(null!=winDict[id])
				{
					LinkList.Remove(winDict[id]);
				}
				winDict[id]=null;
				winDict.Remove(id);
			}
			
			//2 删除窗口panel记录
			if(panelDicts.ContainsKey(id))
			{
				Dictionary<FrameID, UIHistoryData> panelDict=panelDicts[id];
				// A null panel dictionary ends the call early, but the window's own record was
				// already removed above.
				if(null==panelDict)
				{
					return;
				}
				foreach(KeyValuePair<FrameID,UIHistoryData> kPair in panelDict)
				{					
					FrameID tmpId=kPair.Key;
					if(panelDict[tmpId]!=null)
					{
						LinkList.Remove(panelDict[tmpId]);
					}
					ShowList.Remove(tmpId);
				}
				panelDicts[id]=null;
				panelDicts.Remove(id);
			}
		}
		else if(panelDicts.ContainsKey(this.winFrameId))
		{
			Dictionary<FrameID, UIHistoryData> panelDict= panelDicts[this.winFrameId];
			if(null==panelDict)
			{
				return;
			}
			// Keys are copied so entries can be removed while looping.
			List<FrameID> keysList = new List<FrameID>(panelDict.Keys);
			for(int i=keysList.Count-1;i>=0;i--)
			{
				if(id==keysList[i])
				{
					if(panelDict[id]!=null)
					{
						LinkList.Remove(panelDict[id]);
					}
					panelDict[id] = null;
					panelDict.Remove(id);
				}
			}
			ShowList.Remove(id);
		}
	}
	
	private void RemoveLinkFrameId(FrameID id)
	{
		int nIndex=LinkList.Count-1;
		//so get the highest
		if(nIndex < 0)
			return;
		// Walks backwards so removals do not shift indices still to be visited; each match is
		// removed by reference.
		for(int i = nIndex; i >= 0; --i)
		{
			if(LinkList[i] != null)
			{
				if(LinkList[i].key == id)
				{
					LinkList.Remove(LinkList[i]);
				}
			}
		}
	}
	/// <summary>
	/// Only ShowList and the current window id change; LinkList history stays so back can still
	/// restore this frame.
	/// </summary>
	public void Hide(FrameID id, eUIPrioType impower=eUIPrioType.Prio_Default)
	{
		if(impower==eUIPrioType.Prio_Window)
		{
			if(id == this.winFrameId)
			{
				this.winFrameId = FrameID.UNKNOWN;
			}
		}
		ShowList.Remove(id);
	}
	/// <summary>
	/// Shows the specified id.采用link链表
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="arg">Argument.</param>
	public void Show(FrameID id, object arg, eUIPrioType impower=eUIPrioType.Prio_Default)
	{
		// Recency is updated before any early return, so the refresh cases below still move the id
		// to the end of ShowList.
		AddShowList(id);
		
		// Showing the current window again only stores the new argument in its record; no record
		// is added.
		if(impower==eUIPrioType.Prio_Window && id==winFrameId)
		{
			UIHistoryData HistoryData=GetHistoryDataById(id);
			if(HistoryData!=null)
			{
				HistoryData.data = arg;
			}
				
			return;
		}
		else if(winFrameId!=FrameID.UNKNOWN && impower==eUIPrioType.Prio_Panel && id==LastFrameId)//代表上一个界面已经打开panel 不能再添加记录，而且记录刷新变量
		{
			UIHistoryData HistoryData=GetHistoryDataById(id);
			if(HistoryData!=null)
			{
				HistoryData.data = arg;
			}
			return;
		}
		
		//特殊处理 主界面的时候 不下次恢复任意满屏界面  包括战斗主页面
		if(FrameID.UNKNOWN==winFrameId)
		{
			if(impower==eUIPrioType.Prio_Panel || impower==eUIPrioType.Prio_Window)
			{
				// With no current window, showing a window or panel first deactivates active
				// full-screen frames.
				DeactiveFullSceenPanel();
			}
		}
		
		switch(impower)
		{
		case eUIPrioType.Prio_Default://普通界面
			//同层活过渡层 不做记录
			break;
		case eUIPrioType.Prio_MainUI://主界面需要做结束时候回到主界面的记录
			break;
		case eUIPrioType.Prio_Window://窗口
			
			// Default and MainUI frames get no history record; a new window hides the previous
			// window before taking its place.
			if(winFrameId!=FrameID.UNKNOWN && winFrameId != id)
			{
				Mgr.UI.HideLastView(winFrameId);
			}
			
			//1 清除自身节点的历史数据纪录
			RemoveLinkFrameId(id);
			//2 添加自己节点
			UIHistoryData data = AddWindow(id, arg, impower);
			if(data!=null)
			{
				LinkList.Add(data);
			}
			break;
		case eUIPrioType.Prio_Panel://窗口下层板
		{
			// AddPanel returns null when no window is current, so such a panel is not recorded.
			UIHistoryData data1 = AddPanel(id, arg, impower);
			if(data1!=null)
			{
				LinkList.Add(data1);
			}
		}
			break;
		}
	}
	
	
	public void AddShowList(FrameID id)
	{
		if(ShowList.IndexOf(id)!=-1)
		{
			ShowList.Remove(id);		
		}
		//最前面的记录最新
		ShowList.Add(id);
	}
	
	public List<FrameID> CurPanelDict
	{
		// Returns the live list, not a copy.
		get {return ShowList;}
	}
	
	
	public void DeactiveFullSceenPanel()
	{
		// The loop runs over a copy, so it does not depend on ShowList staying unchanged while
		// DeActive runs.
		List<FrameID> copyShowList=new List<FrameID>();
		foreach(FrameID obj in ShowList)
		{
			copyShowList.Add(obj);		
		}
		
		foreach(FrameID fid in copyShowList)
		{
			BaseFrame script=Mgr.UI.GetFrame(fid) as BaseFrame;
			if(null!=script)
			{
				if(null!=script && script.Actived==true && script.bFullScreenUI==true)
				{
					script.DeActive();
				}
			}
		}
	}
	
	public bool HasActiveFullSceenPanel()
	{
		foreach(FrameID fid in ShowList)
		{
			BaseFrame script=Mgr.UI.GetFrame(fid) as BaseFrame;
			if(null!=script)
			{
				if(null!=script && script.Actived==true && script.bFullScreenUI==true)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns null when the window has no panel records.
	/// </summary>
	public Dictionary<FrameID, UIHistoryData> GetPanelHistoryDict(FrameID key)
	{
		Dictionary<FrameID, UIHistoryData> panelDict;
		panelDicts.TryGetValue(key,out panelDict);
		return panelDict;
	}

	/// <summary>
	/// Adds the window.
	/// </summary>
	/// <returns>The window.</returns>
	/// <param name="key">Key.</param>
	/// <param name="arg">Argument.</param>
	UIHistoryData AddWindow(FrameID key, object arg, eUIPrioType impower=eUIPrioType.Prio_Default)
	{
		this.winFrameId = key;// 设置窗口
		UIHistoryData data;
		winDict.TryGetValue(key,out data);
		if(data==null)
		{
			data = new UIHistoryData();
			winDict[key] = data;
		}else{
			Dictionary<FrameID, UIHistoryData> panelDict;
			panelDicts.TryGetValue(key,out panelDict);
			if(panelDict!=null)
			{
				panelDict.Clear();
				panelDict=null;
				panelDicts[key]=null;
				panelDicts.Remove(key);
			}
		}
		data.UpdateData(key, arg, impower, this.winFrameId);
		return data;
	}
	
	/// <summary>
	/// 添加下层面板.
	/// </summary>
	/// <returns>The window.</returns>
	/// <param name="key">Key.</param>
	/// <param name="arg">Argument.</param>
	UIHistoryData AddPanel(FrameID key, object arg, eUIPrioType impower=eUIPrioType.Prio_Default)
	{
		if(this.winFrameId == FrameID.UNKNOWN)
		{
			return null;
		}
		Dictionary<FrameID, UIHistoryData> panelDict;
		panelDicts.TryGetValue(this.winFrameId, out panelDict);
		if(panelDict==null)
		{
			panelDict = new Dictionary<FrameID, UIHistoryData>();
			panelDicts[this.winFrameId] = panelDict;
		}
		UIHistoryData data=null;
		panelDict.TryGetValue(key,out data);
		if(data==null)
		{
			data = new UIHistoryData();
			panelDict.Add(key,data);
		}
		data.UpdateData(key, arg, impower, this.winFrameId);
		return data;
	}
	
	/// <summary>
	///设置历史节点 数据
	/// </summary>
	public void setHistoryDataData(FrameID key, object arg)
	{
		UIHistoryData data=null;
		winDict.TryGetValue(key,out data);
		if(data==null)
		{
			return;
		}
		data.data = arg;
	}
	
	private bool bHoldOnPanel = false;
	static private UILinkMgr _install;

	static public UILinkMgr Instance
	{
		get
		{
			if( _install == null )
				_install = new UILinkMgr();
			return _install;
		}
	}
}

/// <summary>
/// UI界面元素，包含窗口历史记录节点和widget历史记录节点
/// </summary>
internal class UIHistoryData
{
	public FrameID 	winFrameId = FrameID.UNKNOWN; // 当前窗口节点
	public FrameID 	key; //当前节点	
	public object 	data;//节点数据
	
	public eUIPrioType impower;
	//记录界面所在地图场景
	public string strScene;
	
	
	//UI界面数据创建和更新
	public void UpdateData(FrameID _key, object _data, eUIPrioType _impower, FrameID _winFrameId)
	{
		key=_key;
		this.winFrameId=_winFrameId;
		this.data=_data;
		this.impower = _impower;
		//记住当前界面场景
		strScene=UISceneLoading.Instance.m_SceneName;
	}
	
}
