/*
 * Shows a read-only card for one player given as a PoolHeroDataDB_Simple: union name, player name,
 * total power and one head icon per hero. ActiveComplete wires the prefab through Creat, then
 * ShowUI fills the labels and lays out heads through AddTeam and AddHeroDefList_Simple. Up to five
 * heroes go to the front group, ordered by their table sort value, and the rest go to the bench
 * group. Spawned heads are kept in m_HeroHead so Close can destroy them before deactivating.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static UnitySystemConf.SystemData;

internal class CUnionPvpShowDetailInfomation : UIBasePanel
{
    public int m_nRank;

    public CUnionPvpShowDetailInfomation(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // Throws InvalidCastException when arg is of another type.
        this.m_PlayerInfo_Simple = (PoolHeroDataDB_Simple)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        this.Creat();
        base.ActiveComplete();
        this.ShowUI();
    }

    public void AddHeroDefList_Simple(int nHeroID, bool bIsFristTeam)
    {
        // nHeroID must be a key of m_heroInfos, or the indexer throws KeyNotFoundException.
        HeroInfo_Simple simple = this.m_PlayerInfo_Simple.m_heroInfos[nHeroID];
        float headScale = 0.8f;
        float headSpacing = 120f * headScale;
        this.HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        this.HeroHead.transform.parent = !bIsFristTeam ? this.m_GetPVPPlayerInfo.m_BenchTeamGroupPos.transform : this.m_GetPVPPlayerInfo.m_FristTeamGroupPos.transform;
        int index = this.m_nHeroHeadNum;
        if (this.m_nHeroHeadNum >= 5)
        {
            // m_nHeroHeadNum counts heads placed since AddTeam reset it, across both groups;
            // numbers 0 to 4 map straight to columns, and from 5 on heads fall into rows of six: 5
            // gives column 0 row 0, 10 gives column 5 row 0, and 11 gives column 0 row 1, so with
            // spacing 96 head 11 sits at (0, -96).
            index = (this.m_nHeroHeadNum - (((this.m_nHeroHeadNum + 1) / 6) * 5)) - ((this.m_nHeroHeadNum + 1) / 6) + 1;
        }
        int rowIndex = 0;
        if (this.m_nHeroHeadNum >= 5)
        {
            rowIndex = (this.m_nHeroHeadNum - 5) / 6;
        }
        this.HeroHead.transform.localPosition = new Vector3(headSpacing * index, -headSpacing * rowIndex, 0f);
        this.HeroHead.transform.localScale = new Vector3(headScale, headScale, headScale);
        this.HeroHead.SetActive(true);
        this.m_HeroHead.Add(this.HeroHead);
        this.m_nHeroHeadNum++;
        UIherohead head = this.HeroHead.AddComponent<UIherohead>();
        head.SetHeroHeadEx_Simple(simple);
        StaticMethod.PressHeroIcon(this.HeroHead, simple.m_heroID);
    }

    private void AddTeam()
    {
        Dictionary<int, HeroInfo_Simple> heroesBySort = new Dictionary<int, HeroInfo_Simple>();
        int heroIndex = 0;
        // Reset so numbering starts at the front row; it is not reset before the bench loop, so
        // bench heads continue the count.
        this.m_nHeroHeadNum = 0;
        foreach (KeyValuePair<int, HeroInfo_Simple> pair in this.m_PlayerInfo_Simple.m_heroInfos)
        {
            // Only the first five entries in enumeration order are front-team candidates; entries
            // without a hero table row are skipped but still count toward the five.
            if (heroIndex > 4)
            {
                break;
            }
            CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(pair.Key);
            if (!element.GetError())
            {
                // Keyed by the table's m_Sort, so two heroes with the same sort value make Add
                // throw ArgumentException.
                heroesBySort.Add(element.m_Sort, pair.Value);
            }
            heroIndex++;
        }
        List<KeyValuePair<int, HeroInfo_Simple>> sortedHeroes = new List<KeyValuePair<int, HeroInfo_Simple>>(heroesBySort);
        // Descending, so the highest m_Sort gets head number 0 and the leftmost slot.
        sortedHeroes.Sort((s1, s2) => s2.Key.CompareTo(s1.Key));
        foreach (KeyValuePair<int, HeroInfo_Simple> current in sortedHeroes)
        {
            this.AddHeroDefList_Simple(current.Value.m_heroID, true);
        }
        int count = 0;
        foreach (int item in this.m_PlayerInfo_Simple.m_heroInfos.Keys)
        {
            count++;
            // Entries past the fifth go to the bench group in enumeration order, not by sort
            // value.
            if (count > 5)
            {
                this.AddHeroDefList_Simple(item, false);
            }
        }
    }

    public void Close(GameObject go)
    {
        using (List<GameObject>.Enumerator enumerator = this.m_HeroHead.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UnityEngine.Object.Destroy(enumerator.Current);
            }
        }
        // Emptied so the next ShowUI starts with no stale heads.
        this.m_HeroHead.Clear();
        this.DeActive();
    }

    public void Creat()
    {
        if (!base.BeCreate)
        {
            this.mUI_GetPVPPlayer = base.FrameObj;
            this.m_GetPVPPlayerInfo = this.mUI_GetPVPPlayer.GetComponent<UI_PvPMoreHeroCheckListUI>();
            UIEventListener.Get(this.m_GetPVPPlayerInfo.m_Button_Close).onClick = new UIEventListener.VoidDelegate(this.Close);
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionName");
        if (!element.GetError())
        {
            this.m_GetPVPPlayerInfo.m_Label_UnionPlayerName.gameObject.SetActive(true);
            // The %d placeholder becomes the trimmed union group name; if the UnionName entry is
            // missing, the label is left untouched.
            this.m_GetPVPPlayerInfo.m_Label_UnionPlayerName.text = element.m_Name.Replace("%d", CTools.Instance().GetStrTextTrim(this.m_PlayerInfo_Simple.m_strGroupName));
        }
        this.m_GetPVPPlayerInfo.m_Label_PlayerName.text = this.m_PlayerInfo_Simple.m_szSrcName;
        this.m_GetPVPPlayerInfo.m_Label_AllPowerValue.text = this.m_PlayerInfo_Simple.m_uiPower.ToString();
        this.AddTeam();
    }

    public static CPvPMoreHeroCheckList playerInfo;
    public List<GameObject> m_HeroHead = new List<GameObject>();
    private int m_nHeroHeadNum;
    public PoolHeroDataDB_Simple m_PlayerInfo_Simple = new PoolHeroDataDB_Simple();
    public bool m_bbRankList = true;
    private GameObject HeroHead;
    private UI_PvPMoreHeroCheckListUI m_GetPVPPlayerInfo;
    public GameObject mUI_GetPVPPlayer;
}
