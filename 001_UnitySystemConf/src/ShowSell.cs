/*
 * Shows a sell dialog for one bag item. Active stores the item ID from its argument, and
 * ActiveComplete binds the view through Creat and fills it through Show. The buttons change the
 * quantity m_i, and Sell sends that quantity to the server. The quantity limit lives only in the
 * m_Label_sellmynum text ("/N") and the unit price only in m_Label_SellPrice, so the quantity
 * methods re-parse those labels on each call. Close destroys the view and resets m_i to 1 for the
 * next item.
 */
using UnityEngine;

/// <summary>
/// 出售物品。
/// </summary>
class ShowSell : UIBasePanel
{	
	/// <summary>
	/// 静态类。
	/// </summary>
	public static ShowSell showsell;
	
	/// <summary>
	/// 物品信息。
	/// </summary>
	private UI_ItemSellInfoUI m_UI_ItemSellInfoUI;
	
	/// <summary>
	/// 物品信息。
	/// </summary>
	public GameObject UI_ItemSellInfo;

	/// <summary>
	/// 物品ID。
	/// </summary>
	public int m_id;

	/// <summary>
	/// 物品出售数量。
	/// </summary>
	public int m_i=1;
	
	public ShowSell (FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id,resName,impower)
	{
		// The constructor stores the instance in the static field, so Instance returns the latest
		// panel; the press-and-hold scripts reach it that way.
		showsell = this;
	}

	public override void Active(object arg)
	{	
		// The argument must be a boxed int; any other type throws InvalidCastException on
		// unboxing.
		m_id=(int)arg;
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		// Creat has to run before Show, because Show writes through m_UI_ItemSellInfoUI.
		Creat ();
		base.ActiveComplete ();
		Show(m_id);
	}
	
	public override void DeInitView()
	{
		base.DeInitView();
	}
		
	/// <summary>
	/// Instance this instance 单例。
	/// </summary>
	public static ShowSell Instance(){

		if (showsell == null) {
				
			showsell = new ShowSell(FrameID.FRFRAME_SHOPSELL, Enum_PrefabName.UI_ItemSellInfo, eUIPrioType.Prio_Default);
		}
		return showsell;
	}
	
	/// <summary>
	/// Creat this instance 加载prefab。
	/// </summary>
	public void Creat(){
		// This uses Unity's object truth check; after Close destroys the view the check is false,
		// so the next Creat binds the new FrameObj.
		if (UI_ItemSellInfo) {
			return;
		}
		UI_ItemSellInfo = FrameObj;
		m_UI_ItemSellInfoUI = UI_ItemSellInfo.GetComponent<UI_ItemSellInfoUI>();
	}

	/// <summary>
	/// Show the specified itemid 显示出售面板。
	/// </summary>
	public void Show(int itemid)
	{
		CData_Item_Element itemEle = CData_Item.GetInstance().GetValue_ByItemID(itemid);
		// For an unknown item ID the method logs a warning and returns, leaving the labels as they
		// were.
		if (itemEle.GetError()) {
			ILog.Warn("ShowSell.cs function Show itemid"+itemid+"is Error!!!");
			return;
		}
		m_UI_ItemSellInfoUI.m_Label_ItemName.text =itemEle.m_ItemName;
		// The "%d" in the localized template is replaced with the owned count.
		m_UI_ItemSellInfoUI.m_Label_HaveNum.text = DataHelper.GetValue_ByIndex_AttributeName("ItemInfoLBNums").m_Name.Replace("%d", UnitySystemConf.SystemData.m_BagData[itemid].ToString());
		m_UI_ItemSellInfoUI.m_Label_SellPrice.text = itemEle.m_SellGold.ToString();
		m_UI_ItemSellInfoUI.m_Label_sellnum.text = "1";

		// The sell limit is capped at 9999: owning 12000 shows "/9999", owning 40 shows "/40".
		if (UnitySystemConf.SystemData.m_BagData[itemid] <= 9999) {
			m_UI_ItemSellInfoUI.m_Label_sellmynum.text = "/" + UnitySystemConf.SystemData.m_BagData [itemid].ToString ();
				} else {
			m_UI_ItemSellInfoUI.m_Label_sellmynum.text = "/9999";
				}

		// The total starts at one unit price, matching the sell count "1".
		m_UI_ItemSellInfoUI.m_Label_sellnummax.text = itemEle.m_SellGold.ToString ();
		if(Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemEle.m_atlas))
		{
			m_UI_ItemSellInfoUI.m_ItemIcon.atlas =Mgr.UI.CommAtlas.m_IconAtlas[itemEle.m_atlas];
		}
		m_UI_ItemSellInfoUI.m_ItemIcon.spriteName =itemEle.m_Icon;
		m_UI_ItemSellInfoUI.m_quality.spriteName = "iconquality_"+itemEle.m_Quality;
		m_UI_ItemSellInfoUI.m_quality.gameObject.SetActive (true);
		//绑定事件

