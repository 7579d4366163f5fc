/// <summary>
/// Holds one tutorial guide step: IDs, pause and first-time flags, the owning module, show
/// conditions as string arrays, a completion condition with its arguments, skip levels, display
/// flags, an arrow direction, text and voice. UnSerialize and Serialize move the fields through a
/// Packet in the same fixed order with no tags, so both must change together; arrays use the Ary1
/// read and write calls. Only m_Showtext passes through CLanguage.getLanStr on read, and it is
/// written back as held. m_bError starts true until SetError(false) is called.
/// </summary>
public class CData_Tutorial_Element
{
public bool GetError(){ return m_bError; }
        public void SetError(bool bError){ m_bError = bError; }
        public int m_ID;    //引导编号
        public int m_subID;    //辅助编号
        public int m_pause;    //是否暂停，1暂停，2不暂停
        public int m_fnshop;    //是否第一次引导1为第一次
        public int m_affiliatedId;    //所属模块，若为新手则为null，1101：武将界面，1101：出征界面，1201：城镇界面，1301：副本界面，1401：战斗引导
        public string[] m_condition;    //第一次弹出的条件|类型_值,端类型,条件满足之后弹出后续引导,条件如下 1001：通过本地副本位置，1002：自身等级达到设定值,1003自身拥有经过设定值,1004获取设定武将
        public int m_showcity;    //引导城市，为这个城市，可以不填
        public string[] m_condition1;    //第二次弹出的条件|类型_值,端类型,条件满足之后，若所属模块不为null，则为所属模块，1101：武将界面，1102：出征界面，1201：城镇界面，1301：副本界面，1401：战斗引导,，若原文为null，则条件，1001~1100：辅助的玩法类条件 1010-完成本地副本位置，1501：获得货币，1502：消耗货币
        public string m_guidestepok;    //玩法完成条件，条件如下，1001：通过本地副本位置，1002：自身等级达到设定值,1003自身拥有经过设定值,1004获取设定武将，1101：完成引导指定按键，1102：完成引导滑动按键，1103完成引导滑动，1200：界面UI关闭，1501：获得货币，1502：消耗货币，
        public int[] m_skip;    //跳过级别设定,所有点击处需添加公共回调
        public string[] m_args;    //完成条件参数
        public int m_Showgirl;    //是否显示天剑传人，1为显示
        public int m_Showarrow;    //方向提示 1：上，2：下，3：左，4：右，5：左上角，6：右上角，7：左下角，8右下角
        public string m_Showtext;    //内容
        public string m_Showvoice;    //配音
        public bool m_bError = true;
    public  void UnSerialize(Packet sPack)
    	{
               	  m_ID = sPack.GetInt();    //引导编号
               	  m_subID = sPack.GetInt();    //辅助编号
               	  m_pause = sPack.GetInt();    //是否暂停，1暂停，2不暂停
               	  m_fnshop = sPack.GetInt();    //是否第一次引导1为第一次
               	  m_affiliatedId = sPack.GetInt();    //所属模块，若为新手则为null，1101：武将界面，1101：出征界面，1201：城镇界面，1301：副本界面，1401：战斗引导
                  m_condition = sPack.GetStringAry1();
               	  m_showcity = sPack.GetInt();    //引导城市，为这个城市，可以不填
                  m_condition1 = sPack.GetStringAry1();
                  m_guidestepok = sPack.GetString();
                  m_skip = sPack.GetIntAry1();
                  m_args = sPack.GetStringAry1();
               	  m_Showgirl = sPack.GetInt();    //是否显示天剑传人，1为显示
               	  m_Showarrow = sPack.GetInt();    //方向提示 1：上，2：下，3：左，4：右，5：左上角，6：右上角，7：左下角，8右下角
                  m_Showtext = sPack.GetString();
                  m_Showtext = CLanguage.getLanStr(m_Showtext);
                  m_Showvoice = sPack.GetString();
        }
    public void Serialize(ref Packet sPack)
    	{
               	  sPack.PutInt( m_ID );    //引导编号
               	  sPack.PutInt( m_subID );    //辅助编号
               	  sPack.PutInt( m_pause );    //是否暂停，1暂停，2不暂停
               	  sPack.PutInt( m_fnshop );    //是否第一次引导1为第一次
               	  sPack.PutInt( m_affiliatedId );    //所属模块，若为新手则为null，1101：武将界面，1101：出征界面，1201：城镇界面，1301：副本界面，1401：战斗引导
                  sPack.PutStringAry1(m_condition);
               	  sPack.PutInt( m_showcity );    //引导城市，为这个城市，可以不填
                  sPack.PutStringAry1(m_condition1);
                  sPack.PutStringNoZeroEnd(m_guidestepok);
                  sPack.PutIntAry1(m_skip);
                  sPack.PutStringAry1(m_args);
               	  sPack.PutInt( m_Showgirl );    //是否显示天剑传人，1为显示
               	  sPack.PutInt( m_Showarrow );    //方向提示 1：上，2：下，3：左，4：右，5：左上角，6：右上角，7：左下角，8右下角
                  sPack.PutStringNoZeroEnd(m_Showtext);
                  sPack.PutStringNoZeroEnd(m_Showvoice);
        }
}
