/*
 * Caches references to two independent groups in one prefab, each reached from the root transform
 * without an m_uipos wrapper. InitView fills the first group's labels, sprites and chest node,
 * then the second group's label and container, in hierarchy order. It skips every lookup when
 * gameObject is null or destroyed.
 */
using UnityEngine;

public class UI_Point_AllUI : UIScriptInfo
{
 	public UnityEngine.GameObject m_SpringHunting_Name;
 	public UILabel m_Label_SpringHunting_Name;
 	public UISprite m_Sprite_SpringHunting_Shadow1;
 	public UISprite m_Sprite_SpringHunting_Shadow2;
 	public UILabel m_Label_SpringHunting_PowerLimit;
 	public UILabel m_Label_SpringHunting_PowerNum;
 	public UnityEngine.GameObject m_SpringHunting_ChestName;
 	public UnityEngine.GameObject m_HardChallenge_Name;
 	public UILabel m_Label_HardChallenge_Name;
 	public UnityEngine.GameObject m_GameObject_WinGroup;

    public override void InitView()
    {
        if ((UnityEngine.Object)this.gameObject == null)
        {
            return;
        }
        // Paths here begin at the root's direct children. Moving these groups under another node
        // would break every lookup in this method, and the first failing .gameObject or
        // GetComponent call would throw.
        m_SpringHunting_Name = this.gameObject.transform.FindChild("m_SpringHunting_Name").gameObject;
        m_Label_SpringHunting_Name = this.gameObject.transform.FindChild("m_SpringHunting_Name/m_Label_SpringHunting_Name").GetComponent<UILabel>();
        m_Sprite_SpringHunting_Shadow1 = this.gameObject.transform.FindChild("m_SpringHunting_Name/m_Sprite_SpringHunting_Shadow1").GetComponent<UISprite>();
        m_Sprite_SpringHunting_Shadow2 = this.gameObject.transform.FindChild("m_SpringHunting_Name/m_Sprite_SpringHunting_Shadow2").GetComponent<UISprite>();
        m_Label_SpringHunting_PowerLimit = this.gameObject.transform.FindChild("m_SpringHunting_Name/m_Label_SpringHunting_PowerLimit").GetComponent<UILabel>();
        m_Label_SpringHunting_PowerNum = this.gameObject.transform.FindChild("m_SpringHunting_Name/m_Label_SpringHunting_PowerNum").GetComponent<UILabel>();
        // m_SpringHunting_ChestName is a sibling of m_SpringHunting_Name, not a child, and only
        // the node itself is cached, not any component on it.
        m_SpringHunting_ChestName = this.gameObject.transform.FindChild("m_SpringHunting_ChestName").gameObject;
        m_HardChallenge_Name = this.gameObject.transform.FindChild("m_HardChallenge_Name").gameObject;
        m_Label_HardChallenge_Name = this.gameObject.transform.FindChild("m_HardChallenge_Name/m_Label_HardChallenge_Name").GetComponent<UILabel>();
        // m_GameObject_WinGroup is stored as a bare GameObject, and none of its children are
        // looked up here.
        m_GameObject_WinGroup = this.gameObject.transform.FindChild("m_HardChallenge_Name/m_GameObject_WinGroup").gameObject;
    }
}
