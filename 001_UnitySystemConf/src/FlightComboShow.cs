/*
 * Drives one combo banner. On Awake it schedules removal, reads its UI parts and, unless the
 * performance level is Low, loads a particle effect asynchronously, while SetPicShow picks the
 * label sprite and hero head. Update runs a state machine that slides the banner left to x =
 * m_moveTarPos, waits, then fades all its sprites out. SetDown pushes the banner one line lower,
 * to y = m_DownTarPos * m_LinePos. Removal goes through FlightCombo.DeleteCombo after m_deleSpeed
 * seconds.
 */
using UnityEngine;

/// <summary>
/// 连击显示
/// </summary>
public class FlightComboShow : MonoBehaviour
{
    public UI_FightShowUI m_UIInfo;

    //连击类型
    public enum ComboType
    {
        none,
        flight,     //风
        skyHit,     //天击
        breakDown,  //击落
        breakHit,
		crane,       // 仙鹤
		craneHit,
    }

    public GameObject m_effect;

    //出现的UV坐标
    public Vector3 m_orgPos = Vector3.zero;

    //移动目标
    public float m_moveTarPos = - 200;

    //下落目标
    public float m_DownTarPos = -45;

    public int m_LinePos = 0;

    //移动速度
    public float m_moveSpeed = 0.2f;

    //下落速度
    public float m_downSpeed = 0.2f;

    //消除速度
    public float m_disSpeed = 0.03f;

    //消除等待
    public int m_disDelay = 50;

    /// <summary>
    /// Delay in seconds, counted from Awake, before DestroyGo runs.
    /// </summary>
    public float m_deleSpeed = 5.0f;

    //显示状态
    public enum UIState
    {
        none,
        move,
        moveDown,
        down,
        disappear,
        disDown,
        delete,
    }

    /// <summary>
    /// Velocity that Vector3.SmoothDamp reads and updates between frames. It is shared by all the
    /// movement states.
    /// </summary>
    public Vector3 m_curPos = Vector3.zero;

    public UIState m_state = UIState.none;

    private Vector3 nEffOrgPos;
    private string effectName = "common_ui_fightshow";

    void Initialization()
    {
        // Scheduled regardless of state, so removal happens after m_deleSpeed seconds even if the
        // fade has not finished.
        Invoke("DestroyGo", m_deleSpeed);
        FlightCombo combo = FlightCombo.Instance();
        m_UIInfo = GetComponent<UI_FightShowUI>();
        
        nEffOrgPos = m_UIInfo.m_GameObject_effectpos.transform.localPosition;

        ePreformanceLv curLev = PreformanceStrategy.Instance.customPreformanceLv;
        bool bCreateEffect = curLev != ePreformanceLv.Low;

        if (bCreateEffect)
        {
            Game.ResourceManager.Instance.AddTaskLoad(effectName, InstEff);
        }
    }

