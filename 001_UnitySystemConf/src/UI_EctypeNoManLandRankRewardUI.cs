/// <summary>
/// Binds a rank and reward panel: a close button, a rank area with one row of name, level, score
/// and rank labels, the player's own score and rank, a nested reward area with three number labels,
/// and two tab buttons with labels. InitView walks all of these from the script's gameObject in
/// declaration order. It reaches deep nodes through full slash paths rather than starting from
/// parents it has already found.
/// </summary>
public class UI_EctypeNoManLandRankRewardUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Button_Close;
    public UnityEngine.GameObject m_GameObject_RankMain;
    public UnityEngine.GameObject m_GameObject_Rank;
    public UnityEngine.GameObject m_RankSigle;
    public UILabel m_Label_PersonName;
    public UILabel m_Label_PersonLvNum;
    public UILabel m_Label_PersonScore;
    public UILabel m_Label_UnionPersonRankNum;
    public UnityEngine.GameObject m_GameObject_Myself;
    public UILabel m_Label_MyScore;
    public UILabel m_Label_MyRank;
    public UILabel m_Label_ChagneRankingRewardText;
    public UnityEngine.GameObject m_GameObject_RankMainRewardPos;
    public UnityEngine.GameObject m_GameObject_RankMainReward;
    public UnityEngine.GameObject m_GameObject_RankMainRewardView;
    public UnityEngine.GameObject m_GameObject_RankMainRewardPos1;
    public UILabel m_Label_RankMainRewardNum1;
    public UILabel m_Label_RankMainRewardNum;
    public UILabel m_Label_RankMainRewardNum2;
    public UnityEngine.GameObject m_Button_RankList;
    public UILabel m_Label_RankList;
    public UnityEngine.GameObject m_Button_RewardList;
    public UILabel m_Label_RewardList;
    public override void InitView()
    {
        // The null guard returns before any FindChild call, so with no gameObject nothing is
        // reassigned and the fields keep their inspector values or null.
        if (this.gameObject == null)
            return;
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        this.m_GameObject_RankMain = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain").gameObject;
        this.m_GameObject_Rank = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank").gameObject;
        // Only one row node and its four labels are bound here, and the class keeps no collection,
        // so each of these fields refers to that single row.
        this.m_RankSigle = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle").gameObject;
        // Each row label repeats the full path from the root instead of searching from
        // m_RankSigle. Renaming any node along the way means editing all four strings.
        this.m_Label_PersonName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_PersonName").GetComponent<UILabel>();
        this.m_Label_PersonLvNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_PersonLvNum").GetComponent<UILabel>();
        this.m_Label_PersonScore = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_PersonScore").GetComponent<UILabel>();
        this.m_Label_UnionPersonRankNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_UnionPersonRankNum").GetComponent<UILabel>();
        this.m_GameObject_Myself = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Myself").gameObject;
        this.m_Label_MyScore = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_MyScore").GetComponent<UILabel>();
        this.m_Label_MyRank = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_MyRank").GetComponent<UILabel>();
        this.m_Label_ChagneRankingRewardText = this.gameObject.transform.FindChild("m_uipos/m_Label_ChagneRankingRewardText").GetComponent<UILabel>();
        // The reward area nests four levels deep: the position node, the reward node, the view
        // node, and then a second position node and three number labels placed as siblings inside
        // the view.
        this.m_GameObject_RankMainRewardPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos").gameObject;
        this.m_GameObject_RankMainReward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward").gameObject;
        this.m_GameObject_RankMainRewardView = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView").gameObject;
        this.m_GameObject_RankMainRewardPos1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_GameObject_RankMainRewardPos1").gameObject;
        // The number labels are declared and resolved in the order 1, unnumbered, 2. Each has its
        // own path, so a missing one throws only at its own lookup and stops the lookups after it.
        this.m_Label_RankMainRewardNum1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_Label_RankMainRewardNum1").GetComponent<UILabel>();
        this.m_Label_RankMainRewardNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_Label_RankMainRewardNum").GetComponent<UILabel>();
        this.m_Label_RankMainRewardNum2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_Label_RankMainRewardNum2").GetComponent<UILabel>();
        // The two tab buttons hang directly off the root, outside m_uipos, and each button's label
        // is a child of the button itself.
        this.m_Button_RankList = this.gameObject.transform.FindChild("m_Button_RankList").gameObject;
        this.m_Label_RankList = this.gameObject.transform.FindChild("m_Button_RankList/m_Label_RankList").GetComponent<UILabel>();
        this.m_Button_RewardList = this.gameObject.transform.FindChild("m_Button_RewardList").gameObject;
        this.m_Label_RewardList = this.gameObject.transform.FindChild("m_Button_RewardList/m_Label_RewardList").GetComponent<UILabel>();
    }
}
