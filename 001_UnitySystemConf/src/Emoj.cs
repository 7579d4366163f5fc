/*
 * Builds a popup grid of emotion buttons for chat and turns a clicked button into an emoticon code
 * for the chat input. Once the panel finishes activating, Create places the frame under the UI
 * root and destroys any buttons built earlier. It then clones a hidden template fifty times into
 * columns of four and maps each clone to a number starting at 1. SetScreenAdapt shifts the frame
 * horizontally from a base position it records once. A click sends a "##NN" code to the chat
 * builder and, while the friend dialog is active, also appends it to that dialog's input field;
 * the close sprite deactivates the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


class Emoj : UIBasePanel
{
    public UI_PlayerChatEmotionSelectionUI m_uiEmoj = null;
    private bool bInitScreenAdapt = false;
    private Vector3 frameObjVec3 = Vector3.zero;
    private int m_EMOJNUM = 50;
    private float m_XGap = 45;
    private float m_YGap = 45;
    /// <summary>
    /// Maps each cloned button to its 1-based emotion number so onEmojClicked can tell which button
    /// fired; Create empties and refills it on every activation.
    /// </summary>
    private Dictionary<GameObject, int> m_dicEmojButton = new Dictionary<GameObject, int>();
    public Emoj(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {

    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Create();
    }

    public void Create()
    {
        if (FrameObj)
        {
            FrameObj.transform.localScale = Vector3.one;
            FrameObj.transform.localPosition = new Vector3(-68, -196, -1000);
            FrameObj.transform.parent = Mgr.UI.Root.transform;

            m_uiEmoj = FrameObj.GetComponent<UI_PlayerChatEmotionSelectionUI>();

            if (m_uiEmoj)
            {
                m_uiEmoj.m_Button_EmotionIcon.SetActive(false);
                Vector3 pos = m_uiEmoj.m_Button_EmotionIcon.transform.localPosition;
                // Clones from an earlier activation are destroyed first, so opening the panel
                // again does not stack duplicate buttons on the panel.
                foreach (KeyValuePair<GameObject, int> kv in m_dicEmojButton)
                {
                    UnityEngine.Object.Destroy(kv.Key);
                }
                m_dicEmojButton.Clear();

                if (m_dicEmojButton.Count == 0)
                {
                    for (int i = 0; i < m_EMOJNUM; i++)
                    {
                        GameObject emojButton = UnityEngine.Object.Instantiate(m_uiEmoj.m_Button_EmotionIcon) as GameObject;
                        emojButton.transform.parent = m_uiEmoj.m_EmotionPanel.transform;

                        // Buttons fill columns of four from top to bottom, then move right. For
                        // example, i=5 gives row 5%4=1 (one YGap down) and column 5/4=1 (one XGap
                        // right), so fifty buttons span 13 columns, with only two in the last.
                        float PosY = pos.y - m_YGap * (i % 4);
                        float PosX = pos.x + (i / 4) * m_XGap;
                        emojButton.transform.localPosition = new Vector3(PosX, PosY, pos.z);
                        emojButton.transform.localScale = Vector3.one;

                        GameObject _obj = emojButton.transform.gameObject;
                        if (_obj)
                        {
                            UISprite spIcon = _obj.transform.FindChild("Background_EmotionIcon").GetComponent<UISprite>();
                            if (spIcon)
                            {
                                int emotionNo = i + 1;
                                // Pads the number to two digits: i=0 gives "Emotion01" and i=9
                                // gives "Emotion10".
                                string spriteName = "Emotion" + ((emotionNo < 10) ? "0" : "") + emotionNo;
                                spIcon.spriteName = spriteName;
                            }
                        }

                        emojButton.SetActive(true);

                        UIEventListener.Get(_obj).onClick = onEmojClicked;
                        UIEventListener.Get(m_uiEmoj.m_Sprite_TuchClose.gameObject).onClick = OnEmojCloseClicked;

                        m_dicEmojButton.Add(emojButton, i + 1);
                    }
                }
            }
            TweenScale tween = m_uiEmoj.GetComponent<TweenScale>();
            if (tween)
            {
                tween.ResetToBeginning();
                tween.PlayForward();
            }
            SetScreenAdapt();
        }
    }

    public void OnEmojCloseClicked(GameObject go)
    {
        Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
    }
    public override void SetScreenAdapt()
    {
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            //不填满时，采用FOV调整，不需要UI处理适配
            return;
        }
        // The unadjusted position is captured only the first time adaptation runs, so later calls
        // subtract the delta from the same base instead of adding shift upon shift.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        float adaptPosX = frameObjVec3.x - adapt.m_fAdaptDeltaX;
 
        float H = frameObjVec3.y;
        float Z = frameObjVec3.z;
        frameObj.transform.localPosition = new Vector3(adaptPosX, H, Z);
    }

    public void onEmojClicked(GameObject go)
    {
        if (m_dicEmojButton.ContainsKey(go))
        {
            // Uses the same two-digit padding as the sprite names, so button 7 yields "##07".
            string emoj = "##" + ((m_dicEmojButton[go] < 10) ? "0" : "") + m_dicEmojButton[go];
            CreatePlayerChat.GetInstance().AddEmojToStr(emoj);

            UI_Friend_Dlg f_Dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
            // The code always goes to the chat builder, but it is typed into the friend dialog's
            // input only while that dialog is active.
            if (f_Dlg.actived)
            {
                UIInput input = f_Dlg.m_UIInfo.m_Input_ChatInputbg.GetComponent<UIInput>();
                input.value += emoj;
            }
        }
    }

    private void Update()
    {
    }
}
