/*
 * Loads the arena reward table into a two-level dictionary. The outer key is the pack type, and
 * the inner key packs arena ID and sub-rank ID as ArenaID * 1000 + ID. Init clears the data and
 * passes LoadData to ConfFact.ReqConf. The text LoadData parses seventeen columns per row, while
 * the byte overload reads elements back to back from a Packet. Both paths go through _addItem,
 * which builds the packed key and refuses repeats. The query methods rebuild that key, or divide
 * it by 1000 to regroup rows by arena.
 */
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// One reward row. m_bError starts true and only the loaders clear it, so a lookup miss returns an
/// element whose GetError() is true.
/// </summary>
public class CData_PVPArenaReward_Element
{
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    public int m_PackType; // 时间类型
    public int m_ArenaID; // 所属大段位
    public int m_ID; // 具体的子段位
    public string m_ArenaName; // 本段位名称,月度大段位为铜、银、金、钻石、宗师  永久大段位为1、2、3、4、5、6、7、8
    public int m_ArenaRankPre; // 上一个段位名次
    public int m_ArenaRank; // 本段位名次
    public int m_NeedPoints; // 到达本段位的时候至少享积分
    public int m_ItemID1; // 冠军奖励道具ID 
    public int m_ItemNums1; // 冠军奖励道具数量
    public int m_ItemID2; // 亚军奖励道具ID 
    public int m_ItemNums2; // 亚军奖励道具数量
    public int m_ItemID3; // 季军奖励道具ID 
    public int m_ItemNums3; // 季军奖励道具数量
    public float m_DiamondReward; // 高级场每局额外赠送钻石
    public string m_EmailTitle; // 奖励邮件标题
    public string m_EmailDoc; // 奖励邮件正文
    public int m_Time; // 时间

    /// <summary>
    /// Reads seventeen fields in a fixed order that Serialize mirrors. Only m_ArenaName goes
    /// through CLanguage.getLanStr, while the email title and body are kept as read.
    /// m_DiamondReward is the one float in the sequence.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_PackType = sPack.GetInt();
        m_ArenaID = sPack.GetInt();
        m_ID = sPack.GetInt();
        m_ArenaName = sPack.GetString();
        m_ArenaName = CLanguage.getLanStr(m_ArenaName);
        m_ArenaRankPre = sPack.GetInt();
        m_ArenaRank = sPack.GetInt();
        m_NeedPoints = sPack.GetInt();
        m_ItemID1 = sPack.GetInt();
        m_ItemNums1 = sPack.GetInt();
        m_ItemID2 = sPack.GetInt();
        m_ItemNums2 = sPack.GetInt();
        m_ItemID3 = sPack.GetInt();
        m_ItemNums3 = sPack.GetInt();
        m_DiamondReward = sPack.GetFloat();
        m_EmailTitle = sPack.GetString();
        m_EmailDoc = sPack.GetString();
        m_Time = sPack.GetInt();
    }
    /// <summary>
    /// Must stay in step with UnSerialize field by field. The byte loader has no field markers, so
    /// a missing or reordered write shifts every later value.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_PackType);
        sPack.PutInt(m_ArenaID);
        sPack.PutInt(m_ID);
        sPack.PutStringNoZeroEnd(m_ArenaName);
        sPack.PutInt(m_ArenaRankPre);
        sPack.PutInt(m_ArenaRank);
        sPack.PutInt(m_NeedPoints);
        sPack.PutInt(m_ItemID1);
        sPack.PutInt(m_ItemNums1);
        sPack.PutInt(m_ItemID2);
        sPack.PutInt(m_ItemNums2);
        sPack.PutInt(m_ItemID3);
        sPack.PutInt(m_ItemNums3);
        sPack.PutFloat(m_DiamondReward);
        sPack.PutStringNoZeroEnd(m_EmailTitle);
        sPack.PutStringNoZeroEnd(m_EmailDoc);
        sPack.PutInt(m_Time);
    }
}

