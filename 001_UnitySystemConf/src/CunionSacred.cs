/*
 * Runs a full-screen panel for a union boss: it shows the boss level and experience bar from the
 * shared UnitySystemConf.SystemData.m_UnionSacredInfo, shows the boss model and effects once their
 * asynchronous loads finish, lists feed news, builds one upgrade row per skill type, and sends
 * feed and skill-upgrade requests to the server. ActiveComplete calls InitSacredData, which wires
 * the buttons, starts the loads and fills the view. The public methods UpdateExp2,
 * UpdateBossSkill, UpdateSkillInfo, ShowSkillUpUI and ShowCrit refresh parts of the view later.
 * Update animates the experience bar, and DeActive destroys every object the panel keeps a
 * reference to.
 */
using UnityEngine;
using System.Collections.Generic;

internal class CunionSacred : UIBasePanel
{
	/// <summary>
	/// Makes sure the title's base position is captured only once, so repeated adaptation offsets
	/// from the base position instead of adding up.
	/// </summary>
	private bool bInitScreenAdapt = false;
	private Vector3 m_TopBGVec3;

	/// <summary>
	/// Both maps are keyed by skill type. m_SkillBtns holds each row's upgrade button, so
	/// SkillLevelUp can map a clicked button back to its type.
	/// </summary>
	public Dictionary<int,GameObject> m_SkillObjs = new Dictionary<int, GameObject>();
	public Dictionary<int,GameObject> m_SkillBtns = new Dictionary<int, GameObject>();
	/// <summary>
	/// Clones of the feed-news template label, one per news entry, destroyed by ClearFeedData.
	/// </summary>
	public List<GameObject> m_FeedList = new List<GameObject>();
	/// <summary>
	/// NGUI colour prefixes; labels close them with "[-]".
	/// </summary>
	string green = "[29b609]";
	string red = "[FF0000]";
	/// <summary>
	/// Resource names passed to Game.ResourceManager.AddTaskLoad; each load has a matching
	/// Get...CallBack.
	/// </summary>
	string bosslvlup = "common_ui_lorduptitle";
	string bossaddexp = "common_ui_LevelupUnlock_Star";
	string feedEff = "common_ui_pvpmorehero_baoxiangkeep";
	string skillup = "common_ui_pvpmorehero_openreward";
	string bgEff1 = "pet_getsuccess_star";
	string bgEff2 = "common_ui_EffectPosNight1";
	string boss = "boss_seaturtle01";
	/// <summary>
	/// Instances kept so later callbacks and DeActive can reuse or destroy them; the level-up and
	/// skill-up effect instances are not kept here.
	/// </summary>
	GameObject m_FeedEff = null;
	GameObject m_AddExpEff = null;
	GameObject m_bgEff1 = null;
	GameObject m_bgEff2 = null;

	/// <summary>
	/// Prefix for the text keys picked in OnClickBoss, which appends a number from 1 to 5.
	/// </summary>
	string talk = "UnionScaredCall";
	GameObject bossObj = null;
	RoleAnimation bossAnim = null;
	string idle = "fight_idle";
	string feedAnim = "attack4";
	/// <summary>
	/// Target ratio for the main exp bar; Update moves the bar to it after waitTime seconds while
	/// isRefresh is set.
	/// </summary>
	private float slideValue = 0;
	private bool isRefresh = false;
	private float waitTime = 0.8f;
	/// <summary>
	/// Set by ShowSkillUpUI and read later by GetSkillUpCallBack, when the skill-up effect finishes
	/// loading.
	/// </summary>
	private GameObject skillLvlupParent = null;
	private UISprite skillLvlupRend = null;
	private Transform skillNumObj = null;
	
	/// <summary>
	/// Holds the first table element found for each skill type. UpdateBossSkill fills it, and only
	/// DeActive clears it.
	/// </summary>
	private Dictionary<int,CData_UnionSkill_Element> m_BossSkillsByLvl = new Dictionary<int, CData_UnionSkill_Element>();

	public CunionSacred(  FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default ) : base(  id, resName, impower)
	{
		bFullScreenUI = true;
		bHistory = true;
	}

	/// <summary>
	/// Returns null while FrameObj is missing; every access runs GetComponent again.
	/// </summary>
	public UI_UnionSacredUI UnionSacredInfo
	{
		get 
		{
			if (!FrameObj)
				return null;
			return FrameObj.GetComponent<UI_UnionSacredUI>();
		}
	}

	public override void SetScreenAdapt ()
	{
		if (UnionSacredInfo == null) {
			return;
		}

		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt ();
		
		// When full-screen mode is off and camera-FOV adaptation is on, the title keeps its prefab
		// position.
		if (screenAdapt.m_bUseFullScreen == false && screenAdapt.m_bUseCameraFov) {		
			return;
		}
		
		if (!bInitScreenAdapt) {
			bInitScreenAdapt = true;
			m_TopBGVec3 = UnionSacredInfo.m_TopTitle.transform.localPosition;
		}
		
		float vecX = m_TopBGVec3.x;
		// For example, a base y of 300 and m_fAdaptDeltaY of 40 give 340, and calling again still
		// gives 340 because the base is never overwritten.
		float vecY = m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
		float vecZ = m_TopBGVec3.z;
		UnionSacredInfo.m_TopTitle.transform.localPosition = new Vector3(vecX, vecY, vecZ);	
	}

