/*
 * Plays the hero equipment upgrade and wear animations and shows the floating attribute texts that
 * go with them. EffectEquipUp must run first: it picks starTargetPos from the hero's stage,
 * schedules a panel refresh and shows the text. Effect_allEquipUp then fades each equip icon and
 * flies a trace effect toward that star. The first icon's flight, when finished, starts
 * Effect_starturn0, which releases the top sprite enabled in EffectEquipUp, refreshes the hero
 * card, shows the upgrade info text and unlocks skills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UIHeroEquipsEffect : MonoBehaviour
{

    //Prefab
    public GameObject m_effect_equipClearPrefab = null;

    public GameObject m_effect_starTarcePrefab = null;
    public GameObject m_effect_starturnPrefab = null;

    //创建出的东西
    public GameObject m_effect_equipClear = null;

    public GameObject m_effect_starturn = null;

    //设定

    public Transform starTargetPos;

    /// <summary>
    /// time1 and time2 are the delays before the clear and trace effects spawn; time3 is the flight
    /// time; time4 is the wait after the star-turn effect spawns; time5 is both the icon fade time
    /// and the refresh delay; time6 spaces out the icons.
    /// </summary>
    public float time1 = 0.05f;
    public float time2 = 0.05f;
    public float time3 = 2f;
    public float time4 = 1f;
    public float time5 = 0.5f;
    public float time6 = 0.5f;
    public float scaleDuration = 0.2f;

    public Vector3 picscale = new Vector3(1.5f, 1.5f, 1.5f);
    /// <summary>
    /// Holds the last text passed to the string overload of NumberEffect.
    /// </summary>
    public string showNumString;

    public void PlayNumberEffect(Transform pos, int equipIndex)
    {
        StartCoroutine(NumberEffect(pos, equipIndex));

    }
    
    private IEnumerator NumberEffect(Transform pos, int equipIndex)
    {
		
        // scaleDuration is used here only as a start delay before the first text appears.
        yield return new WaitForSeconds(scaleDuration);
        CData_Item_Element[] m_heroEquips = UIHeroEquips.Instance().m_heroEquips;
        CData_Item_Element itemElement = m_heroEquips[equipIndex];
        CData_Equip_Element equipElement = CData_Equip.GetInstance().GetValue_ByEquipID(itemElement.m_ItemID);
        if (equipElement.GetError())
        {
            ILog.Warn("equip is incorrect, id: " + itemElement.m_ItemID);
            yield return null;
        }
        for (int i = 0; i < equipElement.m_EnumAttr.Length; i++)
        {
            int nValue = equipElement.m_EnumAttr[i];
            // Zero attributes are skipped, so only stats the equip actually raises appear, 0.2
            // seconds apart.
            if (nValue != 0)
            {
                // The array index is cast to the attribute enum, and its name without the "EA_"
                // prefix is the key for the display name, so m_EnumAttr order must follow the enum
                // order.
                string szName = ((CData_Equip_Element.emAttr)i).ToString().Replace("EA_", "");
                UINumber.CreatUINumber(pos, DataHelper.GetValue_ByIndex_AttributeName(szName).m_Name + "+" + nValue, 0f);
                yield return new WaitForSeconds(0.2f);
            }

        }
    }
    //重载
    public void PlayNumberEffect(Transform pos, string showString)
    {
        StartCoroutine(NumberEffect(pos, showString));
        
    }
    private IEnumerator NumberEffect(Transform pos, string showString)
    {
        showNumString = showString;
        // Each line of the text becomes one floating number, spaced 0.3 seconds apart.
        string[] showNum = showNumString.Split('\n');
        for (int i = 0; i < showNum.Length; i++)
        {
            if (showNum[i] != null)
            {
                UINumber.CreatUINumber(pos, showNum[i], 0f);
                yield return new WaitForSeconds (0.3f);
            }
        }
       

    }
    public void EffectEquipUp(string strText)
    {
        UIHeroEquips equipFrame = UIHeroEquips.Instance();
        equipFrame.m_UIInfo.m_Sprite_TopStop.enabled = true;
        UIHeroCard heroFrame = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);

        // The stage indexes the star positions and is clamped to the last one; with 5 positions,
        // stage 7 uses index 4.
        if (equipFrame.m_heroStage < heroFrame.m_starPos.Length)
        {
            starTargetPos = heroFrame.m_starPos[equipFrame.m_heroStage];
        }
        else
        {
            starTargetPos = heroFrame.m_starPos[heroFrame.m_starPos.Length - 1];

        }
        if (heroFrame.m_UIHeroInfo != null)
        {
            heroFrame.m_UIHeroInfo.Back(gameObject);
        }
        // The panel refresh waits time5, the same time the icon fade takes.
        StartCoroutine(DeferRefreshShow());

        StartCoroutine(NumberEffect(equipFrame.m_UIInfo.m_GameObject_AttValue.transform, strText));
    }

    public IEnumerator Effect_allEquipUp()
    {
        // 一键升级之后的预览表现
        UISprite[] m_equipIcons = UIHeroEquips.Instance().m_equipIcons;
        for (int i = 0, max = m_equipIcons.Length; i < max; ++i)
        {
            StartCoroutine(Effect_oneEquipUp(m_equipIcons[i].gameObject, i));
            // Icons start time6 apart, so they fly one after another rather than together.
            yield return new WaitForSeconds(time6);
        }
    }

    //延迟刷新显示
    private IEnumerator DeferRefreshShow()
    {
        yield return new WaitForSeconds(time5);
        int heroId = UIHeroEquips.Instance().m_HeroId;
        UIHeroCard heroFrame = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
        heroFrame.Refresh_EquipUp(heroId, 0);
        UIHeroEquips equipFrame = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS);
        equipFrame.RefreshShow();
    }

    // 表现所有材料被使用后的投射过程
    private IEnumerator Effect_oneEquipUp(GameObject go, int index)
    {
        UIButton m_button_up = UIHeroEquips.Instance().m_UIInfo.m_Button7up.GetComponent<UIButton>();

        //材料缩小并淡出，直接消失
        TweenScale.Begin(go, time5, new Vector3(0, 0, 0));
        TweenAlpha.Begin(go, time5, 0);

		yield return new WaitForSeconds( time1 );
        //材料动画，背面点效果
        m_effect_equipClear = Instantiate(m_effect_equipClearPrefab, go.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_equipClear, m_button_up.tweenTarget.GetComponent<UIWidget>());
        yield return new WaitForSeconds(time2);
        //向右上角飞行
        GameObject m_effect_starTarce = Instantiate(m_effect_starTarcePrefab, go.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_starTarce, m_button_up.tweenTarget.GetComponent<UIWidget>());

        TweenPosition m_starTarce = m_effect_starTarce.GetComponent<TweenPosition>();
        m_starTarce.duration = time3;

        m_starTarce.from = go.transform.position;
        // starTargetPos is read here, so EffectEquipUp must have set it before the upgrade
        // animation begins.
        m_starTarce.to = starTargetPos.position;
        m_starTarce.ResetToBeginning();
        // Only the first icon's flight triggers the star turn, so it plays once and not once per
        // icon. The handler is bound by its name as a string, so renaming Effect_starturn breaks
        // this hook without a compile error.
        if (index == 0)
            m_starTarce.onFinished.Add(new EventDelegate(this, "Effect_starturn"));
        
    }

    //starTurn的效果
    public void Effect_starturn()
    {
        StartCoroutine(Effect_starturn0());
    }
    public IEnumerator Effect_starturn0()
    {
        UIHeroEquips m_UIHeroEquips = UIHeroEquips.Instance();
        UIHeroCard m_heroCard = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);

        int m_HeroId = m_UIHeroEquips.m_HeroId;
        int m_heroStage = m_UIHeroEquips.m_heroStage;
        // The stage is clamped to the number of star positions, and the effect is drawn in front
        // of position stage - 1; with 5 positions and stage 8, it uses index 4.
        if (m_heroStage > m_heroCard.m_starPos.Length)
        {
            m_heroStage = m_heroCard.m_starPos.Length;
        }

        m_effect_starturn = Instantiate(m_effect_starturnPrefab, starTargetPos.position, Quaternion.identity) as GameObject;
        // The star-turn effect becomes a child of this object so that it follows this object in
        // the hierarchy.
        m_effect_starturn.transform.parent = transform;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_starturn, m_heroCard.m_starPos[m_heroStage - 1].GetComponent<UIWidget>());

        yield return new WaitForSeconds(time4);

        // Turning off the sprite enabled in EffectEquipUp happens only after time4, when the
        // animation sequence is done.
        m_UIHeroEquips.m_UIInfo.m_Sprite_TopStop.enabled = false;
        m_heroCard.Refresh_EquipUp(m_HeroId, 0);

        // The text shown is whatever the upgrade info panel's description label holds at this
        // moment.
        PlayNumberEffect(m_heroCard.m_UIInfo.m_UpstarShowTextPos.transform, Mgr.UI.GetPanel<UIHeroEquipUpInfo>(FrameID.FRAME_HEROEQUIPUPINFO).m_label_proDes.text);
        m_UIHeroEquips.UnlockSkill(m_HeroId);
    }


    // 装备一键装备的过程表现
    public void PlayWearEquipEffect()
    {
        StartCoroutine(WearEquipEffect());
    }
    private IEnumerator WearEquipEffect()
    {
        UIHeroEquips frame_equip = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS);
        UIHeroEquipOneKey oneKeyEquip = Mgr.UI.GetPanel<UIHeroEquipOneKey>(FrameID.FRAME_HEROEQUIPONEKEY);
        bool[] bWear = oneKeyEquip.bWear;
        // Each slot flagged in the one-key panel gets its own wear effect, and the panel refreshes
        // once after all of them.
        for (int i = 0; i < bWear.Length; ++i)
        {
            if (bWear[i])
            {
                frame_equip.WearEquipEffect(i);
            }
        }
        frame_equip.RefreshShow();
        yield return null;
    }
}
