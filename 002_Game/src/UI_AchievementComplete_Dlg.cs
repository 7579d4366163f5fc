/*
 * Queues achievement-completion tips and shows them one at a time in a popup. It also binds the
 * node tree of an activity screen to fields. CAchievementCompleteTipMgr.onAchievementValueChanged
 * turns a progress change into packed type/index keys and pushes them into a fixed ring buffer.
 * Its Update, fed a frame delta in seconds, pops one key per display period and activates the
 * popup with it. The popup's Active stores the key, RefreshView fills the icon and texts and
 * replays the tweens, and its Update starts two light effects once the first tween is done; the
 * effects are destroyed on close only when no tips remain queued.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

public class UI_AchievementComplete_Dlg : UIBasePanel
{
	/*
	 * UI脚本对象
	 */
	public UI_AchievementCompleteUI m_UIInfo;
	//界面所需数据
	private uint m_unAchieve = 0;
	//UI Tween对象
	private UITweener[] m_aryUITweens = null;
	/// <summary>
	/// Largest delay plus duration over all of the popup's tweens, in seconds. It is static so the
	/// manager can size its display period from it; InitView only ever raises it.
	/// </summary>
	public static float s_fUITwDur = 0;
	/// <summary>
	/// Duration of the first tween found plus 0.2 s; RefreshView turns it into the delay before the
	/// light effects start.
	/// </summary>
	private static float s_fUITwDur0 = 0;
	/// <summary>
	/// Milliseconds left until the light effects start; zero or below means no start is pending.
	/// </summary>
	private int m_nTw0Tm = 0;
	//特效对象
	private GameObject m_objCommon_ui_light_new_01 = null;
	/// <summary>
	/// Like the left instance, this one survives between queued tips and is rebuilt only after
	/// destroyUIEffects has cleared it.
	/// </summary>
	private GameObject m_objCommon_ui_light_new_02 = null;
	public UI_AchievementComplete_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) {
	}
	#region override methods
	/// <summary>
	/// The argument is kept only when it is a boxed uint; null or any other type leaves the
	/// previous key in place before base.Active runs.
	/// </summary>
	public override void Active(object arg)
	{
		if (arg != null)
		{
			Type type = typeof(uint);
			if (type.IsAssignableFrom(arg.GetType()))
			{
				m_unAchieve = (uint)arg;
			}
		}
		
		base.Active(arg);
	}

	public override void DeActive() {
		base.DeActive();
		// Runs after the base close; see destroyUIEffects for why the effects may survive.
		destroyUIEffects();
	}
	
	protected override void ActiveComplete() {
		base.ActiveComplete ();
	}
	
	public override void Update ()
	{
		base.Update ();
		if (m_nTw0Tm > 0)
		{
			// Counts down in whole milliseconds with the fraction truncated, so a 16.7 ms frame
			// subtracts 16. The effects fire once, on the frame the count crosses zero.
			m_nTw0Tm -= (int)(1000*Time.deltaTime);
			if (m_nTw0Tm <= 0)
			{
				playUIEffects();
			}
		}
	}
	
	#region Effects
	/// <summary>
	/// Either reactivates an existing instance or requests an asynchronous load whose callback
	/// creates it. The left field is filled from the resource named common_ui_light_new_02 and the
	/// right field from common_ui_light_new_01.
	/// </summary>
	private void playUIEffects()
	{
		// common_ui_light_new_02  01
		// common_ui_light_new_01  02
		if(null == m_objCommon_ui_light_new_01)
		{
			Game.ResourceManager.Instance.AddTaskLoad("common_ui_light_new_02",playLight_new_01);
		}
		else
		{
			m_objCommon_ui_light_new_01.SetActive(true);
		}
		if(null == m_objCommon_ui_light_new_02)
		{
			Game.ResourceManager.Instance.AddTaskLoad("common_ui_light_new_01",playLight_new_02);
		}
		else
		{
			m_objCommon_ui_light_new_02.SetActive(true);
		}
	}
	
	/// <summary>
	/// Load callback for the left effect. If the field already holds an instance, the loaded object
	/// is not instantiated again. A result that is not a GameObject leaves the field null and the
	/// method returns.
	/// </summary>
	private void playLight_new_01(UnityEngine.Object obj)
	{
		if(null == m_objCommon_ui_light_new_01)
		{
			m_objCommon_ui_light_new_01 = UnityEngine.Object.Instantiate(
				obj,m_UIInfo.m_Effects_L.transform.position, UnityEngine.Quaternion.identity) as GameObject ;
		}
		
		if (null == m_objCommon_ui_light_new_01)
		{
			return;
		}
		
		// Reparenting and zeroing the local position pins the effect to the anchor, whatever world
		// position it was created at.
		m_objCommon_ui_light_new_01.transform.parent = m_UIInfo.m_Effects_L.transform;
		m_objCommon_ui_light_new_01.transform.localPosition = Vector3.zero;
		ChangeRenderQueue.SetGoBeforeTarget(m_objCommon_ui_light_new_01,m_UIInfo.m_Label_Describe);
	}
	
	/// <summary>
	/// Same steps as playLight_new_01, using the right anchor m_Effects_R.
	/// </summary>
	void playLight_new_02(UnityEngine.Object obj)
	{
		if(null == m_objCommon_ui_light_new_02)
		{
			m_objCommon_ui_light_new_02 = UnityEngine.Object.Instantiate(
				obj,m_UIInfo.m_Effects_R.transform.position, UnityEngine.Quaternion.identity) as GameObject ;
		}
		
		if (null == m_objCommon_ui_light_new_02)
		{
			return;
		}
		
		m_objCommon_ui_light_new_02.transform.parent = m_UIInfo.m_Effects_R.transform;
		m_objCommon_ui_light_new_02.transform.localPosition = Vector3.zero;
		ChangeRenderQueue.SetGoBeforeTarget(m_objCommon_ui_light_new_02,m_UIInfo.m_Label_Describe);
	}
	
	private void destroyUIEffects()
	{
		// While tips are still queued, the instances are kept, so the next tip's playUIEffects
		// only reactivates them instead of loading again.
		if (!CAchievementCompleteTipMgr.isFIFOEmpty())
		{
			return;
		}
		if(null != m_objCommon_ui_light_new_01)
		{
			UnityEngine.Object.DestroyImmediate(m_objCommon_ui_light_new_01);
		}
		// Cleared even when the instance was already gone, so the next playUIEffects issues a new
		// load.
		m_objCommon_ui_light_new_01 = null;
		
		if(null != m_objCommon_ui_light_new_02)
		{
			UnityEngine.Object.DestroyImmediate(m_objCommon_ui_light_new_02);
		}
		m_objCommon_ui_light_new_02 = null;
	}
	#endregion
	public override void RefreshView() {
		base.RefreshView();
		// A key of 0 means no achievement (the ring buffer also returns 0 when empty), so the
		// popup closes itself.
		if (m_unAchieve <= 0)
		{
			DeActive();
			return;
		}

		try {
		if (null != m_UIInfo)
		{
		// The type sits in the high 16 bits of the key: type 3, index 5 is packed as 196613
		// (0x00030005), and shifting right by 16 gives 3.
		short type = (short)(m_unAchieve >> 16);
		// The mask keeps the low 8 bits of the key, so 196613 & 0xff gives 5.
		short index = (short)(m_unAchieve & 0xff);
		
		CData_Achievement_Element cAchiev = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(type, index);
		// When the record is missing, none of the widgets are touched and they keep the previous
		// tip's contents.
		if (!cAchiev.GetError())
		{
		int achPic = cAchiev.m_AchievePic;
		
		CData_Item_Element cAchievItem;
		
		cAchievItem = CData_Item.GetInstance().GetValue_ByItemID(achPic);
		// If the atlas name is unknown, the previous atlas stays while the sprite name below still
		// changes.
		if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(cAchievItem.m_atlas))
		{
			m_UIInfo.m_RewardItemPos.atlas = Mgr.UI.CommAtlas.m_IconAtlas[cAchievItem.m_atlas];
		}
        m_UIInfo.m_RewardItemPos.spriteName = cAchievItem.m_Icon;
		m_UIInfo.m_Sprite_Iconquality.spriteName = "iconquality_" + cAchievItem.m_Quality;
		// Items of type 5 get the "nopicture" frame instead of the quality frame chosen above.
		if (5 == cAchievItem.m_Type)
		{
			m_UIInfo.m_Sprite_Iconquality.spriteName = "nopicture";
		}
		m_UIInfo.m_Label_name.text = cAchiev.m_Name;
		m_UIInfo.m_Label_Describe.text = cAchiev.m_Describe;
		}
		}
		} catch (Exception e) {
			// Any lookup failure is only logged as a warning; the effect timer and the tweens
			// below still restart.
			ILog.Warn(e.Message);
		}
		// With a first tween of 0.5 s, this gives (0.5 + 0.2) * 1000 = 700 ms until the effects
		// play.
		m_nTw0Tm = (int)(1000 * s_fUITwDur0);
        if (null != m_aryUITweens)
        {
            // Enabling, activating and rewinding each tween before PlayForward makes every tip
            // replay from the start, even when the popup was already open.
            foreach (var tw in m_aryUITweens)
            {
                tw.enabled = true;
                tw.gameObject.SetActive(true);
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
	}
	
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
	}
	#endregion
	
	#region private function

	protected override void InitView()
	{
		base.InitView();
		// m_UIInfo must be bound here before RefreshView or the effect callbacks use it.
		m_UIInfo = this.FrameObj.GetComponent<UI_AchievementCompleteUI>();
		
		//UI tween
        m_aryUITweens = m_UIInfo.GetComponentsInChildren<UITweener>(true);
		// GetComponentsInChildren returns an empty array when nothing matches, in which case both
		// static durations keep their old values.
		if (null != m_aryUITweens)
		{
			float fUITwDur = 0.0f;
			for(byte i = 0; i < m_aryUITweens.Length; ++i)
			{
				UITweener te = m_aryUITweens[i];
				// With tweens (delay 0, duration 0.5) then (delay 1.0, duration 0.8), s_fUITwDur0
				// = 0.7 and s_fUITwDur = max(0.5, 1.8) = 1.8.
				if (0 == i)
				{
					s_fUITwDur0 = te.duration + 0.2f;
				}
				fUITwDur = te.delay + te.duration;
				if (fUITwDur > s_fUITwDur)
				{
					s_fUITwDur = fUITwDur;
				}
			}
		}
		
		//各平台适配
		SetScreenAdapt();
	}
	#endregion
}

