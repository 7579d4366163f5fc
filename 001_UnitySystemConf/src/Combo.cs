/*
 * Drives the on-screen hit combo counter. Each PlusCombo call raises the count and updates the
 * number label. When the count crosses a threshold in m_comboList, it swaps in a rank word sprite
 * and plays that rank's sound; bonus damage passed in is summed and shown as "+N". RefreshFadeOut
 * must be ticked by its owner: after m_fadetime seconds without a hit it starts the fade tween,
 * whose finish callback runs InitCombo and sets the count back to zero. OnInit wires the widgets
 * from UIBattleMain before resetting, and every reset also clears the shared EctypeCondition combo
 * counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class Combo : MonoBehaviour {
    
    /// <summary>
    /// Prefix joined to each rank's musicName when ChangeComboState plays its sound.
    /// </summary>
    public string musicPath = string.Empty;
    /// <summary>
    /// 总的combo数
    /// </summary>
    private int m_combonumber = 1;
    /// <summary>
    /// Seconds without a new hit before RefreshFadeOut triggers FadeOut.
    /// </summary>
    private float m_fadetime = 4.0f;
    
    public  float m_originNumberScale = 1.2f;

    /// <summary>
    /// Index into m_comboList of the rank word last shown, or -1 when none has been shown since the
    /// last reset; ChangeComboState only swaps words when the computed rank differs from it.
    /// </summary>
    private int index = -1;

    /// <summary>
    /// Resource names loaded through Game.ResourceManager: the first for the per-hit effect at the
    /// UI camera, the second for the effect beside the bonus damage value.
    /// </summary>
    public static string m_comboeffect = "common_beijing";
    public static string m_comboHurtEffect = "common_ui_comboAddValue";

    //控件，用于通过代码来显示
    public UILabel m_numberlabel;
    /// <summary>
    /// Two rank word sprites used in turn, so a new rank can slide in on one while the previous
    /// rank slides out on the other.
    /// </summary>
    public UISprite[] m_Word;

    public UILabel m_exHurt;
    public UILabel m_exHurtNum;
    public UISprite m_exHurtBg;


    /// <summary>
    /// Its position and rotation place the per-hit effect spawned by CreateEffect.
    /// </summary>
    public Transform m_hurteffectcamera;
    
    /// <summary>
    /// One combo rank: the hit count that reaches it, the sprite shown for it and the sound played
    /// on reaching it.
    /// </summary>
    [System.Serializable]
    private struct ComboStruct
    {
        public int m_node;//combo触发节点
        public string m_spritename;
        public string musicName;
    }
    /// <summary>
    /// Static and rebuilt by every InitCombo call; entries are boxed ComboStruct values in rising
    /// m_node order, which ChangeComboState and FadeOut rely on.
    /// </summary>
    public static List<object> m_comboList;

    /// <summary>
    /// Seconds since the last hit or since the number's scale tween finished; RefreshFadeOut
    /// compares it to m_fadetime.
    /// </summary>
    private float curFadeTime = 0;
    public Vector3 m_targetNumberLocal;

    /// <summary>
    /// Selects which of the two m_Word sprites is in front; ChangeComboState toggles it before each
    /// new rank is shown.
    /// </summary>
    private bool bFirstWord;

    /// <summary>
    /// Bonus damage summed from PlusCombo arguments since the last RefreshComboHurt.
    /// </summary>
    public int m_ComboHurt = 0;
    /// <summary>
    /// Set by each hit and cleared once the fade has started, so RefreshFadeOut counts time only
    /// while a combo is on screen.
    /// </summary>
    public bool beFade = false;
    void Start()
    {
        // Resets with whatever widgets were assigned in the inspector; InitComboShow dereferences
        // m_numberlabel and the bonus damage widgets, so they must be set before this runs.
        InitCombo();
    }

    public void OnInit()
    {
        m_hurteffectcamera = Mgr.UI.Root.ui_2D_Camera.transform;
        //第一个词先出
        bFirstWord = true;

        // All widgets come from the battle UI singleton, so UIBattleMain.Instance must already
        // have its m_UIInfo built.
        m_numberlabel = UIBattleMain.Instance().m_UIInfo.m_Number;
        m_Word = new UISprite[2];
        m_Word[0] = UIBattleMain.Instance().m_UIInfo.m_StateDescription1;
        m_Word[1] = UIBattleMain.Instance().m_UIInfo.m_StateDescription2;

        m_exHurt = UIBattleMain.Instance().m_UIInfo.m_Label_comboAddValueText;
        m_exHurtNum = UIBattleMain.Instance().m_UIInfo.m_Label_comboAddValue;
        m_exHurtBg = UIBattleMain.Instance().m_UIInfo.m_Sprite_comboAddValue;

        InitCombo();
    }

    public void InitCombo()
    {
        // Starts at zero so the first hit gives 1, which shows nothing because ChangeComboState
        // and ComboHurt act only from 2 hits on.
        m_combonumber = 0;
        
        List<object> temList=new List<object>();
        // Thresholds must stay in rising order: ChangeComboState keeps the last entry met, so at
        // 20 hits the entries for 6, 12 and 18 all match and index 2 wins.
        temList.Add(new ComboStruct
        {
            m_node = 6,m_spritename = "uisource_combolv1",
            musicName = "1DIRTY"
        }
        );
        temList.Add(new ComboStruct
        {
            m_node = 12,m_spritename = "uisource_combolv2",
            musicName = "2CRUEL"
        }
        );
        temList.Add(new ComboStruct
        {
            m_node =18 ,m_spritename = "uisource_combolv3",
            musicName = "3WONDERFUL"
        }
        );
        temList.Add(new ComboStruct
        {
            m_node =27 ,m_spritename = "uisource_combolv4",
            musicName = "4ANARCHIC"
        }
        );
        temList.Add(new ComboStruct
        {
            m_node =36 ,m_spritename = "uisource_combolv5",
            musicName = "5UNBELIEVABLE"
        }
        );
        temList.Add(new ComboStruct
        {
            m_node =45 ,m_spritename = "uisource_combolv6",
            musicName = "6SENSATIONAL"
        }
        );

        m_comboList = temList;

        EctypeCondition.s_FloatCombCount = 0;
        EctypeCondition.s_HitDCombCount = 0;
        EctypeCondition.s_DDaCombCount = 0;

        // Forgetting the last rank makes the next threshold reached show its word again.
        index = -1;

        m_ComboHurt = 0;
        InitComboShow();
    }

    public void PlusCombo(int num)
    {
        // When the GM combo text flag is off, hits are not counted at all, and neither is their
        // bonus damage.
        if (!CGMCmd.s_ComTextON)
        {
            return;
        }

        beFade = true;

        // Stopping and rewinding this object's alpha tween cancels a fade already under way, so a
        // hit during the fade keeps the combo alive.
        TweenAlpha fade = GetComponent<TweenAlpha>();
        fade.enabled = false;
        fade.ResetToBeginning();

        curFadeTime = 0f;
        PlusCombo();
        m_ComboHurt += num;

        ComboHurt();
    }
    public void ComboHurt()
    {
        // From 2 hits on, a hit spawns the bonus effect unless the custom performance level is Low
        // or effects are off, and shows the running bonus as text; for example, hits adding 30 and
        // 45 read "+75".
        if (m_combonumber >= 2)
        {

            bool a = (PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low);
            if (!a)
            {
                if (CGMCmd.s_ComEffON)
                {
                    Game.ResourceManager.Instance.TryGetResObj(m_comboHurtEffect,
                                                               CreateHurtEffect);
                }
            }

            if (m_ComboHurt != 0)
            {
                if (!m_exHurt.enabled)
                {
                    m_exHurt.enabled = true;
                }
                if (!m_exHurtBg.enabled)
                {
                    m_exHurtBg.enabled = true;
                }

                m_exHurtNum.text = "+" + m_ComboHurt;
            }
        }
    }

    private void PlusCombo()
    {
        // Also records the highest count reached into EctypeCondition.s_CombMaxCount, narrowed to
        // ushort.
        m_combonumber++;
        if (EctypeCondition.s_CombMaxCount < m_combonumber)
        {
            EctypeCondition.s_CombMaxCount = (ushort)m_combonumber;
        }
        ChangeComboState();
    }

    public void SubCombo(int num)
    {
        // The count is lowered directly with no lower bound, and the display is refreshed the same
        // way as for a hit.
        m_combonumber -= num;
        ChangeComboState();
    }

    /// <summary>
    /// 相应这次命中combo后跳转对应的等级的连击表现
    /// </summary>
    private void ChangeComboState()
    {
        // Two hits or more make the number visible and replay its scale tween.
        if (m_combonumber >= 2)
        {
            TweenAnim();
        }
        //刷新
        int cur = -1;
        // Finds the highest rank reached: for example, 13 hits meets the thresholds 6 and 12, so
        // cur ends at 1.
        for (int i = 0; i < m_comboList.Count; i++)
        {
            ComboStruct t = (ComboStruct)m_comboList[i];
            if (m_combonumber >= t.m_node)
            {
                cur = i;
            }
        }
        // Below the first threshold only the word at the current front index is hidden; index is
        // left as it was.
        if (cur < 0)
        {
            int widx = bFirstWord ? 0 : 1; 
            if (m_Word[widx].enabled) m_Word[widx].enabled = false;
        }
        else if (index != cur)
        {
            index = cur;

            // Flipping first means the new rank goes onto the sprite that was behind, which leaves
            // the previous rank's sprite as the one to exit.
            bFirstWord = !bFirstWord;
            int frontIdx = bFirstWord ? 0 : 1;
            TweenEnter(m_Word[frontIdx], true);
            ComboStruct a = (ComboStruct)m_comboList[cur];
            m_Word[frontIdx].spriteName = a.m_spritename;
            MusicPlayer.StartPlayMusic(musicPath + a.musicName, false, 1f, true);

            // From the second threshold on, an older word sits on the other sprite, so it is
            // tweened out; at the first threshold (6 hits) nothing precedes it.
            if (m_combonumber >= ((ComboStruct)m_comboList[1]).m_node)
            {
                TweenEnter(m_Word[(frontIdx + 1) % 2],false);
            }
        }
        m_numberlabel.text = m_combonumber.ToString();
    }

    /// <summary>
    /// Reports through index the rank whose threshold equals the current count exactly (for
    /// example, 18 gives 2) and returns false for counts between thresholds.
    /// </summary>
    private bool IsOnCombo(ref int index)
    {
        for (int i = 0; i < m_comboList.Count; i++)
        {
            ComboStruct t = (ComboStruct)m_comboList[i];
            if (m_combonumber == t.m_node)
            {
                index = i;
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// The fade tween's finish callback runs InitCombo, so the combo resets only when the fade
    /// completes.
    /// </summary>
    private void FadeOut()
    {
        TweenAlpha a = GetComponent<TweenAlpha>();
        a.ResetToBeginning();
        a.PlayForward();
        a.SetOnFinished(TweenAlphaCallBack);

        int wordidx = bFirstWord ? 0 : 1;

        // Fades the front word only when a rank was reached, and the other word too from the
        // second threshold on, matching the sprites ChangeComboState has shown.
        if (m_combonumber >= ((ComboStruct)m_comboList[0]).m_node)
        {
            TweenAlphaWord(m_Word[(wordidx)], false);
            if (m_combonumber >= ((ComboStruct)m_comboList[1]).m_node)
            {
                TweenAlphaWord(m_Word[(wordidx + 1) % 2], false);
            }
        }
        RefreshComboHurt();
    }

    /// <summary>
    /// Hides the number and every UISprite under this object by alpha rather than by disabling
    /// them, then clears the bonus display.
    /// </summary>
    public void InitComboShow()
    {
        m_numberlabel.alpha = 0;
        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].alpha = 0;
        }
        RefreshComboHurt();
    }

    public void RefreshComboHurt()
    {
        m_exHurt.enabled = false;
        m_exHurtBg.enabled = false;
        m_exHurtNum.text = "";
        m_ComboHurt = 0;
    }

    /// <summary>
    /// Restarting the timer here means the fade countdown is measured from the end of the number's
    /// scale tween, not from the hit itself.
    /// </summary>
    public void TweenPosNumCallBack()
    {
        curFadeTime = 0;
    }

    public void TweenAlphaCallBack()
    {
        InitCombo();
    }

    private void TweenAnim()
    {
        m_numberlabel.alpha = 1f;
        // Only sprites under the number label are made visible; the rank words are shown
        // separately by TweenEnter.
        UISprite[] sprites = m_numberlabel.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].alpha = 1f;
        }
        PlayNumScale();

        if (CGMCmd.s_ComEffON)
        {
            Game.ResourceManager.Instance.TryGetResObj(m_comboeffect,
                                                   CreateEffect);
        }
    }
    
    /// <summary>
    /// Spawned at the 2D UI camera's position and rotation and destroyed after half a second; a
    /// failed load only logs.
    /// </summary>
    private void CreateEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_beijing failed!");
            return;
        }
             // 创建对象根节点
        GameObject goRoot = GameObject.Instantiate(obj, m_hurteffectcamera.position, m_hurteffectcamera.rotation) as GameObject;
        Destroy(goRoot, 0.5f);
    }

    /// <summary>
    /// Spawned at the bonus value anchor, passed with m_exHurtNum to
    /// ChangeRenderQueue.SetGoBeforeTarget, and destroyed after half a second.
    /// </summary>
    private void CreateHurtEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            return;
        }

        // 创建对象根节点
        GameObject goRoot = GameObject.Instantiate(obj, 
                                                    UIBattleMain.Instance().m_UIInfo.m_comboAddValuePos.transform.position,
                                                    Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(goRoot, m_exHurtNum);
        Destroy(goRoot, 0.5f);
    }

    /// <summary>
    /// Zero duration makes this object's alpha jump straight to 1; the fade timer restarts as well.
    /// </summary>
    private void HandleTween()
    {
        this.curFadeTime = 0;
        TweenAlpha.Begin(gameObject, 0, 1);
    }

    /// <summary>
    /// Snaps go to origin at the given uniform scale, then tweens its position to target and its
    /// scale back to 1 over time seconds.
    /// </summary>
    private void TweenPos(GameObject go, float time, Vector3 origin, Vector3 target, float scale)
    {
        go.transform.localPosition = origin;
        go.transform.localScale = Vector3.one * scale;
        TweenPosition.Begin(go, time, target);
        TweenScale.Begin(go, time, Vector3.one);
    }

    //整体淡入或者是淡出
    //在feaden 的时候使用alpha好点
    private void TweenEnter(UISprite target,bool enter)
    {
        // Plays only the TweenPosition components whose tweenGroup is 1 for entering or 0 for
        // leaving, so each word sprite needs one of each; leaving also starts its alpha tween,
        // while entering shows it at full alpha at once.
        if (!target.enabled) target.enabled = true;
        UITweener[] tweens = target.GetComponents<TweenPosition>();
        
        int group = enter ? 1 : 0;
        foreach (UITweener t in tweens)
        {
            if (t.tweenGroup == group)
            {
                t.ignoreTimeScale = false;
                t.ResetToBeginning();
                t.PlayForward();
            }
        }
        if (!enter) TweenAlphaWord(target, enter);
        else
        {
            target.alpha = 1f;
        }
    }
    
    private void TweenAlphaWord(UISprite target, bool enter)
    {
        // Always plays the sprite's own TweenAlpha forward from the start; with enter the alpha is
        // first forced to 1.
        UITweener t = target.GetComponent<TweenAlpha>();
        if (enter)
        {
            target.alpha = 1f;
        }
        t.ResetToBeginning();
        t.PlayForward();
    }

    private void PlayNumScale()
    {
        TweenScale a = m_numberlabel.GetComponent<TweenScale>();
        a.ResetToBeginning();
        a.PlayForward();
        a.SetOnFinished(TweenPosNumCallBack);
    }

    public void RefreshFadeOut()
    {
        // Meant to be called every frame; it does nothing until a hit has set beFade, then fades
        // once after m_fadetime seconds (4 by default) and stops counting.
        if (!beFade) return;

        curFadeTime += Time.deltaTime;
        if (curFadeTime >= m_fadetime)
        {
            FadeOut();
            beFade = false;
        }
    }
}
