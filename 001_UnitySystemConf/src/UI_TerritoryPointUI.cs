/*
 * Resolves the named children of one prefab into typed fields for other code to update. InitView
 * finds every node under m_uipos by a full path from this object's transform. It keeps either the
 * GameObject or its UILabel or UISprite component. Nothing is read or shown here: the fields only
 * hold references, are unset until InitView runs and are replaced on every call.
 */
using UnityEngine;

public class UI_TerritoryPointUI : UIScriptInfo 
{
    public GameObject m_uipos;
    public GameObject m_Button_OpenExplore;
    public UILabel m_Label_PointDec;
    public UILabel m_Label_PointDecNum;
    public UISprite m_Sprite_RewardTip;
    public UILabel m_Label_TimeLast;
    public UISprite m_Sprite_TimeLast;
    public GameObject m_GameObject_CanExplore;
    public GameObject m_GameObject_ExploreDone;
    public GameObject m_GameObject_CommonPoint;
    public UILabel m_Label_PointName;
    public GameObject m_GameObject_UnionPoint;
    public UISprite m_Sprite_UnionPoint;
    public UILabel m_Label_UnionPointName;
    public GameObject m_GameObject_HeveReward;
    public UILabel m_Label_HeveRewardNum;
    
    public override void InitView()
    {
        // A null or destroyed object returns before any lookup, so code reading the fields
        // afterwards may still find them unset.
        if(null == gameObject)return;
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_OpenExplore = gameObject.transform.FindChild("m_uipos/m_Button_OpenExplore").gameObject;
        m_Label_PointDec = gameObject.transform.FindChild("m_uipos/m_Label_PointDec").GetComponent<UILabel>();
        m_Label_PointDecNum = gameObject.transform.FindChild("m_uipos/m_Label_PointDecNum").GetComponent<UILabel>();
        m_Sprite_RewardTip = gameObject.transform.FindChild("m_uipos/m_Sprite_RewardTip").GetComponent<UISprite>();
        m_Label_TimeLast = gameObject.transform.FindChild("m_uipos/m_Label_TimeLast").GetComponent<UILabel>();
        // This sprite is nested under the m_Label_TimeLast label rather than beside it, so moving
        // the label changes this path too.
        m_Sprite_TimeLast = gameObject.transform.FindChild("m_uipos/m_Label_TimeLast/m_Sprite_TimeLast").GetComponent<UISprite>();
        m_GameObject_CanExplore = gameObject.transform.FindChild("m_uipos/m_GameObject_CanExplore").gameObject;
        m_GameObject_ExploreDone = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreDone").gameObject;
        // The common and union groups each keep their own name label under a separate parent
        // object, and only the union group adds a sprite.
        m_GameObject_CommonPoint = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonPoint").gameObject;
        m_Label_PointName = gameObject.transform.FindChild("m_uipos/m_GameObject_CommonPoint/m_Label_PointName").GetComponent<UILabel>();
        m_GameObject_UnionPoint = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPoint").gameObject;
        m_Sprite_UnionPoint = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPoint/m_Sprite_UnionPoint").GetComponent<UISprite>();
        m_Label_UnionPointName = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPoint/m_Label_UnionPointName").GetComponent<UILabel>();
        m_GameObject_HeveReward = gameObject.transform.FindChild("m_uipos/m_GameObject_HeveReward").gameObject;
        // The reward count label is found under m_GameObject_HeveReward, so that container must
        // exist even though only the label is cached from inside it.
        m_Label_HeveRewardNum = gameObject.transform.FindChild("m_uipos/m_GameObject_HeveReward/m_Label_HeveRewardNum").GetComponent<UILabel>();
    }
}