/// <summary>
/// Fixed-size ring buffer of UInt32 values. One slot always stays unused so that read == write
/// means empty; a capacity of 10 therefore holds at most 9 values.
/// </summary>
internal class CUIntFIFO
{
	private UInt32[] m_aryFIFO = null;
	private byte m_byRead = 0;
	private byte m_byWrite = 0;
	private byte m_byCapcity = 0;
	
	public CUIntFIFO(byte capcity)
	{
		// A capacity below 2 leaves the array null and both indices 0. push then returns false,
		// while pop and isEmpty report empty.
		if (capcity < 2)
		{
			return;
		}
		m_byCapcity = capcity;
		m_aryFIFO = new UInt32[capcity];
		m_byRead = 0;
		m_byWrite = 0;
	}
	
	public bool push(UInt32 un)
	{
		if (null == m_aryFIFO)
		{
			return false;
		}
		// Full check: with capacity 10, read at 0 and write at 9, the next write slot wraps to 0,
		// equals read, and the value is refused.
		byte by = (byte)((m_byWrite+1) % m_byCapcity);
		if (by == m_byRead)
		{
			return false;
		}
		// The value is stored before write advances, so pop never sees a slot that is not yet
		// written.
		m_aryFIFO[m_byWrite] = un;
		m_byWrite = (byte)((m_byWrite+1) % m_byCapcity);
		return true;
	}
	
