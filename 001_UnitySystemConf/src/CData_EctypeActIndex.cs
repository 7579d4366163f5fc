/*
 * Holds the EctypeActIndex config table as CData_EctypeActIndex_Element rows keyed by m_EctypeID,
 * loaded from a text table or a binary Packet. Each element carries a difficulty, a lower and
 * upper level limit, and five numbered groups of hit region, random award and show reward. Its
 * UnSerialize reads the fields in exactly the order Serialize writes them. The loader class is a
 * shared instance. Init clears the data and requests "EctypeActIndex.unity3d" with LoadData as the
 * callback. LoadData(string) converts each row into an element and hands it to _addItem, and the
 * lookup returns a fresh default element on a miss.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One row of the table. m_bError starts true, and both loaders call SetError(false) before filling
/// a row. An element made by a failed lookup therefore still reports GetError() as true.
/// </summary>
public class CData_EctypeActIndex_Element
{
    
    
    public int m_EctypeID;
    public int m_EctypeDifficulty;
    public int m_LevLimitLower;
    public int m_LevLimitUp;
    /// <summary>
    /// In the text loader, int[] fields come from ';'-separated cells, and in packets from
    /// GetIntAry1. The jagged m_ShowReward fields use OnGetIntArrya with ';' and '/' in text, and
    /// GetIntAry2 in packets.
    /// </summary>
    public int[] m_HitRegion1;
    public int m_RandomAward1;
    public int[][] m_ShowReward1;
    public int[] m_HitRegion2;
    public int m_RandomAward2;
    public int[][] m_ShowReward2;
    public int[] m_HitRegion3;
    public int m_RandomAward3;
    public int[][] m_ShowReward3;
    public int[] m_HitRegion4;
    public int m_RandomAward4;
    public int[][] m_ShowReward4;
    public int[] m_HitRegion5;
    public int m_RandomAward5;
    public int[][] m_ShowReward5;
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    public bool m_bError = true;
    /// <summary>
    /// Reads the fields in the same order Serialize writes them. Packet elements are read back to
    /// back, so adding, removing or reordering a field here without the same change in Serialize
    /// misaligns that field, every later one and every later element.
    /// </summary>
    public void UnSerialize(Packet sPack){
        m_EctypeID = sPack.GetInt();
        m_EctypeDifficulty = sPack.GetInt();
        m_LevLimitLower = sPack.GetInt();
        m_LevLimitUp = sPack.GetInt();
        m_HitRegion1 = sPack.GetIntAry1();
        m_RandomAward1 = sPack.GetInt();
        m_ShowReward1 = sPack.GetIntAry2();
        m_HitRegion2 = sPack.GetIntAry1();
        m_RandomAward2 = sPack.GetInt();
        m_ShowReward2 = sPack.GetIntAry2();
        m_HitRegion3 = sPack.GetIntAry1();
        m_RandomAward3 = sPack.GetInt();
        m_ShowReward3 = sPack.GetIntAry2();
        m_HitRegion4 = sPack.GetIntAry1();
        m_RandomAward4 = sPack.GetInt();
        m_ShowReward4 = sPack.GetIntAry2();
        m_HitRegion5 = sPack.GetIntAry1();
        m_RandomAward5 = sPack.GetInt();
        m_ShowReward5 = sPack.GetIntAry2();
    }
    /// <summary>
    /// Writes the four single ints first, then the five hit region, random award and show reward
    /// groups in numbered order.
    /// </summary>
    public void Serialize(ref Packet sPack){
        sPack.PutInt(m_EctypeID);
        sPack.PutInt(m_EctypeDifficulty);
        sPack.PutInt(m_LevLimitLower);
        sPack.PutInt(m_LevLimitUp);
        sPack.PutIntAry1(m_HitRegion1);
        sPack.PutInt(m_RandomAward1);
        sPack.PutIntAry2(m_ShowReward1);
        sPack.PutIntAry1(m_HitRegion2);
        sPack.PutInt(m_RandomAward2);
        sPack.PutIntAry2(m_ShowReward2);
        sPack.PutIntAry1(m_HitRegion3);
        sPack.PutInt(m_RandomAward3);
        sPack.PutIntAry2(m_ShowReward3);
        sPack.PutIntAry1(m_HitRegion4);
        sPack.PutInt(m_RandomAward4);
        sPack.PutIntAry2(m_ShowReward4);
        sPack.PutIntAry1(m_HitRegion5);
        sPack.PutInt(m_RandomAward5);
        sPack.PutIntAry2(m_ShowReward5);
    }
}
public class CData_EctypeActIndex : CData_VirBase
{
    static CData_EctypeActIndex m_Instance;
    /// <summary>
    /// GetInstance creates the shared instance on its first call. Init and the load callback both
    /// go through this same object.
    /// </summary>
    public static CData_EctypeActIndex GetInstance()
    {
        if( null == m_Instance)
            m_Instance = new CData_EctypeActIndex();
        
        return m_Instance;
    }
    
    /// <summary>
    /// The clear is needed before reloading. The text loader stops at the first repeated EctypeID,
    /// so a reload into a filled m_Data would stop at its first row.
    /// </summary>
    public void Init(){
        m_Data.Clear();
        ConfFact.ReqConf("EctypeActIndex.unity3d", GetInstance().LoadData);
    }
    
    /// <summary>
    /// Rows 1 and 2 are the server and client header rows, and data starts at row 3. Rows whose
    /// first cell is exactly "\n" are skipped. For each field, the header cells of column item are
    /// checked, and a column blank in both is stepped over. Then array[i][item] is converted and
    /// item moves on. Only the first field has "\n" removed before conversion.
    /// </summary>
    public override void LoadData(string szText){
        string[][] array = SystemTextManager.GetTableArray(szText);
        for(int i = 3; i< array.Length; i++)
        {
            if(array[i][0].Equals("\n"))
                continue;
            
            CData_EctypeActIndex_Element element = new CData_EctypeActIndex_Element();
            element.SetError(false);
            int item = 0;
            string strServerCell;
            string strClientCell;
            try{
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            // If item has passed the width of the server header row, the row is abandoned and
            // nothing from it is stored.
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            strServerCell = strServerCell.Replace("\n", "");
            element.m_EctypeID = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_EctypeDifficulty = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_LevLimitLower = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_LevLimitUp = System.Convert.ToInt32(strServerCell);
            item++;
            
            // This and the next header check run before m_HitRegion1 with no cell read between
            // them. So up to two consecutive blank columns are stepped over here, where every
            // other field steps over at most one. Example: if columns 4 and 5 are blank in both
            // header rows, item goes 4 to 5 here and 5 to 6 below, and m_HitRegion1 is read from
            // column 6.
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            // The cell is handed to OnGetStringArray with ';' as the separator, and the pieces are
            // converted by StringToIntArr.
            element.m_HitRegion1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            // RandomAward cells hold a single int. An empty or non-numeric cell makes
            // Convert.ToInt32 throw FormatException, which stops the load in the catch below.
            element.m_RandomAward1 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            // OnGetIntArrya is given ';' and '/' as its two separators to build the jagged
            // int[][].
            element.m_ShowReward1 = SystemOperation.OnGetIntArrya(strServerCell,';','/');
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_HitRegion2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_RandomAward2 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_ShowReward2 = SystemOperation.OnGetIntArrya(strServerCell,';','/');
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_HitRegion3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_RandomAward3 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_ShowReward3 = SystemOperation.OnGetIntArrya(strServerCell,';','/');
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_HitRegion4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_RandomAward4 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_ShowReward4 = SystemOperation.OnGetIntArrya(strServerCell,';','/');
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_HitRegion5 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_RandomAward5 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_ShowReward5 = SystemOperation.OnGetIntArrya(strServerCell,';','/');
            item++;
            
            // A repeated EctypeID makes _addItem return false, and this return ends the whole
            // load, so rows after it are not read.
            if(!_addItem(element.m_EctypeID,element))
                return;
            }catch(System.FormatException e){
            string strServerData =  array[i][item];
            string strServerHead =  array[1][item];
            string strClientEleName = array[2][item];
            strServerCell = "error:table[EctypeActIndex]row[" + strServerHead + "] " + "line[" + i + "] " + "data[" + strServerData + "] " + "change[" + strClientEleName +"]error!";
            UnityEngine.Debug.LogError(strServerCell);
            strServerCell = e.Message;
            return;
            }
            if(m_Data.Count==0)
            {
                string error = "error:table[EctypeActIndex size =0 error!";
                UnityEngine.Debug.LogError(error);
                return;
            }
        }
    }
    //---------------------------------------------------------------------------------
    bool _addItem(int EctypeID,CData_EctypeActIndex_Element element)
    {
        int lEctypeID = EctypeID;
        if(m_Data.ContainsKey(lEctypeID))
        {
                string str = "error:table[EctypeActIndex]"+"EctypeID["+EctypeID+"] repeat error!";
                UnityEngine.Debug.LogError(str);
                return false;
        }
        m_Data[lEctypeID] = element;
        return true;
    }
    //---------------------------------------------------------------------------------
    public Dictionary<int, CData_EctypeActIndex_Element > GetAll()
    {
        return m_Data;
    }
    //---------------------------------------------------------------------------------
    public CData_EctypeActIndex_Element GetValue_ByEctypeID(int EctypeID)
    {
        int lEctypeID = EctypeID;
        if(m_Data.ContainsKey(lEctypeID))
        {
                return m_Data[lEctypeID];
        }
        
        CData_EctypeActIndex_Element element = new CData_EctypeActIndex_Element();
        return element;
    }
    //---------------------------------------------------------------------------------
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while(sPack.Position<sPack.Size)
        {
            CData_EctypeActIndex_Element element = new CData_EctypeActIndex_Element();
            element.SetError(false);
            element.UnSerialize(sPack) ;
            _addItem(element.m_EctypeID,element);
        }
    }
    //---------------------------------------------------------------------------------
    public override void Serialize(ref Packet sPack)
    {
        foreach(KeyValuePair<int, CData_EctypeActIndex_Element > iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }
    }
    //---------------------------------------------------------------------------------
    private Dictionary<int,CData_EctypeActIndex_Element > m_Data = new Dictionary<int,CData_EctypeActIndex_Element >();
    //---------------------------------------------------------------------------------
}
