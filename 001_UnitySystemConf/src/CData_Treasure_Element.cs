/// <summary>
/// Holds one treasure row, plus an int array copy of its four attribute type and value pairs,
/// indexed 0 to 7 in emAttr order. UnSerialize reads the fields in the exact order Serialize writes
/// them, with no tags or counts, so the two must change together; it also fills m_EnumAttr as it
/// reads. The name and story pass through CLanguage.getLanStr on read but are written as held, so a
/// round trip writes the converted text. m_bError starts true until SetError(false), which
/// separates placeholders from loaded rows. AddEnumAttr and GetEnumAttr accept only indexes 0 to 7.
/// </summary>
public class CData_Treasure_Element
{
public bool GetError(){ return m_bError; }
        public void SetError(bool bError){ m_bError = bError; }
        public int m_TreasureID;    //宝物编号
        public int m_TreasureChipID;//碎片编号
        public string m_TreasureName;
        public string m_TreasureIcon;
        public int m_TreasureType;
        public int m_TreasureChipPicAtlas;
        public string m_TreasureChipPic;
        public string m_TreasureModel;
        public string m_TreasureStory;
        public string m_TreasurePS;
        public int m_NeedItemID;    //需要碎片物品编号
        public int m_NeedItemNum;   //需要数量
        public int m_NeedTreasureID;    //需要宝物编号
        public int m_AttrType1;//buff类型 0+1
        public int m_Val1;//值
        public int m_AttrType2;//buff类型 0+2
        public int m_Val2;//值
        public int m_AttrType3;//buff类型 0+3
        public int m_Val3;//值
        public int m_AttrType4;//buff类型 0+4
        public int m_Val4;//值
        public int m_RewardID;   //赠送武将
        public int m_Num;   //数量
        public bool m_bError = true;
public enum emAttr
{
EA_AttrType1,//buff类型 0+1
EA_Val1,//值
EA_AttrType2,//buff类型 0+2
EA_Val2,//值
EA_AttrType3,//buff类型 0+3
EA_Val3,//值
EA_AttrType4,//buff类型 0+4
EA_Val4,//值
emAttr_Max	}
        public int[] m_EnumAttr = new int[8];
        public void AddEnumAttr(int nType,int nValue)
        {
            m_EnumAttr[nType] = nValue;
        }
    public int GetEnumAttr(int nType)
        {
            return m_EnumAttr[nType];
        }
    public  void UnSerialize(Packet sPack)
    	{
               	  m_TreasureID = sPack.GetInt();    //宝物编号
               	  m_TreasureChipID = sPack.GetInt();    //碎片编号
                  m_TreasureName = sPack.GetString();
                  m_TreasureName = CLanguage.getLanStr(m_TreasureName);
                  m_TreasureIcon = sPack.GetString();
               	  m_TreasureType = sPack.GetInt();
                  m_TreasureChipPicAtlas = sPack.GetInt();
                  m_TreasureChipPic = sPack.GetString();
                  m_TreasureModel = sPack.GetString();
                  m_TreasureStory = sPack.GetString();
                  m_TreasureStory = CLanguage.getLanStr(m_TreasureStory);
                  m_TreasurePS = sPack.GetString();
               	  m_NeedItemID = sPack.GetInt();    //需要碎片物品编号
               	  m_NeedItemNum = sPack.GetInt();    //需要数量
               	  m_NeedTreasureID = sPack.GetInt();    //需要宝物编号
               	  m_AttrType1 = sPack.GetInt();    //buff类型 0+1
					AddEnumAttr(0, m_AttrType1);
               	  m_Val1 = sPack.GetInt();    //值
					AddEnumAttr(1, m_Val1);
               	  m_AttrType2 = sPack.GetInt();    //buff类型 0+2
					AddEnumAttr(2, m_AttrType2);
               	  m_Val2 = sPack.GetInt();    //值
					AddEnumAttr(3, m_Val2);
               	  m_AttrType3 = sPack.GetInt();    //buff类型 0+3
					AddEnumAttr(4, m_AttrType3);
               	  m_Val3 = sPack.GetInt();    //值
					AddEnumAttr(5, m_Val3);
               	  m_AttrType4 = sPack.GetInt();    //buff类型 0+4
					AddEnumAttr(6, m_AttrType4);
               	  m_Val4 = sPack.GetInt();    //值
					AddEnumAttr(7, m_Val4);
               	  m_RewardID = sPack.GetInt();    //赠送武将
               	  m_Num = sPack.GetInt();    //数量
        }
    public void Serialize(ref Packet sPack)
    	{
               	  sPack.PutInt( m_TreasureID );    //宝物编号
               	  sPack.PutInt( m_TreasureChipID );    //碎片编号
                  sPack.PutStringNoZeroEnd(m_TreasureName);
                  sPack.PutStringNoZeroEnd(m_TreasureIcon);
               	  sPack.PutInt( m_TreasureType );
                  sPack.PutInt(m_TreasureChipPicAtlas);
                  sPack.PutStringNoZeroEnd(m_TreasureChipPic);
                  sPack.PutStringNoZeroEnd(m_TreasureModel);
                  sPack.PutStringNoZeroEnd(m_TreasureStory);
                  sPack.PutStringNoZeroEnd(m_TreasurePS);
               	  sPack.PutInt( m_NeedItemID );    //需要碎片物品编号
               	  sPack.PutInt( m_NeedItemNum );    //需要数量
               	  sPack.PutInt( m_NeedTreasureID );    //需要宝物编号
               	  sPack.PutInt( m_AttrType1 );    //buff类型 0+1
               	  sPack.PutInt( m_Val1 );    //值
               	  sPack.PutInt( m_AttrType2 );    //buff类型 0+2
               	  sPack.PutInt( m_Val2 );    //值
               	  sPack.PutInt( m_AttrType3 );    //buff类型 0+3
               	  sPack.PutInt( m_Val3 );    //值
               	  sPack.PutInt( m_AttrType4 );    //buff类型 0+4
               	  sPack.PutInt( m_Val4 );    //值
               	  sPack.PutInt( m_RewardID );    //赠送武将
               	  sPack.PutInt( m_Num );    //数量
        }
}