/// <summary>
/// Shared through GetInstance, which creates the instance on first call. All loaders and queries
/// work on its one m_Data.
/// </summary>
public class CData_PVPArenaReward : CData_VirBase
{
    // 第一层目前设置为 时间类型
    private Dictionary<int, Dictionary<int, CData_PVPArenaReward_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_PVPArenaReward_Element>>();


    private static CData_PVPArenaReward m_Instance;
    public static CData_PVPArenaReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_PVPArenaReward();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("PVPArenaReward.unity3d", GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        string[][] table = SystemTextManager.GetTableArray(szText);
        // Rows 0 to 2 are headers, with rows 1 and 2 consulted per column, so data begins at index
        // 3.
        for (int i = 3; i < table.Length; ++i)
        {
            // A line whose first cell is exactly "\n" counts as blank and is skipped.
            if (table[i][0].Equals("\n"))
                continue;
            // 新建一个
            CData_PVPArenaReward_Element element = new CData_PVPArenaReward_Element();
            element.SetError(false);

            // row is the column index and moves on once per field. Each header check can step over
            // at most one column whose two header cells are both empty, which shifts that field
            // and every later one right by one.
            int row = 0;
            string first = "";
            string second = "";
            try
            {
				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                string data = table[i][row];
				// Only the pack type cell has its newlines stripped; the other numeric cells are
				// converted as they are.
				data = data.Replace("\n", "");
                element.m_PackType = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ArenaID = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ID = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                // The name is localized during the text load, as UnSerialize does on the byte
                // path.
                element.m_ArenaName = CLanguage.getLanStr(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ArenaRankPre = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ArenaRank = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_NeedPoints = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ItemID1 = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ItemNums1 = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ItemID2 = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ItemNums2 = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ItemID3 = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_ItemNums3 = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                // float.Parse uses the invariant culture, so the table must use '.' as the decimal
                // separator.
                element.m_DiamondReward = float.Parse(data, System.Globalization.CultureInfo.InvariantCulture);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                // The email title and body are stored raw on both load paths.
                element.m_EmailTitle = data;
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_EmailDoc = data;
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_Time = System.Convert.ToInt32(data);
                ++row;

                // A repeated combination of pack type, arena and sub-rank ends the text load, and
                // later rows are left unread.
                if (!_addItem(element.m_PackType, element.m_ArenaID, element.m_ID, element)) break;
            }
            catch (System.FormatException format)
            {
                // Logs the failing column's header cells, the line index and the cell, then stops
                // the load. Rows stored before it remain.
                string data = table[i][row];
                first = table[1][row];
                second = table[2][row];
                string error = "error:table[PVPArenaReward]" + "row[" + first + "] line[" + i + "] data[" + data + "] change[" + second + "]" + "error!";
                Debug.LogError(error);
                error = format.Message;
                break;
            }
            // This only fires while nothing is stored yet, so after the first row is added it
            // never triggers.
            if (m_Data.Count == 0)
            {
                string error = "error:table[PVPArenaReward size =0 error!";
                Debug.LogError(error);
                break;
            }
        }
    }
    /// <summary>
    /// Groups by PackType, then stores under ArenaID * 1000 + ID. Example: PackType 1, ArenaID 3,
    /// ID 12 goes to m_Data[1][3012]. The key stays distinct and decodable only for IDs from 0 to
    /// 999: ArenaID 3 with ID 1012 gives 4012, which the arena query reads as arena 4.
    /// </summary>
    private bool _addItem(int PackType, int ArenaID, int ID, CData_PVPArenaReward_Element element)
    {
		int Key1 = ArenaID;
		Key1 = Key1 * 1000 + ID;
        // The inner dictionary is created on first use of a pack type and filled at once, so every
        // outer entry holds at least one element.
        if (m_Data.ContainsKey(PackType))
        {
            Dictionary<int, CData_PVPArenaReward_Element> tmpDic = m_Data[PackType];
            if (tmpDic.ContainsKey(Key1))
            {
                string error = "error:table[PVPArenaReward]" + "PackType[" + PackType + "]ArenaID[" + ArenaID + "] repeat error!";
                Debug.LogError(error);
                return false;
            }
        }
        else
        {
            m_Data[PackType] = new Dictionary<int, CData_PVPArenaReward_Element>();
        }
		m_Data[PackType][Key1] = element;
        return true;
    }
    /// <summary>
    /// Returns the live dictionary, so changes the caller makes alter the loaded data.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_PVPArenaReward_Element>> GetAll()
    {
        return m_Data;
    }

    // 通过键得到值
    public CData_PVPArenaReward_Element GetValue_ByPackTypeAndArenaIDAndID(int PackType, int ArenaID, int ID)
    {
        // A miss at either level returns a fresh element whose m_bError is still true, never null.
        if (m_Data.ContainsKey(PackType))
        {
            Dictionary<int, CData_PVPArenaReward_Element> tmpDic = m_Data[PackType];

            // Same packing as _addItem: ArenaID 3 and ID 12 give 3012.
            int packedKey = ArenaID;
            packedKey = packedKey * 1000 + ID;
            if (tmpDic.ContainsKey(packedKey))
                return tmpDic[packedKey];
        }
        CData_PVPArenaReward_Element element = new CData_PVPArenaReward_Element();
        return element;
    }
    // 通过键得到值,并且是把同时间类型同一个大段位下面的所属小段位收集起来
    public Dictionary<int, CData_PVPArenaReward_Element> GetValue_ByPackTypeAndArenaID(int PackType, int ArenaID)
    {
        // Builds a new dictionary keyed by sub-rank ID. It holds one pack type's rows whose packed
        // key, divided by 1000, equals ArenaID. The dictionary is new, but the elements in it are
        // the stored ones.
        Dictionary<int, CData_PVPArenaReward_Element> tmpDic2 = new Dictionary<int, CData_PVPArenaReward_Element>();
        if (m_Data.ContainsKey(PackType))
        {
            Dictionary<int, CData_PVPArenaReward_Element> tmpDic = m_Data[PackType];
            int ArenaID_;
            foreach (KeyValuePair<int, CData_PVPArenaReward_Element> kv in tmpDic)
            {
                // Integer division recovers the arena: 3012 / 1000 is 3, so that row joins when
                // ArenaID is 3.
                ArenaID_ = kv.Key / 1000;
                if (ArenaID_ == ArenaID)
                {
                    // Add would throw on a repeated m_ID. IDs within one arena are distinct as
                    // long as they lie between 0 and 999, because _addItem refuses a repeated
                    // packed key.
                    tmpDic2.Add(kv.Value.m_ID, kv.Value);
                }
            }
        }
        return tmpDic2;
    }
    /// <summary>
    /// Returns the stored inner dictionary itself when the pack type exists, so edits reach the
    /// loaded data. Otherwise it returns an empty dictionary that is not kept.
    /// </summary>
    public Dictionary<int, CData_PVPArenaReward_Element> GetValue_ByPackType(int PackType)
    {
        if (m_Data.ContainsKey(PackType))
            return m_Data[PackType];

        Dictionary<int, CData_PVPArenaReward_Element> tmpDic2 = new Dictionary<int, CData_PVPArenaReward_Element>();
        return tmpDic2;
    }

    /// <summary>
    /// Reads elements back to back until Position reaches Size. The result of _addItem is ignored
    /// here, so a repeat is logged and dropped and the loop goes on.
    /// </summary>
    override public void LoadData(byte[] bytes)
    {
        Packet data = new Packet(bytes);
        while (data.Position < data.Size)
        {
            CData_PVPArenaReward_Element element = new CData_PVPArenaReward_Element();
            element.SetError(false);
            element.UnSerialize(data);
            _addItem(element.m_PackType, element.m_ArenaID, element.m_ID, element);
        }
    }
    /// <summary>
    /// Writes every element, pack type by pack type, in Dictionary enumeration order with no counts
    /// or separators. The byte LoadData regroups them from each element's own PackType, ArenaID and
    /// ID.
    /// </summary>
    override public void Serialize(ref Packet sPack)
    {
        foreach (var item in m_Data)
        {
            foreach (KeyValuePair<int, CData_PVPArenaReward_Element> kv in item.Value)
            {
                kv.Value.Serialize(ref sPack);
            }
        }
    }
}
