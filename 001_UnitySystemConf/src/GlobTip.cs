using UnityEngine;

/// <summary>
/// The widgets of the item and monster tip (UI_ItemMonSampleTip), found by path when the script is
/// added. ShowTip fills them; the item widgets sit under "Itemtip", the monster widgets under
/// "monstertip", the background and the count at the root.
/// </summary>
public class GlobTip : MonoBehaviour
{
	public UISprite Spr_TipBG;
	public UILabel Lab_ItemNum;

	public UILabel Lab_ItemName;
	public UISprite Spr_ItemIcon;
	public UISprite Spr_ItemQuality;
	public UISprite Spr_Sell;
	public UILabel Lab_Sell;
	public UILabel Lab_ItemPro;
	public UILabel Lab_ItemDes;
	public UILabel Lab_Level;

	public UILabel m_monster_Nation;
	public UISprite Spr_MonsterHead;
	public UISprite Spr_MonsterQuality;
	public UILabel Lab_MonsterName;
	public UILabel Lab_MonsterType;
	public UILabel Lab_MonsterDes;
	public UILabel Lab_MonsterLevel;

	void Awake()
	{
		Transform root = gameObject.transform;
		Spr_TipBG = root.FindChild("Spr_TipBG").GetComponent<UISprite>();
		Lab_ItemNum = root.FindChild("Lab_ItemNum").GetComponent<UILabel>();

		Lab_ItemName = root.FindChild("Itemtip/Lab_ItemName").GetComponent<UILabel>();
		Spr_ItemIcon = root.FindChild("Itemtip/Spr_ItemIcon").GetComponent<UISprite>();
		Spr_ItemQuality = root.FindChild("Itemtip/Spr_ItemQuality").GetComponent<UISprite>();
		Spr_Sell = root.FindChild("Itemtip/Spr_Sell").GetComponent<UISprite>();
		Lab_Sell = root.FindChild("Itemtip/Lab_Sell").GetComponent<UILabel>();
		Lab_ItemPro = root.FindChild("Itemtip/Lab_ItemPro").GetComponent<UILabel>();
		Lab_ItemDes = root.FindChild("Itemtip/Lab_ItemDes").GetComponent<UILabel>();
		Lab_Level = root.FindChild("Itemtip/Lab_Level").GetComponent<UILabel>();

		m_monster_Nation = root.FindChild("monstertip/m_monster_Nation").GetComponent<UILabel>();
		Spr_MonsterHead = root.FindChild("monstertip/Spr_MonsterHead").GetComponent<UISprite>();
		Spr_MonsterQuality = root.FindChild("monstertip/Spr_MonsterQuality").GetComponent<UISprite>();
		Lab_MonsterName = root.FindChild("monstertip/Lab_MonsterName").GetComponent<UILabel>();
		Lab_MonsterType = root.FindChild("monstertip/Lab_MonsterType").GetComponent<UILabel>();
		Lab_MonsterDes = root.FindChild("monstertip/Lab_MonsterDes").GetComponent<UILabel>();
		Lab_MonsterLevel = root.FindChild("monstertip/Lab_MonsterLevel").GetComponent<UILabel>();
	}
}