	protected override void InitView ()
	{
		base.InitView ();
		SetScreenAdapt ();	
	}
	
	protected override void ActiveComplete()
	{
		base.ActiveComplete ();
		
		// Runs on every activation; DeActive clears what it builds, so the panel can be shown
		// again.
		InitSacredData ();
	}

	void ClearFeedData ()
	{
		for( int i = 0; i < m_FeedList.Count; i++ ) {
			GameObject.Destroy( m_FeedList[i] );
		}
		m_FeedList.Clear();	
	}

	/// <summary>
	/// Only the row objects are destroyed; m_SkillBtns holds buttons taken from those rows, so its
	/// entries are just dropped.
	/// </summary>
	void ClearBossSkillData()
	{
		foreach( var v in m_SkillObjs ) {
			GameObject.Destroy( v.Value );
		}
		m_SkillObjs.Clear();
		m_SkillBtns.Clear();	
	}
	
	public override void DeActive ()
	{
		base.DeActive ();
		ClearBossSkillData();
		// Cleared here so the next UpdateBossSkill rebuilds the per-type map from the table.
		m_BossSkillsByLvl.Clear();
		ClearFeedData();
		if( bossObj ) {
			GameObject.Destroy( bossObj );
		}
		bossObj = null;
		bossAnim = null;
		ClearAddExpEff();
		if( m_FeedEff ) {
			GameObject.Destroy( m_FeedEff );
		}
		m_FeedEff = null;
		if( m_bgEff1 ) {
			GameObject.Destroy( m_bgEff1 );
		}
		m_bgEff1 = null;
		if( m_bgEff2 ) {
			GameObject.Destroy( m_bgEff2 );
		}
		m_bgEff2 = null;
	}

	void ClearAddExpEff ()
	{
		if( m_AddExpEff ) {
			GameObject.Destroy( m_AddExpEff );
			m_AddExpEff = null;
		}
	}
	
	/// <summary>
	/// Animates the bar. After UpdateExp2, the main bar keeps its old value while the yellow bar
	/// already shows the new ratio. Once 0.8 seconds have passed, one frame sets the main bar to
	/// slideValue. The next frame finds them equal, stops, and resets the timer for the next
	/// refresh.
	/// </summary>
	public override void Update ()
	{
		base.Update ();
		if (isRefresh) {
			waitTime-=Time.deltaTime;
			if (waitTime <=0 ) {
				if (UnionSacredInfo.m_Union_sacred_EXP.value<slideValue)
				{
					UnionSacredInfo.m_Union_sacred_EXP.value = slideValue;
				}
				else
				{
					isRefresh =false;
					waitTime = 0.8f;
				}
			}
				
				
		}
	}
	
	void InitSacredData()
	{
		UIEventListener.Get(UnionSacredInfo.m_Button_Close).onClick = OnBack;
		UIEventListener.Get(UnionSacredInfo.m_Button_SacredHelp).onClick = OnHelp;
		UIEventListener.Get(UnionSacredInfo.m_Button_Sacredfeed).onClick = OnFeed;
		UIEventListener.Get(UnionSacredInfo.m_Sprite_Clickboss.gameObject).onClick = OnClickBoss;
		UIEventListener.Get(UnionSacredInfo.m_Button_feedlistName).onClick = OnFeedList;
		// The template label is hidden and emptied; UpdateFeedNews clones it and activates only
		// the clones.
		UnionSacredInfo.m_Sprite_SacredFeedPoint.gameObject.SetActive( false );
		UnionSacredInfo.m_Label_feedlistText.gameObject.SetActive( false );
		UnionSacredInfo.m_Label_feedlistText.text = "";
		// The load is asynchronous: bossObj and bossAnim stay null until GetBossCallBack runs.
		Game.ResourceManager.Instance.AddTaskLoad( boss, new System.Action<Object>( GetBossCallBack ) );
		UnionSacredInfo.m_Sprite_ClickTips.gameObject.SetActive( false );
		UpdateUIExp();
		Game.ResourceManager.Instance.AddTaskLoad( bgEff1, new System.Action<Object>( GetBgEff1CallBack ) );
		Game.ResourceManager.Instance.AddTaskLoad( bgEff2, new System.Action<Object>( GetBgEff2CallBack ) );
		UpdateFeedNews();
		// Skill rows are locked or unlocked by comparing this level with each skill's m_sacred_lv.
		UpdateBossSkill( UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel );
	}

