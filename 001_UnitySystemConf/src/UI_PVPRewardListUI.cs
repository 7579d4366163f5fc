/*
 * Binds the NGUI widgets of a PVP reward list screen. InitView looks up each named node by its
 * slash-separated path under this panel's transform and caches it in a public field, so every path
 * must match the prefab hierarchy exactly. It then gathers three background sprites into an array
 * and attaches one of four nested MonoBehaviour binders to four template subtrees. Each binder
 * repeats the same lookup pattern relative to its own root, caching references to the same objects
 * the outer class already holds. InitView finishes by leaving all four subtrees inactive.
 */
using UnityEngine;

public class UI_PVPRewardListUI : UIScriptInfo
{
    /// <summary>
    /// Root of every lookup path below; the anchor groups are its direct children and all other
    /// widgets hang under m_Anchor_Middle.
    /// </summary>
    public GameObject m_UI_Pos;
    public GameObject m_Anchor_Top;
    public GameObject m_Anchor_TopLeft;
    public GameObject m_Anchor_TopRight;
    public GameObject m_Anchor_Middle;
    /// <summary>
    /// bg1, bg2 and bg4 are also collected into m_Sprite_bg by InitArray; no bg3 is bound in this
    /// layout.
    /// </summary>
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_title;
    public UILabel m_Label_ChagneRanking;
    public UISprite m_Sprite_bgblack;
    public GameObject m_Button_PromtionReward;
    public GameObject m_Button_SeasonReward;
    public GameObject m_GameObject_Reward;
    public GameObject m_RewardListPos;
    /// <summary>
    /// The four fields ending in xx are template roots that InitCloneObj deactivates after
    /// attaching a binder. The fields nested under them here point at the same objects the binders
    /// cache again.
    /// </summary>
    public GameObject m_SeasonRewardxx;
    public UILabel m_Label_SeasonReward;
    public GameObject m_GameObject_SeasonItemPos;
    public GameObject m_RewardListxx;
    public GameObject m_GameObject_RewardItemPos;
    public GameObject m_GameObject_UnGotReward;
    public UISprite m_Sprite_RewardBgNow;
    public GameObject m_GameObject_GotReward;
    public UISprite m_Sprite_RewardBg;
    public UISprite m_Sprite_RewardCompleted;
    public UILabel m_Label_UnGotReward;
    public UISprite m_Sprite_Rankpic_RewardList;
    public GameObject m_SeasonRewardListxx;
    public GameObject m_GameObject_Title;
    public UILabel m_Label_SeasonGradeTitle;
    public UISprite m_Sprite_SeasonRewardListRankPic;
    public GameObject m_GameObject_SeasonRewardPos;
    public GameObject m_BoxRewardlistxx;
    public GameObject m_GameObject_BoxRewardItemPos;
    public UILabel m_Label_BoxReward;
    public UISprite m_Sprite_Rankpic;
    public GameObject m_Button_Close;
    public GameObject m_Button_BoxReward;
    public GameObject m_GameObject_TipInfoGroup;
    public UILabel m_Label_TipInfo;
    public GameObject m_Anchor_Left;
    public GameObject m_Anchor_Right;
    public GameObject m_Anchor_Bottom;
    public GameObject m_Anchor_BottomLeft;
    public GameObject m_Anchor_BottomRight;

