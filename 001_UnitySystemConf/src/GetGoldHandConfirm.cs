/*
 * Shows a lazily created singleton confirmation box for buying gold with diamonds. Creat builds
 * the box under the UI root and fills in the diamond cost and the gold amount. Cancel destroys the
 * box, and buy sends GoldHand's request and then destroys it.
 */
using UnityEngine;
using Game;

public class GetGoldHandConfirm {
	public static GetGoldHandConfirm mMessageConfirm;
	private UI_GetGoldHandConfirmUI m_MessageConfirminfo;
	
	public GameObject UI_MessageConfirm;
	
	public static GetGoldHandConfirm Instance() {
		if(mMessageConfirm == null) {
			mMessageConfirm = new GetGoldHandConfirm();
		}
		return mMessageConfirm;
	}
	
	public void Creat(int nDiamon,int nMoney)
	{
        // A destroyed Unity object tests as false, so a new box is built after either button
        // closes the old one. Calling Creat while a box is open changes nothing, not even the
        // amounts.
        if ( !UI_MessageConfirm )
        {
            UI_MessageConfirm = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GoldHandMessageBox, null);
            UI_MessageConfirm.transform.parent = Mgr.UI.Root.transform;
            UI_MessageConfirm.transform.localScale = Vector3.one;
            UI_MessageConfirm.transform.localPosition = Vector3.zero;
            UI_MessageConfirm.SetActive( true );
            m_MessageConfirminfo = UI_MessageConfirm.GetComponent<UI_GetGoldHandConfirmUI>();
            m_MessageConfirminfo.m_Label_ConsumeDiamon.text = nDiamon.ToString();
            m_MessageConfirminfo.m_Label_GetGold.text = nMoney.ToString();
            UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyGoldCancel).onClick = Close;
            UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyGold).onClick = Buy;
        }
	}
	
	private void Close(GameObject go)
	{
		Object.Destroy(UI_MessageConfirm);
	}
	
	private void Buy(GameObject go)
	{
		GoldHand.Instance().SendGetOneTurnMsg();
		Object.Destroy(UI_MessageConfirm);
	}
	
}
