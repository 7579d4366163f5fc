/*
 * Binds the parts of a recharge pack entry prefab to typed fields by looking up fixed child paths
 * under m_UI_Pos. InitView fills every field and then prepares the item-name template: it attaches
 * the nested binder component to that child, lets it bind its own labels and icon slot, and then
 * hides it so it only serves as a source for copies. The nested component does the same path
 * binding relative to its own object, so a copy can be bound with its own InitView.
 */
using UnityEngine;

public class UI_RechargePackInfoUI : UIScriptInfo
{
    public GameObject m_UI_Pos;                                     //UI根节点
    public UISprite m_Sprite_Icon;                                  //icon图片
    public UISprite m_Sprite_HeroQuePic;                            //英雄缺省显示
    public UILabel m_Label_name;                                    //名字
    public GameObject m_GameObject_BuyButtonGroup;                  //购买包裹
    public GameObject m_Button_choose;                              //按钮花钱买
    public UILabel m_Label_moneynums;                               //金钱数量
    public UILabel m_Label_OriginalPriceMoneynums;                  //原价金钱数量
    public UILabel m_Label_CardMoney;                               //月光卡金额
    public UILabel m_Label_VIPEXP;                                  //vip经验
    public UILabel m_Label_TimeLimit;                               //时间
    public GameObject m_GameObject_ItemNamePos;                     //装item位置
    public GameObject m_GameObject_ItemNamexx;                      //item复制体
    public UILabel m_Label_ItemName;                                //item名字
    public UILabel m_Label_ItemNum;                                 //item数量
    public GameObject m_GameObject_ItemIconPos;                     //Icon位置 
    public GameObject m_GameObject_ValueAddGroup;                   //折上折
    public UILabel m_Label_ValueAdd;                                //折上折
    public UILabel m_Label_BuyTimeLimitValue;                       //购买时间限制
    //End
    public override void InitView()
    {
        // FindChild returns null for a renamed or moved child, and the following .gameObject or
        // GetComponent call then throws, so the paths must match the prefab exactly.
        if (null == this.gameObject)
        {
            return;
        }
        m_UI_Pos = this.gameObject.transform.FindChild("m_UI_Pos").gameObject;
        m_Sprite_Icon = this.gameObject.transform.FindChild("m_UI_Pos/m_Sprite_Icon").GetComponent<UISprite>();
        m_Sprite_HeroQuePic = this.gameObject.transform.FindChild("m_UI_Pos/m_Sprite_HeroQuePic").GetComponent<UISprite>();
        m_Label_name = this.gameObject.transform.FindChild("m_UI_Pos/m_Label_name").GetComponent<UILabel>();
        m_GameObject_BuyButtonGroup = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup").gameObject;
        m_Button_choose = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Button_choose").gameObject;
        m_Label_moneynums = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_moneynums").GetComponent<UILabel>();
        m_Label_OriginalPriceMoneynums = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_OriginalPriceMoneynums").GetComponent<UILabel>();
        m_Label_CardMoney = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_Bg/m_Label_CardMoney").GetComponent<UILabel>();
        m_Label_VIPEXP = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_Bg/m_Label_VIPEXP").GetComponent<UILabel>();
        m_Label_TimeLimit = this.gameObject.transform.FindChild("m_UI_Pos/m_Label_TimeLimit").GetComponent<UILabel>();
        m_GameObject_ItemNamePos = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamePos").gameObject;
        m_GameObject_ItemNamexx = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx").gameObject;
        m_Label_ItemName = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemName").GetComponent<UILabel>();
        m_Label_ItemNum = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemNum").GetComponent<UILabel>();
        m_GameObject_ItemIconPos = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_GameObject_ItemIconPos").gameObject;
        m_GameObject_ValueAddGroup = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup").gameObject;
        m_Label_ValueAdd = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>();
        // This label sits inside the discount group, so hiding that group also hides the buy-limit
        // counter.
        m_Label_BuyTimeLimitValue = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup/m_Label_BuyTimeLimitValue").GetComponent<UILabel>();
        InitArray();
        // Must run after m_GameObject_ItemNamexx is bound above, since it adds a component to that
        // object.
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
        //创建复制体
        //GameObject_ItemName
        UI_RechargePackInfoGameObject_ItemName GameObject_ItemNameScript = m_GameObject_ItemNamexx.gameObject.AddComponent<UI_RechargePackInfoGameObject_ItemName>();
        GameObject_ItemNameScript.InitView();
        // The template is hidden after its binder is set up; its child references stay valid while
        // it is inactive.
        m_GameObject_ItemNamexx.gameObject.SetActive(false);
    }
    //复制体
    //GameObject_ItemName
    public class UI_RechargePackInfoGameObject_ItemName : MonoBehaviour
    {
        public GameObject m_GameObject_ItemNamexx;
        public UILabel m_Label_ItemName;
        public UILabel m_Label_ItemNum;
        public GameObject m_GameObject_ItemIconPos;
        /// <summary>
        /// Neither field is set by the binding code here; both are left for whoever fills a copy.
        /// </summary>
        public int m_nUserData;
        public object m_arg;
        public void InitView()
        {
            if (null == this.gameObject)
            {
                return;
            }
            // Paths here are relative to the template itself, so the same InitView works on any
            // copy of it.
            m_GameObject_ItemNamexx = this.gameObject;
            m_Label_ItemName = this.gameObject.transform.FindChild("m_Label_ItemName").GetComponent<UILabel>();
            m_Label_ItemNum = this.gameObject.transform.FindChild("m_Label_ItemNum").GetComponent<UILabel>();
            m_GameObject_ItemIconPos = this.gameObject.transform.FindChild("m_GameObject_ItemIconPos").gameObject;
            InitArray();
        }
        private void InitArray()
        {
            InitArray2();
        }
        private void InitArray2()
        {
        }
    }
}
