/*
 * Holds references to the widgets of a card-draw result popup, split into a single-draw group and
 * a ten-draw group that mirror each other. Each group has a title with left and right frame
 * pieces, a repeat-draw button with its background, caption, cost icon and cost amount, and an
 * anchor object for placing drawn items. The class has no methods, so nothing here assigns the
 * fields. As public fields of a MonoBehaviour they are serialized and can be filled in the Unity
 * Inspector.
 */
using UnityEngine;

//得到一张新卡牌的弹出框
public class UI_LuckDrawUI : MonoBehaviour
{
	//基本UI
	public GameObject m_UI_LuckDraw;
	public GameObject m_uipos;
	public GameObject m_BGs;
	public UISprite m_Sprite_BGTopLeft;
	public UISprite m_Sprite_BGTopRight;
	public UISprite m_Sprite_BGBottomRight;
	public UISprite m_Sprite_BGBottomLeft;
	public UISprite m_Sprite_BGCenter;
	public GameObject m_LuckDraw;
	public UISprite m_Sprite_Base;
	
	public GameObject m_LuckDrawTitle;			//抽卡标题
	public UILabel m_Label_LuckDrawTitle;		//抽卡标题

	public UISprite m_Sprite_LuckDrawTitleBGLeft;		//抽卡标题背景框左边
	public UISprite m_Sprite_LuckDrawTitleBGRight;		//抽卡标题背景框右边

	//重复抽卡
	public GameObject 	m_Button_BuyMore;				//按钮
	public UISprite 	m_Background_BuyMore;			//按钮背景图
	public UILabel 		m_Label_BuyMore;				//按钮文字
	
	public UISprite 	m_Sprite_MoneyIcon;				//按钮-item图片
	public UILabel 		m_Label_MoneyNum;				//按钮-item数量
	public GameObject 	m_ItemPos;						//显示item的位置
	
	//10次抽卡
	public GameObject m_10LuckDraw;
	public UISprite m_Sprite_10TopBase;
	public UISprite m_Sprite_10BottomBase;
	
	public GameObject m_10LuckDrawTitle;			//抽卡标题
	public UILabel m_Label_10LuckDrawTitle;		//抽卡标题

	public UISprite m_Sprite_10LuckDrawTitleBGLeft;		//抽卡标题背景框左边
	public UISprite m_Sprite_10LuckDrawTitleBGRight;		//抽卡标题背景框右边

	//重复抽卡
	public GameObject 	m_Button_BuyMore10;				//按钮
	public UISprite 	m_Background_BuyMore10;			//按钮背景图
	public UILabel 		m_Label_BuyMore10;				//按钮文字
	
	public UISprite 	m_Sprite_MoneyIcon10;				//按钮-item图片
	public UILabel 		m_Label_MoneyNum10;				//按钮-item数量
	public GameObject 	m_10TimesItemPos;						//显示item的位置
	
}
