/*
 * Resolves one map node prefab that carries five sibling variants, normal, challenge, blood,
 * baoxiang and hard, each a direct child of the root. InitView caches each variant's root object
 * together with the labels and sprites beneath it, so calling code can pick a variant and fill its
 * texts. Fields are resolved in order, and a missing path throws at that line, leaving the
 * remaining variants unbound.
 */
using UnityEngine;

public class UI_MapPoint_AllUI : UIScriptInfo 
{   
    public GameObject m_UI_MapPoint_normal;
    public UILabel m_Label_StarNum_normal;
    public UILabel m_Label_EctypeUnlockLvl_normal;
    public UILabel m_Label_EctypeName_normal;
    public GameObject m_UI_MapPoint_challenge;
    public UISprite m_Sprite_challenge_clear;
    public UILabel m_Label_EctypeNameNum;
    public UISprite m_Sprite_challenge_title;
    public GameObject m_UI_MapPoint_blood;
    public UILabel m_Label_EctypeName_blood;
    public GameObject m_UI_MapPoint_baoxiang;
    public GameObject m_UI_MapPoint_hard;
    public UILabel m_Label_StarNum_hard;
    public UILabel m_Label_EctypeName_hard;
    public UILabel m_Label_EctypeUnlockLvl_hard;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_UI_MapPoint_normal = gameObject.transform.FindChild("m_UI_MapPoint_normal").gameObject as GameObject; 
        // The star count label sits one level deeper, under an intermediate star_normal node that
        // is not cached itself.
        m_Label_StarNum_normal = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_normal/star_normal/m_Label_StarNum_normal").GetComponent<UILabel>(); 
        m_Label_EctypeUnlockLvl_normal = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_normal/m_Label_EctypeUnlockLvl_normal").GetComponent<UILabel>(); 
        m_Label_EctypeName_normal = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_normal/m_Label_EctypeName_normal").GetComponent<UILabel>(); 
        m_UI_MapPoint_challenge = gameObject.transform.FindChild("m_UI_MapPoint_challenge").gameObject as GameObject; 
        // The challenge variant has no star or unlock-level labels; it caches a clear sprite, a
        // name-number label and a title sprite instead.
        m_Sprite_challenge_clear = (UISprite)gameObject.transform.FindChild("m_UI_MapPoint_challenge/m_Sprite_challenge_clear").GetComponent<UISprite>(); 
        m_Label_EctypeNameNum = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_challenge/m_Label_EctypeNameNum").GetComponent<UILabel>(); 
        m_Sprite_challenge_title = (UISprite)gameObject.transform.FindChild("m_UI_MapPoint_challenge/m_Sprite_challenge_title").GetComponent<UISprite>(); 
        m_UI_MapPoint_blood = gameObject.transform.FindChild("m_UI_MapPoint_blood").gameObject as GameObject; 
        m_Label_EctypeName_blood = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_blood/m_Label_EctypeName_blood").GetComponent<UILabel>(); 
        // Only the root object is cached for baoxiang; no child of it is looked up.
        m_UI_MapPoint_baoxiang = gameObject.transform.FindChild("m_UI_MapPoint_baoxiang").gameObject as GameObject; 
        m_UI_MapPoint_hard = gameObject.transform.FindChild("m_UI_MapPoint_hard").gameObject as GameObject; 
        // Mirrors the normal variant: the star count sits under star_hard, then the name and
        // unlock level labels sit directly under the hard root.
        m_Label_StarNum_hard = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_hard/star_hard/m_Label_StarNum_hard").GetComponent<UILabel>(); 
        m_Label_EctypeName_hard = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_hard/m_Label_EctypeName_hard").GetComponent<UILabel>(); 
        m_Label_EctypeUnlockLvl_hard = (UILabel)gameObject.transform.FindChild("m_UI_MapPoint_hard/m_Label_EctypeUnlockLvl_hard").GetComponent<UILabel>(); 
    } 
}
