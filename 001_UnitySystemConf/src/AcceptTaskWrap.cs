/// <summary>
/// Moves an array of TaskInfoWrap records through a Packet as a short count followed by each record
/// in order; a null array is written as count zero and read back as an empty array.
/// </summary>
class AcceptTaskWrap : Wrapper
{
	public TaskInfoWrap[]	m_vecTasks;
	public override void Serialize(Packet pack)
	{
		if (null == m_vecTasks)
		{
			pack.PutShort(0);
			return;
		}
		
		pack.PutShort((short)m_vecTasks.Length);
		for (int i = 0; i < m_vecTasks.Length; i++)
		{
			m_vecTasks[i].Serialize(pack);
		}
		
	}
	
	public override void UnSerialize(Packet pack)
	{
		
		m_vecTasks = new TaskInfoWrap[pack.GetShort()];
		for (int i = 0; i < m_vecTasks.Length; i++)
		{
			TaskInfoWrap taskInfo = new TaskInfoWrap();
			taskInfo.UnSerialize(pack);
			m_vecTasks[i] = taskInfo;
		}
	}
}
