/*
 * Binds twenty-three controls by name directly below m_uipos: five GameObjects, thirteen UILabel
 * components, two UISlider components and three UISprite components. Several of them come in
 * pairs, one for My and one for enemy. Every value is set only inside InitView, and the fields
 * reflect the prefab once it has finished.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPvpFinal uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPFinalMapInfoUI : UIScriptInfo
{
	public GameObject m_Button_Map;
	public GameObject m_GameObject_EnemyArea;
	/// <summary>
	/// m_GameObject_MapFirstSceond and m_GameObject_MapThird are separate containers. Their path
	/// strings keep the exact spelling found in the prefab.
	/// </summary>
	public GameObject m_GameObject_MapFirstSceond;
	public GameObject m_GameObject_MapThird;
	public GameObject m_GameObject_MyArea;
	public UILabel m_Label_Map;
	/// <summary>
	/// m_Label_MapAttackPreNum_enemy and m_Label_MapAttackPreNum_My form a pair. Sorting without
	/// regard to case places enemy before My.
	/// </summary>
	public UILabel m_Label_MapAttackPreNum_enemy;
	public UILabel m_Label_MapAttackPreNum_My;
	public UILabel m_Label_MapDec;
	public UILabel m_Label_MapFsNum;
	public UILabel m_Label_MapLast;
	public UILabel m_Label_MapLastNum;
	/// <summary>
	/// The MapThird labels come in three pairs: AttNum, DefLostNum and NullAttNum. Each pair has an
	/// Enemy and a My variant, for six labels in all.
	/// </summary>
	public UILabel m_Label_MapThirdAttNumEnemy;
	public UILabel m_Label_MapThirdAttNumMy;
	public UILabel m_Label_MapThirdDefLostNumEnemy;
	public UILabel m_Label_MapThirdDefLostNumMy;
	public UILabel m_Label_MapThirdNullAttNumEnemy;
	public UILabel m_Label_MapThirdNullAttNumMy;
	/// <summary>
	/// The two progress bars are the only UISlider bindings in the class. Their children must carry
	/// a UISlider, not a UILabel or UISprite.
	/// </summary>
	public UISlider m_Progress_Bar_enemy;
	public UISlider m_Progress_Bar_My;
	public UISprite m_Sprite_AreaBGPic;
	public UISprite m_Sprite_Map;
	public UISprite m_Sprite_MapAttention;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			// When gameObject is null, the method exits before any FindChild call.
			return;
		}
		// FindChild needs an exact name match one level below m_uipos. For an unknown path it
		// returns null, and .gameObject then throws, which leaves the later fields unassigned.
		m_Button_Map = base.gameObject.transform.FindChild("m_uipos/m_Button_Map").gameObject;
		m_GameObject_EnemyArea = base.gameObject.transform.FindChild("m_uipos/m_GameObject_EnemyArea").gameObject;
		m_GameObject_MapFirstSceond = base.gameObject.transform.FindChild("m_uipos/m_GameObject_MapFirstSceond").gameObject;
		m_GameObject_MapThird = base.gameObject.transform.FindChild("m_uipos/m_GameObject_MapThird").gameObject;
		m_GameObject_MyArea = base.gameObject.transform.FindChild("m_uipos/m_GameObject_MyArea").gameObject;
		m_Label_Map = base.gameObject.transform.FindChild("m_uipos/m_Label_Map").GetComponent<UILabel>();
		m_Label_MapAttackPreNum_enemy = base.gameObject.transform.FindChild("m_uipos/m_Label_MapAttackPreNum_enemy").GetComponent<UILabel>();
		m_Label_MapAttackPreNum_My = base.gameObject.transform.FindChild("m_uipos/m_Label_MapAttackPreNum_My").GetComponent<UILabel>();
		m_Label_MapDec = base.gameObject.transform.FindChild("m_uipos/m_Label_MapDec").GetComponent<UILabel>();
		m_Label_MapFsNum = base.gameObject.transform.FindChild("m_uipos/m_Label_MapFsNum").GetComponent<UILabel>();
		m_Label_MapLast = base.gameObject.transform.FindChild("m_uipos/m_Label_MapLast").GetComponent<UILabel>();
		m_Label_MapLastNum = base.gameObject.transform.FindChild("m_uipos/m_Label_MapLastNum").GetComponent<UILabel>();
		m_Label_MapThirdAttNumEnemy = base.gameObject.transform.FindChild("m_uipos/m_Label_MapThirdAttNumEnemy").GetComponent<UILabel>();
		m_Label_MapThirdAttNumMy = base.gameObject.transform.FindChild("m_uipos/m_Label_MapThirdAttNumMy").GetComponent<UILabel>();
		m_Label_MapThirdDefLostNumEnemy = base.gameObject.transform.FindChild("m_uipos/m_Label_MapThirdDefLostNumEnemy").GetComponent<UILabel>();
		m_Label_MapThirdDefLostNumMy = base.gameObject.transform.FindChild("m_uipos/m_Label_MapThirdDefLostNumMy").GetComponent<UILabel>();
		m_Label_MapThirdNullAttNumEnemy = base.gameObject.transform.FindChild("m_uipos/m_Label_MapThirdNullAttNumEnemy").GetComponent<UILabel>();
		m_Label_MapThirdNullAttNumMy = base.gameObject.transform.FindChild("m_uipos/m_Label_MapThirdNullAttNumMy").GetComponent<UILabel>();
		// GetComponent<UISlider> leaves the field null if the child has no slider, so a wrong
		// component type surfaces only where the bar is read.
		m_Progress_Bar_enemy = base.gameObject.transform.FindChild("m_uipos/m_Progress_Bar_enemy").GetComponent<UISlider>();
		m_Progress_Bar_My = base.gameObject.transform.FindChild("m_uipos/m_Progress_Bar_My").GetComponent<UISlider>();
		m_Sprite_AreaBGPic = base.gameObject.transform.FindChild("m_uipos/m_Sprite_AreaBGPic").GetComponent<UISprite>();
		m_Sprite_Map = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Map").GetComponent<UISprite>();
		// m_Sprite_MapAttention is the last of the three sprite bindings and is set only if every
		// earlier lookup found its child.
		m_Sprite_MapAttention = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MapAttention").GetComponent<UISprite>();
	}
}
