/*
 * Binds a screen's widgets to public fields, which hold them once InitView has run. InitView walks
 * the object's transform tree with slash-separated child paths, all rooted at m_uipos. For each
 * path it stores either the found GameObject or its UILabel or UISprite component. The layout has
 * three purchase groups (gold, diamond, ultimate), result panels for single and ten-item draws,
 * header sprites with their free labels, and a set of hero and soul position nodes. Until InitView
 * runs, every field keeps its prior value, null by default.
 */
using UnityEngine;

    /// <summary>
    /// Overrides only InitView from UIScriptInfo and has no logic beyond resolving and storing the
    /// children below, so adding a widget means adding both a field and a lookup line with the
    /// exact hierarchy path.
    /// </summary>
    public class UI_HeroLuckDrawUI : UIScriptInfo
    {
		/// <summary>
		/// Root container under this object's transform; every other path in InitView begins with
		/// its name, so renaming or moving it in the hierarchy breaks all later lookups.
		/// </summary>
		public GameObject m_uipos;
		public GameObject m_TopBG;
		public UISprite m_Sprite_TopBG;
		public UISprite m_Sprite_bgblack;
		public GameObject m_Close;
		public GameObject m_BigTip;
		public UILabel m_Label_BigTip;
		public UILabel m_Label_SimpleTip;
		public GameObject m_Button_RewardShow;
		public GameObject m_GoldBuy;
		public GameObject m_Button_GoldBuy1Time;
		public UILabel m_Label_GoldBuy1TimeText;
		/// <summary>
		/// The single-draw cost container is kept as its own GameObject, while for the ten-draw
		/// button only the cost label is bound and its container gets no field; the diamond and
		/// ultimate groups follow the same pattern.
		/// </summary>
		public GameObject m_GoldBuy1TimeCost;
		public UILabel m_Label_GoldBuy1TimeCost;
		public UILabel m_Label_GoldBuy1TimeFree;
		public GameObject m_Button_GoldBuy10Time;
		public UILabel m_Label_GoldBuy10TimeText;
		public UILabel m_Label_GoldBuy10TimeCost;
		/// <summary>
		/// Although declared after the ten-draw fields, this label is a direct child of m_GoldBuy,
		/// not of either button; m_Label_DiamondBuy1TimeFreeLeft sits the same way under
		/// m_DiamondBuy.
		/// </summary>
		public UILabel m_Label_GoldBuy1TimeFreeLeft;
		public GameObject m_DiamondBuy;
		public GameObject m_Button_DiamondBuy1Time;
		public UILabel m_Label_DiamondBuy1TimeText;
		public GameObject m_DiamondBuy1TimeCost;
		public UILabel m_Label_DiamondBuy1TimeCost;
		public UILabel m_Label_DiamondBuy1TimeFree;
		/// <summary>
		/// The tickets group lives inside the diamond single-draw button, next to
		/// m_DiamondBuy1TimeCost, and holds m_Label_TicketsCostNmber and m_Sprite_Tickets; the gold
		/// single-draw button has no such group.
		/// </summary>
		public GameObject m_GameObject_TicketsBuy;
		public UILabel m_Label_TicketsCostNmber;
		public UISprite m_Sprite_Tickets;
		public GameObject m_Button_DiamondBuy10Time;
		public UILabel m_Label_DiamondBuy10TimeText;
		public UILabel m_Label_DiamondBuy10TimeCost;
		public UILabel m_Label_DiamondBuy1TimeFreeLeft;
		/// <summary>
		/// Unlike the gold and diamond groups, the ultimate group has no free or free-left labels;
		/// instead it adds a back button and m_Label_VIPlimit, the label being a direct child of
		/// m_UltimateBuy.
		/// </summary>
		public GameObject m_UltimateBuy;
		public GameObject m_Button_UltimateBuy10Time;
		public UILabel m_Label_UltimateBuy10TimeText;
		public UILabel m_Label_UltimateBuy10TimeCost;
		public GameObject m_Button_UltimateBuy1Time;
		public UILabel m_Label_UltimateBuy1TimeText;
		public GameObject m_UltimateBuy1TimeCost;
		public UILabel m_Label_UltimateBuy1TimeCost;
		public GameObject m_Button_UltimateBack;
		public UILabel m_Label_UltimateBackText;
		public UILabel m_Label_VIPlimit;
		/// <summary>
		/// These three nodes, and m_Button_left and m_Button_right, are bound as UISprite
		/// components rather than GameObjects, so each field is null if its node exists but carries
		/// no UISprite.
		/// </summary>
		public UISprite m_Button_goldBox;
		public UISprite m_Button_diamandBox;
		public UISprite m_Button_vipBox;
		public GameObject m_Button_Confirm;
		public UISprite m_Background_Confirm;
		public UILabel m_Label_Confirm;
		public UISprite m_Button_left;
		public UISprite m_Button_right;
		/// <summary>
		/// Holds two result panels: m_GetItem1 with the m_ItemPos node and a tip label, and
		/// m_GetItem10 with the m_10TimesItemPos node; neither position node has a component looked
		/// up.
		/// </summary>
		public GameObject m_GetItemBG;
		public GameObject m_GetItem1;
		public GameObject m_ItemPos;
		public UILabel m_Label_GetItemSimpleTip;
		public GameObject m_GetItem10;
		public GameObject m_10TimesItemPos;
		/// <summary>
		/// The labels under this sprite carry an _Out suffix and are separate objects from the
		/// similarly named labels inside m_GoldBuy, so setting one leaves the other unchanged.
		/// </summary>
		public UISprite m_Sprite_goldname;
		public UISprite m_Sprite_goldFreeReadyPoint;
		public UILabel m_Label_goldBuy1TimeFreeLeft_Out;
		public UILabel m_Label_goldBuy1TimeFree_Out;
		/// <summary>
		/// m_Label_HotHeroTipEndTime_Out is a child of this sprite, not of m_HotHeroTip, and is a
		/// different label from m_Label_HotHeroTipEndTime further down.
		/// </summary>
		public UISprite m_Sprite_vipname;
		public UILabel m_Label_HotHeroTipEndTime_Out;
		public UISprite m_Sprite_diamandname;
		public UISprite m_Sprite_diamandFreeReadyPoint;
		public UILabel m_Label_diamandBuy1TimeFree_Out;
		public UILabel m_Label_diamandBuy1TimeFreeLeft_Out;
		/// <summary>
		/// The two hero nodes and five soul nodes are all direct children of m_uipos and bound as
		/// bare GameObjects; the first soul node has no numeric suffix, so the series runs
		/// m_HotSoulpos, then _2 to _5.
		/// </summary>
		public GameObject m_HotHeropos1;
		public GameObject m_HotHeropos2;
		public GameObject m_HotSoulpos;
		public GameObject m_HotSoulpos_2;
		public GameObject m_HotSoulpos_3;
		public GameObject m_HotSoulpos_4;
		public GameObject m_HotSoulpos_5;
		public GameObject m_HotHeroTip;
		public UILabel m_Label_HotHeroTip;
		public UILabel m_Label_HotHeroSimpleTip;
		public UILabel m_Label_HotHeroTipEndTime;
		public GameObject m_GameObjectHotHeroEffPos;

        /// <summary>
        /// Each assignment calls Transform.FindChild with a path relative to this object, then
        /// takes .gameObject or GetComponent on the result; the lines run in declaration order and
        /// keep nothing between calls, so calling it again rebinds every field.
        /// </summary>
        public override void InitView()
        {
			// With no object there is nothing to search, so the method returns and leaves every
			// field as it was.
			if (this.gameObject == null)
			{
				return;
			}
			// FindChild returns null for a missing path, and reading .gameObject on that null
			// throws a NullReferenceException, which ends InitView and leaves every field after
			// the failing line unassigned.
			m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
			m_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopBG").gameObject;
			// GetComponent returns null instead of throwing when the node exists but lacks the
			// component, so a wrong component type shows up only later, when the field is used.
			m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_TopBG").GetComponent<UISprite>();
			m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_bgblack").GetComponent<UISprite>();
			m_Close = this.gameObject.transform.FindChild("m_uipos/m_TopBG/m_Close").gameObject;
			m_BigTip = this.gameObject.transform.FindChild("m_uipos/m_BigTip").gameObject;
			m_Label_BigTip = this.gameObject.transform.FindChild("m_uipos/m_BigTip/m_Label_BigTip").GetComponent<UILabel>();
			m_Label_SimpleTip = this.gameObject.transform.FindChild("m_uipos/m_BigTip/m_Label_SimpleTip").GetComponent<UILabel>();
			m_Button_RewardShow = this.gameObject.transform.FindChild("m_uipos/m_Button_RewardShow").gameObject;
			m_GoldBuy = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy").gameObject;
			m_Button_GoldBuy1Time = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time").gameObject;
			m_Label_GoldBuy1TimeText = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_Label_GoldBuy1TimeText").GetComponent<UILabel>();
			m_GoldBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_GoldBuy1TimeCost").gameObject;
			m_Label_GoldBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_GoldBuy1TimeCost/m_Label_GoldBuy1TimeCost").GetComponent<UILabel>();
			m_Label_GoldBuy1TimeFree = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_Label_GoldBuy1TimeFree").GetComponent<UILabel>();
			m_Button_GoldBuy10Time = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy10Time").gameObject;
			m_Label_GoldBuy10TimeText = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy10Time/m_Label_GoldBuy10TimeText").GetComponent<UILabel>();
			// The intermediate node GoldBuy10TimeCost has no m_ prefix and no field, so this path
			// must spell it exactly as the hierarchy does; the diamond and ultimate ten-draw cost
			// lines pass through similar unprefixed nodes.
			m_Label_GoldBuy10TimeCost = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy10Time/GoldBuy10TimeCost/m_Label_GoldBuy10TimeCost").GetComponent<UILabel>();
			m_Label_GoldBuy1TimeFreeLeft = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Label_GoldBuy1TimeFreeLeft").GetComponent<UILabel>();
			m_DiamondBuy = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy").gameObject;
			m_Button_DiamondBuy1Time = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time").gameObject;
			m_Label_DiamondBuy1TimeText = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_Label_DiamondBuy1TimeText").GetComponent<UILabel>();
			m_DiamondBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_DiamondBuy1TimeCost").gameObject;
			m_Label_DiamondBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_DiamondBuy1TimeCost/m_Label_DiamondBuy1TimeCost").GetComponent<UILabel>();
			m_Label_DiamondBuy1TimeFree = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_Label_DiamondBuy1TimeFree").GetComponent<UILabel>();
			m_GameObject_TicketsBuy = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_GameObject_TicketsBuy").gameObject;
			m_Label_TicketsCostNmber = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_GameObject_TicketsBuy/m_Label_TicketsCostNmber").GetComponent<UILabel>();
			m_Sprite_Tickets = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_GameObject_TicketsBuy/m_Sprite_Tickets").GetComponent<UISprite>();
			m_Button_DiamondBuy10Time = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy10Time").gameObject;
			m_Label_DiamondBuy10TimeText = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy10Time/m_Label_DiamondBuy10TimeText").GetComponent<UILabel>();
			m_Label_DiamondBuy10TimeCost = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy10Time/DiamondBuy10TimeCost/m_Label_DiamondBuy10TimeCost").GetComponent<UILabel>();
			m_Label_DiamondBuy1TimeFreeLeft = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Label_DiamondBuy1TimeFreeLeft").GetComponent<UILabel>();
			m_UltimateBuy = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy").gameObject;
			m_Button_UltimateBuy10Time = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy10Time").gameObject;
			m_Label_UltimateBuy10TimeText = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy10Time/m_Label_UltimateBuy10TimeText").GetComponent<UILabel>();
			m_Label_UltimateBuy10TimeCost = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy10Time/UltimateBuy10TimeCost/m_Label_UltimateBuy10TimeCost").GetComponent<UILabel>();
			m_Button_UltimateBuy1Time = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time").gameObject;
			m_Label_UltimateBuy1TimeText = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time/m_Label_UltimateBuy1TimeText").GetComponent<UILabel>();
			m_UltimateBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time/m_UltimateBuy1TimeCost").gameObject;
			m_Label_UltimateBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time/m_UltimateBuy1TimeCost/m_Label_UltimateBuy1TimeCost").GetComponent<UILabel>();
			m_Button_UltimateBack = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBack").gameObject;
			m_Label_UltimateBackText = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBack/m_Label_UltimateBackText").GetComponent<UILabel>();
			m_Label_VIPlimit = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Label_VIPlimit").GetComponent<UILabel>();
			m_Button_goldBox = this.gameObject.transform.FindChild("m_uipos/m_Button_goldBox").GetComponent<UISprite>();
			m_Button_diamandBox = this.gameObject.transform.FindChild("m_uipos/m_Button_diamandBox").GetComponent<UISprite>();
			m_Button_vipBox = this.gameObject.transform.FindChild("m_uipos/m_Button_vipBox").GetComponent<UISprite>();
			m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
			m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
			m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
			m_Button_left = this.gameObject.transform.FindChild("m_uipos/m_Button_left").GetComponent<UISprite>();
			m_Button_right = this.gameObject.transform.FindChild("m_uipos/m_Button_right").GetComponent<UISprite>();
			m_GetItemBG = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG").gameObject;
			m_GetItem1 = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem1").gameObject;
			m_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem1/m_ItemPos").gameObject;
			m_Label_GetItemSimpleTip = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem1/m_Label_GetItemSimpleTip").GetComponent<UILabel>();
			m_GetItem10 = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem10").gameObject;
			m_10TimesItemPos = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem10/m_10TimesItemPos").gameObject;
			m_Sprite_goldname = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname").GetComponent<UISprite>();
			m_Sprite_goldFreeReadyPoint = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname/m_Sprite_goldFreeReadyPoint").GetComponent<UISprite>();
			m_Label_goldBuy1TimeFreeLeft_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname/m_Label_goldBuy1TimeFreeLeft_Out").GetComponent<UILabel>();
			m_Label_goldBuy1TimeFree_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname/m_Label_goldBuy1TimeFree_Out").GetComponent<UILabel>();
			m_Sprite_vipname = this.gameObject.transform.FindChild("m_uipos/m_Sprite_vipname").GetComponent<UISprite>();
			m_Label_HotHeroTipEndTime_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_vipname/m_Label_HotHeroTipEndTime_Out").GetComponent<UILabel>();
			m_Sprite_diamandname = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname").GetComponent<UISprite>();
			m_Sprite_diamandFreeReadyPoint = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname/m_Sprite_diamandFreeReadyPoint").GetComponent<UISprite>();
			m_Label_diamandBuy1TimeFree_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname/m_Label_diamandBuy1TimeFree_Out").GetComponent<UILabel>();
			m_Label_diamandBuy1TimeFreeLeft_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname/m_Label_diamandBuy1TimeFreeLeft_Out").GetComponent<UILabel>();
			m_HotHeropos1 = this.gameObject.transform.FindChild("m_uipos/m_HotHeropos1").gameObject;
			m_HotHeropos2 = this.gameObject.transform.FindChild("m_uipos/m_HotHeropos2").gameObject;
			m_HotSoulpos = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos").gameObject;
			m_HotSoulpos_2 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_2").gameObject;
			m_HotSoulpos_3 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_3").gameObject;
			m_HotSoulpos_4 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_4").gameObject;
			m_HotSoulpos_5 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_5").gameObject;
			m_HotHeroTip = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip").gameObject;
			m_Label_HotHeroTip = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip/m_Label_HotHeroTip").GetComponent<UILabel>();
			m_Label_HotHeroSimpleTip = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip/m_Label_HotHeroSimpleTip").GetComponent<UILabel>();
			m_Label_HotHeroTipEndTime = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip/m_Label_HotHeroTipEndTime").GetComponent<UILabel>();
			// As the last lookup, this field is assigned only if every lookup above it found its
			// node.
			m_GameObjectHotHeroEffPos = this.gameObject.transform.FindChild("m_uipos/m_GameObjectHotHeroEffPos").gameObject;
		}
    }
