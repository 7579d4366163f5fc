/// <summary>
/// Holds one row of the task table and moves it to and from a Packet. UnSerialize and Serialize
/// handle the same fifteen fields in the same order: twelve ints, the name and description strings,
/// then m_TaskPic as a final int. Adding or moving a field therefore means changing both methods
/// together to keep the byte layout readable. After reading, the name and description are replaced
/// by what CLanguage.getLanStr returns for them. m_bError starts true, and the loaders set it to
/// false on every element they create, so a default-built element marks a failed lookup.
/// </summary>
public class CData_task_Element
{
	public bool m_bError = true;
	public int m_TaskID ; /* 任务ID */
	public int m_TaskType ; /* 任务类型 */
	public int m_WeekDay ; /* 每周开启 */
	public int m_TaskLevel ; /* 任务要求等级 */
	public int m_TaskCloseType ; /* 完成任务类型 */
	public int m_TaskCloseNums ; /* 完成次数 */
	public int m_NestTask ; /* 后置任务 */
	public int m_TaskRewardExp ; /* 奖励经验 */
	public int m_TaskRewardDiamod ; /* 奖励钻石 */
	public int m_TaskRewardGold ; /* 奖励金币 */
	public int m_TaskRewardItem ; /* 奖励道具CID */
	public int m_TaskRewardItemNum ; /* 奖励道具数量 */
	public string m_TaskName ; /* 任务姓名 */
	public string m_TaskDepict ; /* 描述 */
	public int m_TaskPic ; 

	public bool GetError ()
	{
		return m_bError;
	}

	public void SetError (bool bError)
	{
		m_bError = bError;
	}

	public void UnSerialize(Packet sPack)
	{
		m_TaskID = sPack.GetInt();
		m_TaskType = sPack.GetInt();
		m_WeekDay = sPack.GetInt();
		m_TaskLevel = sPack.GetInt();
		m_TaskCloseType = sPack.GetInt();
		m_TaskCloseNums = sPack.GetInt();
		m_NestTask = sPack.GetInt();
		m_TaskRewardExp = sPack.GetInt();
		m_TaskRewardDiamod = sPack.GetInt();
		m_TaskRewardGold = sPack.GetInt();
		m_TaskRewardItem = sPack.GetInt();
		m_TaskRewardItemNum = sPack.GetInt();
		m_TaskName = sPack.GetString();
		m_TaskName = CLanguage.getLanStr(m_TaskName);
		m_TaskDepict = sPack.GetString();
		m_TaskDepict = CLanguage.getLanStr(m_TaskDepict);
		m_TaskPic = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_TaskID); 
		sPack.PutInt(m_TaskType); 
		sPack.PutInt(m_WeekDay); 
		sPack.PutInt(m_TaskLevel); 
		sPack.PutInt(m_TaskCloseType); 
		sPack.PutInt(m_TaskCloseNums); 
		sPack.PutInt(m_NestTask); 
		sPack.PutInt(m_TaskRewardExp); 
		sPack.PutInt(m_TaskRewardDiamod); 
		sPack.PutInt(m_TaskRewardGold); 
		sPack.PutInt(m_TaskRewardItem); 
		sPack.PutInt(m_TaskRewardItemNum); 
		sPack.PutStringNoZeroEnd(m_TaskName); 
		sPack.PutStringNoZeroEnd(m_TaskDepict); 
		sPack.PutInt(m_TaskPic); 
	}
}