	public UInt32 pop()
	{
		// Returns 0 when empty; procNextAchiev treats a popped 0 as nothing to show.
		if (m_byRead == m_byWrite)
		{
			return 0;
		}
		
		UInt32 unRet = m_aryFIFO[m_byRead];
		m_byRead = (byte)((m_byRead+1) % m_byCapcity);
		return unRet;
	}
	
	public bool isEmpty()
	{
		return (m_byRead == m_byWrite);
	}
	
	public void clear()
	{
		// Only the indices reset; old values stay in the array but can no longer be reached.
		m_byRead = m_byWrite = 0;
	}
}

/// <summary>
/// Static scheduler that spaces achievement tips out over time; its Update must be called every
/// frame with the elapsed seconds.
/// </summary>
public class CAchievementCompleteTipMgr
{
	
	/// <summary>
	/// Holds up to 9 pending tips; the push result is ignored, so keys arriving while it is full
	/// are dropped.
	/// </summary>
	private static CUIntFIFO m_stFIFO = new CUIntFIFO(10);
	
	/// <summary>
	/// Milliseconds left in the current tip's display period; zero or below means no tip is being
	/// timed.
	/// </summary>
	private static int m_nNextT = 0;
	
	
	private static void onAchievementCompleted(UInt16 usType, UInt16 usIndex)
	{
		// Type 3, index 5 packs to (3 << 16) | 5 = 196613.
		UInt32 un = ((UInt32)usType << 16) | usIndex;
		m_stFIFO.push(un);
	}
	
