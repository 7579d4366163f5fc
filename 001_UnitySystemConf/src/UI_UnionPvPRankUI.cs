/*
 * Binds the ranking panel's prefab hierarchy to typed fields. InitView walks fixed child paths
 * from the root object and stores each node either as a GameObject or as its UILabel or UISprite
 * component. The nodes form a union ranking list, a personal ranking list, two score summary
 * blocks, two reward lists, and four captioned buttons that sit outside the m_uipos subtree. No
 * text, sprite or handler is set here; the fields only hold references, so code that reads them
 * must run after InitView has completed on a non-null gameObject.
 */
using UnityEngine;

/// <summary>
/// Holds one public reference per named node, and each field is named after the last segment of the
/// path InitView uses for it, which is the link to check when a node in the prefab is renamed or
/// moved.
/// </summary>
public class UI_UnionPvPRankUI : UIScriptInfo
{
    /// <summary>
    /// Root of most of the panel: every lookup in InitView except the four button groups starts
    /// with this node's name.
    /// </summary>
    public GameObject m_uipos;

    public GameObject m_GameObject_MyUnion;

    /// <summary>
    /// Score, time and description labels of the union summary block, all looked up as direct
    /// children of m_GameObject_MyUnion.
    /// </summary>
    public UILabel m_Label_UnionScoreNum;

    public UILabel m_Label_MuDec3;

    public UILabel m_Label_UrDec1;

    public UILabel m_Label_LastRankTime;

    public UILabel m_Label_UrDec2;

    public UILabel m_Label_UrDec11;

    public GameObject m_Button_Close;

    /// <summary>
    /// Background and title sprites live under an intermediate node named bgpos that has no field
    /// of its own, so only its children are kept.
    /// </summary>
    public UISprite m_Sprite_bg1;

    public UISprite m_Sprite_bg2;

    public UISprite m_Sprite_bg4;

    public UISprite m_Sprite_title;

    public UISprite m_Sprite_bgblack;

    public GameObject m_GameObject_UnionRankMain;

    public GameObject m_GameObject_UnionRank;

    /// <summary>
    /// Row node under m_GameObject_UnionRank; every field from m_Label_UnionName down to
    /// m_Label_UnionRankNum1 is looked up beneath this node.
    /// </summary>
    public GameObject m_UnionRank;

    public UILabel m_Label_UnionName;

    public UILabel m_Label_UnionLvNum;

    public UILabel m_Label_UnionRankNum2;

    public UILabel m_Label_UnionScore;

    /// <summary>
    /// Icon and frame sit one level deeper than the other row fields, under a UnionIcon node that
    /// has no field.
    /// </summary>
    public UISprite m_Sprite_UnionIcon;

    public UISprite m_Sprite_UnionFrame;

    public UILabel m_Label_UnionLeader;

    public UILabel m_Label_UnionLeaderName;

    public UILabel m_Label_UnionRankNum;

    public UILabel m_Label_UnionRankNum1;

    public GameObject m_GameObject_UnionPersonRankMain;

    public GameObject m_GameObject_UnionPersonRank;

    /// <summary>
    /// Row node of the personal list; the fields down to m_Label_UnionPersonRankNum1 are looked up
    /// beneath it in the same way as the union row.
    /// </summary>
    public GameObject m_UnionPersonRank;

    public UILabel m_Label_UnionPersonName;

    public UILabel m_Label_UnionPersonLvNum;

    public UILabel m_Label_UnionPersonRankNum2;

    public UILabel m_Label_UnionPersonScore;

    public UISprite m_Sprite_UnionPersonIcon;

    public UISprite m_Sprite_UnionPersonFrame;

    public UILabel m_Label_UnionPersonLeaderName;

    public UILabel m_Label_UnionPersonRankNum;

    public UILabel m_Label_UnionPersonRankNum1;

    /// <summary>
    /// Personal summary block, with its own score, time and description labels found directly under
    /// m_GameObject_Myself.
    /// </summary>
    public GameObject m_GameObject_Myself;

    public UILabel m_Label_UnionMyselfScoreNum;

    public UILabel m_Label_MYMuDec3;

    public UILabel m_Label_UrDec3;

    public UILabel m_Label_UrDec4;

    public UILabel m_Label_LastRankTime1;

    public UILabel m_Label_UrDec31;

    public GameObject m_GameObject_UnionRankMainRewardPos;

    public GameObject m_GameObject_UnionRankMainReward;

    public GameObject m_GameObject_UnionRankMainRewardView;

    /// <summary>
    /// Innermost node of the union reward list; the three reward count labels below are its
    /// siblings under the view node, not its children.
    /// </summary>
    public GameObject m_GameObject_UnionRankMainRewardPos1;

    public UILabel m_Label_UnionRankMainRewardNum1;

    public UILabel m_Label_UnionRankMainRewardNum;

    public UILabel m_Label_UnionRankMainRewardNum2;

    public GameObject m_GameObject_UnionPersonRankMainRewardPos;

    public GameObject m_GameObject_UnionPersonRankMainReward;

