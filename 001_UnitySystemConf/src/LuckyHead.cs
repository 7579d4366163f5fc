using UnityEngine;

/// <summary>
/// A hero head over a lucky draw box (UI_LuckyHead): it shows the heroes of the box's pool in turn,
/// the change effect playing at each switch.
/// </summary>
public class LuckyHead : MonoBehaviour
{
	/// <summary>Seconds each hero is shown.</summary>
	private const float ShowTime = 3f;

	private int[] m_HeroIds;
	private GameObject m_ChangeEff;
	private int m_nIndex;
	private float m_fTime;

	/// <summary>
	/// The heroes of the pool of the box (type is the box's money type); changeEff plays at each
	/// switch.
	/// </summary>
	public void SetHeroIds(int[] heroIds, int type, GameObject changeEff)
	{
		m_HeroIds = heroIds;
		m_ChangeEff = changeEff;
		m_nIndex = 0;
		m_fTime = 0f;
		ShowHero();
	}

	void Update()
	{
		if (m_HeroIds == null || m_HeroIds.Length <= 1)
		{
			return;
		}
		m_fTime += Time.deltaTime;
		if (m_fTime >= ShowTime)
		{
			m_fTime = 0f;
			m_nIndex = (m_nIndex + 1) % m_HeroIds.Length;
			ShowHero();
		}
	}

	private void ShowHero()
	{
		if (m_HeroIds == null || m_HeroIds.Length == 0)
		{
			return;
		}
		UI_LuckyHeadUI ui = GetComponent<UI_LuckyHeadUI>();
		CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(m_HeroIds[m_nIndex]);
		if (ui != null && !hero.GetError())
		{
			ui.m_Label_heroname.text = hero.m_Name;
		}
		if (m_ChangeEff != null)
		{
			// Switched off and on so the effect starts again.
			m_ChangeEff.SetActive(false);
			m_ChangeEff.SetActive(true);
		}
	}
}
