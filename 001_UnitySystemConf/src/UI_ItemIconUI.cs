/*
 * Caches the parts of an item icon: the root's own UISprite, plus child labels and sprites and a
 * group holding two number labels. Unlike most of these views, the root object itself carries the
 * icon sprite, and its parts sit directly under it with no m_uipos container.
 */
using UnityEngine;

public  class UI_ItemIconUI : UIScriptInfo
{                                   public UISprite m_UI_ItemIcon; 
          public UILabel  m_name;          public UILabel  m_num;          public UISprite m_quality;          public UISprite m_corner; 
    public UnityEngine.GameObject   m_GameObject_InterZoneNum; 
          public UILabel  m_num1;          public UILabel  m_num2; 
               public UISprite m_Sprite_WipePoint; 

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        // Read from the root itself, not from a child, so this is null if the root has no
        // UISprite.
        m_UI_ItemIcon = this.gameObject.GetComponent<UISprite>() as UISprite;
        m_name = this.gameObject.transform.FindChild("m_name").GetComponent<UILabel>() as UILabel;
        m_num = this.gameObject.transform.FindChild("m_num").GetComponent<UILabel>() as UILabel;
        m_quality = this.gameObject.transform.FindChild("m_quality").GetComponent<UISprite>() as UISprite;
        m_corner = this.gameObject.transform.FindChild("m_corner").GetComponent<UISprite>() as UISprite;
        // m_num1 and m_num2 hang under this group, so deactivating it hides both at once.
        m_GameObject_InterZoneNum = this.gameObject.transform.FindChild("m_GameObject_InterZoneNum").gameObject as UnityEngine.GameObject;
        m_num1 = this.gameObject.transform.FindChild("m_GameObject_InterZoneNum/m_num1").GetComponent<UILabel>() as UILabel;
        m_num2 = this.gameObject.transform.FindChild("m_GameObject_InterZoneNum/m_num2").GetComponent<UILabel>() as UILabel;
        m_Sprite_WipePoint = this.gameObject.transform.FindChild("m_Sprite_WipePoint").GetComponent<UISprite>() as UISprite;
    }
}