	/// <summary>
	/// With refresh false, the bar jumps to the new ratio. With refresh true, Update moves it after
	/// a delay. isLvlup resets the bar to 0 first and plays the level-up effect.
	/// </summary>
	private void UpdateUIExp( bool refresh=false, bool isLvlup=false )
	{
		if( UnitySystemConf.SystemData.m_UnionSacredInfo != null ){
			UnionSacredInfo.m_Label_SacredLevelNum.text =  UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel.ToString();
			UnionSacredInfo.m_Label_UnionSacredEXPNum1.text =  UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp.ToString();
			// The level's table row gives the exp needed (m_exp), the feed item id and the item
			// count used per feed.
			CData_UnionSacred_Element _UnionSacredData =  CData_UnionSacred.GetInstance().GetValue_Bylv(  UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel );
			if( !_UnionSacredData.GetError() )
			{
				UnionSacredInfo.m_Label_UnionSacredEXPNum2.text = "/"+_UnionSacredData.m_exp.ToString();
				if( isLvlup ) {
					UnionSacredInfo.m_Union_sacred_EXP.value = 0;
					Game.ResourceManager.Instance.AddTaskLoad( bosslvlup, new System.Action<Object>( GetBossLvlupCallBack ) );
				}
				if( !refresh ) {
					UnionSacredInfo.m_Union_sacred_EXP.value = 
						(float)UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp/
							_UnionSacredData.m_exp;
				}
				// Ratio of current exp to the level's requirement; for example, 150 of 600 gives
				// 0.25.
				slideValue = (float)UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp/_UnionSacredData.m_exp;
				UnionSacredInfo.m_Union_sacred_EXPYello.value = (float)UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp/_UnionSacredData.m_exp;
				isRefresh = refresh;
				CData_AttributeName_Element _StrName = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionText97");
				if(! _StrName.GetError())
				{
					UnionSacredInfo.m_Label_SacredFeedDes.text = string.Format(_StrName.m_Name,_UnionSacredData.m_OneTimeUseItemNum);
				}
				// Affordability: with 3 items and a cost of 5, 3 - 5 = -2, so the count turns red
				// and the feed point is hidden. With 5 items, the result is 0, so the count is
				// green and the point is shown.
				int _itemCount = StaticMethod.GetItemNumInBag( _UnionSacredData.m_ItemId );
				string _green = green;
				if(  _itemCount - (int )_UnionSacredData.m_OneTimeUseItemNum < 0 ){
					_green = red;
				}
				else{
					// The feed effect loads only when feeding is affordable and none exists yet;
					// once created, it stays until DeActive.
					if( !m_FeedEff ) {
						Game.ResourceManager.Instance.AddTaskLoad( feedEff, new System.Action<Object>( GetFeedEffCallBack ) );
					}
				}
				UnionSacredInfo.m_Label_SacredFeedStuffCount.text = _green + _itemCount + "[-]";
				UnionSacredInfo.m_Sprite_SacredFeedPoint.gameObject.SetActive(
							 _itemCount - (int )_UnionSacredData.m_OneTimeUseItemNum >= 0  );
			}
		}
	}

	/// <summary>
	/// If the callback fires again, the existing instance is reused and only re-parented and
	/// re-placed.
	/// </summary>
	void GetBgEff1CallBack( Object obj )
	{
		if( obj == null )
		{
			return;
		}	

		if( m_bgEff1 == null )
		{
			m_bgEff1 = GameObject.Instantiate( obj ) as GameObject;			
		}

		if( m_bgEff1 )
		{
			m_bgEff1.SetActive( true );
			m_bgEff1.transform.parent = UnionSacredInfo.m_GameObject_SacredEffect.transform;
			m_bgEff1.transform.localPosition = Vector3.zero;
			m_bgEff1.transform.localScale = Vector3.one;
			// ChangeRenderQueue orders the effect against m_Sprite_SacredGround.
			ChangeRenderQueue.SetGoBeforeTarget(m_bgEff1 , UnionSacredInfo.m_Sprite_SacredGround );	
		}
	}

	void GetBgEff2CallBack( Object obj )
	{
		if( obj == null )
		{
			return;
		}	

		if( m_bgEff2 == null )
		{
			m_bgEff2 = GameObject.Instantiate( obj ) as GameObject;			
		}
		
		if( m_bgEff2 )
		{
			m_bgEff2.SetActive( true );
			m_bgEff2.transform.parent = UnionSacredInfo.m_GameObject_SacredEffect.transform;
			m_bgEff2.transform.localPosition = Vector3.zero;
			m_bgEff2.transform.localScale = Vector3.one;
			ChangeRenderQueue.SetGoBeforeTarget(m_bgEff2 , UnionSacredInfo.m_Sprite_SacredGround );	
		}	
	}

