/*
 * Binds one day cell of a monthly reward grid through InitView. The item icon is the only nested
 * node: its count, quality frame, day label and corner sprite are its children. The today marker,
 * completion sprites, VIP requirement sprite and labels, and replace-sign sprite sit directly
 * under the root. Each path has to exist, since a null FindChild result makes the chained
 * GetComponent call throw and stops the remaining assignments.
 */
using UnityEngine;

public class UI_MonthRewardItemUI : UIScriptInfo 
{   
    public GameObject m_TodayItem;
    public UISprite m_ItemIcon;
    public UILabel m_num;
    public UISprite m_quality;
    public UILabel m_Label_day;
    public UISprite m_corner;
    public UISprite m_Sprite_GetComplate;
    public UISprite m_Sprite_GetComplatevip;
    public UISprite m_Sprite_GetVipItem;
    public UISprite m_Sprite_VipNeed;
    public UILabel m_Label_VipNeedText;
    public UILabel m_Label_VipNeed;
    public UISprite m_Sprite_ReplaceSign;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_TodayItem = gameObject.transform.FindChild("m_TodayItem").gameObject as GameObject; 
        m_ItemIcon = (UISprite)gameObject.transform.FindChild("m_ItemIcon").GetComponent<UISprite>(); 
        m_num = (UILabel)gameObject.transform.FindChild("m_ItemIcon/m_num").GetComponent<UILabel>(); 
        m_quality = (UISprite)gameObject.transform.FindChild("m_ItemIcon/m_quality").GetComponent<UISprite>(); 
        m_Label_day = (UILabel)gameObject.transform.FindChild("m_ItemIcon/m_Label_day").GetComponent<UILabel>(); 
        m_corner = (UISprite)gameObject.transform.FindChild("m_ItemIcon/m_corner").GetComponent<UISprite>(); 
        // The plain and vip completion sprites are separate nodes with separate fields.
        m_Sprite_GetComplate = (UISprite)gameObject.transform.FindChild("m_Sprite_GetComplate").GetComponent<UISprite>(); 
        m_Sprite_GetComplatevip = (UISprite)gameObject.transform.FindChild("m_Sprite_GetComplatevip").GetComponent<UISprite>(); 
        m_Sprite_GetVipItem = (UISprite)gameObject.transform.FindChild("m_Sprite_GetVipItem").GetComponent<UISprite>(); 
        // The VIP requirement is split into a sprite and two labels, text and value, all siblings
        // at root level rather than grouped under one node.
        m_Sprite_VipNeed = (UISprite)gameObject.transform.FindChild("m_Sprite_VipNeed").GetComponent<UISprite>(); 
        m_Label_VipNeedText = (UILabel)gameObject.transform.FindChild("m_Label_VipNeedText").GetComponent<UILabel>(); 
        m_Label_VipNeed = (UILabel)gameObject.transform.FindChild("m_Label_VipNeed").GetComponent<UILabel>(); 
        m_Sprite_ReplaceSign = (UISprite)gameObject.transform.FindChild("m_Sprite_ReplaceSign").GetComponent<UISprite>(); 
    } 
}