	public static bool isFIFOEmpty()
	{
		return m_stFIFO.isEmpty();
	}
	
	public static void onAchievementValueChanged(Int16 usType, Int32 nOldV, Int32 nNewV)
	{
		// Types are 1-based here, so type - 1 must index achievesInfo; type 0 or one past the
		// table's end returns.
		Int16 sType = (Int16)(usType - 1);
		//检查成就类型合法性
		if (sType < 0 || sType >= UnitySystemConf.SystemData.achievesInfo.Length)
		{
			return;
		}
		
		Dictionary<int, CData_Achievement_Element> dicAchiev;
		dicAchiev = CData_Achievement.GetInstance().GetValue_ByType(usType);
		int nAchievCount = dicAchiev.Count;
		//检查成就个数
		if (nAchievCount < 1)
		{
			return;
		}

		Int16 begin = 0; 
		Int16 end = 0;
		// The scan relies on thresholds rising with the index. begin is the first index whose
		// m_Value exceeds the old value, end the first whose m_Value exceeds the new one. With
		// thresholds 10, 20, 30, old 15 and new 25, begin = 2 and end = 3, so only index 2 is
		// queued. Indices missing from the dictionary are skipped.
		for (Int16 i = 1; i <= nAchievCount; ++i)
		{
			if (!dicAchiev.ContainsKey(i))
			{
				continue;
			}
			if (dicAchiev[i].m_Value > nOldV && begin == 0)
			{
				begin = i;
			}
			if (dicAchiev[i].m_Value > nNewV && end == 0)
			{
				end = i;
				break;
			}
		}
		// No threshold exceeds the new value, so everything from begin to the last index was
		// reached: with new 35 above, end = 4 and indices 2 and 3 are queued.
		if (begin > 0 && end == 0)
		{
			end = (Int16)(nAchievCount + 1);
		}

		// begin 0 means the old value already passed every threshold; begin == end means no
		// threshold lies between old and new. A lower new value gives end < begin, and the loop
		// runs zero times.
		if (begin > 0 && begin != end)
		{
			for(Int16 n = begin; n < end; ++n)
			{
				onAchievementCompleted((UInt16)usType, (UInt16)n);
			}
		}
		
	}

	private static void procNextAchiev()
	{
		// A tip is still being timed; Update calls again once the period has run out.
		if (m_nNextT > 0)
		{
			return;
		}
		
		var nAchieve = m_stFIFO.pop();
		if (nAchieve < 1)
		{
			return;
		}
		
		// Opens, or reopens with a new key, the popup; its Active stores the key for RefreshView.
		Mgr.UI.Active(FrameID.UI_AchievementComplete,nAchieve);
		
		// The period is the longest tween span, with a floor of 3000 ms: 1.8 s gives 1800 and is
		// raised to 3000, while 4.2 s gives 4200.
		m_nNextT = (int)(UI_AchievementComplete_Dlg.s_fUITwDur * 1000);
		if (m_nNextT < 3000)
		{
			m_nNextT = 3000;
		}
	}
	
