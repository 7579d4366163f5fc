/*
 * Floating combat text. ReStart chooses the player or enemy label, sets the text and places the
 * object, which then moves toward a point 0.46 units higher while growing to 1.4 scale. Once
 * FixedUpdate brings it within 0.01 of the target height, it waits 10 fixed steps and then fades
 * by 0.05 alpha per step. At zero alpha it hands itself back to the FightEffectText pool and
 * deactivates.
 */
using UnityEngine;

public class UIFightEffectTextLogic : MonoBehaviour 
{
    private UI_FightEffectTextUI m_UIInfo;
    private UILabel m_ShowLabel;

    private Vector3 m_orgPos;
    private Vector3 m_TargetPos;
    private bool bMoving = false;
    //以下几个运算内存相关
    private Vector3 m_targetScale = Vector3.one * 1.4f;
    private Vector3 m_curPos;
    private Vector3 m_curScale;
    private float m_upOffect = 0.46f;
    private float m_smooth = 0.1f;
    /// <summary>
    /// Counted in FixedUpdate calls after the text reaches its target height.
    /// </summary>
    private int m_disDelay = 10;
    /// <summary>
    /// Alpha taken off per fixed step, so a full fade takes about 20 steps.
    /// </summary>
    private float m_disSpeed = 0.05f;
    private float m_magnify = 0.2f;

    private int m_delayLeft;
    private float m_curAlpha;

    public void ReStart(string showText,bool bPlayer,Vector3 org)
    {
        ShowText(showText, bPlayer);
        SetPos(org);
    }
    
    public void ShowText(string showText, bool bPlayer)
    {
        if (!m_UIInfo)
        {
            m_UIInfo = GetComponent<UI_FightEffectTextUI>();
        }
        
        if (bPlayer)
        {
            m_ShowLabel = m_UIInfo.m_Label_EffectTextPlayer;
            // Clears the unused label so a pooled instance never shows both texts.
            m_UIInfo.m_Label_EffectTextEnemy.text = "";
        }
        else 
        {
            m_UIInfo.m_Label_EffectTextPlayer.text = "";
            m_ShowLabel = m_UIInfo.m_Label_EffectTextEnemy;
        }
        m_ShowLabel.text = showText;
        // Sizes the background to the label after the text is set, so it matches the new text.
        m_UIInfo.m_Sprite_textbg.width = m_ShowLabel.width;
    }

    public void SetPos(Vector3 org)
    {
        m_orgPos = org;
        m_TargetPos = org + new Vector3(0, m_upOffect, 0);
        StartMove();
    }

    void StartMove()
    {
        bMoving = true;

        MoveInit();
        gameObject.SetActive(true);
    }

    void MoveInit()
    {
        transform.position = m_orgPos;
        transform.localScale = Vector3.one;
        // Resets delay, alpha, position and scale so a recycled instance starts fresh.
        m_delayLeft = m_disDelay;
        m_curAlpha = 1;
        SetCurAlpha(m_curAlpha);
    }

    void EndMove()
    {
        bMoving = false;
        // Returns itself to the pool before deactivating.
        FightEffectText.Instance().Recycle(this);
        gameObject.SetActive(false);
    }

    void StartDissolve()
    {
        if (m_delayLeft > 0)
        {
            m_delayLeft--;
            return;
        }

        Dissolve();
    }

    void SetCurAlpha(float alpha)
    {
        m_UIInfo.m_Sprite_textbg.alpha = alpha;
        m_UIInfo.m_Label_EffectTextEnemy.alpha = alpha;
        m_UIInfo.m_Label_EffectTextPlayer.alpha = alpha;
    }

    void Dissolve()
    {
        if (m_curAlpha > 0)
        {
            m_curAlpha -= m_disSpeed;
            SetCurAlpha(m_curAlpha);
        }
        else 
        {
            EndMove();
        }
    }

    void Initialization()
    {
        m_UIInfo = GetComponent<UI_FightEffectTextUI>();
    }

    void Awake()
    {
        Initialization();
    }

    void OnEnable()
    { 
        
    }

    void OnDisable()
    { 
        
    }

    void Start()
    { 
        
    }

    void FixedUpdate()
    { 
        if (bMoving)
        {
            // m_curPos and m_curScale are SmoothDamp's velocity references, not positions.
            transform.position = Vector3.SmoothDamp(transform.position, m_TargetPos, ref m_curPos, m_smooth);
            transform.localScale = Vector3.SmoothDamp(transform.localScale, m_targetScale, ref m_curScale, m_magnify);
            // SmoothDamp only approaches the target, so the fade starts 0.01 below it instead of
            // waiting for an exact match.
            if (transform.position.y > m_TargetPos.y- 0.01f)
            {
                StartDissolve();
            }
        }
    }
}
