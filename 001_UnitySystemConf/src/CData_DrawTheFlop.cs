/*
 * Holds the DrawTheFlop config table as a two-level lookup: the outer key is m_RewordType and the
 * inner key is m_Lv. The table can be filled from a text table or from a binary Packet. Init
 * clears the data and requests "DrawTheFlop.unity3d" with LoadData as the callback, so the getters
 * return nothing until that load has run. The text loader reads the table column by column into a
 * CData_DrawTheFlop_Element and stores it through _addItem, which rejects a repeated (RewordType,
 * Lv) pair. Serialize writes the elements back to back. LoadData(byte[]) reads them until the
 * packet ends and takes the keys from each element's own m_RewordType and m_Lv.
 */
using System;
using System.Collections.Generic;

public class CData_DrawTheFlop : CData_VirBase
{
    static CData_DrawTheFlop m_Instance;
    /// <summary>
    /// GetInstance creates the shared instance on its first call, and every later call returns the
    /// same object.
    /// </summary>
    public static CData_DrawTheFlop GetInstance()
    {
        if( null == m_Instance)
            m_Instance = new CData_DrawTheFlop();
        
        return m_Instance;
    }
    
    /// <summary>
    /// Clearing first matters on a reload. The text loader stops at its first repeated key, so
    /// reloading into a filled m_Data would stop at the very first row.
    /// </summary>
    public void Init(){
        m_Data.Clear();
        // The callback is bound to the shared instance, so the loaded rows always go into the
        // object that GetInstance returns.
        ConfFact.ReqConf("DrawTheFlop.unity3d", GetInstance().LoadData);
    }
    
