/*
 * Drives the hall-of-fame panel, showing up to five ranked players from m_PlayerInfos, keyed by
 * rank starting at 1, with a name card, hero model, foot effect and speech bubble for each.
 * ActiveComplete calls ShowUI, which builds cards through AddHallHero and then starts three
 * asynchronous chains: the looping bubble coroutine, the model loads (ShowModel and CreatModel
 * calling each other) and the foot-effect loads (ShowFootEffect and ShowEffect). Clicks on a
 * card's buttons set selectRoleRank, which later server callbacks such as SetMyTalk, RefKudoNu and
 * UpVoiceSuccess rely on. Voice clips are recorded to a file and uploaded, or played from
 * SystemData.m_VoiceData, or requested from the server when not cached. DeActive destroys
 * everything built per activation and resets the shared cursors.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class CHallFame : UIBasePanel
{
    /// 排行榜类型
    public enum RankType
    {
        /// 战力排行榜
        eRankType_Power = 1,
        /// 关卡星级排行榜
        eRankType_EctypeStar = 2,
        /// 角色等级排行榜
        eRankType_CommondLv = 3,
        /// 远征排行榜
        eRankType_Crusade = 4,
        /// 多英雄战力排行榜
        eRankType_AllPower = 5,

        /// <summary>
        /// Only this class's own literal 5 in the voice messages matches a member here
        /// (eRankType_AllPower); the other requests in this class send 7.
        /// </summary>
        eRankType_End = 6    //最大只到这个枚举
    }

    public CHallFame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Marks the panel as full screen for the base panel logic; SetScreenAdapt below adds its
        // own offsets on top of that.
        bFullScreenUI = true;
    }

    /// <summary>
    /// Set the first time SetScreenAdapt gets past its early returns, so the two saved positions
    /// below are the prefab's untouched positions and repeated calls do not add the screen offsets
    /// again.
    /// </summary>
    bool bInitScreenAdapt;
    /// 顶部标题初始位置
    private Vector3 m_TopTitleVec3;
    /// 底部黑色大框初始位置
    private Vector3 m_Sprite_Bg_blackVec3;

    /// UI对象类
    private UI_HallFameUI m_UIinfo;

    /// <summary>
    /// Card object created by AddHallHero mapped to its rank (1 to 5); DeActive destroys these
    /// keys.
    /// </summary>
    private Dictionary<GameObject, int> mHallHero = new Dictionary<GameObject, int>();
    /// <summary>
    /// Kudo button mapped to its rank, so OnBtnPraise and ShowEffect can find the rank of a button.
    /// </summary>
    private Dictionary<GameObject, int> mHallBtnPraise = new Dictionary<GameObject, int>();
    /// <summary>
    /// Kudo count label mapped to its rank; OnBtnPraise picks the label for RefKudoNu from here.
    /// </summary>
    private Dictionary<GameObject, int> mHallNemLabelPraise = new Dictionary<GameObject, int>();
    /// <summary>
    /// Speech bubble object mapped to its zero-based slot (rank minus 1), unlike the other maps,
    /// which store the rank itself.
    /// </summary>
    private Dictionary<GameObject, int> mHallWorld = new Dictionary<GameObject, int>();
    /// <summary>
    /// Card parents for ranks 1 to 5 in order, so index rank minus 1 is the slot of a rank;
    /// NoInRankList follows the same order.
    /// </summary>
    private GameObject[] GameObjectPlayer;
    private GameObject[] ModPos;
    /// <summary>
    /// One hero model per rank slot; CreatModel fills a slot only while it is null, and ShowUI and
    /// DeActive destroy and null all five.
    /// </summary>
    private GameObject[] m_model = new GameObject[5];

    /// <summary>
    /// Rank whose model is being loaded next; it moves from 1 upward as the ShowModel and
    /// CreatModel chain runs.
    /// </summary>
    private int nRankForModel = 1;
    /// <summary>
    /// Rank of the card last acted on by the input, kudo or voice buttons; GetAccoutUID, SetMyTalk
    /// and GetPraiseEffectCallBack read it.
    /// </summary>
    private int selectRoleRank = 1;
    /// <summary>
    /// Filled from outside before ShowUI; ShowModel assumes the keys run 1, 2, 3 and so on, since
    /// it compares the rank cursor with Count.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// Word label on the player's own card, set in AddHallHero and rewritten by SetMyTalk.
    /// </summary>
    private GameObject MyTalkText;
    /// <summary>
    /// Kudo count label of the card last praised, set by OnBtnPraise and incremented by RefKudoNu.
    /// </summary>
    private GameObject KudoText;
    private GameObject praiseEffObj;

    /// <summary>
    /// Kudo limit; the shown remainder is this minus SystemGlobal.m_activity.m_ucGiveKudoCnt.
    /// </summary>
    private int allPraseCnt = 5;

    public bool bIsHallFame = false;

    /// <summary>
    /// Active界面
    /// </summary>
    /// <param name="arg"></param>
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Restart the model chain at rank 1 on each activation before ShowUI begins it.
        nRankForModel = 1;

        ShowUI();
    }

    /// <summary>
    /// 反激活界面
    /// </summary>
    public override void DeActive()
    {
        // Stops the SetWorldAnimation loop, which otherwise never ends.
        MonoMethodUtil.Instance.StopAllCoroutine();

        if (praiseEffObj)
        {
            GameObject.Destroy(praiseEffObj);
        }

        selectRoleRank = 1;

        // Only the cards are destroyed here; the empty-rank placeholders made in InitView stay and
        // are reused on the next activation.
        foreach (GameObject obj in mHallHero.Keys)
        {
            GameObject.Destroy(obj);
        }

        mHallHero.Clear();
        mHallBtnPraise.Clear();
        mHallNemLabelPraise.Clear();
        mHallWorld.Clear();
        MonoMethodUtil.Instance.StopAllCoroutine();

        base.DeActive();

        for (int i = 0; i < m_model.Length; i++)
        {
            GameObject.Destroy(m_model[i]);
            m_model[i] = null;
        }

        Mgr.UI.GCMemory();

        // Foot effects are destroyed and the index is reset to 1, so the next ShowFootEffect
        // starts again with the first-place effect.
        for (int i = 0; i < effectList.Count; i++)
        {
            GameObject.Destroy(effectList[i]);
        }
        effectList.Clear();
        footEffectIndex = 1;
    }

    public void Close()
    {
        DeActive();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected override void InitView()
    {
        ///界面初始化
        m_UIinfo = FrameObj.GetComponent<UI_HallFameUI>();

        // Five slots, so ranks above 5 have no card parent and AddHallHero ignores them.
        GameObjectPlayer = new GameObject[]
        {
            m_UIinfo.m_GameObject_Player0, m_UIinfo.m_GameObject_Player1,
            m_UIinfo.m_GameObject_Player2, m_UIinfo.m_GameObject_Player3,
            m_UIinfo.m_GameObject_Player4
        };

        ModPos = new GameObject[]
        {
            m_UIinfo.m_GameObject_ModPos0, m_UIinfo.m_GameObject_ModPos1,
            m_UIinfo.m_GameObject_ModPos2, m_UIinfo.m_GameObject_ModPos3,
            m_UIinfo.m_GameObject_ModPos4
        };

        UIEventListener.Get(m_UIinfo.m_Button_Rank).onClick = OpenRank;
        UIEventListener.Get(m_UIinfo.m_Button_Confirm).onClick = OnBtnInput;
        UIEventListener.Get(m_UIinfo.m_CloseButton).onClick = OnBtnClose;

        UIEventListener.Get(m_UIinfo.m_Button_VoiceInput).onClick = ClickChangeVoice;
        UIEventListener.Get(m_UIinfo.m_Button_WordInput).onClick = ClickChangeInput;
        // Recording uses onPress so that holding the button records and releasing it stops.
        UIEventListener.Get(m_UIinfo.m_Button_InputVoice).onPress = PressVoice;
        UIEventListener.Get(m_UIinfo.m_Button_PlayVoice).onClick = ClickPlayVoice;

        m_UIinfo.m_GameObject_Player.SetActive(false);
        m_UIinfo.m_Button_PlayVoice.SetActive(false);
        m_UIinfo.m_GameObject_Recording.gameObject.SetActive(false);

        SetScreenAdapt();

        // 创建空名次玩家面板
        GameObject emptyRankObj;
        // One hidden placeholder per slot, added to NoInRankList in the same order as
        // GameObjectPlayer, so AddHallHero can reach the placeholder for a rank at index rank
        // minus 1.
        foreach (GameObject go in GameObjectPlayer)
        {
            //空的角色在名次里边得Tran
            emptyRankObj = (GameObject)GameObject.Instantiate(m_UIinfo.m_GameObject_NoInListxx);
            emptyRankObj.transform.parent = go.transform;
            emptyRankObj.transform.localScale = Vector3.one;
            emptyRankObj.transform.localPosition = new Vector3(0, m_UIinfo.m_GameObject_NoInListxx.transform.localPosition.y, 0);
            emptyRankObj.SetActive(false);

            NoInRankList.Add(emptyRankObj);
        }
        // The template itself is hidden; only the copies are shown.
        m_UIinfo.m_GameObject_NoInListxx.SetActive(false);
    }

    // 血屏适配方式和框架 Active 略有不同
    public override void SetScreenAdapt()
    {
        // Can be called before InitView has found the UI component; it then does nothing.
        if (m_UIinfo == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // With the camera FOV method and no full-screen mode, no offsets are applied at all.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
            m_Sprite_Bg_blackVec3 = m_UIinfo.m_Sprite_Bg_black.transform.localPosition;
        }

        float x, y, z;

        // The title moves by both adapt deltas, while the black frame below moves only vertically
        // and the opposite way; with m_fAdaptDeltaY = 20 the title rises by 20 and the frame drops
        // by 20 from their saved positions.
        x = m_TopTitleVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        z = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

        x = m_Sprite_Bg_blackVec3.x;
        y = m_Sprite_Bg_blackVec3.y - screenAdapt.m_fAdaptDeltaY;
        z = m_Sprite_Bg_blackVec3.z;
        m_UIinfo.m_Sprite_Bg_black.transform.localPosition = new Vector3(x, y, z);
    }

    public int GetAccoutUID()
    {
        // Throws if selectRoleRank is not a key of m_PlayerInfos; the account ID is cast from its
        // stored type to int for the voice cache lookup.
        return (int)m_PlayerInfos[selectRoleRank].m_uiAccountID;
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void ShowUI()
    {
        // Remaining kudos: with a limit of 5 and 2 already given, the labels read "3" and "/5".
        m_UIinfo.m_Label_LastPraiseTime.text = (allPraseCnt - SystemGlobal.m_activity.m_ucGiveKudoCnt).ToString();
        m_UIinfo.m_Label_TotalPraiseTime.text = "/" + allPraseCnt;

        // Models from an earlier showing are removed first, because CreatModel only fills empty
        // slots.
        for (int i = 0; i < m_model.Length; i++)
        {
            GameObject.Destroy(m_model[i]);
            m_model[i] = null;
        }

        int count = 0;
        // Takes the first five entries in dictionary order; AddHallHero itself also skips ranks
        // outside 1 to 5.
        foreach (System.Collections.Generic.KeyValuePair<int, PoolHeroDataDB_Simple> data in m_PlayerInfos)
        {
            if (count >= 5)
            {
                break;
            }
            AddHallHero(data.Key);
            count++;
        }
        // Starts the bubble loop after all cards exist, because the coroutine copies the bubble
        // list once at its start.
        MonoMethodUtil.Instance.StartCoroutine(SetWorldAnimation());

        ShowModel();
        ShowFootEffect();

        m_UIinfo.m_GameObject_InputWord.SetActive(false);
    }

    private int footEffectIndex = 1;

    private List<GameObject> effectList = new List<GameObject>();

    private void ShowFootEffect()
    {
        if (m_PlayerInfos.Count > 0)
        {
            // Loads effects named with suffix 1, then 2, then 3; ShowEffect raises footEffectIndex
            // after each load and asks for the next.
            string resEffectName = "common_HallFame" + footEffectIndex.ToString();
            Game.ResourceManager.Instance.AddTaskLoad(resEffectName, ShowEffect);
        }
    }

    private void PlayLocalVoice()
    {
        // Callers check that this account has an entry in m_VoiceData before calling.
        UnitySystemConf.SystemData.HallVoiceInfo info = UnitySystemConf.SystemData.m_VoiceData[GetAccoutUID()];
        // The file name is the current file time, so each playback writes a new .amr file in the
        // persistent data folder.
        string path = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());

        // An empty clip writes no file and plays nothing.
        if (info.m_uiVoiceSize > 0)
        {
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
            try
            {
                fs.Write(info.m_szVoiceData, 0, (int)info.m_uiVoiceSize);
            }
            finally
            {
                fs.Close();
            }
            VoiceManager.RecordStartPlayRequest(path, "", "", data5 =>
            {
                ILog.Debug(0 == data5.result ? "play success" : "play failure");
            });
        }
    }

    /// <summary>
    /// 点击播放音频
    /// </summary>
    /// <param name="go"></param>
    private void ClickPlayVoice(GameObject go)
    {
        // A cached clip for the selected player is played at once; otherwise the clip is requested
        // from the server by rank and account.
        if (UnitySystemConf.SystemData.m_VoiceData.Count > 0 && UnitySystemConf.SystemData.m_VoiceData.ContainsKey(GetAccoutUID()))
        {
            PlayLocalVoice();
            return;
        }

        CSMsgResDownloadFameVoice msg = new CSMsgResDownloadFameVoice();
        msg.m_ucRankType = 5;
        msg.m_usRank = (short)selectRoleRank;
        msg.m_uiAccountID = m_PlayerInfos[selectRoleRank].m_uiAccountID;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE, param);
    }

    /// <summary>
    /// 点击录音
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isPress"></param>
    private void PressVoice(GameObject go, bool isPress)
    {
        string path = string.Format("{0}/temp.amr", Application.persistentDataPath);
        if (isPress)
        {
            // On press, music is switched off through both SetMusicPlay calls and recording into
            // temp.amr begins; on release recording stops, StopRecordResponse receives the result,
            // and music is switched back on.
            MusicPlayer.SetMusicPlay(true, false);
            MusicPlayer.SetMusicPlay(false, false);

            m_UIinfo.m_GameObject_Recording.gameObject.SetActive(true);
            VoiceManager.RecordStartRequest(path, "");
        }
        else
        {
            VoiceManager.RecordStopRequest(StopRecordResponse);
            m_UIinfo.m_GameObject_Recording.gameObject.SetActive(false);

            MusicPlayer.SetMusicPlay(true, true);
            MusicPlayer.SetMusicPlay(false, true);
        }
    }

    /// <summary>
    /// SDK录音回调处理
    /// </summary>
    /// <param name="data"></param>
    private void StopRecordResponse(VoiceRecordStopResp data)
    {
        // Reads the file path given by the recording SDK, not the temp.amr path passed when
        // recording began.
        FileStream fs = new FileStream(data.strfilepath, FileMode.Open, FileAccess.Read);

        int fileSize = 0;
        byte[] voice;
        int iread;
        int offset;

        try
        {
            fileSize = (int)fs.Length;
            voice = new byte[fileSize];
            offset = 0;

            // Read may return fewer bytes than asked, so it loops until the whole file is in the
            // buffer or Read returns 0.
            while ((iread = fs.Read(voice, offset, fileSize - offset)) > 0)
            {
                offset += iread;
            }
        }
        finally
        {
            fs.Close();
        }

        //发送服务器消息
        CCSMsgRequestUploadFameVoice msg = new CCSMsgRequestUploadFameVoice();
        // The upload uses rank type 5, like the download request in ClickPlayVoice.
        msg.m_ucRankType = 5;
        msg.m_uiVoiceSize = (uint)fileSize;
        msg.m_szVoiceData = new byte[fileSize];
        Array.Copy(voice, msg.m_szVoiceData, fileSize);

        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UPLOAD_FAME_VOICE, param);
    }

    /// <summary>
    /// 文字录入
    /// </summary>
    /// <param name="go"></param>
    private void ClickChangeInput(GameObject go)
    {
        // Shows the text field and hides the word-mode and record buttons; ClickChangeVoice shows
        // the voice side again.
        m_UIinfo.m_Sprite_InputWord.gameObject.SetActive(true);
        m_UIinfo.m_Label_InputWord.gameObject.SetActive(true);

        m_UIinfo.m_Button_WordInput.SetActive(false);
        m_UIinfo.m_Button_InputVoice.SetActive(false);
    }

    /// <summary>
    /// 语音录入
    /// </summary>
    /// <param name="go"></param>
    private void ClickChangeVoice(GameObject go)
    {
        m_UIinfo.m_Button_VoiceInput.SetActive(false);
        m_UIinfo.m_Sprite_InputWord.gameObject.SetActive(false);
        m_UIinfo.m_Label_InputWord.gameObject.SetActive(false);

        m_UIinfo.m_Button_WordInput.SetActive(true);
        m_UIinfo.m_Button_InputVoice.SetActive(true);
    }
    /// <summary>
    /// 语音上传成功回调
    /// </summary>
    public void UpVoiceSuccess()
    {
        // Called once the server accepts the upload; after that, the play button lets the player
        // hear the clip.
        m_UIinfo.m_Button_PlayVoice.SetActive(true);
    }

    private void OnBtnClose(GameObject go)
    {
        Close();
    }

    public void ShowModel()
    {
        // Ends the model chain after rank 5 or after the last entry; with three players, ranks 1,
        // 2 and 3 load and the call with 4 stops.
        if (nRankForModel > 5 || nRankForModel > m_PlayerInfos.Count)
        {
            return;
        }

        int suitID = m_PlayerInfos[nRankForModel].m_ucFashionID;
        byte heroid = m_PlayerInfos[nRankForModel].m_ucHeroID;
        CData_Suit_Element suitdata = CData_Suit.GetInstance().GetValue_BySuitID(suitID);
        // A rank with an unknown suit gets no model, and the chain moves straight on to the next
        // rank.
        if (suitdata.GetError())
        {
            nRankForModel++;
            ShowModel();
            return;
        }

        string resName = MisaVia.LittlePackage.getMainHeroModelResName(heroid, (byte)suitID, true);

        // CreatModel runs once the load finishes and then calls ShowModel again for the next rank.
        Game.ResourceManager.Instance.AddTaskLoad(resName, CreatModel);
    }

    private void ShowEffect(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Loads that finish after the panel is hidden are dropped, and the effect chain stops
        // there.
        if (!frameObj.activeSelf)
        {
            return;
        }

        GameObject go = GameObject.Instantiate(obj) as GameObject;
        // footEffectIndex 1 gives slot 0 and its child GameObject_EffPos0, so only ranks 1 to 3
        // get a foot effect.
        int rank = footEffectIndex - 1;
        if (rank < 3)
        {
            go.transform.parent = GameObjectPlayer[rank].transform.FindChild("GameObject_EffPos" + rank).transform;
            go.transform.localPosition = Vector3.one;
            effectList.Add(go);

            //覆盖特效
            UISprite uiSprite = null;
            // Looks for the kudo button of the same rank so the effect is drawn before that
            // button's background; if no card exists for that rank, uiSprite stays null.
            foreach (System.Collections.Generic.KeyValuePair<UnityEngine.GameObject, int> data in mHallBtnPraise)
            {
                if (footEffectIndex == data.Value)
                {
                    uiSprite = data.Key.transform.Find("Background_Praise").GetComponent<UISprite>();
                }
            }
            // Layer 11 is the same layer that CreatModel gives to the models.
            ComFunc.ChangeLayer(go, false, 11);
            ChangeRenderQueue.SetGoBeforeTarget(go, uiSprite);

            footEffectIndex++;
            if (footEffectIndex < 4)
            {
                ShowFootEffect();
            }
        }
    }

    private List<GameObject> NoInRankList = new List<GameObject>();

    /// <summary>
    /// 添加玩家信息（活动、名人堂）
    /// </summary>
    /// <param name="nRank"></param>
    public void AddHallHero(int nRank)
    {
        // Only ranks 1 to 5 have a slot.
        if (nRank > GameObjectPlayer.Length || nRank < 1)
        {
            return;
        }
        // The placeholder is hidden first and shown again only when the rank has no player.
        NoInRankList[nRank - 1].SetActive(false);

        // Account ID 0 means nobody holds this rank; the slot shows the placeholder and gets no
        // card, buttons or bubble.
        bool isEmpty = m_PlayerInfos[nRank].m_uiAccountID == 0;
        if (isEmpty)
        {
            NoInRankList[nRank - 1].SetActive(true);
            return;
        }

        GameObject PlayerPrefab = (GameObject)GameObject.Instantiate(m_UIinfo.m_GameObject_Player);
        PlayerPrefab.transform.parent = GameObjectPlayer[nRank - 1].transform;
        PlayerPrefab.transform.localScale = Vector3.one;
        // Each card sits 105 units above its slot parent.
        PlayerPrefab.transform.localPosition = new Vector3(0, 105, 0);
        PlayerPrefab.SetActive(true);

        mHallHero.Add(PlayerPrefab, nRank);

        //玩家名人堂次名
        GameObject label_Rank = PlayerPrefab.transform.Find("Label_PlayerRankNum").gameObject;
        GameObject no1 = label_Rank.transform.FindChild("GameObject_No1").gameObject;
        GameObject no2 = label_Rank.transform.FindChild("GameObject_No2").gameObject;
        GameObject no3 = label_Rank.transform.FindChild("GameObject_No3").gameObject;
        // Ranks 1 to 3 show their own badge; ranks 4 and 5 show none.
        if (nRank == 1)
        {
            no1.SetActive(true);
            no2.SetActive(false);
            no3.SetActive(false);
        }
        else if (nRank == 2)
        {
            no1.SetActive(false);
            no2.SetActive(true);
            no3.SetActive(false);
        }
        else if (nRank == 3)
        {
            no1.SetActive(false);
            no2.SetActive(false);
            no3.SetActive(true);
        }
        else
        {
            no1.SetActive(false); ;
            no2.SetActive(false);
            no3.SetActive(false);
        }

        //玩家名字
        UILabel m_Name = PlayerPrefab.transform.FindChild("m_Label_PlayerName").GetComponent<UILabel>();
        if (m_Name != null)
        {
            m_Name.text = m_PlayerInfos[nRank].m_szSrcName;
        }

        //玩家工会名字
        UILabel m_Union = PlayerPrefab.transform.FindChild("m_Label_UnionName").GetComponent<UILabel>();
        if (m_Union != null)
        {
            string unionName = CTools.Instance().GetStrTextTrim(m_PlayerInfos[nRank].m_strGroupName);
            // A blank guild name clears the label; otherwise the localized text "UnionName" is
            // used with its "%d" replaced by the name.
            if (!string.IsNullOrEmpty(unionName))
            {
                CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionName");
                if (!value.GetError())
                {
                    m_Union.text = value.m_Name.Replace("%d", unionName);
                }
            }
            else
            {
                m_Union.text = "";
            }
        }

        //玩家名人堂排名
        UILabel Label_PlayerRankNum = PlayerPrefab.transform.FindChild("Label_PlayerRankNum").GetComponent<UILabel>();
        if (Label_PlayerRankNum != null)
        {
            Label_PlayerRankNum.text = nRank.ToString();
        }

        //玩家战力
        UILabel Label_PlayerPowerNum = PlayerPrefab.transform.FindChild("Label_PlayerPowerNum").GetComponent<UILabel>();
        if (Label_PlayerPowerNum != null)
        {
            Label_PlayerPowerNum.text = m_PlayerInfos[nRank].m_uiPower.ToString();
        }

        // Only the player's own place has the signature button and the word label SetMyTalk rewrites.
        bool isSelf = m_PlayerInfos[nRank].m_uiAccountID == UnitySystemConf.SystemData.uID;
        UIButton Button_input = PlayerPrefab.transform.FindChild("Button_input").GetComponent<UIButton>();
        if (Button_input != null)
        {
            Button_input.gameObject.SetActive(isSelf);
            // The rank is stored in the button's name so OpenInput can parse it back.
            Button_input.name = nRank.ToString();
            UIEventListener.Get(Button_input.gameObject).onClick = OpenInput;
        }

        // The kudo button and its count, which OnBtnPraise and RefKudoNu find by rank.
        GameObject Button_Praise = PlayerPrefab.transform.FindChild("Button_Praise").gameObject;
        UIEventListener.Get(Button_Praise).onClick = OnBtnPraise;
        mHallBtnPraise.Add(Button_Praise, nRank);
        UILabel Label_PraiseNum = Button_Praise.transform.FindChild("Label_PraiseNum").GetComponent<UILabel>();
        Label_PraiseNum.text = m_PlayerInfos[nRank].m_uiKudoCnt.ToString();
        mHallNemLabelPraise.Add(Label_PraiseNum.gameObject, nRank);

        //玩家留言板
        GameObject Sprite_MessageBox = PlayerPrefab.transform.FindChild("GameObject_Word").gameObject;
        if (Sprite_MessageBox == null)
        {
            return;
        }
        UILabel Label_Word = Sprite_MessageBox.transform.FindChild("Label_Word").GetComponent<UILabel>();
        // The bubble starts with the player's declaration and its TweenScale off;
        // SetWorldAnimation turns the tweens on later.
        Label_Word.text = m_PlayerInfos[nRank].m_strFameSign;
        if (isSelf)
        {
            MyTalkText = Label_Word.gameObject;
        }
        TweenScale tween = Sprite_MessageBox.GetComponent<TweenScale>();
        tween.enabled = false;

        // Stored as rank minus 1, the zero-based slot.
        mHallWorld.Add(Sprite_MessageBox, nRank - 1);
    }

    IEnumerator SetWorldAnimation()
    {
        // A snapshot of the bubbles at start, so cards added later are not animated by this run.
        List<GameObject> buffer = new List<GameObject>(mHallWorld.Keys);
        while (true)
        {

            // Each bubble in turn waits 1 second, appears and plays its group 0 tweens, then after
            // 3 more seconds plays its group 1 tweens; with three bubbles one round takes 12
            // seconds, and it repeats until DeActive stops all coroutines.
            foreach (GameObject data in buffer)
            {
                // Destroyed objects compare equal to null in Unity, so bubbles removed since the
                // snapshot are skipped.
                if (data == null)
                {
                    continue;
                }

                yield return new WaitForSeconds(1);

                TweenScale[] ts = data.GetComponents<TweenScale>();
                data.SetActive(true);
                for (int i = 0; i < ts.Length; i++)
                {
                    if (ts[i].tweenGroup == 0)
                    {
                        ts[i].enabled = true;
                        ts[i].ResetToBeginning();
                        ts[i].PlayForward();
                    }
                }

                yield return new WaitForSeconds(3);
                for (int i = 0; i < ts.Length; i++)
                {
                    if (ts[i].tweenGroup == 1)
                    {
                        ts[i].enabled = true;
                        ts[i].ResetToBeginning();
                        ts[i].PlayForward();
                    }
                }

            }

        }
    }

    /// <summary>
    /// 修改玩家自己的宣言
    /// </summary>
    public void SetMyTalk()
    {
        UILabel m_TalkObj = MyTalkText.GetComponent<UILabel>();
        if (m_TalkObj != null)
        {
            // The typed text passes through CheckUndueWord before it is shown and cached for
            // selectRoleRank, which OpenInput set.
            m_TalkObj.text = GameUtility.GetInstance().CheckUndueWord(m_UIinfo.m_Label_InputWord.text);
            m_PlayerInfos[selectRoleRank].m_strFameSign = m_TalkObj.text;
        }
    }

    /// <summary>
    /// 刷新玩家获得的赞数量
    /// </summary>
    public void RefKudoNu()
    {
        // The praise effect is loaded only while none exists; DeActive destroys it, so it is
        // loaded again on the next activation.
        if (praiseEffObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad("common_ui_HallFame_dianzan", GetPraiseEffectCallBack);
        }

        UILabel m_TalkObj = KudoText.GetComponent<UILabel>();
        if (m_TalkObj != null)
        {
            // The label is parsed as a number and raised by one, so "12" becomes "13" without a
            // server reload.
            int i = int.Parse(m_TalkObj.text);
            m_TalkObj.text = (i + 1).ToString();
        }

        m_UIinfo.m_Label_LastPraiseTime.text = (allPraseCnt - SystemGlobal.m_activity.m_ucGiveKudoCnt).ToString();

        // After a kudo, the praised player's voice clip plays, or is requested if it is not
        // cached.
        ClickPlayVoice(null);
    }

    private void CreatModel(UnityEngine.Object obj)
    {
        if (!frameObj.activeSelf)
        {
            return;
        }

        // The cursor may have moved past the last rank before this load finished.
        if (!m_PlayerInfos.ContainsKey(nRankForModel))
        {
            return;
        }

        int heroId = m_PlayerInfos[nRankForModel].m_ucHeroID;

        CData_Hero_Element tempHeroElement = CData_Hero.GetInstance().GetValue_ByID(heroId);
        // An unknown hero ends the chain here without moving the cursor, so the later ranks get no
        // model.
        if (tempHeroElement.GetError())
        {
            return;
        }

        int index = nRankForModel - 1;

        if (index >= m_model.Length)
        {
            return;
        }

        // The slot is filled only if empty; if the load returned nothing the slot stays empty, but
        // the chain still moves to the next rank.
        if (m_model[index] == null)
        {
            float modScale = 0.8f;
            Vector3 ModelRotation = new Vector3(0, tempHeroElement.m_GetHeroModel360, 0);

            if (obj != null)
            {
                m_model[index] = GameObject.Instantiate(obj) as GameObject;
                m_model[index].transform.localScale = Vector3.one * modScale;
                m_model[index].transform.parent = ModPos[index].transform;
                // Model placed 210 units below its anchor at 0.8 scale, turned by the hero's
                // configured rotation.
                m_model[index].transform.localPosition = new Vector3(0, -210, 0);
                //模型转向
                m_model[index].transform.localEulerAngles = ModelRotation;

                PlayModelAnimation(index, false);

                m_model[index].name = tempHeroElement.m_Name + tempHeroElement.m_UnitName;
                // All children, inactive ones too, move to layer 11 so the whole model draws on
                // that layer.
                foreach (Transform child in m_model[index].GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = 11;
                }

                //覆盖特效
                ChangeRenderQueue.SetGoBeforeTarget(m_model[index], m_UIinfo.m_Sprite_Bg);
            }
        }

        nRankForModel++;
        ShowModel();
    }

    private void PlayModelAnimation(int index, bool isclick = false)
    {
        // Models without a specialidle clip are left as they are.
        if (index < 0 || index >= m_model.Length)
        {
            return;
        }
        GameObject model = m_model[index];
        if (model == null || model.animation == null)
        {
            return;
        }

        // A second click while the special animation plays does not restart it.
        if (isclick && model.animation.IsPlaying("specialidle"))
        {
            return;
        }

        AnimationState spAniState = model.animation["specialidle"];

        if (spAniState)
        {
            model.animation.Stop();
            spAniState.wrapMode = WrapMode.Once;
            // Without a click, the model is only stopped and given its idle loop; with a click,
            // specialidle plays once and the idle clip is queued after it.
            if (isclick)
            {
                model.animation.Play("specialidle");
            }

            string aniIdle = String.Empty;
            aniIdle = "city_idle";

            bool cityIdleExist = false;
            // Uses city_idle when the model has that clip, otherwise fight_idle, which is played
            // only if the model has it.
            foreach (AnimationState ani in model.animation)
            {
                if (ani.name == aniIdle)
                {
                    cityIdleExist = true;
                    break;
                }
            }
            if (!cityIdleExist)
            {
                aniIdle = "fight_idle";
            }

            AnimationState idleAniState = model.animation[aniIdle];
            if (idleAniState)
            {
                idleAniState.wrapMode = WrapMode.Loop;
                model.animation.PlayQueued(aniIdle);
            }
        }
    }

    /// <summary>
    /// 打开输入宣言
    /// </summary>
    private void OpenInput(GameObject go)
    {
        // The button name holds the rank that AddHallHero wrote there.
        selectRoleRank = int.Parse(go.name);
        string str = m_PlayerInfos[selectRoleRank].m_strFameSign;
        if (!string.IsNullOrEmpty(str))
        {
            // An empty stored declaration leaves whatever the input label already shows.
            m_UIinfo.m_Label_InputWord.text = str;

        }
        TweenScale tween = m_UIinfo.m_GameObject_InputWord.GetComponent<TweenScale>();
        tween.ResetToBeginning();
        tween.PlayForward();
        // The input panel switches between shown and hidden on each click, and its scale tween
        // replays from the start.
        m_UIinfo.m_GameObject_InputWord.SetActive(!m_UIinfo.m_GameObject_InputWord.activeSelf);

        // Always opens in text mode, not voice mode.
        ClickChangeInput(null);
    }

    /// <summary>
    /// 打开排行
    /// </summary>
    private void OpenRank(GameObject go)
    {
        // Same rank list request as SendGetHallFameInfoMsg, but with 0 instead of 1 as the second
        // argument.
        byte rankType = 7;
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(rankType, 0);
    }

    private void OnBtnInput(GameObject go)
    {
        byte rankType = 7;
        string str = m_UIinfo.m_Label_InputWord.text;
        byte[] array = System.Text.Encoding.UTF8.GetBytes(str.Trim());

        CSMsgRequestEditFameSign msg = new CSMsgRequestEditFameSign();
        msg.m_ucType = rankType;
        // The declaration buffer is fixed at 50 bytes. Trimmed UTF-8 text longer than that is cut
        // at the last whole character that fits; shorter text leaves the rest as zeros.
        msg.m_szFameSign = new byte[50];
        int len = Math.Min(array.Length, msg.m_szFameSign.Length);
        // A byte of the form 10xxxxxx continues a UTF-8 character, so the cut moves left until it
        // lands at a character start.
        while (len > 0 && len < array.Length && (array[len] & 0xC0) == 0x80)
        {
            len--;
        }
        Array.Copy(array, msg.m_szFameSign, len);

        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN, param);
        // The panel closes as soon as the request is sent; SetMyTalk updates the bubble later.
        m_UIinfo.m_GameObject_InputWord.SetActive(false);
    }

    /// <summary>
    /// 发送获取名人堂的玩家信息
    /// </summary>
    public void SendGetHallFameInfoMsg()
    {
        byte rankType = 7;
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(rankType, 1);
        // Marks the panel as waiting for hall-of-fame data after the request is sent.
        bIsHallFame = true;
    }

    /// <summary>
    /// 点赞
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnPraise(GameObject go)
    {
        // Only kudo buttons registered in AddHallHero reach here, so the lookup always finds their
        // rank.
        int rank = mHallBtnPraise[go];
        selectRoleRank = rank;

        // The count label with the same rank becomes KudoText, which RefKudoNu raises when the
        // server answers.
        foreach (GameObject obj in mHallNemLabelPraise.Keys)
        {
            if (mHallNemLabelPraise[obj] == rank)
            {
                KudoText = obj;
                break;
            }
        }

        // The model reacts only while kudos remain.
        if (SystemGlobal.m_activity.m_ucGiveKudoCnt < allPraseCnt)
        {
            PlayModelAnimation(rank - 1, true);
        }

        // At the limit a tip is shown and no request is sent.
        if (SystemGlobal.m_activity.m_ucGiveKudoCnt == allPraseCnt)
        {
            MessageTip tip = MessageTip.Instance();
            tip.Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 100, null);
            return;
        }

        CSMsgRequestAddKudo msg = new CSMsgRequestAddKudo();
        msg.m_uiAccountID = m_PlayerInfos[rank].m_uiAccountID;
        object[] param = new object[]{ msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ADD_KUDO, param);
    }

    private void GetPraiseEffectCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        if (!frameObj.activeSelf)
        {
            return;
        }

        GameObject heroObj = null;
        // Finds the card of the selected rank, the one just praised, to attach the effect to.
        foreach (System.Collections.Generic.KeyValuePair<UnityEngine.GameObject, int> data in mHallHero)
        {
            if (data.Value == selectRoleRank && heroObj == null)
            {
                heroObj = data.Key;
            }
        }

        praiseEffObj = GameObject.Instantiate(obj) as GameObject;
        // The effect is drawn behind the card's Sprite_EffectPos and placed at its center at
        // normal scale.
        ChangeRenderQueue.SetGoBehindTarget(praiseEffObj, heroObj.transform.FindChild("Sprite_EffectPos").GetComponent<UISprite>());
        praiseEffObj.transform.parent = heroObj.transform.FindChild("Sprite_EffectPos").transform;
        praiseEffObj.transform.localPosition = Vector3.zero;
        praiseEffObj.transform.localScale = Vector3.one;
        praiseEffObj.SetActive(true);
    }
}