	public static void Update(float fdt)
	{
		// When idle, a newly queued tip is shown on the next call without waiting.
		if (m_nNextT <= 0)
		{
			if (!m_stFIFO.isEmpty())
			{
				procNextAchiev();
			}
			return;
		}
		// Truncated to whole milliseconds, as in the popup's own countdown.
		int val = (int)(fdt * 1000);
		m_nNextT -= val;
		if (m_nNextT <= 0)
		{
			// The popup closes only when nothing is queued; otherwise it is reactivated straight
			// away with the next key, without closing first.
			if (m_stFIFO.isEmpty())
			{
				Mgr.UI.DeActive(FrameID.UI_AchievementComplete);
			}
			else
			{
				procNextAchiev();
			}
		}
	}
}

/*
 * UI控件定义
 */
public class UI_ActivityUI : UIScriptInfo
{
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public GameObject m_Button_Close;
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Anchor_Middle;
	public UILabel m_Label_ActivityTime;
	public GameObject m_DragBox_ActivityA;
	public GameObject m_Panel_ActivityA;
	public GameObject m_GameObject_ActivityAxx;
	public UILabel m_Label_ActivityARank;
	public UISprite m_Sprite_ActivityARankOne;
	public UILabel m_Label_ActivityAName;
	public UILabel m_Label_ActivityALevel;
	public GameObject m_GameObject_ActivityAItemPos;
	public GameObject m_GameObject_ActivityAItemBigPos;
	public GameObject m_GameObject_ActivityAPos;
	public GameObject m_GameObject_ActivityATitle;
	public UILabel m_Label_ActivityALevelTitle;
	public GameObject m_GameObject_ActivityAMy;
	public UILabel m_Label_ActivityARankMy;
	public UISprite m_Sprite_ActivityARankMyOne;
	public UILabel m_Label_ActivityANameMy;
	public UILabel m_Label_ActivityALevelMy;
	public GameObject m_GameObject_ActivityAItemMyPos;
	public GameObject m_GameObject_ActivityAItemMyBigPos;
	public GameObject m_DragBox_ActivityB;
	public GameObject m_Panel_ActivityB;
	public GameObject m_GameObject_ActivityBxx;
	public UILabel m_Label_ActivityBPass;
	public GameObject m_Button_Goto;
	public GameObject m_Button_Get;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public UISprite m_Sprite_Complete;
	public GameObject m_GameObject_ActivityBItemPos;
	public GameObject m_GameObject_ActivityBPos;
	public GameObject m_GameObject_ActivityBTitle;
	public GameObject m_Button_Activity1;
	public UILabel m_Label_Activity1;
	public UISprite m_Background_OnActivity1;
	public UILabel m_Label_ActivityTitle;
	public GameObject m_Button_Activity2;
	public UISprite m_Sprite_ActivityPoint;
	public UISprite m_Background_OnActivity2;
	public UILabel m_Label_Activity2;
	public GameObject m_Anchor_Left;
	public GameObject m_Anchor_Right;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;
	public GameObject[] m_Button_Activity;
	public UILabel[] m_Label_Activity;
	public UISprite[] m_Background_OnActivity;
	
