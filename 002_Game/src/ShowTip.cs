/*
 * Shows one shared tooltip for an item or a monster, filled from data tables and placed on screen
 * near a source transform. Callers reach it through Instance and call Start, which stores the id,
 * type, parent and panel flag and then runs LoadPrefabCallback. That method creates the tip object
 * once from the prefab pool, reparents it, resets its local position, caches the GlobTip script
 * and the two child panels, and calls Show. Show fills the panel for the type, sizes the
 * background from the text height and shifts the tip so it stays on screen. Show reads fields that
 * only LoadPrefabCallback sets, so Start must run before Show is used directly.
 */
using System;
using UnityEngine;

public class ShowTip {
	public static ShowTip showtip;
	GameObject UI_ItemMonSampleTip;
	GlobTip Script;
	GameObject Itemtip;
	GameObject Monstertip;
	int m_ID;
	DescTipType m_Type;
	Transform m_Transform;
	bool m_bHasPanel;
	/// <summary>
	/// Creates the shared instance on first access; later accesses return the same object.
	/// </summary>
	public static ShowTip Instance
	{
		get
		{
			if (showtip == null)
			{
				showtip = new ShowTip();
			}
			return showtip;
		}
	}
	
	/// <summary>
	/// Tran is both the parent, unless bIsHasPanel is true, and the source used for the head offset
	/// in Show.
	/// </summary>
	public void Start(int id, DescTipType type, Transform tran, bool bIsHasPanel = false)
	{
		m_ID = id;
		m_Type = type;
		m_Transform = tran;
		m_bHasPanel = bIsHasPanel;
		LoadPrefabCallback();
	}


	void LoadPrefabCallback()
	{
		// The tip object is built once and reused by every later Start, so the scale below is
		// applied only on creation.
		if (null == UI_ItemMonSampleTip)
		{
			UI_ItemMonSampleTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemMonSampleTip, null);
			UI_ItemMonSampleTip.transform.localScale = new Vector3(0.003f,0.003f,0);
		}
		// With a panel the tip goes under the UI root instead of under the source transform.
		if(!m_bHasPanel)
		{
			UI_ItemMonSampleTip.transform.parent = m_Transform;
		}
		else
		{
			UI_ItemMonSampleTip.transform.parent = Mgr.UI.Root.transform;
		}
		// Show adds its offsets with +=, so this reset must come first or the offsets from earlier
		// tips would pile up.
		UI_ItemMonSampleTip.transform.localPosition = new Vector3(0,0,-600);
			
		Script = UI_ItemMonSampleTip.GetComponent<GlobTip>();
		Itemtip = UI_ItemMonSampleTip.transform.FindChild("Itemtip").gameObject;
		Monstertip = UI_ItemMonSampleTip.transform.FindChild("monstertip").gameObject;