    public GameObject m_GameObject_UnionPersonRankMainRewardView;

    public GameObject m_GameObject_UnionPersonRankMainRewardPos1;

    /// <summary>
    /// Two caption labels placed directly under m_uipos, outside both reward lists.
    /// </summary>
    public UILabel m_Label_ChagneRankingReward2Text;

    public UILabel m_Label_ChagneRankingRewardText;

    /// <summary>
    /// The four buttons and their labels are children of the root itself, not of m_uipos.
    /// </summary>
    public GameObject m_Button_ChagneRanking2;

    public UILabel m_Label_ChagneRanking2;

    public GameObject m_Button_ChagneRanking;

    public UILabel m_Label_ChagneRanking;

    public GameObject m_Button_ChagneRankingReward;

    public UILabel m_Label_ChagneRankingReward;

    public GameObject m_Button_ChagneRanking2Reward;

    public UILabel m_Label_ChagneRanking2Reward;

    /// <summary>
    /// Resolves every field from the current gameObject by path. Each path is absolute from the
    /// root, so no assignment depends on an earlier one and lines can be reordered or dropped one
    /// at a time. Nothing here clears old references, so if the hierarchy is rebuilt the method has
    /// to run again before the fields are used.
    /// </summary>
    public override void InitView()
    {
        // With no gameObject, every field keeps its previous value and the method ends without any
        // error.
        if(null == gameObject)
        {
            return;
        }
        // Transform.FindChild returns null for a path that does not exist, and the chained
        // .gameObject then throws, so a renamed or moved node stops InitView at that line and
        // leaves every later field unassigned.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_GameObject_MyUnion = gameObject.transform.FindChild("m_uipos/m_GameObject_MyUnion").gameObject;
        // GetComponent returns null when the node exists but has no UILabel, which does not throw
        // here; the problem appears only when the label is used.
        m_Label_UnionScoreNum = gameObject.transform.FindChild("m_uipos/m_GameObject_MyUnion/m_Label_UnionScoreNum").GetComponent<UILabel>();
        m_Label_MuDec3 = gameObject.transform.FindChild("m_uipos/m_GameObject_MyUnion/m_Label_MuDec3").GetComponent<UILabel>();
        m_Label_UrDec1 = gameObject.transform.FindChild("m_uipos/m_GameObject_MyUnion/m_Label_UrDec1").GetComponent<UILabel>();
        m_Label_LastRankTime = gameObject.transform.FindChild("m_uipos/m_GameObject_MyUnion/m_Label_LastRankTime").GetComponent<UILabel>();
        m_Label_UrDec2 = gameObject.transform.FindChild("m_uipos/m_GameObject_MyUnion/m_Label_UrDec2").GetComponent<UILabel>();
        m_Label_UrDec11 = gameObject.transform.FindChild("m_uipos/m_GameObject_MyUnion/m_Label_UrDec11").GetComponent<UILabel>();
        m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        // The bgpos segment is part of each of these five paths, so renaming that node means
        // editing all of them.
        m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_title = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_title").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bgblack").GetComponent<UISprite>();
        m_GameObject_UnionRankMain = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain").gameObject;
        m_GameObject_UnionRank = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank").gameObject;
        // Path segments are joined with '/', so renaming m_GameObject_UnionRankMain or
        // m_GameObject_UnionRank in the prefab means editing this line and every following path
        // that repeats the segment.
        m_UnionRank = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank").gameObject;
        m_Label_UnionName = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionName").GetComponent<UILabel>();
        m_Label_UnionLvNum = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionLvNum").GetComponent<UILabel>();
        m_Label_UnionRankNum2 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionRankNum2").GetComponent<UILabel>();
        m_Label_UnionScore = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionScore").GetComponent<UILabel>();
        // UnionIcon is an extra path segment that only the icon and frame lookups contain.
        m_Sprite_UnionIcon = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite>();
        m_Sprite_UnionFrame = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite>();
        m_Label_UnionLeader = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionLeader").GetComponent<UILabel>();
        m_Label_UnionLeaderName = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionLeaderName").GetComponent<UILabel>();
        m_Label_UnionRankNum = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionRankNum").GetComponent<UILabel>();
        m_Label_UnionRankNum1 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionRankNum1").GetComponent<UILabel>();
        // The personal ranking lookups repeat the union ranking layout segment for segment.
        // UnionPersonIcon takes the place of UnionIcon, and only a leader-name label exists, with
        // no counterpart to m_Label_UnionLeader.
        m_GameObject_UnionPersonRankMain = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain").gameObject;
        m_GameObject_UnionPersonRank = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank").gameObject;
        m_UnionPersonRank = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank").gameObject;
        m_Label_UnionPersonName = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonName").GetComponent<UILabel>();
        m_Label_UnionPersonLvNum = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonLvNum").GetComponent<UILabel>();
        m_Label_UnionPersonRankNum2 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonRankNum2").GetComponent<UILabel>();
        m_Label_UnionPersonScore = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonScore").GetComponent<UILabel>();
        m_Sprite_UnionPersonIcon = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/UnionPersonIcon/m_Sprite_UnionPersonIcon").GetComponent<UISprite>();
        m_Sprite_UnionPersonFrame = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/UnionPersonIcon/m_Sprite_UnionPersonFrame").GetComponent<UISprite>();
        m_Label_UnionPersonLeaderName = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonLeaderName").GetComponent<UILabel>();
        m_Label_UnionPersonRankNum = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonRankNum").GetComponent<UILabel>();
        m_Label_UnionPersonRankNum1 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonRankNum1").GetComponent<UILabel>();
        // The personal summary block sits directly under m_uipos, beside m_GameObject_MyUnion, and
        // its six label paths mirror that block's.
        m_GameObject_Myself = gameObject.transform.FindChild("m_uipos/m_GameObject_Myself").gameObject;
        m_Label_UnionMyselfScoreNum = gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_UnionMyselfScoreNum").GetComponent<UILabel>();
        m_Label_MYMuDec3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_MYMuDec3").GetComponent<UILabel>();
        m_Label_UrDec3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_UrDec3").GetComponent<UILabel>();
        m_Label_UrDec4 = gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_UrDec4").GetComponent<UILabel>();
        m_Label_LastRankTime1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_LastRankTime1").GetComponent<UILabel>();
        m_Label_UrDec31 = gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_UrDec31").GetComponent<UILabel>();
        // Union reward list, made of four nested nodes from the outer position node down to
        // m_GameObject_UnionRankMainRewardPos1, each path extending the previous one.
        m_GameObject_UnionRankMainRewardPos = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMainRewardPos").gameObject;
        m_GameObject_UnionRankMainReward = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward").gameObject;
        m_GameObject_UnionRankMainRewardView = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView").gameObject;
        m_GameObject_UnionRankMainRewardPos1 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_GameObject_UnionRankMainRewardPos1").gameObject;
        // The three reward count labels are read from the view node, one level above
        // m_GameObject_UnionRankMainRewardPos1.
        m_Label_UnionRankMainRewardNum1 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_Label_UnionRankMainRewardNum1").GetComponent<UILabel>();
        m_Label_UnionRankMainRewardNum = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_Label_UnionRankMainRewardNum").GetComponent<UILabel>();
        m_Label_UnionRankMainRewardNum2 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_Label_UnionRankMainRewardNum2").GetComponent<UILabel>();
        // The personal reward list keeps the same four-level nesting but has no count labels.
        m_GameObject_UnionPersonRankMainRewardPos = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMainRewardPos").gameObject;
        m_GameObject_UnionPersonRankMainReward = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMainRewardPos/m_GameObject_UnionPersonRankMainReward").gameObject;
        m_GameObject_UnionPersonRankMainRewardView = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMainRewardPos/m_GameObject_UnionPersonRankMainReward/m_GameObject_UnionPersonRankMainRewardView").gameObject;
        m_GameObject_UnionPersonRankMainRewardPos1 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPersonRankMainRewardPos/m_GameObject_UnionPersonRankMainReward/m_GameObject_UnionPersonRankMainRewardView/m_GameObject_UnionPersonRankMainRewardPos1").gameObject;
        // These two labels hang directly off m_uipos, so moving either reward list leaves their
        // paths unchanged.
        m_Label_ChagneRankingReward2Text = gameObject.transform.FindChild("m_uipos/m_Label_ChagneRankingReward2Text").GetComponent<UILabel>();
        m_Label_ChagneRankingRewardText = gameObject.transform.FindChild("m_uipos/m_Label_ChagneRankingRewardText").GetComponent<UILabel>();
        // These paths omit m_uipos because the buttons are direct children of the root; moving
        // m_uipos does not affect them.
        m_Button_ChagneRanking2 = gameObject.transform.FindChild("m_Button_ChagneRanking2").gameObject;
        m_Label_ChagneRanking2 = gameObject.transform.FindChild("m_Button_ChagneRanking2/m_Label_ChagneRanking2").GetComponent<UILabel>();
        m_Button_ChagneRanking = gameObject.transform.FindChild("m_Button_ChagneRanking").gameObject;
        m_Label_ChagneRanking = gameObject.transform.FindChild("m_Button_ChagneRanking/m_Label_ChagneRanking").GetComponent<UILabel>();
        m_Button_ChagneRankingReward = gameObject.transform.FindChild("m_Button_ChagneRankingReward").gameObject;
        m_Label_ChagneRankingReward = gameObject.transform.FindChild("m_Button_ChagneRankingReward/m_Label_ChagneRankingReward").GetComponent<UILabel>();
        m_Button_ChagneRanking2Reward = gameObject.transform.FindChild("m_Button_ChagneRanking2Reward").gameObject;
        m_Label_ChagneRanking2Reward = gameObject.transform.FindChild("m_Button_ChagneRanking2Reward/m_Label_ChagneRanking2Reward").GetComponent<UILabel>();
    }
}