		UIEventListener.Get (m_UI_ItemSellInfoUI.m_Button_add.gameObject).onClick = SellNumUp;
		UIEventListener.Get (m_UI_ItemSellInfoUI.m_Button_reduce.gameObject).onClick = SellNumDown;
		UIEventListener.Get (m_UI_ItemSellInfoUI.m_Button_max.gameObject).onClick = SellNumMax;
		UIEventListener.Get (m_UI_ItemSellInfoUI.m_Button_confirm.gameObject).onClick = Sell;
		UIEventListener.Get (m_UI_ItemSellInfoUI.m_Button_close).onClick = ClickClose;
		// These scripts repeat SellNumUp and SellNumDown every 0.05 s after a 1 s hold, calling
		// them through Instance().
		m_UI_ItemSellInfoUI.m_Button_add.gameObject.AddComponent<OnPressSellnumUp>();
		m_UI_ItemSellInfoUI.m_Button_reduce.gameObject.AddComponent<OnPressSellnumDown>();
	}

	/// <summary>
	/// Sell the specified go 出售物品。
	/// </summary>
	public void Sell(GameObject go)
	{
		C2SMsgSellItem _item = new C2SMsgSellItem();
		_item.m_uiItemID = (uint)m_id;
		// The quantity is cast to ushort; the 9999 cap fits.
		_item.m_usItemNum = (ushort)m_i;
		object[] _objs = new object[]{_item};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_SELL_ITEM,_objs);
	}

	/// <summary>
	/// Sells the num up 增加出售物品数量(增加按钮调用)。
	/// </summary>
	public void SellNumUp(GameObject go)
	{
		int jiazhi = int.Parse (m_UI_ItemSellInfoUI.m_Label_SellPrice.text);
		// The limit is parsed from "/N" by removing the slash. For example, with price 15 and m_i
		// at 2, the count becomes 3 and the total 45.
		if (m_i < int.Parse(m_UI_ItemSellInfoUI.m_Label_sellmynum.text.Replace("/", ""))) {
			m_i++;
			m_UI_ItemSellInfoUI.m_Label_sellnum.text = m_i.ToString();
			m_UI_ItemSellInfoUI.m_Label_sellnummax.text = (jiazhi * m_i).ToString ();
				}
	}

	/// <summary>
	/// Sells the num down 减少出售物品数量(减少按钮调用)。
	/// </summary>
	public void SellNumDown(GameObject go)
	{
		int jiazhi = int.Parse (m_UI_ItemSellInfoUI.m_Label_SellPrice.text);
		// Decrementing stops at 0; each step recomputes the total as price times count.
		if (m_i > 0) {
			m_i--;
			m_UI_ItemSellInfoUI.m_Label_sellnum.text = m_i.ToString();
			m_UI_ItemSellInfoUI.m_Label_sellnummax.text = (jiazhi * m_i).ToString ();
				}
	}

	/// <summary>
	/// Sells the num max 出售物品最大数量(最大出售按钮调用)。
	/// </summary>
	public void SellNumMax(GameObject go)
	{
				int jiazhi = int.Parse (m_UI_ItemSellInfoUI.m_Label_SellPrice.GetComponent<UILabel> ().text);
				// The count is set to the limit parsed from the "/N" label, and the total is
				// recomputed from it.
				m_UI_ItemSellInfoUI.m_Label_sellnum.GetComponent<UILabel> ().text = m_UI_ItemSellInfoUI.m_Label_sellmynum.GetComponent<UILabel> ().text.Replace ("/", "");
				m_i = int.Parse (m_UI_ItemSellInfoUI.m_Label_sellmynum.GetComponent<UILabel> ().text.Replace ("/", ""));
				m_UI_ItemSellInfoUI.m_Label_sellnummax.GetComponent<UILabel>().text = (jiazhi * m_i).ToString();
	}

	/// <summary>
	/// Clicks the close 关闭面板。
	/// </summary>
	public void ClickClose(GameObject go)
	{
		Close();
	}

	/// <summary>
	/// Close this instance 关闭面板。
	/// </summary>
	public void Close(){
				DeActive ();
				// After the view is destroyed, m_i goes back to 1 so that it matches the "1" that
				// Show writes next time.
				if (UI_ItemSellInfo)
						Object.Destroy (UI_ItemSellInfo);
				m_i = 1;
		}
	
	void Update () {
		
	}

}