		Show(m_ID, m_Type, m_Transform);
	}

	void OnPress(bool IsPress)
	{

		if (IsPress)
		{
			Show(242, DescTipType.Item, new GameObject().transform);
		}
		else
		{
			Close();
		}
	}
	/// <summary>
	/// 显示描述框，根据显示类型，tran为父物体，居中显示在父物体下方
	/// </summary>
	/// <param name="id"></param>
	/// <param name="Type"></param>
	/// <param name="Tran"></param>
	public void Show(int id, DescTipType Type,Transform Tran)
	{
		UISprite UITipBG = Script.Spr_TipBG;//描述框的背景，为了计算位置
		
		// Cleared so a previous equipment attribute list does not stay on the label.
		Script.Lab_ItemPro.text = null;
		UI_ItemMonSampleTip.SetActive(true);
		switch (Type)
		{
			#region 物品类型
			case DescTipType.Item:
				UISprite Uiitemhead = null;
				// A null Tran leaves the head sprite null, which makes the vertical head offset
				// below zero.
				if (Tran)
				{
					Uiitemhead = Tran.GetComponent<UISprite>();
				}
			
				Itemtip.SetActive(true);
				Monstertip.SetActive(false);
				
				CData_Item_Element Item_Element = CData_Item.GetInstance().GetValue_ByItemID(id);

				Script.Lab_ItemName.text = Item_Element.m_ItemName;
				if(Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(Item_Element.m_atlas))
				{
					Script.Spr_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[Item_Element.m_atlas];
				}
				Script.Spr_ItemIcon.spriteName = Item_Element.m_Icon;
				// Quality 3 gives "iconquality_3"; rows of type 5 get no quality frame.
				Script.Spr_ItemQuality.spriteName = "iconquality_" + Item_Element.m_Quality;
				if(Item_Element.m_Type == 5)
				{
					Script.Spr_ItemQuality.spriteName = string.Empty;
				}

				if (Item_Element.m_SellGold > 0)
				{
					Script.Spr_Sell.enabled = true;
					Script.Lab_Sell.enabled = true;
					Script.Lab_Sell.text = Item_Element.m_SellGold.ToString();
				}
				else
				{
					Script.Spr_Sell.enabled = false;
					Script.Lab_Sell.enabled = false;
				}


				// The else-if below covers only type 50, so every other type takes this
				// description layout.
				if (Item_Element.m_Type != 50)//  不是装备就是其他
				{
					Script.Lab_ItemPro.enabled = false;
					Script.Lab_ItemDes.enabled = true;
					Script.Lab_ItemDes.text = Item_Element.m_Description.Replace("/n", "\n");
					Script.Lab_Level.enabled = false;

				    //根据描述到UI高度计算  spr高度的计算 = 描述高度+上下两边的距离+标题 显示数量的高度
					//如果描述小于三行时的UI描述框最小显示大小 = 描述最小高度 + 上下两边的距离 +标题 显示数量的高度(显示三行差不多的大小)

				    if (Script.Lab_ItemDes.height > 60)
				    {
				        // A description 90 high gives a background of 260; at 60 or less it stays
				        // at the fixed 220.
				        Script.Spr_TipBG.height = Script.Lab_ItemDes.height + 170;
				    }
				    else
				    {
					    Script.Spr_TipBG.height = 220;
				    }
					 
				}
				else if (Item_Element.m_Type == 50)
				{
					Script.Lab_ItemPro.enabled = true;
					Script.Lab_ItemDes.enabled = false;

					CData_Equip_Element ItemEquip = CData_Equip.GetInstance().GetValue_ByEquipID(id);
					string Desc = string.Empty;
					// Each nonzero attribute index is cast to emAttr, the first three characters
					// of its name become the lookup key, and a name found for it adds a line such
					// as "N : +12". Zero values and missing names add nothing.
					for (int i = 0; i < ItemEquip.m_EnumAttr.Length; i++)
					{
						if (ItemEquip.m_EnumAttr[i] == 0)
						{
							continue;
						}
						string Str = ((CData_Equip_Element.emAttr)i).ToString().Substring(3);
						CData_AttributeName_Element elment = DataHelper.GetValue_ByIndex_AttributeName(Str);
						if (!elment.GetError())
						{
							Desc += elment.m_Name + " : +" + ItemEquip.m_EnumAttr[i] + "\n";
						}
					}
					
					Script.Lab_ItemPro.text = Desc;

				    if (Script.Lab_ItemPro.height > 100)
				    {
				        // A property list 150 high gives a background of 370; at 100 or less it is
				        // 220.
				        Script.Spr_TipBG.height = Script.Lab_ItemPro.height + 220;
				    }
				    else
				    {
					    Script.Spr_TipBG.height = 220;
				    }
					
					Script.Lab_Level.enabled = true;
					CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipLev");
					// "%d" in the level template is replaced by the item level.
					Script.Lab_Level.text = element.m_Name.Replace("%d", Item_Element.m_ItemLevel.ToString());
				}

				// Half the new background height plus half the head height; with heights 220 and
				// 80 the offset is 150.
				float fitemhead = Uiitemhead ? UITipBG.height / 2f + Uiitemhead.height / 2f : 0;
				// With a screen height of 720 and Fov 0.9, the border is 36 and the top limit is
				// 648; Fov 0 means the full height with no border.
				int itemiconborderHigh = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (1 - GUIRoot.Instance.GetScreenAdapt().Fov) / 2);
				int itemiconhead = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (GUIRoot.Instance.GetScreenAdapt().Fov));
                if (GUIRoot.Instance.GetScreenAdapt().Fov == 0)
                {
                    itemiconborderHigh = 0;
					itemiconhead = GUIRoot.Instance.GetScreenAdapt().m_fScreenH;
                }

				 
				
				// The tip centre in screen space, moved left by half its width to its left edge
				// and up by the head offset minus the border.
				Vector3 itemBack = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(UITipBG.transform.position);
				itemBack += new Vector3((float)(-UITipBG.width / 2), fitemhead - itemiconborderHigh, 0);
				int itemwidthback = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenW * (GUIRoot.Instance.GetScreenAdapt().Foh));
				
				float edgedistanceItem = 0;
				float upAndlowEdgedistanceitem = 0;
				
				
				// A left edge at -30 gives a shift of +130. A right edge past the usable width
				// screenW*Foh gives a shift left by the overflow plus 100.
				if (itemBack.x < 0)// 检查左右两边
				{
					edgedistanceItem = -itemBack.x + 100;
				}
				else if (itemBack.x + UITipBG.width > itemwidthback)
				{
					edgedistanceItem = -(itemBack.x + UITipBG.width - itemwidthback) - 100;
				}
				
				// Only the top is checked. A point above the limit is pulled down by the excess.
				if (itemBack.y > itemiconhead)// 检查上下两边
				{
					upAndlowEdgedistanceitem = itemiconhead - itemBack.y ;
				}
				
				// The head offset is added here as well, so the tip moves by it on top of the edge
				// correction.
				UI_ItemMonSampleTip.transform.localPosition += new Vector3(edgedistanceItem, upAndlowEdgedistanceitem+ fitemhead, 0);

				// Ids 50 to 59 and items of type 4 show no count; all others fill "%d" with the
				// number held in the bag.
				if ((id >= 50 && id < 60) || Item_Element.m_Type == 4)// 货币不用显示持有数量
				{
					Script.Lab_ItemNum.text = string.Empty;
				}
				else
				{
					Script.Lab_ItemNum.text = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipNums").m_Name.Replace("%d", StaticMethod.GetItemNumInBag(id).ToString());
				}
				break;
			#endregion
			#region 怪物类型
			case DescTipType.Monster:
				UISprite MonsterHeadIcon = null;
				if (Tran)
				{
					// A non-null Tran must carry UIMonsterhead here, because its head icon is read
					// without a check.
					MonsterHeadIcon = Tran.GetComponent<UIMonsterhead>().m_UIInfo.m_Monster_HeadIcon;
				}
				

				Itemtip.SetActive(false);
				Monstertip.SetActive(true);
				CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(id);
				CData_MonsterModle_Element monstermodle = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
				// On a missing monster or model row the tip is shown without its offsets, and with
				// the labels and size of the previous tip.
				if (monster.GetError() || monstermodle.GetError())
				{
					break;
				}
				// A model nation of 2 looks up the key "Nation2".
				string Nation = "Nation" + monstermodle.m_Nation;
				Script.m_monster_Nation.text = DataHelper.GetValue_ByIndex_AttributeName(Nation).m_Name;
				string monstericon = string.Empty;
				// The atlas is picked by a pattern in the head picture name and matched against
				// the loaded icon atlases by name.
				if (monstermodle.m_HeadPic.Contains("mon_"))
				{
					monstericon = "newUIsource_Icon6";
				}
				else if (monstermodle.m_HeadPic.Contains("HeroHead"))
				{
					monstericon = "newUIsource_Icon4";
				}
				foreach(UIAtlas tempatlas in Mgr.UI.CommAtlas.m_IconAtlas.Values)
				{
					if(tempatlas && tempatlas.name == monstericon)
					{
						Script.Spr_MonsterHead.atlas = tempatlas;
						break;
					}
				}
				
				Script.Spr_MonsterHead.spriteName = monstermodle.m_HeadPic;
				Script.Lab_MonsterName.text = monster.m_Name;
				Script.Spr_MonsterQuality.enabled = true;
				Script.Spr_MonsterQuality.spriteName = "role_kuang_" + monster.m_MonsterQuality;
				// Monster types 3 and 2 map to two label texts; any other type hides the label.
				if (monster.m_MonsterType == 3)
				{
					Script.Lab_MonsterType.enabled = true;
					Script.Lab_MonsterType.text = DataHelper.GetValue_ByIndex_AttributeName("MonsterType_3").m_Name;
				}
				else if (monster.m_MonsterType == 2)
				{
					Script.Lab_MonsterType.enabled = true;
					Script.Lab_MonsterType.text = DataHelper.GetValue_ByIndex_AttributeName("MonsterType_4").m_Name;
				}
				else
				{
					Script.Lab_MonsterType.enabled = false;
				}

				Script.Lab_MonsterDes.text = monstermodle.m_Info.Replace("/n","\n");
				// 描述小于三行最小显示大小 标题+显示数量+上下两边的间隔距离
				if (Script.Lab_MonsterDes.height > 60)
				{
					Script.Spr_TipBG.height = Script.Lab_MonsterDes.height + 170;
				}
				else
				{
					Script.Spr_TipBG.height = 220;
				}
				// Same head offset, border and edge correction as in the item branch, applied to
				// the monster head icon.
				float fmonsterhead = MonsterHeadIcon ? UITipBG.height / 2f + MonsterHeadIcon.height / 2f : 0;
				int monstericonborderHigh = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (1 - GUIRoot.Instance.GetScreenAdapt().Fov) / 2);
				int monsterrhead = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (GUIRoot.Instance.GetScreenAdapt().Fov));
                if (GUIRoot.Instance.GetScreenAdapt().Fov == 0)
                {
                    monstericonborderHigh = 0;
                    monsterrhead = GUIRoot.Instance.GetScreenAdapt().m_fScreenH;
                }
			
				
				Vector3 positionmonster = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(UITipBG.transform.position);//窗口的坐标来和怪物头像高度做判断
				positionmonster += new Vector3((float)(-UITipBG.width / 2), fmonsterhead - monstericonborderHigh, 0);
				int monsterwidthback = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenW * (GUIRoot.Instance.GetScreenAdapt().Foh));
				float edgedistance = 0;
				float upAndlowEdgedistance = 0;
				
				
				if (positionmonster.x < 0)// 检查左右两边
				{
					edgedistance = -positionmonster.x + 100;
				}
				else if (positionmonster.x + UITipBG.width > monsterwidthback)
				{
					edgedistance = -(positionmonster.x + UITipBG.width - monsterwidthback) - 100;
				}
		
				if (positionmonster.y > monsterrhead)// 检查上下两边
				{
					upAndlowEdgedistance = monsterrhead - positionmonster.y;
				}
				
				UI_ItemMonSampleTip.transform.localPosition += new Vector3(edgedistance, upAndlowEdgedistance + fmonsterhead, 0);

				string str = string.Empty;
				// If the level prefix is missing, the level number is shown alone.
				CData_AttributeName_Element Element = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipEquipLev");
				if (!Element.GetError())
				{
					str = Element.m_Name;
				}
				Script.Lab_MonsterLevel.text = str + monster.m_Level;
				break;
			#endregion
			default:
				break;
		}

		// Runs after both cases and looks up the item table with the same id, including for
		// monsters; a row of type 7 hides the count label.
		CData_Item_Element ss = CData_Item.GetInstance().GetValue_ByItemID(id);
		Script.Lab_ItemNum.gameObject.SetActive(!(7 == ss.m_Type));
		UI_ItemMonSampleTip.SetActive(true);
	}

	/// <summary>
	/// 关闭提示框
	/// </summary>
	public void Close()
	{
		// Before the first Start there is no tip object, so Close does nothing.
		if (UI_ItemMonSampleTip)
		{
			UI_ItemMonSampleTip.SetActive(false);
		}
	}

	void Update()
	{
	
	}
}
