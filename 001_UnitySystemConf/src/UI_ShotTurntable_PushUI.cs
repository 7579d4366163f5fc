/*
 * Binds the popup's root and gem-count label by child path when the view starts, then runs the
 * array and clone setup steps, which do nothing here.
 */
using UnityEngine;

[AddComponentMenu("Scripts/UI/UIInfo/UI_ShotTurntable_PushUI")]
public class UI_ShotTurntable_PushUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_HaveGem;

    public override void InitView()
    {
        if(gameObject == null  )
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_HaveGem = gameObject.transform.FindChild("m_uipos/m_Label_HaveGem").GetComponent<UILabel>();
        InitArray();
		InitCloneObj();
    }
    private void InitArray()
    {
        	InitArray2();
    }
    private void InitArray2()
    {
        
    }
    private void InitCloneObj()
    {
        
    }
}