    /// <summary>
    /// Filled by InitArray in the fixed order bg1, bg2, bg4, so index 2 is m_Sprite_bg4. It stays
    /// null until InitView has run.
    /// </summary>
    public UISprite[] m_Sprite_bg;
    /// <summary>
    /// Needs the panel's GameObject to exist. Each lookup chains .gameObject or GetComponent onto
    /// the FindChild result, so a renamed or moved node ends the method with a null reference
    /// before the later fields, the array and the template binders are set.
    /// </summary>
    public override void InitView()
    {
        // With no host object nothing is bound, and neither the array nor the templates are
        // initialised.
        if (gameObject == null)
        {
            return;
        }
        // Paths are relative to this object's transform; each segment such as
        // m_UI_Pos/m_Anchor_Top walks down one child level.
        m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
        m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
        m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
        m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
        m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
        // GetComponent returns null when the node has no UISprite, so a node of the wrong type
        // only surfaces later, when the field is used.
        m_Sprite_bg1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/bgpos/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/bgpos/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/bgpos/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_title = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/bgpos/m_Sprite_title").GetComponent<UISprite>();
        m_Label_ChagneRanking = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/bgpos/m_Sprite_title/m_Label_ChagneRanking").GetComponent<UILabel>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/bgpos/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Button_PromtionReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_PromtionReward").gameObject;
        m_Button_SeasonReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_SeasonReward").gameObject;
        m_GameObject_Reward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward").gameObject;
        m_RewardListPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListPos").gameObject;
        m_SeasonRewardxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardxx").gameObject;
        m_Label_SeasonReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardxx/m_Label_SeasonReward").GetComponent<UILabel>();
        m_GameObject_SeasonItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardxx/m_GameObject_SeasonItemPos").gameObject;
        m_RewardListxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx").gameObject;
        m_GameObject_RewardItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_GameObject_RewardItemPos").gameObject;
        m_GameObject_UnGotReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_GameObject_UnGotReward").gameObject;
        m_Sprite_RewardBgNow = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_GameObject_UnGotReward/m_Sprite_RewardBgNow").GetComponent<UISprite>();
        m_GameObject_GotReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_GameObject_GotReward").gameObject;
        m_Sprite_RewardBg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_GameObject_GotReward/m_Sprite_RewardBg").GetComponent<UISprite>();
        m_Sprite_RewardCompleted = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_GameObject_GotReward/m_Sprite_RewardCompleted").GetComponent<UISprite>();
        m_Label_UnGotReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_Label_UnGotReward").GetComponent<UILabel>();
        m_Sprite_Rankpic_RewardList = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_RewardListxx/m_Sprite_Rankpic_RewardList").GetComponent<UISprite>();
        m_SeasonRewardListxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardListxx").gameObject;
        m_GameObject_Title = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardListxx/m_GameObject_Title").gameObject;
        m_Label_SeasonGradeTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardListxx/m_GameObject_Title/m_Label_SeasonGradeTitle").GetComponent<UILabel>();
        m_Sprite_SeasonRewardListRankPic = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardListxx/m_GameObject_Title/m_Sprite_SeasonRewardListRankPic").GetComponent<UISprite>();
        m_GameObject_SeasonRewardPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_SeasonRewardListxx/m_GameObject_SeasonRewardPos").gameObject;
        m_BoxRewardlistxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_BoxRewardlistxx").gameObject;
        m_GameObject_BoxRewardItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_BoxRewardlistxx/m_GameObject_BoxRewardItemPos").gameObject;
        m_Label_BoxReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_BoxRewardlistxx/m_Label_BoxReward").GetComponent<UILabel>();
        m_Sprite_Rankpic = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward/m_BoxRewardlistxx/m_Sprite_Rankpic").GetComponent<UISprite>();
        m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;
        m_Button_BoxReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_BoxReward").gameObject;
        m_GameObject_TipInfoGroup = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_TipInfoGroup").gameObject;
        m_Label_TipInfo = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_TipInfoGroup/m_Label_TipInfo").GetComponent<UILabel>();
        m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
        m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
        m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
        m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
        m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;