    private void InstEff(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + effectName + " failed!");
            return;
        }

        // The anchor is reset to its Awake-time local position before its world position is read,
        // and the effect is spawned there with no parent.
        m_UIInfo.m_GameObject_effectpos.transform.localPosition = nEffOrgPos;
        Vector3 pos = m_UIInfo.m_GameObject_effectpos.transform.position;
        m_UIInfo.m_GameObject_effectpos.transform.localPosition = nEffOrgPos;
        m_effect = Instantiate(obj, pos, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetTargetRenderQueue(m_effect, 3333);
    }

    //销毁自己
    private void DestroyGo()
    {
        // DeleteCombo destroys whatever is first in FlightCombo's shared list, which need not be
        // this banner.
        FlightCombo.Instance().DeleteCombo();
    }

    public void SetPicShow(int heroid, ComboType comboType)
    {
        if( !m_UIInfo )
            return;
        m_UIInfo.m_Sprite_FightShowTextFly.enabled = false;
        m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = false;
        m_UIInfo.m_Sprite_FightShowTextBreakdown.enabled = false;
        m_UIInfo.m_Sprite_FightShowTextCrane.enabled = false;
        // breakHit and craneHit reuse the sky-hit sprite, and none leaves all four label sprites
        // hidden.
        switch (comboType)
        {
            case ComboType.flight:
                m_UIInfo.m_Sprite_FightShowTextFly.enabled = true;
                break;
            case ComboType.skyHit:
                m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = true;
                break;
            case ComboType.breakDown:
                m_UIInfo.m_Sprite_FightShowTextBreakdown.enabled = true;
                break;
            case ComboType.breakHit:
                m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = true;
                break;
            case ComboType.crane:
                m_UIInfo.m_Sprite_FightShowTextCrane.enabled = true;
                break;
            case ComboType.craneHit:
                m_UIInfo.m_Sprite_FightShowTextSkyHit.enabled = true;
                break;
        }


        //设置英雄头像
        m_UIInfo.m_Sprite_FightShowHeroHead.spriteName = "battlehead_" +heroid;
    }

    public void SetDown()
    {
        // Every call moves the target one line down, even in states whose state value is left
        // unchanged.
        m_LinePos++;
        switch (m_state)
        {
            case UIState.move:
                m_state = UIState.moveDown;
                break;
            case UIState.down:
                m_state = UIState.moveDown;
                break;
            case UIState.moveDown:
                break;
            case UIState.disappear:
                m_state = UIState.disDown;
                break;
            case UIState.disDown:
                break;
            case UIState.delete:
                break;
        }
    }

    //================================================================
    // Use this for initialization
    void Awake()
    {
        this.Initialization();
    }

    void Start()
    {
        // Start runs before the first Update, so the banner begins moving at once instead of
        // reaching the none branch.
        m_state = UIState.move;
    }

    // Update is called once per frame
    void Update()
    {

        switch (m_state)
        {
            case UIState.none:
                this.enabled = false;
                break;
            case UIState.move:
                transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(m_moveTarPos, m_DownTarPos * m_LinePos, 0), ref m_curPos, m_moveSpeed);
                // Leaves move once x is within 0.1 of the target; with the default -200 that means
                // x <= -199.9.
                if (transform.localPosition.x <= m_moveTarPos + 0.1f)
                {
                    m_state = UIState.disappear;
                }
                break;
            case UIState.moveDown:
                transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(m_moveTarPos, m_DownTarPos * m_LinePos, 0), ref m_curPos, m_downSpeed);
                if (transform.localPosition.y <= m_DownTarPos * m_LinePos + 0.1f)
                {
                    m_state = UIState.move;
                }
                break;
            case UIState.down:
                transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(m_moveTarPos, m_DownTarPos * m_LinePos, 0), ref m_curPos, m_downSpeed);
                if (transform.localPosition.y <= m_DownTarPos * m_LinePos + 0.1f)
                {
                    m_state = UIState.disappear;
                }
                break;
            case UIState.disappear:
                // A banner above its line goes to down to slide there. The remaining delay is
                // kept, since m_disDelay is only ever counted down.
                if (transform.localPosition.y > m_DownTarPos * m_LinePos + 0.1f)
                {
                    m_state = UIState.down;
                }
                if (m_disDelay > 0)
                {
                    m_disDelay--;
                }
                else
                {
                    // With the default 0.03 per frame and alpha starting at 1, the sprites reach
                    // zero 34 frames after the delay ends.
                    m_UIInfo.m_Sprite_FightShowBG.alpha -= m_disSpeed;
                    m_UIInfo.m_Sprite_FightShowHeroHead.alpha -= m_disSpeed;
                    m_UIInfo.m_Sprite_FightShowTextFly.alpha -= m_disSpeed;
                    m_UIInfo.m_Sprite_FightShowTextSkyHit.alpha -= m_disSpeed;
                    m_UIInfo.m_Sprite_FightShowTextBreakdown.alpha -= m_disSpeed;
                    m_UIInfo.m_Sprite_FightShowTextCrane.alpha -= m_disSpeed;
                    // Only the background's alpha decides when fading ends.
                    if (m_UIInfo.m_Sprite_FightShowBG.alpha <= 0)
                    {
                        m_state = UIState.delete;
                    }
                }
                break;
            case UIState.disDown:
                // Keeps the current x and only moves down, so a fading banner is not slid further
                // left.
                transform.localPosition = Vector3.SmoothDamp(transform.localPosition, new Vector3(transform.localPosition.x, m_DownTarPos * m_LinePos, 0), ref m_curPos, m_downSpeed);
                if (transform.localPosition.y <= m_DownTarPos * m_LinePos + 0.1f)
                {
                    m_state = UIState.disappear;
                }
                break;
            case UIState.delete:
                // Nothing happens in this state; the object stays until the invoked DestroyGo
                // removes the list's first entry.
                break;
        }
    }
}
