/*
 * Shows what an opened chest dropped. Activation hides the close button and queues the chest model
 * load if no model exists yet. It then starts a coroutine that waits 1.5 s, reveals the box icon,
 * plays a sound and flies in one icon per dropped item, and shows the close button 1.5 s later.
 * Closing plays the merged item-count effect and destroys the icons, and it tells the hunting
 * panel when that panel has a chest pending.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

class ChestInfoFrame : UIBasePanel
{
	private UI_BaoXiangGetInfoUI	Script;					// 脚本
	private OpenDropItemWrap 		dropItem;
	public 	GameObject				m_model;					//宝箱模型

	public 	bool 					bViewShow;
	/// <summary>
	/// Icons created by ShowDropAwardWrapUI; DeActive destroys each one and empties the list.
	/// </summary>
	List<GameObject> itemList = new List<GameObject>();

	public ChestInfoFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}

	protected override void InitView()
	{
		Script = frameObj.GetComponent<UI_BaoXiangGetInfoUI>();
	}

	protected override void ActiveComplete()
	{
		Create();
		base.ActiveComplete();
		// Hidden so the panel cannot be closed until the coroutine turns the button back on after
		// its second wait.
		Script.m_Button_Close.SetActive(false);

		Show();
	}

	public  void Create()
	{
	}
    public override void DeActive()
    {
        if (Script)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                GameObject.Destroy(itemList[i]);
            }
            itemList.Clear();
        }
        base.DeActive();
    }

	public void SetItemData( OpenDropItemWrap dropItem )
	{
		this.dropItem = dropItem;
	}

	private void Show()
	{
		// 比较耗时
		if(m_model == null)
		{
			// Loaded only when no model exists, so a model built on an earlier opening is reused;
			// CreatModel runs when the load finishes.
			Game.ResourceManager.Instance.AddTaskLoad("map_baoxiang_02_open", CreatModel);
		}
		Mgr.Instance.StartCoroutine( OpenDropAwardWrap() );

        UIEventListener.Get(Script.m_Button_Close).onClick = OnClose;
	}

    private void OnClose(GameObject go)
    {  
		playDropItemNumEffect(dropItem);
        DeActive();
		bViewShow = false;
        SpringHunting ActiveFrame = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
        if (ActiveFrame.GetChestFlag && ActiveFrame.GetMonMgr != null)
        {
           ActiveFrame.OnChestGet();
        }
    }

	public void playDropItemNumEffect( OpenDropItemWrap dropItem )
	{
		// Merges duplicate item IDs by summing their counts, e.g. entries (7, 2) and (7, 3) become
		// {7: 5}; a null drop or one with no items plays nothing.
		Dictionary<int , int> itemDic = new Dictionary<int, int>();

		if(dropItem != null)
		{
			for( int i = 0 ; i < dropItem.m_vecItem.Length ; i++ )
			{
				if(!itemDic.ContainsKey((int)(dropItem.m_vecItem[i].uiID)))
				{
					itemDic.Add( (int)(dropItem.m_vecItem[i].uiID) , (int)(dropItem.m_vecItem[i].uiNum) );
				}else
				{
					itemDic[ (int)(dropItem.m_vecItem[i].uiID) ] += (int)(dropItem.m_vecItem[i].uiNum);
				}
			}
		}


		if(itemDic.Count > 0)
		{
			GameAllEx.Instance.playItemNumEffect( itemDic ,false);
		}
	}

	//显示盒子掉落的物品
	private void ShowDropAwardWrapUI()
	{
		bViewShow = true;
		// Reads the drop stored by SetItemData, which must have been called before the coroutine
		// gets here.
		DropAwardWrap[] nodesList = dropItem.m_vecItem;
		//每一个物品的预设
		float spacingX = 134.0f;
		//每一行的其实位置的X值
		float StartPointX = -201.0f;
		//每一行的起始位置的y值
		float StartPointY = 0.0f;
		//判断如果超过五个物品，则换行处理
		float Nexty = -175.0f;
		for( int i = 0 ; i < nodesList.Length;i++ )
		{
			GameObject goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,Script.m_ItemGroup) as GameObject;
			goItem.transform.localPosition = new Vector3(3000,3000,0);

			UIEquipPro m_itemProper = goItem.AddComponent<UIEquipPro>();
			m_itemProper.ShowAwardItem((int)nodesList[i].uiID,(int)nodesList[i].uiNum);
			//传入位置
			TweenPosition childNodeTweenPos = goItem.AddComponent<TweenPosition>();
			childNodeTweenPos.from = new Vector3(0.0f,-150.0f,0.0f);
			// Items are spaced 134 units apart from x = -201, five per row; each further row drops
			// y by 175 and x restarts, e.g. i = 5 lands at (-201, -175).
			childNodeTweenPos.to = new Vector3(StartPointX+spacingX*(i%5),StartPointY + Nexty * (i/5),0.0f);
			childNodeTweenPos.duration = 0.2f;
			// Staggers arrivals 0.4 s apart, e.g. the sixth item (i = 5) starts after 2 s; the
			// close button still appears 1.5 s after layout begins, whatever the item count.
			childNodeTweenPos.delay = 0.4f*i;

			//传入缩放
			TweenScale childNodeTweensScale = goItem.AddComponent<TweenScale>();
			childNodeTweensScale.from = Vector3.zero;
			childNodeTweensScale.to = Vector3.one;
			childNodeTweensScale.duration = 0.2f;
			childNodeTweensScale.delay = 0.4f*i;

			itemList.Add(goItem);

			UIEventListener.Get(goItem).onPress = IconPress;
		}

	}

	public void IconPress(GameObject go,bool bIsPress)
	{
		if(bIsPress)
			ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID,DescTipType.Item,go.transform,false);
		else
			ShowTip.Instance.Close();	
	}
	//生成盒子掉落物品的动画程序
	public IEnumerator OpenDropAwardWrap()
	{
		float fTime = 1.5f;
        float closetime = 1.5f;

		yield return new WaitForSeconds(fTime);
	    if(Script.m_BoxIcon != null)
	    {
	        Script.m_BoxIcon.SetActive(true);
	    }
		MusicPlayer.StartPlayMusic("openbox",false,1);				//开宝箱声音
		ShowDropAwardWrapUI();



        yield return new WaitForSeconds(closetime);
        Script.m_Button_Close.SetActive(true);
	}

	private void CreatModel( UnityEngine.Object modelRes )
	{
		Transform posTrans = Script.m_BoxPos.transform;
		// Returns without a model if the anchor or the loaded resource is missing, leaving m_model
		// null so the next Show queues the load again.
		if( posTrans == null )return;
		if(null == modelRes)return ;
		
		m_model = GameObject.Instantiate(modelRes, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		m_model.transform.parent = posTrans;
		m_model.transform.localScale = new Vector3(196.0f,196.0f,196.0f);
		m_model.transform.localRotation = Quaternion.Euler(15.0f,-130.0f,20.0f);
		m_model.transform.localPosition = Vector3.zero;
		
		// posTrans is reused to find the model's named child, whose object is passed to
		// EffUtil.FilterNode when the child exists.
		posTrans = m_model.transform.FindChild( "map_baoxiang_02" );
		if( posTrans != null)
		{
			EffUtil.FilterNode( posTrans.gameObject );
		}
	}
	

}