        // InitArray reads the sprite fields and InitCloneObj reads the xx roots, so both calls
        // must come after the lookups above. Reversing that order would leave null entries in the
        // array and null roots for AddComponent.
        InitArray();
        InitCloneObj();
    }

    /// <summary>
    /// Builds the background array from fields that are already bound, then calls InitArray2.
    /// </summary>
    private void InitArray()
    {
        // The array stores references, so assigning a different sprite to m_Sprite_bg1 later does
        // not change element 0.
        m_Sprite_bg = new UISprite[] {
        m_Sprite_bg1, m_Sprite_bg2, m_Sprite_bg4, };

        InitArray2();
    }

    private void InitArray2()
    {

    }

    /// <summary>
    /// Gives each of the four template roots a binder component, lets the binder cache its own
    /// children, then deactivates the root. AddComponent runs unconditionally, so a second call on
    /// the same hierarchy adds a second binder of each type to every root.
    /// </summary>
    private void InitCloneObj()
    {
        // The binder's InitView runs before SetActive(false). Its paths are relative to this root,
        // so they omit the m_UI_Pos/m_Anchor_Middle/m_GameObject_Reward prefix used above.
        UI_PVPRewardListSeasonReward seasonReward = m_SeasonRewardxx.gameObject.AddComponent<UI_PVPRewardListSeasonReward>();
        seasonReward.InitView();
        // Deactivating hides the template. Transform lookups still find inactive children, so
        // binding this subtree again later still works.
        m_SeasonRewardxx.gameObject.SetActive(false);

        UI_PVPRewardListRewardList rewardList = m_RewardListxx.gameObject.AddComponent<UI_PVPRewardListRewardList>();
        rewardList.InitView();
        m_RewardListxx.gameObject.SetActive(false);

        UI_PVPRewardListSeasonRewardList seasonRewardList = m_SeasonRewardListxx.gameObject.AddComponent<UI_PVPRewardListSeasonRewardList>();
        seasonRewardList.InitView();
        m_SeasonRewardListxx.gameObject.SetActive(false);

        UI_PVPRewardListBoxRewardlist boxRewardList = m_BoxRewardlistxx.gameObject.AddComponent<UI_PVPRewardListBoxRewardlist>();
        boxRewardList.InitView();
        m_BoxRewardlistxx.gameObject.SetActive(false);
    }

    /// <summary>
    /// Binder for the season reward template, which holds a label and a position node, both direct
    /// children of the root.
    /// </summary>
    public class UI_PVPRewardListSeasonReward : MonoBehaviour
    {
        public GameObject m_SeasonRewardxx;
        public UILabel m_Label_SeasonReward;
        public GameObject m_GameObject_SeasonItemPos;

        public int m_nUserData = 0;

        public object m_arg;		// User param

        /// <summary>
        /// Stores its own GameObject in m_SeasonRewardxx so the root is reachable under the same
        /// field name as in the outer class, then resolves the two children by name.
        /// </summary>
        public void InitView()
        {
            if (null == gameObject) return;
            m_SeasonRewardxx = gameObject;
            m_Label_SeasonReward = gameObject.transform.FindChild("m_Label_SeasonReward").GetComponent<UILabel>();
            m_GameObject_SeasonItemPos = gameObject.transform.FindChild("m_GameObject_SeasonItemPos").gameObject;

            InitArray();
        }

        private void InitArray()
        {

            InitArray2();
        }

        private void InitArray2()
        {

        }
    }

    /// <summary>
    /// Binder for a reward list template with two groups, UnGotReward and GotReward, each carrying
    /// its own background sprite. Only GotReward holds the completed sprite.
    /// </summary>
    public class UI_PVPRewardListRewardList : MonoBehaviour
    {
        public GameObject m_RewardListxx;
        public GameObject m_GameObject_RewardItemPos;
        public GameObject m_GameObject_UnGotReward;
        public UISprite m_Sprite_RewardBgNow;
        public GameObject m_GameObject_GotReward;
        public UISprite m_Sprite_RewardBg;
        public UISprite m_Sprite_RewardCompleted;
        public UILabel m_Label_UnGotReward;
        public UISprite m_Sprite_Rankpic_RewardList;

        public int m_nUserData = 0;

        public object m_arg;		// User param

        /// <summary>
        /// Slash paths such as m_GameObject_UnGotReward/m_Sprite_RewardBgNow go two levels down;
        /// the others are direct children of the root. A missing node stops the method at that
        /// lookup and leaves the later fields unset.
        /// </summary>
        public void InitView()
        {
            if (null == gameObject) return;
            m_RewardListxx = gameObject;
            m_GameObject_RewardItemPos = gameObject.transform.FindChild("m_GameObject_RewardItemPos").gameObject;
            m_GameObject_UnGotReward = gameObject.transform.FindChild("m_GameObject_UnGotReward").gameObject;
            m_Sprite_RewardBgNow = gameObject.transform.FindChild("m_GameObject_UnGotReward/m_Sprite_RewardBgNow").GetComponent<UISprite>();
            m_GameObject_GotReward = gameObject.transform.FindChild("m_GameObject_GotReward").gameObject;
            m_Sprite_RewardBg = gameObject.transform.FindChild("m_GameObject_GotReward/m_Sprite_RewardBg").GetComponent<UISprite>();
            m_Sprite_RewardCompleted = gameObject.transform.FindChild("m_GameObject_GotReward/m_Sprite_RewardCompleted").GetComponent<UISprite>();
            m_Label_UnGotReward = gameObject.transform.FindChild("m_Label_UnGotReward").GetComponent<UILabel>();
            m_Sprite_Rankpic_RewardList = gameObject.transform.FindChild("m_Sprite_Rankpic_RewardList").GetComponent<UISprite>();

            InitArray();
        }

        private void InitArray()
        {

            InitArray2();
        }

        private void InitArray2()
        {

        }
    }

    /// <summary>
    /// Binder for the season reward list template: a title group holding a grade label and a rank
    /// sprite, plus a separate position node.
    /// </summary>
    public class UI_PVPRewardListSeasonRewardList : MonoBehaviour
    {
        public GameObject m_SeasonRewardListxx;
        public GameObject m_GameObject_Title;
        public UILabel m_Label_SeasonGradeTitle;
        public UISprite m_Sprite_SeasonRewardListRankPic;
        public GameObject m_GameObject_SeasonRewardPos;

        public int m_nUserData = 0;

        public object m_arg;		// User param

        /// <summary>
        /// The title group is resolved on its own and again as the prefix of its two children's
        /// paths, so renaming it breaks three lookups.
        /// </summary>
        public void InitView()
        {
            if (null == gameObject) return;
            m_SeasonRewardListxx = gameObject;
            m_GameObject_Title = gameObject.transform.FindChild("m_GameObject_Title").gameObject;
            m_Label_SeasonGradeTitle = gameObject.transform.FindChild("m_GameObject_Title/m_Label_SeasonGradeTitle").GetComponent<UILabel>();
            m_Sprite_SeasonRewardListRankPic = gameObject.transform.FindChild("m_GameObject_Title/m_Sprite_SeasonRewardListRankPic").GetComponent<UISprite>();
            m_GameObject_SeasonRewardPos = gameObject.transform.FindChild("m_GameObject_SeasonRewardPos").gameObject;

            InitArray();
        }

        private void InitArray()
        {

            InitArray2();
        }

        private void InitArray2()
        {

        }
    }

    /// <summary>
    /// Binder for the box reward list template; all three of its nodes are direct children of the
    /// root, so none of its paths has a slash.
    /// </summary>
    public class UI_PVPRewardListBoxRewardlist : MonoBehaviour
    {
        public GameObject m_BoxRewardlistxx;
        public GameObject m_GameObject_BoxRewardItemPos;
        public UILabel m_Label_BoxReward;
        public UISprite m_Sprite_Rankpic;

        public int m_nUserData = 0;

        public object m_arg;		// User param

        /// <summary>
        /// Same order as the other binders: record the root, resolve the children, then run the
        /// array hooks.
        /// </summary>
        public void InitView()
        {
            if (null == gameObject) return;
            m_BoxRewardlistxx = gameObject;
            m_GameObject_BoxRewardItemPos = gameObject.transform.FindChild("m_GameObject_BoxRewardItemPos").gameObject;
            m_Label_BoxReward = gameObject.transform.FindChild("m_Label_BoxReward").GetComponent<UILabel>();
            m_Sprite_Rankpic = gameObject.transform.FindChild("m_Sprite_Rankpic").GetComponent<UISprite>();

            InitArray();
        }

        private void InitArray()
        {

            InitArray2();
        }

        private void InitArray2()
        {

        }
    }

}
