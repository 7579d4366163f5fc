/*
 * Shows the reward for the next tier of achievement type 1, read from
 * UnitySystemConf.SystemData.achievesInfo[0] and the achievement, item and parameter tables.
 * InitView wires the claim button and applies screen adaptation. Each activation ends by loading
 * two effect prefabs once and refreshing the icon, reward label and claim state through
 * AchieveLvUpUpdate. PlayAchieveLvUp closes the panel and reopens it half a second later with a
 * tween, keeping the button disabled until the tween ends. IsShowUI lets UIBasePanel decide
 * whether to re-enable this frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game;

class CAchievementLvUp : UIBasePanel
{
	/// <summary>
	/// _Script and m_UIinfo are static, so they refer to the most recently constructed panel and
	/// its view component.
	/// </summary>
	public static CAchievementLvUp _Script;
	public GameObject m_UIView;
	public static UI_AchievementLvUpUI m_UIinfo;
	bool bInitScreenAdapt = false;
	
	Vector3 frameObjVec3;
	
	public int m_nCurItemID;
	private bool m_bCanGet = false;
	private int m_CurMustLv = 0;

	private string strEffect ="common_ui_SquareButton";
	private string strEffect1 = "common_ui_SquareButton_during";
	
	public GameObject effObj;
	public GameObject effObj1;
	
	public CAchievementLvUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
			: base(id, resName, impower)
		{
			_Script = this;
			bHistory = false;
		}

		public override void Active(object arg)
		{
		       base.Active(arg);
		}

		protected override void InitView()
		{
			m_UIView = FrameObj;
			m_UIinfo = m_UIView.GetComponent<UI_AchievementLvUpUI>();

			UIEventListener.Get(m_UIinfo.m_Button_getitem).onClick = GetItem;

			SetScreenAdapt();
		}
		
		public override void SetScreenAdapt()
		{
			ScreenAdapt ap = GUIRoot.Instance.GetScreenAdapt();

			if (bInitScreenAdapt)
			{
				Game.ResourceManager.Instance.FilterGameObject(effObj, "");
				Game.ResourceManager.Instance.FilterGameObject(effObj1, "");
			}

			// Non full-screen adaptation that uses the camera FOV returns without moving the
			// frame.
			if (ap.m_bUseFullScreen != true)
			{
				if (ap.m_bUseCameraFov == true)
				{
					return;
				}
			}
			// The first call that reaches here stores the original local position, so later calls
			// add the delta to that base instead of accumulating: base (0, 10, 0) with deltas 20
			// and -5 gives (20, 5, 0).
			if(!bInitScreenAdapt)
			{

				bInitScreenAdapt = true;
				frameObjVec3 = frameObj.transform.localPosition;
			}
			
			float fX = frameObjVec3.x + ap.m_fAdaptDeltaX;
			float fY = frameObjVec3.y + ap.m_fAdaptDeltaY;
			float fZ = frameObjVec3.z;
			
			frameObj.transform.localPosition = new Vector3(fX, fY, fZ);
		}


		protected override void ActiveComplete()
		{	
		       base.ActiveComplete();
		
		       CreatEffect();
			ShowUI();
		}

		//领取按钮回调
		public void GetItem(GameObject go)
		{
			// m_bCanGet and m_CurMustLv come from the last AchieveLvUpUpdate.
			if (m_bCanGet == true)
			{
				Mgr.RPC.Remote.achieveAward(1);
			}else
			{
				object[] listParams = { m_CurMustLv };
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10018, listParams);  //领取奖励需要主城达到{0}级
			}
		}
		
		/// <summary>
		/// Each effect is requested only while its object is missing, so repeated activations
		/// create no duplicates.
		/// </summary>
		void CreatEffect()
		{
			if(effObj==null)
			{
				Game.ResourceManager.Instance.AddTaskLoad(strEffect,PlayEffStart);
			}

			if(effObj1==null)
			{
				Game.ResourceManager.Instance.AddTaskLoad(strEffect1,PlayEffStart1);
			}
		}
		
		void PlayEffStart(Object obj)
		{
			if(obj==null) 
				return;
			
			// Spawned at the icon, sorted to render before the icon sprite and parented to it; its
			// visibility follows m_bCanGet at load time, while the second effect stays active.
			effObj = Object.Instantiate(obj,m_UIinfo.m_Sprite_Icon.transform.position,Quaternion.identity) as GameObject;
			
			ChangeRenderQueue.SetGoBeforeTarget(effObj, m_UIinfo.m_Sprite_Icon);
			
			effObj.transform.parent = m_UIinfo.m_Sprite_Icon.transform;
			effObj.transform.localScale = Vector3.one;
			effObj.SetActive(m_bCanGet);
		}
		
		void PlayEffStart1(Object obj)
		{
			if(obj==null) 
				return;
			
			effObj1 = Object.Instantiate(obj,m_UIinfo.m_Sprite_Icon.transform.position,Quaternion.identity) as GameObject;
			
			ChangeRenderQueue.SetGoBeforeTarget(effObj1, m_UIinfo.m_Sprite_Icon);
			
			effObj1.transform.parent = m_UIinfo.m_Sprite_Icon.transform;
			effObj1.transform.localScale = Vector3.one;
		}
		
		public void ShowUI()
		{
			m_UIinfo.m_Button_getitem.SetActive(true);
			// AchieveLvUpUpdate sets m_bCanGet before the effect's visibility is read, so the
			// effect matches the refreshed state.
			AchieveLvUpUpdate();
			
			if(effObj!=null)
				effObj.SetActive(m_bCanGet);
		}
		
		public override void DeActive()
		{
			base.DeActive();
		}
		
		//隐藏UI
		public void Close()
		{
			DeActive();
		}

		private void PlayEffect()
		{
			if(effObj != null)
			{
				effObj.SetActive(false);
			}

			// The button is disabled and the scale, alpha and position tweens on m_uipos are
			// replayed; ShowEffect restores the button and effect when the position tween
			// finishes, and nothing plays unless all three tweens exist.
			UIButton btn = m_UIinfo.m_Button_getitem.GetComponent<UIButton>();
			if (btn != null)
			{
				btn.isEnabled = false;
			}
			
			TweenScale scale = m_UIinfo.m_uipos.GetComponent<TweenScale>();
			TweenAlpha alpha = m_UIinfo.m_uipos.GetComponent<TweenAlpha>();
			TweenPosition position = m_UIinfo.m_uipos.GetComponent<TweenPosition>();
			
			if(scale != null && alpha != null && position != null)
			{
				scale.ResetToBeginning();
				scale.PlayForward();
				
				alpha.ResetToBeginning();
				alpha.PlayForward();
				
				position.ResetToBeginning();
				position.PlayForward();
				
				position.SetOnFinished(new EventDelegate.Callback(ShowEffect));
			}
		}
		
		private void ShowEffect()
		{
			if(effObj != null)
			{
				effObj.SetActive(m_bCanGet);
			}

			UIButton btn = m_UIinfo.m_Button_getitem.GetComponent<UIButton>();
			if (btn != null)
			{
				btn.isEnabled = true;
			}
		}

		//提供给玩家升级后调用
		public void PlayAchieveLvUp()
		{
			// Closing first clears actived, so base.Active in the coroutine shows the frame again,
			// running ActiveComplete and ShowUI before PlayEffect starts the tweens.
			Close();
			Mgr.Instance.StartCoroutine(PlayAchievementLvUp());
		}

		
		public IEnumerator PlayAchievementLvUp()
		{
			yield return new WaitForSeconds(0.5f);
			base.Active(null);
			PlayEffect();
			AchieveLvUpUpdate();
		}

		/// <summary>
		/// 判断此时是否显示较级成就界面
		/// </summary>
		public bool IsShowUI()
		{
			//07，主城较级成就绑定
			//较级成就判断是否显示，当前等级满足后，显示领取按钮，当前等级未满足，
			//进度按钮灰色显示
			//已经领取满后，关闭界面
			bool bFlag= true;
			int achieveType = 1;
			// ClientSetAchieveData runs first so achievesInfo is current. The next tier is keyed
			// ucIndex + 1: with 5 tiers and ucIndex 4, key 5 is read, and if that tier is already
			// received, 5 >= 5 hides the panel.
			AchievementFrame.ClientSetAchieveData(achieveType);
			UnitySystemConf.SystemData.AchievesInfo cAchieveInfo = UnitySystemConf.SystemData.achievesInfo[achieveType - 1];
			Dictionary<int, CData_Achievement_Element> clvInfo = CData_Achievement.GetInstance().GetValue_ByType(achieveType);
			if (clvInfo.Count < cAchieveInfo.ucIndex + 1)
				return false;
			CData_Achievement_Element AchieveInfo = clvInfo[cAchieveInfo.ucIndex + 1];
			int nAchieveCount = clvInfo.Count;
			if (cAchieveInfo.ucIsReceive == 1)
			{
				if (cAchieveInfo.ucIndex + 1 >= nAchieveCount)
				{
					bFlag= false;;
				}
			}
			//如果当前等级超过30级主城等级达到
			CData_ParameterConfig_Element cPaInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxLordLevel");
			// A tier whose required value exceeds the MaxLordLevel parameter can never be reached,
			// so the panel stays hidden.
			if (AchieveInfo.m_Value > int.Parse(cPaInfo.m_Value))
			{
				bFlag= false;
			}
			return bFlag;
		}

		public void AchieveLvUpUpdate()
		{
			int achieveType = 1;
			AchievementFrame.ClientSetAchieveData(achieveType);
	
			UnitySystemConf.SystemData.AchievesInfo cAchieveInfo = UnitySystemConf.SystemData.achievesInfo[achieveType - 1];
	
			Dictionary<int, CData_Achievement_Element> clvInfo = CData_Achievement.GetInstance().GetValue_ByType(achieveType);
			if (clvInfo.Count < cAchieveInfo.ucIndex + 1)
				return;
		
			CData_Achievement_Element AchieveInfo = clvInfo[cAchieveInfo.ucIndex + 1];

			//如果当前等级超过30级主城等级达到
			CData_ParameterConfig_Element cPaInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxLordLevel");

			// This is the same lookup as IsShowUI, but here the panel closes itself when the tier
			// is out of reach or the last tier was received.
			if (AchieveInfo.m_Value > int.Parse(cPaInfo.m_Value))
			{
				Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).Close();
				return;
			}
			//如果领取完了，主城等级还是有
			int nAchieveCount = clvInfo.Count;

			if (cAchieveInfo.ucIsReceive == 1)
			{
				if (cAchieveInfo.ucIndex + 1 >= nAchieveCount)
				{
					m_UIinfo.m_Button_getitem.SetActive(false);
					Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).Close();
				}
			}
			else
			{
				// Only an unreceived tier updates the claim state: progress 12 against a required
				// 15 gives iRet 0, so m_bCanGet is false and both tips show the text with %d
				// replaced by 15. A received tier that is not the last leaves the previous state
				// unchanged.
				int iRet = (cAchieveInfo.uiNowNum < AchieveInfo.m_Value) ? 0 : 1;
				bool bFlag = (iRet != 0);
				m_CurMustLv = AchieveInfo.m_Value;
				m_bCanGet = bFlag;

				if (!bFlag)
				{
					CData_AttributeName_Element cInfo = DataHelper.GetValue_ByIndex_AttributeName("AchievementLvUp1");
					if (!cInfo.GetError())
					{
						string str = cInfo.m_Name;
						string sTime = str.Replace("%d", AchieveInfo.m_Value.ToString());
						m_UIinfo.m_Label_getitemtip1.text =sTime;
						m_UIinfo.m_Label_getitemtip2.text =sTime;
					}
				}
				m_UIinfo.m_Label_getitem1.gameObject.SetActive(bFlag);
				m_UIinfo.m_Label_getitemtip1.gameObject.SetActive(!bFlag);
			}
			
			int Itemid = AchieveInfo.m_AchievePic;
			m_nCurItemID = Itemid;
			CData_Item_Element cItemInfo = CData_Item.GetInstance().GetValue_ByItemID(Itemid);
			// The atlas is swapped only when the common atlas table knows it; item type 5 gets no
			// quality frame.
			if(Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(cItemInfo.m_atlas))
			{
				m_UIinfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[cItemInfo.m_atlas];
			}
			m_UIinfo.m_Sprite_Icon.spriteName	= cItemInfo.m_Icon;
			m_UIinfo.m_Sprite_Iconqualiity.spriteName = "iconquality_" + cItemInfo.m_Quality;
			if(5 == cItemInfo.m_Type)
			{
				m_UIinfo.m_Sprite_Iconqualiity.spriteName = "";
			}

			UIEventListener.Get(m_UIinfo.m_Sprite_Icon.gameObject).onPress = IconPress;

			string ItemName = string.Empty;
			int RewardItem = 0;
			// An item reward wins; a diamond-only reward is shown as item 50, and with neither,
			// item 0 is looked up.
			if (AchieveInfo.m_RewardItem != 0)
			{
				RewardItem = AchieveInfo.m_RewardItem;
			}
			else if (AchieveInfo.m_RewardDiamond != 0)
			{
				RewardItem = 50;
			}
			
			CData_Item_Element temp = CData_Item.GetInstance().GetValue_ByItemID(RewardItem);
			if (!temp.GetError())
			{
				// Items with a nonzero GetGetMoney show the amount in the name and hide the count
				// label, item 50 using the raw diamond amount and the others NumText; other items
				// show a separate ×count label.
				if (CTools.Instance().GetGetMoney(RewardItem) != 0)
				{
					if (50 == RewardItem)
					{
						ItemName = AchieveInfo.m_RewardDiamond + temp.m_ItemName;
					}
					else
					{
						ItemName = NumText(AchieveInfo.m_RewardItemNum) + " " + temp.m_ItemName;
					}
					m_UIinfo.m_Label_Iconnums.gameObject.SetActive(false);
				}
				else
				{
					ItemName = temp.m_ItemName;
					m_UIinfo.m_Label_Iconnums.gameObject.SetActive(true);
					m_UIinfo.m_Label_Iconnums.text = "×" + AchieveInfo.m_RewardItemNum;
				}
			}
			m_UIinfo.m_Label_Iconname.text = ItemName;
		}

		/// <summary>
		/// Below 10,000 the number is printed as is; below a million it is shown in K with two
		/// decimals unless exact, so 12500 gives 12.50K and 20000 gives 20K. Larger values use M
		/// the same way, 1500000 giving 1.50M; negative input yields no text.
		/// </summary>
		private string NumText(int num)
		{
			string value = string.Empty;
			int ik =1 * 1000;
			int iM =1 *1000 * 1000;
			if (num >=0)
			{
				if (num < ik * 10)
				{
					value = num.ToString();
				}
				else if (num < iM)
				{
					if ((num % ik) != 0)
					{
						float sValue =(float)num / ik;
						value = sValue.ToString("0.00")  + "K";
					}
					else
					{
						value = (num / ik) +"K";
					}
				}
				else
				{
					if ((num % iM) != 0)
					{
						float sValue =(float)num / iM;
						value = sValue.ToString("0.00") + "M";
					}
					else
					{
						value = (num / iM).ToString() + "M";
					}
				}
			}
			return value;
		}


		public void IconPress(GameObject go, bool bIsPress)
		{
			//物品id，物品类型，tip位置
			if (bIsPress == true && m_nCurItemID != 0)
			{
				ShowTip.Instance.Start(m_nCurItemID,DescTipType.Item,m_UIinfo.m_GameObject_GiftTipsPos.transform,true);
			}else
			{	
				ShowTip.Instance.Close();
			}
		}
		

}
