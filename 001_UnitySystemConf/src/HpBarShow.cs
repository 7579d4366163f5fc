/*
 * Keeps a status bar floating over a hero's head: it follows the head anchor, turns to face the
 * battle camera, and fades out after a fixed time. Init links the bar to a target, fills in the HP
 * fraction, sprite, name and level, and restarts the fade. While m_beRefresh is set, LateUpdate
 * calls RefreshBar every frame until the alpha reaches zero. Init must run first, because
 * ChangeAlpha needs m_UIInfo.
 */
using UnityEngine;

/// <summary>
/// object 头顶状态条显示定义脚本
/// </summary>
public class HpBarShow : MonoBehaviour
{
    //状态条剩余时间
    const float keepTime = 3f;

    /// <summary>
    /// 目标头部挂点
    /// </summary>
    public Transform m_headBox = null;

    /// <summary>
    /// 目标物体
    /// </summary>
    public HeroProperty m_target = null;
    
    /// <summary>
    /// 实例UI数据资源
    /// </summary>
    public UI_HPBarUI m_UIInfo = null;
    
    /// <summary>
    /// 是否相应更新
    /// </summary>
    public bool m_beRefresh = false;
    
    /// <summary>
    /// 淡出速度
    /// </summary>
    private float fadeout = 0.7f;

    /// <summary>
    /// 透明度
    /// </summary>
    private float _curAlpha = 1f;
    
    /// <summary>
    /// 已经剩余停留的时间
    /// </summary>
    private float _curKeep = 0f;
    
    /// <summary>
    /// 相机对象
    /// </summary>
    private Transform m_Camera;

    private readonly string c_strForeground_HPBarPlayer = "battleblood_yy_10001";
    private readonly string c_strForeground_HPBarEnemy = "battleblood_yy_10000";
    
    /// <summary>
    /// 从对象池中初始化
    /// </summary>
    /// <param name="target"></param>
    public void Init(HeroProperty target)
    {
        // The UI component is looked up only once, so a bar reused from the pool keeps the
        // reference it already has.
        if (m_UIInfo == null)
        {
            Create(target);
        }
        // attach looks up the head anchor again only when the target is a different object.
        attach(target);
        
        m_beRefresh = true;
        
        // 恢复显示
        _curKeep = 0;
        // Setting the hold time and alpha back lets a reused bar show for the full keepTime before
        // it fades.
        _curAlpha = 1f;
        ChangeAlpha(_curAlpha);

        m_UIInfo.m_HPBar.value = m_target.curHP / m_target.maxHp;

        var isPlayer = target.GetComponent<RoleStates>().isplayer;
        m_UIInfo.m_Foreground_HPBar.spriteName = isPlayer ? c_strForeground_HPBarPlayer : c_strForeground_HPBarEnemy;
        
        SetHPBarColor();
    }

    private void SetHPBarColor()
    {
        float psLevel = m_target.heroLevel;
        var strName = string.Empty;
        // Type 0 shows the hero's own name and level. For other types the level comes from the
        // monster table, and the name is shown only when the table's type is 4. If the lookup
        // fails, the hero level stays and the name is empty.
        if (0 == m_target.monsterType)
        {
            strName = m_target.heroName;
        }
        else
        {
            var monsterData = CData_Monster.GetInstance().GetValue_ByID(m_target.heroID);
            if (!monsterData.GetError())
            {
                psLevel = monsterData.m_Level;

                if (4 == monsterData.m_MonsterType)
                {
                    strName = m_target.heroName;
                }
            }
        }

        m_UIInfo.m_Label_name.text = strName;
        m_UIInfo.m_Label_lv.text = psLevel.ToString();
    }

    private void Create(HeroProperty target)
    {
        m_UIInfo = this.GetComponent<UI_HPBarUI>();
    }

    /// <summary>
    /// 重新设置挂点
    /// </summary>
    public void resetHeadbox()
    {
        if(null==m_target)  return;

        // With no AI, or no object option, the anchor stays as it was.
        BaseUnitAI bai = m_target.m_aiFter;
        if (null != bai)
        {
            ObjectOption oo = bai.getOOption();
            if(null==oo)  return;
            m_headBox = oo.headbox;
        }
    }

    /// <summary>
    /// 把HPBar关联到对象物体
    /// </summary>
    /// <param name="target"></param>
    public void attach(HeroProperty target)
    {
        if (m_target != target)
        {
            m_target = target;
            resetHeadbox();
        }
    }
    
    /// <summary>
    /// 撤销HPBar对对象物体的关联
    /// </summary>
    public void detatch()
    {
        m_target = null;
        m_headBox = null;
        m_beRefresh = false;
    }

    /// <summary>
    /// 更新HPbar
    /// </summary>
    public void RefreshBar()
    {
        // The anchor lookup is tried again each frame until it succeeds, and the bar is not moved
        // until then.
        if (null == m_headBox) {
            resetHeadbox();
            if (null == m_headBox) return;
        }

        transform.position = m_headBox.position;

        // 跟随相机
        if (!m_Camera && null != BetterMain.s_BattleInst)
        {
            var go = BetterMain.s_BattleInst.blood_camar;
            if (null != go) {
                m_Camera = go.transform;
            }
        }

        if (m_Camera) {
            transform.rotation = m_Camera.rotation;
        }

        // 时间判定
        if (_curKeep < keepTime)
        {
            _curKeep += Time.deltaTime;
            return;
        }

        // 消失过程
        _curAlpha -= Time.deltaTime / fadeout;

        ChangeAlpha(_curAlpha);

        // 隐藏反馈
        if (_curAlpha <= 0f)
        {
            // Refreshing stops with the alpha at zero or below, until Init resets it.
            m_beRefresh = false;
        }
    }

    private void ChangeAlpha(float val)
    {
        m_UIInfo.m_Background_HPBar.alpha = val;
        m_UIInfo.m_Foreground_HPBar.alpha = val;
        m_UIInfo.m_Label_lv.alpha = val;
        m_UIInfo.m_Label_name.alpha = val;
    }

    private void LateUpdate()
    {
        if(m_beRefresh)  RefreshBar();
    }
}
