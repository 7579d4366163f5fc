using UnityEngine;

/// <summary>
/// The widgets of the item and monster tip (UI_ItemMonSampleTip), found by path when asked for.
/// ShowTip fills them; the item widgets sit under "Itemtip", the monster widgets under
/// "monstertip", the background and the count at the root.
/// </summary>
public class GlobTip : MonoBehaviour
{
	public UISprite Spr_TipBG { get { return Find<UISprite>("Spr_TipBG"); } }
	public UILabel Lab_ItemNum { get { return Find<UILabel>("Lab_ItemNum"); } }

	public UILabel Lab_ItemName { get { return Find<UILabel>("Itemtip/Lab_ItemName"); } }
	public UISprite Spr_ItemIcon { get { return Find<UISprite>("Itemtip/Spr_ItemIcon"); } }
	public UISprite Spr_ItemQuality { get { return Find<UISprite>("Itemtip/Spr_ItemQuality"); } }
	public UISprite Spr_Sell { get { return Find<UISprite>("Itemtip/Spr_Sell"); } }
	public UILabel Lab_Sell { get { return Find<UILabel>("Itemtip/Lab_Sell"); } }
	public UILabel Lab_ItemPro { get { return Find<UILabel>("Itemtip/Lab_ItemPro"); } }
	public UILabel Lab_ItemDes { get { return Find<UILabel>("Itemtip/Lab_ItemDes"); } }
	public UILabel Lab_Level { get { return Find<UILabel>("Itemtip/Lab_Level"); } }

	public UILabel m_monster_Nation { get { return Find<UILabel>("monstertip/m_monster_Nation"); } }
	public UISprite Spr_MonsterHead { get { return Find<UISprite>("monstertip/Spr_MonsterHead"); } }
	public UISprite Spr_MonsterQuality { get { return Find<UISprite>("monstertip/Spr_MonsterQuality"); } }
	public UILabel Lab_MonsterName { get { return Find<UILabel>("monstertip/Lab_MonsterName"); } }
	public UILabel Lab_MonsterType { get { return Find<UILabel>("monstertip/Lab_MonsterType"); } }
	public UILabel Lab_MonsterDes { get { return Find<UILabel>("monstertip/Lab_MonsterDes"); } }
	public UILabel Lab_MonsterLevel { get { return Find<UILabel>("monstertip/Lab_MonsterLevel"); } }

	private T Find<T>(string path) where T : Component
	{
		Transform child = gameObject.transform.FindChild(path);
		return child != null ? child.GetComponent<T>() : null;
	}
}