	/// <summary>
	/// Binds every field by its fixed path under the root; the paths must match the prefab
	/// hierarchy, since a missing node makes FindChild return null and the following member access
	/// throw.
	/// </summary>
	public override void InitView()
	{
		if (null == gameObject)
		{
			return;
		}
		
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_Close").gameObject;
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		m_Label_ActivityTime = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/BG/Sprite_bgm1/m_Label_ActivityTime").GetComponent<UILabel>();
		m_DragBox_ActivityA = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA").gameObject;
		m_Panel_ActivityA = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA").gameObject;
		m_GameObject_ActivityAxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx").gameObject;
		m_Label_ActivityARank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Label_ActivityARank").GetComponent<UILabel>();
		m_Sprite_ActivityARankOne = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Sprite_ActivityARankOne").GetComponent<UISprite>();
		m_Label_ActivityAName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Label_ActivityAName").GetComponent<UILabel>();
		m_Label_ActivityALevel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Label_ActivityALevel").GetComponent<UILabel>();
		m_GameObject_ActivityAItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_GameObject_ActivityAItemPos").gameObject;
		m_GameObject_ActivityAItemBigPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_GameObject_ActivityAItemBigPos").gameObject;
		m_GameObject_ActivityAPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAPos").gameObject;
		m_GameObject_ActivityATitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityATitle").gameObject;
		m_Label_ActivityALevelTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityATitle/m_Label_ActivityALevelTitle").GetComponent<UILabel>();
		m_GameObject_ActivityAMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy").gameObject;
		m_Label_ActivityARankMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Label_ActivityARankMy").GetComponent<UILabel>();
		m_Sprite_ActivityARankMyOne = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Sprite_ActivityARankMyOne").GetComponent<UISprite>();
		m_Label_ActivityANameMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Label_ActivityANameMy").GetComponent<UILabel>();
		m_Label_ActivityALevelMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Label_ActivityALevelMy").GetComponent<UILabel>();
		m_GameObject_ActivityAItemMyPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_GameObject_ActivityAItemMyPos").gameObject;
		m_GameObject_ActivityAItemMyBigPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_GameObject_ActivityAItemMyBigPos").gameObject;
		m_DragBox_ActivityB = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB").gameObject;
		m_Panel_ActivityB = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB").gameObject;
		m_GameObject_ActivityBxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx").gameObject;
		m_Label_ActivityBPass = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Label_ActivityBPass").GetComponent<UILabel>();
		m_Button_Goto = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Goto").gameObject;
		m_Button_Get = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Get").gameObject;
		m_Background_ButtonGet = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Get/m_Background_ButtonGet").GetComponent<UISprite>();
		m_Label_ButtonGet = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Get/m_Label_ButtonGet").GetComponent<UILabel>();
		m_Sprite_Complete = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Sprite_Complete").GetComponent<UISprite>();
		m_GameObject_ActivityBItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_GameObject_ActivityBItemPos").gameObject;
		m_GameObject_ActivityBPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBPos").gameObject;
		m_GameObject_ActivityBTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_GameObject_ActivityBTitle").gameObject;
		m_Button_Activity1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity1").gameObject;
		m_Label_Activity1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity1/m_Label_Activity1").GetComponent<UILabel>();
		m_Background_OnActivity1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity1/m_Background_OnActivity1").GetComponent<UISprite>();
		m_Label_ActivityTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Label_ActivityTitle").GetComponent<UILabel>();
		m_Button_Activity2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2").gameObject;
		m_Sprite_ActivityPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2/m_Sprite_ActivityPoint").GetComponent<UISprite>();
		m_Background_OnActivity2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2/m_Background_OnActivity2").GetComponent<UISprite>();
		m_Label_Activity2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2/m_Label_Activity2").GetComponent<UILabel>();
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
		
		// This order is needed because InitArray copies the fields bound above and InitCloneObj
		// uses the row nodes.
		InitArray();
		InitCloneObj();
	}
	
	#region Array Function
	private void InitArray()
	{
		// Index 0 is always the first activity tab and index 1 the second, so the button, label
		// and background arrays line up by tab.
		m_Button_Activity = new GameObject[2]{m_Button_Activity1, m_Button_Activity2};
		m_Label_Activity = new UILabel[2]{m_Label_Activity1, m_Label_Activity2};
		m_Background_OnActivity = new UISprite[2]{m_Background_OnActivity1, m_Background_OnActivity2};
		
		InitArray2();
	}
	
	
	
	private void InitArray2()
	{
		
	}
	#endregion
	
