using UnityEngine;

/// <summary>
/// Binds the companion detail screen: name, level, icon, three stat rows, a buff name and level, a
/// description block and a locked state. No field is bound until InitView runs.
/// </summary>
public class UI_SelSummonUI : UIScriptInfo
{
	public GameObject m_uipos; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos
	/// <summary>
	/// GameObject_SummonBg and GameObject_SummonHead have no fields. They exist only as steps in
	/// the paths of the background, line, title and icon sprites, so renaming either breaks those
	/// lookups.
	/// </summary>
	public UISprite m_Sprite_SummonBg; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/GameObject_SummonBg/m_Sprite_SummonBg
	public UISprite m_Sprite_Line1; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/GameObject_SummonBg/m_Sprite_Line1
	public UISprite m_Sprite_Line2; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/GameObject_SummonBg/m_Sprite_Line2
	public UISprite m_Sprite_Line3; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/GameObject_SummonBg/m_Sprite_Line3
	public UISprite m_Sprite_Title1; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/GameObject_SummonBg/m_Sprite_Title1
	public UISprite m_Sprite_Title2; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/GameObject_SummonBg/m_Sprite_Title2
	public UILabel m_Label_SummonName; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Label_SummonName
	public GameObject m_GameObject_SummonAtt; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_SummonAtt
	/// <summary>
	/// m_Label_AttN goes with m_Label_AttNUmN by number; the "NUm" spelling is part of the path.
	/// All six are children of m_GameObject_SummonAtt, so hiding that group hides all three rows.
	/// </summary>
	public UILabel m_Label_Att1; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonAtt/m_Label_Att1
	public UILabel m_Label_Att2; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonAtt/m_Label_Att2
	public UILabel m_Label_Att3; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonAtt/m_Label_Att3
	public UILabel m_Label_AttNUm1; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm1
	public UILabel m_Label_AttNUm2; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm2
	public UILabel m_Label_AttNUm3; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm3
	public GameObject m_GameObject_SummonBuff; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_SummonBuff
	public UILabel m_Label_BuffName; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonBuff/m_Label_BuffName
	public UILabel m_Label_BuffLv; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonBuff/m_Label_BuffLv
	/// <summary>
	/// m_Label_SummonNoPet lives inside this group and shows only while the group is active.
	/// </summary>
	public GameObject m_GameObject_LockSummon; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_LockSummon
	public UILabel m_Label_SummonNoPet; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_LockSummon/m_Label_SummonNoPet
	public UISprite m_Sprite_SummonIcon; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/GameObject_SummonHead/m_Sprite_SummonIcon
	public GameObject m_GameObject_SummonDec; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_SummonDec
	public UILabel m_Label_SummonDec; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_GameObject_SummonDec/m_Label_SummonDec
	public UILabel m_Label_SummonLv; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Label_SummonLv


    /// <summary>
    /// A path that is not found throws at its line and leaves every later field unbound. A node
    /// without the requested component gives a null field and no error here.
    /// </summary>
    public override void InitView()
    {
        // A destroyed root also compares equal to null, so nothing is bound.
        if (gameObject == null)
       	{
       		return;
       	}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_SummonBg = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_SummonBg").GetComponent<UISprite>();
		m_Sprite_Line1 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line1").GetComponent<UISprite>();
		m_Sprite_Line2 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line2").GetComponent<UISprite>();
		m_Sprite_Line3 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line3").GetComponent<UISprite>();
		m_Sprite_Title1 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Title1").GetComponent<UISprite>();
		m_Sprite_Title2 = gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Title2").GetComponent<UISprite>();
		m_Label_SummonName = gameObject.transform.FindChild("m_uipos/m_Label_SummonName").GetComponent<UILabel>();
		m_GameObject_SummonAtt = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt").gameObject;
		m_Label_Att1 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_Att1").GetComponent<UILabel>();
		m_Label_Att2 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_Att2").GetComponent<UILabel>();
		m_Label_Att3 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_Att3").GetComponent<UILabel>();
		m_Label_AttNUm1 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm1").GetComponent<UILabel>();
		m_Label_AttNUm2 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm2").GetComponent<UILabel>();
		m_Label_AttNUm3 = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttNUm3").GetComponent<UILabel>();
		m_GameObject_SummonBuff = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonBuff").gameObject;
		m_Label_BuffName = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonBuff/m_Label_BuffName").GetComponent<UILabel>();
		m_Label_BuffLv = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonBuff/m_Label_BuffLv").GetComponent<UILabel>();
		m_GameObject_LockSummon = gameObject.transform.FindChild("m_uipos/m_GameObject_LockSummon").gameObject;
		m_Label_SummonNoPet = gameObject.transform.FindChild("m_uipos/m_GameObject_LockSummon/m_Label_SummonNoPet").GetComponent<UILabel>();
		m_Sprite_SummonIcon = gameObject.transform.FindChild("m_uipos/GameObject_SummonHead/m_Sprite_SummonIcon").GetComponent<UISprite>();
		m_GameObject_SummonDec = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonDec").gameObject;
		m_Label_SummonDec = gameObject.transform.FindChild("m_uipos/m_GameObject_SummonDec/m_Label_SummonDec").GetComponent<UILabel>();
		m_Label_SummonLv = gameObject.transform.FindChild("m_uipos/m_Label_SummonLv").GetComponent<UILabel>();
	}
	
	public UI_SelSummonUI () {}
}
