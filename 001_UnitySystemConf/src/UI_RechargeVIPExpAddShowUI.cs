/*
 * Binds the VIP-experience popup's root and description label by child path when the view starts,
 * then runs the array and clone setup steps, which do nothing here.
 */
using UnityEngine;

[AddComponentMenu("Scripts/UI/UIInfo/UI_RechargeVIPExpAddShowUI")]
public class UI_RechargeVIPExpAddShowUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_Describe;

    public override void InitView()
    {
        if(gameObject == null  )
        {
            return;
        }
        // Child names and paths must match the prefab hierarchy exactly.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_Describe = gameObject.transform.FindChild("m_uipos/m_Label_Describe").GetComponent<UILabel>();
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
