/*
 * Shows a sell-confirmation popup for a batch of items. Active receives a dictionary of item ID to
 * count, and ActiveComplete caches the view through Creat before Show builds one icon per item,
 * lays the icons out in a five-column grid and totals their sell gold. The confirm button sends
 * the item IDs to the server with C2SMsgSellSomeItem. Closing the popup destroys the icons. One
 * instance is kept in the static m_ShopSell, set by the constructor or created lazily by
 * Instance().
 */
using System.Collections.Generic;
using UnityEngine;

internal class ShopSell : UIBasePanel
{
	public static ShopSell m_ShopSell;

	public UI_ShopSellsUI m_ShopSellsInfo;

	public GameObject m_ShopSells;

	/// <summary>
	/// Icon objects keyed by display index 0..n-1, which lets the layout loop index them directly.
	/// </summary>
	private Dictionary<int, GameObject> ItemObjdic = new Dictionary<int, GameObject>();

	/// <summary>
	/// Item ID to count, taken from the Active argument. Show and Sell both read it.
	/// </summary>
	private Dictionary<int, int> mItemdic = new Dictionary<int, int>();
	
	public ShopSell(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		ShopSell.m_ShopSell = this;
	}

	public override void Active(object arg)
	{
		// The argument must be a Dictionary<int, int>; any other type throws InvalidCastException.
		this.mItemdic = (Dictionary<int, int>)arg;
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		// Creat runs first because Show reads m_ShopSellsInfo.
		this.Creat();
		base.ActiveComplete();
		this.Show(this.mItemdic);
	}

	public override void DeInitView()
	{
		base.DeInitView();
	}

	public static ShopSell Instance()
	{
		if (ShopSell.m_ShopSell == null)
		{
			ShopSell.m_ShopSell = new ShopSell(FrameID.FRFRAME_SHOPSELL, Enum_PrefabName.UI_ShopSells, eUIPrioType.Prio_Default);
		}
		return ShopSell.m_ShopSell;
	}

	public void Creat()
	{
		// A Unity object converts to false when it is null or destroyed, so the view is looked up
		// only once.
		if (this.m_ShopSells)
		{
			return;
		}
		this.m_ShopSells = base.FrameObj;
		this.m_ShopSellsInfo = this.m_ShopSells.GetComponent<UI_ShopSellsUI>();
	}

	public void Show(Dictionary<int, int> Itemsdic)
	{
		// Icons from the previous Show are destroyed so repeated opens do not stack them.
		using (Dictionary<int, GameObject>.ValueCollection.Enumerator enumerator = this.ItemObjdic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject current = enumerator.Current;
				UnityEngine.Object.Destroy(current);
			}
		}
		this.ItemObjdic.Clear();
		int sellGoldTotal = 0;
		int iconIndex = 0;
		using (Dictionary<int, int>.KeyCollection.Enumerator enumerator2 = Itemsdic.Keys.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				int current2 = enumerator2.Current;
				GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.m_ShopSellsInfo.m_ItemIcon_List.gameObject);
				itemIcon.SetActive(true);
				itemIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				UIEquipPro equipPro = itemIcon.AddComponent<UIEquipPro>();
				// Removing UIButton turns the icon into a display that only shows a tip on press.
				UnityEngine.Object.Destroy(itemIcon.GetComponent<UIButton>());
				equipPro.SetItemPro(current2);
				equipPro.ShowNum(Itemsdic[current2], true);
				CData_Item_Element itemCfg = CData_Item.GetInstance().GetValue_ByItemID(current2);
				if (!itemCfg.GetError())
				{
					equipPro.itemName.text = itemCfg.m_ItemName;
					equipPro.itemName.gameObject.SetActive(true);
				}
				// Adds count × the item's configured sell gold. For example, 3 items at 10 gold
				// and 2 at 25 give 80.
				sellGoldTotal += Itemsdic[current2] * CData_Item.GetInstance().GetValue_ByItemID(current2).m_SellGold;
				this.ItemObjdic.Add(iconIndex, itemIcon);
				UIEventListener.Get(itemIcon).onPress = new UIEventListener.BoolDelegate(this.IconPress);
				iconIndex++;
			}
		}
		for (int i = 0; i < this.ItemObjdic.Count; i++)
		{
			// Five columns 100 apart starting at (17, −16), with each row 70 lower. Index 6 lands
			// at (117, −86).
			this.ItemObjdic[i].transform.localPosition = new Vector3(17 + 100 * (i % 5), -16 - i / 5 * 70, 0f);
		}
		this.m_ShopSellsInfo.m_Labell_SellGolds.text = sellGoldTotal.ToString();
		// The button's default click sound is turned off; Close plays the back sound instead.
		UIEventListener.Get(this.m_ShopSellsInfo.m_Button_BuyClose).bPlayBtnMusic = false;
		UIEventListener.Get(this.m_ShopSellsInfo.m_Button_BuyClose).onClick = new UIEventListener.VoidDelegate(this.Close);
		UIEventListener.Get(this.m_ShopSellsInfo.m_Button_SellConfirm).onClick = new UIEventListener.VoidDelegate(this.Sell);
	}

	public void Close(GameObject go)
	{
		// Passing null closes the popup without the back sound.
		if (go != null)
		{
			MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
		}
		this.DeActive();
	}

	public override void DeActive()
	{
		using (Dictionary<int, GameObject>.ValueCollection.Enumerator enumerator = this.ItemObjdic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject current = enumerator.Current;
				UnityEngine.Object.Destroy(current);
			}
		}
		this.ItemObjdic.Clear();
		base.DeActive();
	}

	private void Sell(GameObject go)
	{
		C2SMsgSellSomeItem cS = new C2SMsgSellSomeItem();
		int itemIndex = 0;
		using (Dictionary<int, int>.KeyCollection.Enumerator enumerator = this.mItemdic.Keys.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				// Only item IDs are sent, in the dictionary's key enumeration order, not the
				// counts.
				cS.m_uiItems[itemIndex] = (uint)current;
				itemIndex++;
			}
		}
		AppInvoker.CallServer((int)MessageKind.ID_C2S_SELL_SOME_ITEM, new object[]
		{
			cS
		});
	}

	public void IconPress(GameObject go, bool bIsPress)
	{
		if (bIsPress)
		{
			// Shows the item tip while the icon is pressed and closes it on release.
			ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}
}
