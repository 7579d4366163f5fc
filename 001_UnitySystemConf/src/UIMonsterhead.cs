/*
 * Fills a monster head icon from the monster and model tables: atlas and sprite, level label and
 * quality frame, with an option to hide the HP bar.
 */
using UnityEngine;

public class UIMonsterhead : MonoBehaviour
{
	[HideInInspector]
	public UI_MonsterHeadUI m_UIInfo;

	public int m_MonsterID;

	CData_Monster_Element m_eMonsterElement;
	CData_MonsterModle_Element m_eMonsterModelElement;

	void Awake()
	{
	}

	public void SetIcon(int monsterID)
	{
		m_MonsterID = monsterID;
		if (!m_UIInfo)
			m_UIInfo = GetComponent<UI_MonsterHeadUI>();

		m_eMonsterElement = CData_Monster.GetInstance().GetValue_ByID(monsterID);
		m_eMonsterModelElement = CData_MonsterModle.GetInstance().GetValue_ByModleID(m_eMonsterElement.m_ModleID);
		// If either table row is missing, it logs a warning and leaves the widget as it was.
		if (m_eMonsterElement.GetError() || m_eMonsterModelElement.GetError())
		{
			ILog.WarnFormat("error---cannot find id=<{0}> monster", monsterID);
			return;
		}
		string atlName = string.Empty;
		// The atlas is chosen by the head picture name. If neither pattern matches, no atlas has
		// the empty name, so the current atlas stays while the sprite name still changes.
		if (m_eMonsterModelElement.m_HeadPic.Contains("mon_"))
		{
			atlName = "newUIsource_Icon6";
		}
		else if (m_eMonsterModelElement.m_HeadPic.Contains("HeroHead"))
		{
			atlName = "newUIsource_Icon4";
		}

		foreach (var item in Mgr.UI.CommAtlas.m_IconAtlas)
		{
			if (item.Value && item.Value.name == atlName)
			{
				m_UIInfo.m_Monster_HeadIcon.atlas = item.Value;
				break;
			}
		}
		m_UIInfo.m_Monster_HeadIcon.spriteName = m_eMonsterModelElement.m_HeadPic;
		m_UIInfo.m_Label_lv.text = m_eMonsterElement.m_Level.ToString();
		m_UIInfo.m_Sprite_quality.spriteName = "role_kuang_" + m_eMonsterElement.m_MonsterQuality;
	}

	/// <summary>
	/// Hides the HP bar when showHp is false and never turns it back on.
	/// </summary>
	public void SetIcon(int monsterID, bool showHp)
	{
		m_MonsterID = monsterID;
		SetIcon(monsterID);
		if (!showHp)
		{
			NGUITools.SetActive(m_UIInfo.m_HP.gameObject, false);
		}
	}
}