	void GetBossCallBack( Object obj )
	{
		if( obj == null )
		{
			return;
		}
		
		bossObj = GameObject.Instantiate( obj ) as GameObject;
		bossObj.transform.parent = UnionSacredInfo.m_GameObject_BOSSPos.transform;
		bossObj.transform.parent = UnionSacredInfo.m_GameObject_BOSSPos.transform;
		bossObj.transform.localPosition = Vector3.zero;
		// The model is scaled by 200 and tilted 60 degrees so it shows at UI scale under
		// m_GameObject_BOSSPos.
		bossObj.transform.localScale = new Vector3(200, 200, 200);
		bossObj.transform.localRotation = Quaternion.Euler(60, 180, 0);
		ChangeRenderQueue.SetGoBeforeTarget(bossObj , UnionSacredInfo.m_Sprite_SacredGround );
		
		int gameUILayer = LayerMask.NameToLayer("GameUI");
		// The whole model hierarchy is moved to the GameUI layer.
		ComFunc.ChangeLayer(bossObj, false, gameUILayer);
		// Animation control is added at runtime; idle loops until OnClickBoss or UpdateExp2 plays
		// another clip.
		bossAnim = bossObj.AddComponent<RoleAnimation>();
		bossAnim.PlayOnceAnimation(idle, WrapMode.Loop);
	}

	void GetBossLvlupCallBack( Object obj )
	{
		if( obj == null )
		{
			return;
		}
		// Each level-up creates a new instance under the level-up effect node; the panel keeps no
		// reference to it.
		GameObject bossLvlUpEff = GameObject.Instantiate( obj ) as GameObject;
		if( bossLvlUpEff ) {
			bossLvlUpEff.SetActive( true );
			bossLvlUpEff.transform.parent = UnionSacredInfo.m_GameObject_sacred_LvUpEffect.transform;
			bossLvlUpEff.transform.localPosition = Vector3.one;
			ChangeRenderQueue.SetGoBeforeTarget(bossLvlUpEff , UnionSacredInfo.m_ground_UnionSacredAddEXPYello );	
		}
	}

	void GetBossAddExpCallBack( Object obj )
	{
		if( obj == null )
		{
			return;
		}	
		// The previous add-exp effect is destroyed first, so only one exists at a time and the
		// null check below always creates a new one.
		ClearAddExpEff();
		if( m_AddExpEff == null )
		{
			m_AddExpEff = GameObject.Instantiate( obj ) as GameObject;			
		}
		
		if( m_AddExpEff )
		{
			m_AddExpEff.SetActive( true );
			m_AddExpEff.transform.parent = UnionSacredInfo.m_GameObject_sacred_LvAddEffect.transform;
			m_AddExpEff.transform.localPosition = Vector3.zero;
			m_AddExpEff.transform.localScale = Vector3.one;
			ChangeRenderQueue.SetGoBeforeTarget(m_AddExpEff , UnionSacredInfo.m_ground_UnionSacredAddEXPYello );	
		}
	}

	void GetFeedEffCallBack( Object obj )
	{
		if( obj == null )
		{
			return;
		}	

		// Overwrites m_FeedEff with the new instance.
		m_FeedEff = GameObject.Instantiate( obj ) as GameObject;
		
		if( m_FeedEff )
		{
			m_FeedEff.SetActive( true );
			m_FeedEff.transform.parent = UnionSacredInfo.m_GameObject_sacredfeedstuffEffect.transform;
			m_FeedEff.transform.localPosition = Vector3.one;
			ChangeRenderQueue.SetGoBeforeTarget(m_FeedEff , UnionSacredInfo.m_GameObject_sacredfeedstufficon );	
		}
	}

	void GetSkillUpCallBack( Object obj )
	{
		if( obj == null )
		{
			return;
		}
		GameObject skillObj = GameObject.Instantiate( obj ) as GameObject;
		if( skillObj ) {
			skillObj.SetActive( true );
			// Parent and render target come from the latest ShowSkillUpUI call; if either is
			// missing, that step is skipped.
			if( skillLvlupParent ) {
				skillObj.transform.parent = skillLvlupParent.transform;
			}
			skillObj.transform.localPosition = Vector3.one;
			if( skillLvlupRend ) {
				ChangeRenderQueue.SetGoBeforeTarget(skillObj , skillLvlupRend );	
			}
		}		
	}

	/// <summary>
	/// Applies a feed result: plays the feed animation, which returns to idle. It then stores the
	/// new level and exp in the shared data and refreshes the bar with the delayed animation.
	/// </summary>
	public void UpdateExp2( uint exp, byte lvl, byte critLevel )
	{
		bossAnim.PlayNormalAnimation( feedAnim, idle );
		uint changeVal = exp - UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp;
		CData_UnionSacred_Element _UnionSacredData =  CData_UnionSacred.GetInstance().GetValue_Bylv(  UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel );
		if (!_UnionSacredData.GetError()) {
			CData_Item_Element _Item = CData_Item.GetInstance().GetValue_ByItemID( _UnionSacredData.m_ItemId );
			uint feedAdd = 0;
			if (!_Item.GetError()) {
				feedAdd = (uint)(_Item.m_Value * critLevel*_UnionSacredData.m_OneTimeUseItemNum);
			}
		}
		
		CData_UnionSacred_Element _UnionSacred = CData_UnionSacred.GetInstance().GetValue_Bylv( (int)lvl );
		bool isLvlup = false;
		// Compared before the shared level is overwritten; on a level-up, the skill rows are
		// rebuilt with the new level so their lock states change.
		if( UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel < lvl ) {
			isLvlup = true;
			UpdateBossSkill( lvl );
		}
		// Must be written before UpdateUIExp, which reads the level and exp from the shared data.
		UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel = lvl;
		UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp = exp;
		UpdateUIExp( true, isLvlup );
		Game.ResourceManager.Instance.AddTaskLoad( bossaddexp, new System.Action<Object>( GetBossAddExpCallBack ) );
	}

