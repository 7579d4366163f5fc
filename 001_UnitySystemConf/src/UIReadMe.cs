/*
 * Shows a help window for a message id looked up in the readme table. Active stores the id and
 * fills the window at once from the table row. '@' becomes a line break, and up to three
 * parameters are formatted into the body.
 */
using System.Collections.Generic;
using UnityEngine;

class UIReadMe : UIBasePanel
{
    public UIReadMe(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default):
        base(id, _resName, _impower){}

    private UI_ReadmeUI m_script;
    private UILabel m_Lbl_ReadmeTitle;
    private UILabel m_Lbl_ReadmeText;
    private int m_MessageID;
    /// <summary>
    /// Binds the labels and close button that OpenReadMe writes to, so it must run before the first
    /// Active.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_script = FrameObj.GetComponent<UI_ReadmeUI>();

        m_Lbl_ReadmeTitle = m_script.m_Label_ReadmeTitle;
        m_Lbl_ReadmeText = m_script.m_Label_ReadmeText;
        UIEventListener.Get(m_script.m_Close_Readme).onClick = Click_Close;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // arg must be a boxed int; any other type throws InvalidCastException.
        m_MessageID = (int)arg;

        OpenReadMe();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    private void Click_Close(GameObject go)
    {
        DeActive();
    }

    private void OpenReadMe()
    {
        
        CData_Readme_Element element=CData_Readme.GetInstance().GetValue_ByID(m_MessageID);
        if(!element.GetError())
        {
            // The first two entries of m_CreatePos give the x and y placement, and z is fixed at
            // 0.
            frameObj.transform.localPosition=new Vector3(element.m_CreatePos[0],element.m_CreatePos[1],0f);
            frameObj.SetActive(true);


            if (InitServerConfig.bIosReview)
            {
                CData_AttributeName_Element vipName = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");

                if (!vipName.GetError())
                {
                    element.m_ReadmeContent = element.m_ReadmeContent.Replace("VIP", vipName.m_Name);
                    element.m_ReadmeTitle = element.m_ReadmeTitle.Replace("VIP", vipName.m_Name);
                }
            }

            m_Lbl_ReadmeTitle.text=element.m_ReadmeTitle.Replace("@","\n");

            string content=element.m_ReadmeContent.Replace("@", "\n");


            List<object> objList=new List<object>();

            // Negative params are skipped, so later ones move down: Param1 -1 with Param2 100
            // makes {0} the converted 100.
            if (element.m_Param1 >= 0)
            {
                objList.Add(element.m_Param1);
            }
            if (element.m_Param2 >= 0)
            {
                objList.Add(element.m_Param2);
            }
            if (element.m_Param3 >= 0)
            {
                objList.Add(element.m_Param3);
            }
            
            for (int i = 0; i < objList.Count; i++)
            {
                int time = 0;

                // Values whose text parses as an int go through ChangeTimeByTimeZoneEx before
                // formatting.
                if (int.TryParse(objList[i].ToString(), out time))
                {
                    objList[i] = CTools.Instance().ChangeTimeByTimeZoneEx(time);
                }
            }
            

            // string.Format throws FormatException if content uses more placeholders than there
            // are collected params.
            m_Lbl_ReadmeText.text = string.Format(content, objList.ToArray());
        }
    }
}
