/*
 * Keeps a breakdown combo bar at an enemy's body anchor, turns it toward the main camera and fills
 * it from the target state's timer, using the same ratio as the crane bar. Init binds the UI and
 * looks up the anchor only on its first call; later calls swap the target state and resume
 * refreshing until End.
 */
using UnityEngine;

public class DownRefreshBar : MonoBehaviour 
{
    public StateBase m_targetState;
    public UI_Battle_breakdown_comboUI m_UIinfo;
    private bool bRefresh = false;
    public Transform m_pos;

    public void Init(StateBase target)
    {
        m_targetState = target;
        // This setup runs once per component, because m_UIinfo stays assigned afterwards.
        if (!m_UIinfo)
        {
            m_UIinfo = GetComponent<UI_Battle_breakdown_comboUI>();
            m_UIinfo.m_uipos.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            var objOption = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
            if (null != objOption)
            {
                m_pos = objOption.pos_Body;
            }
        }
        bRefresh = true;
    }


    void Start()
    {

    }
	void Update () 
    {
        Refresh();
	}

    void Refresh()
    {
        if (bRefresh)
        {
            // If the body anchor is still missing, the frame is skipped and the bar stays where it
            // was; the lookup is retried on the next frame.
            if (!m_pos)
            {
                var objOption = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
                if (null == objOption)
                {
                    return;
                }
                m_pos = objOption.pos_Body;
                if (null == m_pos)
                {
                    return;
                }
            }
            gameObject.transform.position = m_pos.transform.position;

            if (null != Camera.main)
            {
                gameObject.transform.LookAt(Camera.main.transform);
            }

            // Same ratio as the crane bar: elapsed time × 1000 divided by the effect's Value1.
            m_UIinfo.m_Foreground.fillAmount = m_targetState.chanTatolTime * 1000 / m_targetState.m_effectInfo.m_Value1;
        }
    }

    public void End()
    {
        bRefresh = false;
    }
}