	/// <summary>
	/// Rebuilds the skill list: one row per skill type, with a lock state from the given level.
	/// Server-held skill levels from m_BossSkillIfo are then applied on top, shown as unlocked.
	/// </summary>
	public void UpdateBossSkill( int lvl )
	{
		ClearBossSkillData();
		Dictionary<int,Dictionary<int,CData_UnionSkill_Element>> bgo = CData_UnionSkill.GetInstance().GetAll();
		foreach ( var itm in bgo ) {
			foreach( var intm in itm.Value ) {
				// Keeps the first element found for each type. Because this map survives
				// ClearBossSkillData, later calls reuse the entries from the first fill.
				if( !m_BossSkillsByLvl.ContainsKey( intm.Value.m_type ) ) {
					m_BossSkillsByLvl.Add( intm.Value.m_type, intm.Value );
				}
			}
		}
		int index = 0;
		foreach ( var val in m_BossSkillsByLvl ) {
			GameObject perfab = UIPrefabPool.Instance().DisplayResObj( Enum_PrefabName.UI_UnionSacredSkill, null );
			if( perfab ) {
				UI_UnionSacredSkillUI ui = perfab.GetComponent<UI_UnionSacredSkillUI>();
				perfab.SetActive( true );
				perfab.transform.parent = UnionSacredInfo.m_GameObject_skillscrollpanel.transform;
				// Rows are spaced 136 apart: index 0 at y 90, index 1 at -46, index 2 at -182.
				perfab.transform.localPosition = new Vector3( -339, -136*index+90, 0 );
				perfab.transform.localScale = Vector3.one;
				m_SkillObjs.Add( val.Key, perfab );
				m_SkillBtns.Add( val.Key, ui.m_Button_SacredSkillUp );
				ui.m_Label_SacredSkillProp2.text= "";
				ui.m_GameObject_SacredSkillProperty.SetActive( true );
				ui.m_Label_SacredSkillProp4.gameObject.SetActive( false );
				ui.m_Lable_Sacredskilllvmax.gameObject.SetActive( false );
				// Passes the unlock level and the locked flag through the params array, in the
				// order UpdateSkillInfo reads them.
				UpdateSkillInfo( val.Key, val.Value.m_lv, val.Value.m_sacred_lv, (lvl<val.Value.m_sacred_lv) );
				index++;
			}
		}
		// Rows for skills the server reports are redrawn at their real level with only the locked
		// flag passed, so no unlock-level text is set.
		foreach( var val in UnitySystemConf.SystemData.m_UnionSacredInfo.m_BossSkillIfo ) {
			UpdateSkillInfo( val.Key, val.Value, false );
		}
	}

	/// <summary>
	/// Sorting by time and then reversing puts the newest news first. This reorders the shared list
	/// in place, and OnFeed relies on that when it reads m_FeedNews[0] as the latest time.
	/// </summary>
	public void UpdateFeedNews()
	{
		ClearFeedData();
		UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Sort(delegate(GroupBossNews rt1, GroupBossNews rt2) {
			return rt1.m_uiTime.CompareTo( rt2.m_uiTime );
		});
		UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Reverse();			 
		int index = 0;
		List<GroupBossNews> news = UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews;
		for( var i = 0; i < news.Count; i++ ) {
			GroupBossNews _new = news[i];
			
			GameObject tempObject = GameObject.Instantiate( UnionSacredInfo.m_Label_feedlistText.gameObject ) as GameObject;
			tempObject.transform.parent = UnionSacredInfo.m_GameObject_FeedListScroll.transform;
			tempObject.SetActive( true );
			// Rows are 215 apart: row 0 at y -54, row 1 at -269. index++ advances after use.
			tempObject.transform.localPosition = new Vector3( -146, -54+-215*index++, 0 );
			tempObject.transform.localScale = Vector3.one;
			m_FeedList.Add( tempObject );
			TweenPosition tp = tempObject.GetComponent<TweenPosition>();
			if( tp ) {
				// Each row slides down into place from 144 units above its final position.
				tp.from = new Vector3( tempObject.transform.localPosition.x , 
				                      144+tempObject.transform.localPosition.y,
				                      tempObject.transform.localPosition.z );
				tp.to = tempObject.transform.localPosition;
				tp.ResetToBeginning();
				tp.PlayForward();
			}
			SetDesc( _new, tempObject.GetComponent<UILabel>() );
		}
	}

