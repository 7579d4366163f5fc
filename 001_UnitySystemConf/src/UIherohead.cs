/*
 * Fills a hero head widget from the hero tables and, for SetHeroHead, from the player's owned-hero
 * data, and it handles long-press on the icon. PressHeroIcon records a press and the icon's
 * position. Update then counts the held time and opens the hero info frame after 0.3 seconds,
 * unless the icon moved or the battle data or evolution panel is open.
 */
using UnityEngine;

public class UIherohead : UnityEngine.MonoBehaviour
{
	public int m_heroId;

	private bool _bePress;

	private float _pressTime;

	private float _delayTime = 0.3f;

	private Vector3 _curPos = Vector3.zero;

	/// <summary>
	/// If the widget is missing or the skill color array is malformed, it returns 0 early and later
	/// fields stay unset. With consumeHP above 0, it returns the remaining HP fraction. Otherwise
	/// it hides the HP bar, registers the press handler and returns 0.
	/// </summary>
	public float SetHeroHead(int id, int consumeHP = 0, bool skillType = false, bool showPlayerIcon = false, bool bShowPetBuff = false)
	{
		UI_HeroHead2UI component = GetComponent<UI_HeroHead2UI>();
		if (!component)
		{
			return 0f;
		}
		m_heroId = id;
		// isMainHero marks the main hero, whose icon can be replaced by the player's chosen head
		// picture.
		bool isMainHero = id == Data_HeroProperty.MainHeroID;
		CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(id);
		if (isMainHero && showPlayerIcon)
		{
			StaticMethod.SetPlayHeadPic(component.m_Hero_HeadIcon, UnitySystemConf.SystemData.m_ucHeadID);
		}
		else
		{
			component.m_Hero_HeadIcon.spriteName = heroCfg.m_HeadPic;
		}
		CData_HeroAdd_Element heroAddCfg = CData_HeroAdd.GetInstance().GetValue_ByID(m_heroId);
		// The label is shown only when the hero has no HeroAdd row and its id is above 2.
		component.m_Label_Jingqingqidai.gameObject.SetActive(heroAddCfg.GetError() && id > 2);
		component.m_Sprite_Leader.gameObject.SetActive(id == Data_HeroProperty.MainHeroID);
		component.m_Sprite_LBuff.gameObject.SetActive(CTools.Instance().IsHasLBuff(id) && bShowPetBuff);
		if (component.m_Hero_HeadIcon.atlas != null)
		{
			UISpriteData atlasSprite = component.m_Hero_HeadIcon.GetAtlasSprite();
			if (component.m_Hero_HeadIcon.atlas.spriteList.Contains(atlasSprite))
			{
				// The collider is sized to the sprite's pixel size, so the tappable area matches
				// the icon.
				GetComponent<BoxCollider>().size = new Vector3((float)atlasSprite.width, (float)atlasSprite.height, 0f);
			}
		}
		int heroStage = 0;
		int heroQuality = 0;
		int heroLevel = 0;
		Color color = Color.black;
		// Heroes the player does not own stay tinted black with stage 0, quality 0 and level 0.
		if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(id))
		{
			heroStage = UnitySystemConf.SystemData.m_heroInfos[id].m_heroStage;
			heroQuality = UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality;
			heroLevel = UnitySystemConf.SystemData.m_heroInfos[id].m_heroLevel;
			color = Color.white;
		}
		component.m_Hero_HeadIcon.color = color;
		// With no hero info heroStage is 0, which gives "battleUI_star_-1".
		component.m_Sprite_StarLv.spriteName = "battleUI_star_" + (heroStage - 1);
		component.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(heroQuality);
		component.m_Label_lv.text = heroLevel.ToString();
		component.m_heroskilltype.spriteName = heroCfg.m_PowerSkillTypePic;
		UILabel skillTypeLabel = component.m_Label_PowerSkillInfoText;
		skillTypeLabel.text = heroCfg.m_PowerSkillTypeText;
		skillTypeLabel.applyGradient = true;
		int[] powerSkillTypeColar = heroCfg.m_PowerSkillTypeColar;
		// Six values from 0 to 255: top RGB then bottom RGB. For example, 255,128,0 gives a
		// gradient top of (1, 0.502, 0).
		if (powerSkillTypeColar.Length != 6)
		{
			ILog.WarnFormat("color error,heroId={0}", new object[1]
			{
				id
			});
			return 0f;
		}
		skillTypeLabel.gradientTop = new Color((float)powerSkillTypeColar[0] / 255f, (float)powerSkillTypeColar[1] / 255f, (float)powerSkillTypeColar[2] / 255f);
		skillTypeLabel.gradientBottom = new Color((float)powerSkillTypeColar[3] / 255f, (float)powerSkillTypeColar[4] / 255f, (float)powerSkillTypeColar[5] / 255f);
		// Camp type 1 uses the dark logo, and every other value uses the light one.
		string spriteName = ((1 == heroCfg.m_CampType) ? ("herologodark_" + heroCfg.m_HeroSing) : ("herologolight_" + heroCfg.m_HeroSing));
		component.m_Sprite_HeroOc.spriteName = spriteName;
		component.m_Sprite_LvS.spriteName = "HeroLogoStar" + heroCfg.m_StarHeroLogo;
		component.m_Sprite_LvMain.gameObject.SetActive(isMainHero);
		component.m_Sprite_LvS.gameObject.SetActive(!isMainHero);
		if (component.m_heroskilltype.gameObject.activeSelf != skillType)
		{
			component.m_heroskilltype.gameObject.SetActive(skillType);
		}
		if (consumeHP > 0)
		{
			float maxHP = Class_HeroProperty.MaxHP(id);
			// With a max HP of 1000 and consumeHP 250, the fraction is (1000 - 250) / 1000 = 0.75.
			float hpRate = (maxHP - (float)consumeHP) / maxHP;
			component.m_HP.value = hpRate;
			return hpRate;
		}
		NGUITools.SetActive(component.m_HP.gameObject, false);
		StaticMethod.PressHeroIcon(base.gameObject, id);
		return 0f;
	}

	/// <summary>
	/// Builds the same widget from a passed HeroInfo_Simple instead of owned-hero data, so the icon
	/// is always white. Here ids 1 and 2 count as main heroes, and the camp logo, skill type, HP
	/// bar and buff mark are hidden. No press handler is registered and the result is always 0.
	/// </summary>
	public float SetHeroHeadEx_Simple(UnitySystemConf.SystemData.HeroInfo_Simple HeroInfo)
	{
		int heroID = HeroInfo.m_heroID;
		m_heroId = heroID;
		UI_HeroHead2UI component = GetComponent<UI_HeroHead2UI>();
		if (!component)
		{
			return 0f;
		}
		CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroID);
		component.m_Hero_HeadIcon.spriteName = heroCfg.m_HeadPic;
		CData_HeroAdd_Element heroAddCfg = CData_HeroAdd.GetInstance().GetValue_ByID(m_heroId);
		component.m_Label_Jingqingqidai.gameObject.SetActive(heroAddCfg.GetError() && heroID > 2);
		component.m_Sprite_LBuff.gameObject.SetActive(value: false);
		if (component.m_Hero_HeadIcon.atlas != null)
		{
			UISpriteData atlasSprite = component.m_Hero_HeadIcon.GetAtlasSprite();
			if (component.m_Hero_HeadIcon.atlas.spriteList.Contains(atlasSprite))
			{
				GetComponent<BoxCollider>().size = new Vector3((float)atlasSprite.width, (float)atlasSprite.height, 0f);
			}
		}
		int heroStage = 0;
		int heroQuality = 0;
		int heroLevel = 0;
		Color color = Color.black;
		heroStage = HeroInfo.m_heroStage;
		heroQuality = HeroInfo.m_heroQuality;
		heroLevel = HeroInfo.m_heroLevel;
		color = Color.white;
		component.m_Hero_HeadIcon.color = color;
		component.m_Sprite_StarLv.spriteName = "battleUI_star_" + (heroStage - 1);
		component.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(heroQuality);
		component.m_Label_lv.text = heroLevel.ToString();
		component.m_heroskilltype.spriteName = heroCfg.m_PowerSkillTypePic;
		UILabel skillTypeLabel = component.m_Label_PowerSkillInfoText;
		skillTypeLabel.text = heroCfg.m_PowerSkillTypeText;
		skillTypeLabel.applyGradient = true;
		int[] powerSkillTypeColar = heroCfg.m_PowerSkillTypeColar;
		if (powerSkillTypeColar.Length != 6)
		{
			ILog.WarnFormat("color error,heroId={0}", new object[1]
			{
				heroID
			});
			return 0f;
		}
		skillTypeLabel.gradientTop = new Color((float)powerSkillTypeColar[0] / 255f, (float)powerSkillTypeColar[1] / 255f, (float)powerSkillTypeColar[2] / 255f);
		skillTypeLabel.gradientBottom = new Color((float)powerSkillTypeColar[3] / 255f, (float)powerSkillTypeColar[4] / 255f, (float)powerSkillTypeColar[5] / 255f);
		string spriteName = ((1 == heroCfg.m_CampType) ? ("herologodark_" + heroCfg.m_HeroSing) : ("herologolight_" + heroCfg.m_HeroSing));
		component.m_Sprite_HeroOc.spriteName = spriteName;
		component.m_Sprite_HeroOc.gameObject.SetActive(value: false);
		component.m_Sprite_LvS.spriteName = "HeroLogoStar" + heroCfg.m_StarHeroLogo;
		bool isMainHero = 1 == heroID || 2 == heroID;
		component.m_Sprite_LvMain.gameObject.SetActive(isMainHero);
		component.m_Sprite_LvS.gameObject.SetActive(!isMainHero);
		component.m_heroskilltype.gameObject.SetActive(value: false);
		component.m_HP.gameObject.SetActive(value: false);
		return 0f;
	}

	public void PressHeroIcon(GameObject go, bool bePress)
	{
		_bePress = bePress;
		_pressTime = 0f;
		// The position is kept so Update can cancel the press if the icon moves, for example when
		// its list scrolls.
		_curPos = go.transform.position;
	}

	private void OpenHeroInfoView(int heroId)
	{
		// If the hero's art is not in the installed package, a patch tip is shown instead of the
		// hero frame.
		if (!MisaVia.LittlePackage.isArtHeroUnitNameValidate(m_heroId))
		{
			MisaVia.LittlePackage.CheckTipLitPatch(true);
		}
		else
		{
			CHerolistInt.ShowArg showArg = new CHerolistInt.ShowArg();
			showArg.m_heroId = m_heroId;
			showArg.m_openFrom = CHerolistInt.OpenFrom.HeroIcon;
			Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, showArg, true, eUIPrioType.Prio_Default);
		}
	}

	private void Update()
	{
		if (!Mgr.UI.GetPanel<UI_BattleData>(FrameID.FRAME_BATTLEDATA).actived && !Mgr.UI.GetPanel<UIEvolutionSucceed>(FrameID.FRAME_HEROEVOLUTIONSUCCEED).actived && _bePress)
		{
			if (base.transform.position != _curPos)
			{
				_pressTime = 0f;
				_bePress = false;
			}
			else
			{
				// The press fires once when the held time reaches _delayTime (0.3 seconds), and
				// then resets.
				_pressTime += Time.deltaTime;
				if (_pressTime >= _delayTime)
				{
					OpenHeroInfoView(m_heroId);
					_pressTime = 0f;
					_bePress = false;
				}
			}
		}
	}
}