	#region Clone Function
	/// <summary>
	/// Attaches a binding component to each of the two row nodes, binds its children, then hides
	/// the row.
	/// </summary>
	private void InitCloneObj()
	{
		UI_ActivityGameObject_ActivityA oUI_ActivityGameObject_ActivityA = m_GameObject_ActivityAxx.gameObject.AddComponent<UI_ActivityGameObject_ActivityA>();
		oUI_ActivityGameObject_ActivityA.InitView();
		m_GameObject_ActivityAxx.gameObject.SetActive(false);
		UI_ActivityGameObject_ActivityB oUI_ActivityGameObject_ActivityB = m_GameObject_ActivityBxx.gameObject.AddComponent<UI_ActivityGameObject_ActivityB>();
		oUI_ActivityGameObject_ActivityB.InitView();
		m_GameObject_ActivityBxx.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Binds the row's children by paths relative to the row itself, so the same lookup works on
	/// any object with the same child layout.
	/// </summary>
	public class UI_ActivityGameObject_ActivityA : MonoBehaviour
	{
		public GameObject m_GameObject_ActivityAxx;
		public UILabel m_Label_ActivityARank;
		public UISprite m_Sprite_ActivityARankOne;
		public UILabel m_Label_ActivityAName;
		public UILabel m_Label_ActivityALevel;
		public GameObject m_GameObject_ActivityAItemPos;
		public GameObject m_GameObject_ActivityAItemBigPos;
		public int m_nUserData = 0;
		public object m_arg = null;
		public void InitView()
		{
			if (null == gameObject)
			{
				return;
			}
			
			// Points at the row the component is attached to, so callers reach the row through its
			// component.
			m_GameObject_ActivityAxx = gameObject;
			m_Label_ActivityARank = gameObject.transform.FindChild("m_Label_ActivityARank").GetComponent<UILabel>();
			m_Sprite_ActivityARankOne = gameObject.transform.FindChild("m_Sprite_ActivityARankOne").GetComponent<UISprite>();
			m_Label_ActivityAName = gameObject.transform.FindChild("m_Label_ActivityAName").GetComponent<UILabel>();
			m_Label_ActivityALevel = gameObject.transform.FindChild("m_Label_ActivityALevel").GetComponent<UILabel>();
			m_GameObject_ActivityAItemPos = gameObject.transform.FindChild("m_GameObject_ActivityAItemPos").gameObject;
			m_GameObject_ActivityAItemBigPos = gameObject.transform.FindChild("m_GameObject_ActivityAItemBigPos").gameObject;
			
			InitArray();
		}
		
		#region Array Function
		private void InitArray()
		{
			
			InitArray2();
		}
		
		
		
		private void InitArray2()
		{
			
		}
		#endregion
	}
	
	/// <summary>
	/// Same as the A-row component, for the B-row children, including the two nodes under
	/// m_Button_Get.
	/// </summary>
	public class UI_ActivityGameObject_ActivityB : MonoBehaviour
	{
		public GameObject m_GameObject_ActivityBxx;
		public UILabel m_Label_ActivityBPass;
		public GameObject m_Button_Goto;
		public GameObject m_Button_Get;
		public UISprite m_Background_ButtonGet;
		public UILabel m_Label_ButtonGet;
		public UISprite m_Sprite_Complete;
		public GameObject m_GameObject_ActivityBItemPos;
		public int m_nUserData = 0;
		public object m_arg = null;
		public void InitView()
		{
			if (null == gameObject)
			{
				return;
			}
			
			m_GameObject_ActivityBxx = gameObject;
			m_Label_ActivityBPass = gameObject.transform.FindChild("m_Label_ActivityBPass").GetComponent<UILabel>();
			m_Button_Goto = gameObject.transform.FindChild("m_Button_Goto").gameObject;
			m_Button_Get = gameObject.transform.FindChild("m_Button_Get").gameObject;
			m_Background_ButtonGet = gameObject.transform.FindChild("m_Button_Get/m_Background_ButtonGet").GetComponent<UISprite>();
			m_Label_ButtonGet = gameObject.transform.FindChild("m_Button_Get/m_Label_ButtonGet").GetComponent<UILabel>();
			m_Sprite_Complete = gameObject.transform.FindChild("m_Sprite_Complete").GetComponent<UISprite>();
			m_GameObject_ActivityBItemPos = gameObject.transform.FindChild("m_GameObject_ActivityBItemPos").gameObject;
			
			InitArray();
		}
		
		#region Array Function
		private void InitArray()
		{
			
			InitArray2();
		}
		
		
		
		private void InitArray2()
		{
			
		}
		#endregion
	}
	#endregion
}