	/// <summary>
	/// Builds one news line in this order: time, name, crit text if any, exp and contribution, then
	/// each reward item in its quality colour. Each part comes from a ShowMessage entry; the time,
	/// exp, crit and reward parts are skipped when their entry has an error.
	/// </summary>
	public void SetDesc( GroupBossNews bossNews, UILabel lab )
	{
		string addmsg = "";
		List<ItemAward> aw = bossNews.m_rewardItems;
		CData_ShowMessage_Element _ShowMsg = CData_ShowMessage.GetInstance().GetValue_ByID( 12009 );
		for( int i = 0; i < aw.Count; i++ ) {
			CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID( (int)aw[i].m_uiItemID );
			if (!item.GetError() && !_ShowMsg.GetError()) {
				string color = CTools.Instance().GetColorByQuality( item.m_Quality );
				addmsg += string.Format( _ShowMsg.m_Message, "["+color+"]"+item.m_ItemName+"[-]", aw[i].m_uiNum );
			}
		}

		string bossCritStr = "";
		_ShowMsg = CData_ShowMessage.GetInstance().GetValue_ByID( 12007 );
		if( !_ShowMsg.GetError() ) {
			int mult = 1;
			if( bossNews.m_ucCrit > 0 ) {
				// Crit code to multiplier: 1 gives 2, 2 gives 3, 3 gives 10. Any other positive
				// code keeps 1 but still adds the crit text.
				switch( bossNews.m_ucCrit ) {
				case 1:
					mult = 2;
					break;
				case 2:
					mult = 3;
					break;
				case 3:
					mult = 10;
					break;
				}
				bossCritStr = string.Format( _ShowMsg.m_Message, mult );
			}
		}
		
		// Server time shown as month-day hour:minute, followed by a space.
		string _timestr = GameTimeMgr.Instance.FormatTime(bossNews.m_uiTime).ToString("MM-dd HH:mm")+" ";
		string expadd = "";
		_ShowMsg = CData_ShowMessage.GetInstance().GetValue_ByID( 12008 );
		if( !_ShowMsg.GetError() ) {
			expadd = string.Format( _ShowMsg.m_Message, bossNews.m_uiExp, bossNews.m_uiContribution );
		}
		_ShowMsg = CData_ShowMessage.GetInstance().GetValue_ByID( 12006 );
		string nameStr = string.Format( _ShowMsg.m_Message, CTools.Instance().GetStrTextTrim( bossNews.m_szName ) );
		string finMsg = "";
		if( string.IsNullOrEmpty( bossCritStr ) ) {
			finMsg = _timestr + nameStr + expadd + addmsg;
		}
		else {
			finMsg = _timestr + nameStr + bossCritStr + expadd + addmsg;
		}
		lab.text = finMsg;
	}