    /// <summary>
    /// Rows 1 and 2 of the parsed table are the server and client header rows, and data rows start
    /// at row 3. Each field repeats one step: check the two header cells of column item, step over
    /// that column when both are empty, then convert array[i][item] and advance item. Example: if
    /// column 0 is empty in both header rows, item moves to 1, so RewordType comes from column 1
    /// and Lv from column 2.
    /// </summary>
    public override void LoadData(string szText){
        string[][] array = SystemTextManager.GetTableArray(szText);
        for(int i = 3; i< array.Length; i++)
        {
            // Only a first cell equal to exactly "\n" marks a line as blank. Any other content
            // goes through the parser.
            if(array[i][0].Equals("\n"))
                continue;
            
            CData_DrawTheFlop_Element element = new CData_DrawTheFlop_Element();
            // The flag is cleared before parsing. An element whose parsing fails is never stored,
            // so every stored element from this loader has SetError(false).
            element.SetError(false);
            int item = 0;
            string strServerCell;
            string strClientCell;
            try{
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            // A column is skipped only when both header rows are empty there, and at most one
            // column is skipped per field. A second blank column straight after would be read as
            // this field's data.
            if("" == strServerCell && ""==strClientCell)
                item++;
            // Once item has passed the width of the server header row, continue abandons the row
            // and nothing from it is stored.
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            // Only the first field has "\n" removed, so a newline left in the first cell does not
            // break the conversion. The other cells go straight to Convert.ToInt32, where an empty
            // or non-numeric cell throws FormatException and ends the load in the catch below.
            strServerCell = strServerCell.Replace("\n", "");
            element.m_RewordType = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_Lv = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_CoinNeed2 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DiamondNeed3 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DiamondNeed4 = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_SpecDiamondNeed = System.Convert.ToInt32(strServerCell);
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            // Array cells are passed to OnGetStringArray with ';' as the separator, and the pieces
            // are converted by StringToIntArr. The DropPackage and DropChance columns come as four
            // numbered pairs, followed by m_LastChance.
            element.m_DropPackage1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DropChance1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DropPackage2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DropChance2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DropPackage3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DropChance3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DropPackage4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_DropChance4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            strServerCell = array[1][item];
            strClientCell = array[2][item];
            if("" == strServerCell && ""==strClientCell)
                item++;
            if(item > array[1].Length)
                continue;
            
            strServerCell = array[i][item];
            element.m_LastChance = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strServerCell, ';'));
            item++;
            
            // A repeated (RewordType, Lv) pair makes _addItem return false. This return then ends
            // the whole load, so no row after the duplicate is read.
            if(!_addItem(element.m_RewordType,element.m_Lv,element))
                return;
            }catch(System.FormatException e){
            string strServerData =  array[i][item];
            string strServerHead =  array[1][item];
            string strClientEleName = array[2][item];
            strServerCell = "error:table[DrawTheFlop]row[" + strServerHead + "] " + "line[" + i + "] " + "data[" + strServerData + "] " + "change[" + strClientEleName +"]error!";
            UnityEngine.Debug.LogError(strServerCell);
            strServerCell = e.Message;
            return;
            }
            if(m_Data.Count==0)
            {
                string error = "error:table[DrawTheFlop size =0 error!";
                UnityEngine.Debug.LogError(error);
                return;
            }
        }
    }
    //---------------------------------------------------------------------------------
    bool _addItem(int RewordType,int Lv,CData_DrawTheFlop_Element element)
    {
        int lRewordType = RewordType;
        int lLv = Lv;
        if(m_Data.ContainsKey(lRewordType))
        {
            Dictionary<int, CData_DrawTheFlop_Element> p = m_Data[lRewordType];
            if(p.ContainsKey(lLv))
            {
                string str = "error:table[DrawTheFlop]"+"RewordType["+RewordType+"]Lv["+Lv+"] repeat error!";
                UnityEngine.Debug.LogError(str);
                return false;
            }
        }
        else
        {
            m_Data[lRewordType] = new Dictionary<int, CData_DrawTheFlop_Element>();
        }
        m_Data[lRewordType][lLv] = element;
        return true;
    }
    //---------------------------------------------------------------------------------
    public Dictionary<int, Dictionary<int, CData_DrawTheFlop_Element> > GetAll()
    {
        return m_Data;
    }
    //---------------------------------------------------------------------------------
    public CData_DrawTheFlop_Element GetValue_ByRewordTypeAndLv(int RewordType,int Lv)
    {
        int lRewordType = RewordType;
        int lLv = Lv;
        if(m_Data.ContainsKey(lRewordType))
        {
            Dictionary<int, CData_DrawTheFlop_Element> p = m_Data[lRewordType];
            if(p.ContainsKey(lLv))
            {
                return p[lLv];
            }
        }
        
        CData_DrawTheFlop_Element element = new CData_DrawTheFlop_Element();
        return element;
    }
    //---------------------------------------------------------------------------------
    public Dictionary<int, CData_DrawTheFlop_Element> GetValue_ByRewordType(int RewordType)
    {
        int lRewordType = RewordType;
        if(m_Data.ContainsKey(lRewordType))
        {
            return m_Data[lRewordType];
        }
        
        Dictionary<int, CData_DrawTheFlop_Element> tmp = new Dictionary<int, CData_DrawTheFlop_Element>();
        return tmp;
    }
    //---------------------------------------------------------------------------------
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while(sPack.Position<sPack.Size)
        {
            CData_DrawTheFlop_Element element = new CData_DrawTheFlop_Element();
            element.SetError(false);
            element.UnSerialize(sPack) ;
            _addItem(element.m_RewordType,element.m_Lv, element);
        }
    }
    //---------------------------------------------------------------------------------
    public override void Serialize(ref Packet sPack)
    {
        foreach(KeyValuePair<int, Dictionary<int, CData_DrawTheFlop_Element> > iter in m_Data)
        {
            foreach(KeyValuePair<int, CData_DrawTheFlop_Element> iter2 in iter.Value)
            {
                iter2.Value.Serialize(ref sPack);
            }
        }
    }
    //---------------------------------------------------------------------------------
    private Dictionary<int,Dictionary<int,CData_DrawTheFlop_Element> > m_Data = new Dictionary<int,Dictionary<int,CData_DrawTheFlop_Element>>();
    //---------------------------------------------------------------------------------
}
