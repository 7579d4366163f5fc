/*
 * Shows a story speech bubble. Create takes a game or city bubble prefab from the UI pool, fills
 * its label from the talk table by id and stage, sizes the backing sprite to the text and
 * positions it. Update then keeps the bubble at the given monster position and rotation, and
 * destroys it once m_DurTm seconds of frame time have passed.
 */
using UnityEngine;

/// <summary>
/// 剧情对话气泡
/// </summary>
public class StoryLineTalk
{
	public enum TalkType
	{
		TT_CITY = 0,
		TT_GAME = 1,
	}

	public GameObject m_goStoryLineTalk;
	private UI_StoryLineTalkUI m_uiStoryLineTalk;
	private UI_StoryLineTalk_cityUI m_uiStoryLineCityTalk;
	private TalkType type;
	private float m_fExistTime;
	private int m_lineHeight;
	private int m_lineWidth;
	private float m_DurTm;
	private Vector3 m_OffSet;

	/// <summary>
	/// Always builds a game-type bubble for stage 1.
	/// </summary>
	public StoryLineTalk(int talkid, float x, float y, float z, int fontSz, float durTm, Vector3 offset)
	{
		m_fExistTime = 0.0f;
		m_DurTm = durTm;
		m_OffSet = offset;
		Create(talkid, x, y, z, fontSz, 1, TalkType.TT_GAME);
	}

	/// <summary>
	/// Leaves m_DurTm and m_OffSet at zero, so the first Update destroys the bubble, because
	/// elapsed time is never below 0.
	/// </summary>
	public StoryLineTalk()
	{
		m_fExistTime = 0.0f;
	}

	public void Create(int talkid, float x, float y, float z, int fontSz, int stage = 1, TalkType _type = TalkType.TT_GAME)
	{
		type = _type;
		// A call does nothing while a bubble exists.
		if(null == m_goStoryLineTalk)
		{
			GameObject parent = GameObject.Find("TalkGB");
			if(type == TalkType.TT_GAME)
			{
				m_goStoryLineTalk = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StoryLineTalk, parent);
				if(null == m_goStoryLineTalk)
					return;
				m_uiStoryLineTalk = m_goStoryLineTalk.GetComponent<UI_StoryLineTalkUI>();
			}
			else if(type == TalkType.TT_CITY)
			{
				m_goStoryLineTalk = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StoryLineTalk_city, parent);
				if(null == m_goStoryLineTalk)
					return;
				m_uiStoryLineCityTalk = m_goStoryLineTalk.GetComponent<UI_StoryLineTalk_cityUI>();
			}
			m_goStoryLineTalk.SetActive(true);
			m_goStoryLineTalk.transform.localScale = new Vector3(0.004f, 0.004f, 0.004f);

			CData_Talk_Element talkData = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(talkid, stage);
			// On a config error the bubble stays visible with the prefab's own text, unsized and
			// unpositioned.
			if(talkData.GetError())
				return;

			if(type == TalkType.TT_GAME)
			{
				m_uiStoryLineTalk.m_Label_ChatTest.fontSize = fontSz;
				m_uiStoryLineTalk.m_Label_ChatTest.text = talkData.m_TalkString;
				m_uiStoryLineTalk.m_Label_ChatTest.UpdateNGUIText();
				m_lineHeight = m_uiStoryLineTalk.m_Label_ChatTest.height;
				m_lineWidth = m_uiStoryLineTalk.m_Sprite_Storylinetalk.width;
				// The sprite keeps its width and is made 50 taller than the label, e.g. a label 60
				// high gives a sprite 110 high.
				m_uiStoryLineTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
			}
			else if(type == TalkType.TT_CITY)
			{
				m_uiStoryLineCityTalk.m_Label_ChatTest.fontSize = fontSz;
				m_uiStoryLineCityTalk.m_Label_ChatTest.text = talkData.m_TalkString;
				m_uiStoryLineCityTalk.m_Label_ChatTest.UpdateNGUIText();
				m_lineHeight = m_uiStoryLineCityTalk.m_Label_ChatTest.height;
				m_lineWidth = m_uiStoryLineCityTalk.m_Sprite_Storylinetalk.width;
				m_uiStoryLineCityTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
			}

			int layer = 23;
			ComFunc.ChangeLayer(m_goStoryLineTalk, false, layer);
			SetTalkPos(new Vector3(x, y, z));
		}
	}

	private void SetTalkPos(Vector3 pos)
	{
		m_goStoryLineTalk.transform.position = new Vector3(pos.x, pos.y, pos.z);
		if(type == TalkType.TT_GAME)
		{
			m_uiStoryLineTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
		}
		else if(type == TalkType.TT_CITY)
		{
			m_uiStoryLineCityTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
		}
		// x comes from transforming the bubble's local position through its own transform, while y
		// and z come straight from pos plus the offset, e.g. pos.y 2 with offset.y 0.5 gives 2.5.
		Vector3 localPos = m_goStoryLineTalk.transform.localPosition;
		Vector3 worldPos = m_goStoryLineTalk.transform.TransformPoint(localPos.x, localPos.y, localPos.z);
		m_goStoryLineTalk.transform.position = new Vector3(worldPos.x + m_OffSet.x, pos.y + m_OffSet.y, pos.z + m_OffSet.z);
	}

	public void Close()
	{
		if(null != m_goStoryLineTalk)
			m_goStoryLineTalk.SetActive(false);
	}

	public void ChangeTalkPos(Vector3 v)
	{
		// The next Update overwrites this, because SetTalkPos sets the world position again.
		m_goStoryLineTalk.transform.localPosition = v;
	}

	public void Destroy()
	{
		if(m_goStoryLineTalk)
			Object.Destroy(m_goStoryLineTalk);
	}

	public void Update(Vector3 monPos, Quaternion rot)
	{
		SetTalkPos(monPos);
		m_goStoryLineTalk.transform.rotation = rot;
		m_fExistTime += Time.deltaTime;
		if(m_fExistTime >= m_DurTm)
		{
			Destroy();
		}
	}
}