	/// <summary>
	/// obj is either (unlock level, locked flag) or just (locked flag). The type must have a row in
	/// m_SkillObjs unless no rows exist, in which case the method returns at once.
	/// </summary>
	public void UpdateSkillInfo( int type, int lvl, params object[] obj )
	{
		if( m_SkillObjs.Count == 0 ) {
			return ;
		}
		GameObject go = m_SkillObjs[type];
		if( go ) {
			UI_UnionSacredSkillUI ui = go.GetComponent<UI_UnionSacredSkillUI>();
			CData_UnionSkill_Element _skill = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv(type, lvl);
			bool bshow = false;
			if ( !_skill.GetError() ) {
				bool isLocked = true;
				int needlvl = 0;
				if( obj.Length > 1 ) {
					isLocked = (bool)obj[1];
					needlvl = (int)obj[0];
					if( isLocked ) {
						CData_AttributeName_Element _StrName = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionText100");
						if(! _StrName.GetError())
						{
							ui.m_Lable_Ssunlocklv.text = string.Format(_StrName.m_Name, needlvl );
						}
					}
				}
				else {
					isLocked = isLocked = (bool)obj[0];
				}
				ui.m_sprite_Sacredskilllocked.gameObject.SetActive( isLocked );
				ui.m_Sprite_SacredSkillUpPoint.gameObject.SetActive( false );
				ui.m_Sprite_SacredskillIcon.spriteName = _skill.m_pic;	
				ui.m_Label_SacredskillBuffName.text = _skill.m_name;
				ui.m_Label_SacredSkillLevelNum.text = lvl.ToString();
				int itemId = 0;
				int itemCount = 0;
				// The upgrade cost uses item 1 when it is set, otherwise item 2; when neither is
				// set, the id and count stay 0.
				if( _skill.m_item1_id != 0 ) {
					itemId = _skill.m_item1_id;
					itemCount = _skill.m_item1_count; 
				}
				else if( _skill.m_item2_id != 0) {
					itemId = _skill.m_item2_id;
					itemCount = _skill.m_item2_count;
				}
				int itemNum = StaticMethod.GetItemNumInBag( itemId );
				ui.m_Label_SacredSkillUpStuffNu1.text = itemCount.ToString();
				string greenstr = green;
				// For example, needing 6 with 4 in the bag gives -2, so "/4" is shown in red and
				// the upgrade point stays hidden.
				if( itemNum-itemCount<0 ) {
					greenstr = red;
				}
				ui.m_Label_SacredSkillUpStuffNu2.text = greenstr+"/"+itemNum+"[-]";
				UIEventListener.Get( ui.m_Button_SacredSkillUp ).onClick = SkillLevelUp;
				// The highest level is one less than the type's entry count; for example, 6
				// entries make level 5 the maximum. At that level, the upgrade button is hidden
				// and the max label is shown.
				bool bMax = lvl==( CData_UnionSkill.GetInstance().GetValue_Bytype( type ).Count-1 );
				bshow = !bMax &&  (itemNum-itemCount)>=0;
				ui.m_Sprite_SacredSkillUpPoint.gameObject.SetActive(bshow);
				if( bMax ) {
					m_SkillBtns[type].gameObject.SetActive( false );
					ui.m_Lable_Sacredskilllvmax.gameObject.SetActive( true );
				}
				// Each non-zero attribute is written with =, so the label ends up holding the last
				// one. Its name comes from the attribute enum with "EA_" removed.
				for( int i = 0; i < _skill.m_EnumAttr.Length; i++ ) {
					if( _skill.m_EnumAttr[i] != 0 ) {
						string strAtt = ((CData_UnionSkill_Element.emAttr )i).ToString().Replace( "EA_", "" );
						ui.m_Label_SacredSkillProp1.text = DataHelper.GetValue_ByIndex_AttributeName( strAtt ).m_Name+"+"+_skill.m_EnumAttr[i]+"\n";
					}
				}
			}
			// Previews the next level: when it equals the entry count, the property block is
			// hidden and m_Label_SacredSkillProp4 is shown instead.
			lvl++;
			if( CData_UnionSkill.GetInstance().GetValue_Bytype( type ).Count==lvl ) {
				ui.m_GameObject_SacredSkillProperty.SetActive(false);
				ui.m_Label_SacredSkillProp4.gameObject.SetActive(true);
			}
			else {
				CData_UnionSkill_Element _skill2 = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv(type, lvl);
				if(! _skill2.GetError()) {
					for( int i = 0; i < _skill2.m_EnumAttr.Length; i++ ) {
						if( _skill2.m_EnumAttr[i] != 0 ) {
							string strAtt = ((CData_UnionSkill_Element.emAttr )i).ToString().Replace( "EA_", "" );
							ui.m_Label_SacredSkillProp2.text = DataHelper.GetValue_ByIndex_AttributeName( strAtt ).m_Name+"+"+_skill2.m_EnumAttr[i]+"\n";
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the gain of an upgraded skill level: every non-zero attribute is joined into one text
	/// and floated as a number at the row's second property label. The load of the skill-up effect
	/// then uses the parent and render target stored here.
	/// </summary>
	public void ShowSkillUpUI( int type, int lvl )
	{
		CData_UnionSkill_Element _skill = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv(type, lvl);
		string prop = "";
		if ( !_skill.GetError() ) {
			for( int i = 0; i < _skill.m_EnumAttr.Length; i++ ) {
				if( _skill.m_EnumAttr[i] != 0 ) {
					string strAtt = ((CData_UnionSkill_Element.emAttr )i).ToString().Replace( "EA_", "" );
					prop += DataHelper.GetValue_ByIndex_AttributeName( strAtt ).m_Name+"+"+_skill.m_EnumAttr[i]+"\n";
				}
			}
		}
		// The type must have a row in m_SkillObjs.
		GameObject go = m_SkillObjs[type];
		if( go ) {
			UI_UnionSacredSkillUI ui = go.GetComponent<UI_UnionSacredSkillUI>();
			skillLvlupParent = ui.m_GameObject_SacredSkillLvUpEffect;
			skillLvlupRend = ui.m_GameObject_skillupstufficon;
			skillNumObj = ui.m_Label_SacredSkillProp2.transform;
		}
		// skillLvlupRend may still hold a row from an earlier call if this row was not found.
		if( skillLvlupRend ) {
			UINumber.CreatUINumber( skillNumObj, "[3eff00]"+prop+"[-]", 0 );	
		}
		Game.ResourceManager.Instance.AddTaskLoad( skillup, new System.Action<Object>( GetSkillUpCallBack ) );
	}		
	
	void OnBack( GameObject go )
	{
		DeActive();
		Mgr.UI.ShowLastLinkAndClosePanel( frameID, "" );
	}

	void OnHelp( GameObject go )
	{
		// Passed as-is with FrameID.FRAME_README.
		int idx = 13;
		Mgr.UI.Active( FrameID.FRAME_README, idx, true, eUIPrioType.Prio_Default );
	}

	/// <summary>
	/// Sends a feed request only if the bag holds the per-feed item count. The request carries the
	/// last number and the newest news time, or 0 when there is no news. Otherwise it passes the
	/// feed item id to FrameID.FRAME_ITEMFROM.
	/// </summary>
	void OnFeed( GameObject go )
	{
		if( UnitySystemConf.SystemData.m_UnionSacredInfo == null ) {
			return;
		}
		CData_UnionSacred_Element _UnionSacredData =  CData_UnionSacred.GetInstance().GetValue_Bylv(  UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel );
		if (!_UnionSacredData.GetError()) {
			int itemNum = StaticMethod.GetItemNumInBag( _UnionSacredData.m_ItemId );
			if (itemNum - _UnionSacredData.m_OneTimeUseItemNum >= 0){
				CSMsgReqFeedGroupBoss msg = new CSMsgReqFeedGroupBoss();
				msg.m_uiLastNo = UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiNo;
				msg.m_uiTime = UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Count==0? 0:UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews[0].m_uiTime;
				object[] param = new object[]{msg};
				AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FEED_GROUP_BOSS, param);
			}
			else {
				Mgr.UI.Active( FrameID.FRAME_ITEMFROM, _UnionSacredData.m_ItemId, true, eUIPrioType.Prio_Default );
			} 
		}
	}

	void SkillLevelUp( GameObject go )
	{
		// Finds the skill type whose stored button was clicked; only that type is checked and
		// requested.
		foreach( var val in m_SkillBtns ) {
			if( val.Value.Equals( go ) ){
				if( IsCanLvlUp( val.Key ) ) {
					CSMsgReqUpGroupBossSkill msg = new CSMsgReqUpGroupBossSkill();
					msg.m_usSkillType = (ushort)val.Key;
					object[] param = new object[]{msg};
					AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UP_GROUP_BOSS_SKILL, param);
				}
			}
		}
	}

	/// <summary>
	/// Uses the server-held level for the type when there is one, otherwise the base level from the
	/// skill table. A type found in neither returns false.
	/// </summary>
	bool IsCanLvlUp( int type )
	{
		foreach( var val in UnitySystemConf.SystemData.m_UnionSacredInfo.m_BossSkillIfo ) {
			if( val.Key == type ) {
				return CheckLvlUp( type, val.Value );
			}
		}
		if( m_BossSkillsByLvl.ContainsKey( type ) ) {
			return CheckLvlUp( type, m_BossSkillsByLvl[type].m_lv );
		}
		return false;
	}

	/// <summary>
	/// Checks whether the bag covers the cost of the given level. When it does not, it also opens
	/// FrameID.FRAME_ITEMFROM for the missing item before returning false.
	/// </summary>
	bool CheckLvlUp( int type, int lvl )
	{
		CData_UnionSkill_Element _skill = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv( type, lvl );
		if(! _skill.GetError()) {
			int itemId = 0;
			int itemCount = 0;
			if( _skill.m_item1_id != 0 ) {
				itemId = _skill.m_item1_id;
				itemCount = _skill.m_item1_count; 
			}
			else if( _skill.m_item2_id != 0) {
				itemId = _skill.m_item2_id;
				itemCount = _skill.m_item2_count;
			}
			int itemNum = StaticMethod.GetItemNumInBag( itemId );
			if( itemNum-itemCount < 0 ) {
				Mgr.UI.Active( FrameID.FRAME_ITEMFROM, itemId, true, eUIPrioType.Prio_Default );
			}
			return itemNum-itemCount >= 0;
		}
		return false;
	}

	public void ShowCrit()
	{
		UnionSacredInfo.m_Sprite_FeedCrit.gameObject.SetActive(true);
		// Both tweens are reset and replayed, so repeated crits restart the animation.
		TweenScale ts = (UnionSacredInfo.m_Sprite_FeedCrit as UIWidget).GetComponent<TweenScale>();
		ts.ResetToBeginning();
		ts.PlayForward();
		TweenAlpha ta = UnionSacredInfo.m_Sprite_FeedCrit.GetComponent<TweenAlpha>();
		ta.ResetToBeginning();
		ta.PlayForward();
	}

	void OnClickBoss( GameObject go )
	{
		TweenScale ts = UnionSacredInfo.m_Sprite_ClickTips.GetComponent<TweenScale>();
		// Clicks are ignored while the tip tween is still running.
		if( ts.isActiveAndEnabled ) {
			return ;
		}
		// The integer overload excludes the upper bound, so rand is 1 to 5. For example, 3 picks
		// the text key "UnionScaredCall3" and the "attack" clip.
		int rand = Random.Range( 1, 6 );
		CData_AttributeName_Element _talk = CData_AttributeName.GetInstance().GetValue_ByIndex( talk+rand);
		if( !_talk.GetError() ) {
			UnionSacredInfo.m_Sprite_ClickTips.gameObject.SetActive( true );
			if( ts ) {
				ts.ResetToBeginning();
				ts.PlayForward();
			}
			UnionSacredInfo.m_Label_ClickTips.text = _talk.m_Name;
		}
		string anim = "attack1";
		switch( rand ) {
		case 1: anim = "attack1";	break;
		case 2: anim = "attack3";   break;
		case 3: anim = "attack";    break;
		case 4: anim = "run";       break;
		case 5: anim = "attack5";   break;
		}
		// The chosen clip plays once, then returns to idle.
		bossAnim.PlayNormalAnimation( anim, idle );
	}

	void OnFeedList( GameObject go )
	{
		Mgr.UI.Active( FrameID.FRAME_FEEDLIST, null, true, eUIPrioType.Prio_Default );
	}
}
