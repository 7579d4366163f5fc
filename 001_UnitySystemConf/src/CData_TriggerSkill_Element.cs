/// <summary>
/// Holds one trigger skill row: an ID, the needed skill, a count limit, a float chance, a trigger
/// type and four values, the last of them text. UnSerialize and Serialize move the fields in one
/// fixed order with no tags, so adding or moving a field means changing both. m_bError starts true
/// and stays so until SetError(false), which marks a default-built element as a placeholder.
/// </summary>
public class CData_TriggerSkill_Element
{
public bool GetError(){ return m_bError; }
        public void SetError(bool bError){ m_bError = bError; }
        public int m_TriggerSkillID;    //触发技能编号
        public int m_NeedSkill;    //需要技能Id
        public int m_MaxNum;    //最大次数
        public float m_Percent;    //30%
        public int m_Type;    //触发时的类型
        public int m_Value0;
        public int m_Value1;
        public int m_Value2;
        public string m_Value3;
        public bool m_bError = true;
    public  void UnSerialize(Packet sPack)
    	{
               	  m_TriggerSkillID = sPack.GetInt();    //触发技能编号
               	  m_NeedSkill = sPack.GetInt();    //需要技能Id
               	  m_MaxNum = sPack.GetInt();    //最大次数
               	  m_Percent = sPack.GetFloat();    //30%
               	  m_Type = sPack.GetInt();    //触发时的类型
               	  m_Value0 = sPack.GetInt();
               	  m_Value1 = sPack.GetInt();
               	  m_Value2 = sPack.GetInt();
                  m_Value3 = sPack.GetString();
        }
    public void Serialize(ref Packet sPack)
    	{
               	  sPack.PutInt( m_TriggerSkillID );    //触发技能编号
               	  sPack.PutInt( m_NeedSkill );    //需要技能Id
               	  sPack.PutInt( m_MaxNum );    //最大次数
               	  sPack.PutFloat( m_Percent );    //30%
               	  sPack.PutInt( m_Type );    //触发时的类型
               	  sPack.PutInt( m_Value0 );
               	  sPack.PutInt( m_Value1 );
               	  sPack.PutInt( m_Value2 );
                  sPack.PutStringNoZeroEnd(m_Value3);
        }
}
