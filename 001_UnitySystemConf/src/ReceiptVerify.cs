/*
 * Queues purchase receipts and sends them to the server for verification one at a time.
 * pushReceiptInfo adds a receipt to the in-memory list and saves it in one of five PlayerPrefs
 * slots scoped to the user's uID, and clear() reloads those slots. processNextOne sends the last
 * queued receipt and takes a 10-second lock that shows a wait panel. The server acknowledgement
 * (OnNetMsgAckVerifyReceipt) or a countdown in update ends the lock, and each of them then starts
 * the next receipt. A verified receipt is consumed through the SDK. OnNetMsgNtfOrderCompleted
 * separately refreshes recharge pack views and reports revenue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

internal class ReceiptInfo
{
	public eReceiptState eState;

	public string strProductID = string.Empty;

	public string strReceiptData = string.Empty;

	public string strExt = string.Empty;

	public string strPackageName = string.Empty;
}

public class ReceiptVerify
{
	/// <summary>
	/// Pending receipts. processNextOne always takes the last entry, so the most recently pushed
	/// receipt is sent first.
	/// </summary>
	private static List<ReceiptInfo> s_dicReceiptInfoMap = new List<ReceiptInfo>();

	/// <summary>
	/// Milliseconds left on the in-flight request. A value above zero means a request is
	/// outstanding and processNextOne will not send another.
	/// </summary>
	private static int s_nLockTm = 0;

	/// <summary>
	/// Receipt data of the in-flight request. Acknowledgements and timeouts use it to find the
	/// entry to remove.
	/// </summary>
	private static string s_strProcingInfo = string.Empty;

	private const byte c_byLocalRecordMax = 5;

	/// <summary>
	/// dt is in seconds and is converted to milliseconds. For example, dt 0.016 subtracts 16, so a
	/// 10000 ms lock runs out after about 625 such frames.
	/// </summary>
	public static void update(float dt)
	{
		if (ReceiptVerify.s_nLockTm > 0)
		{
			ReceiptVerify.s_nLockTm -= (int)(dt * 1000f);
			if (ReceiptVerify.s_nLockTm <= 0)
			{
				// A timeout drops the receipt from memory and unlocks before the next one is
				// tried.
				ReceiptVerify.onProcessTimeout(ReceiptVerify.s_strProcingInfo);
				ReceiptVerify.processNextOne();
			}
		}
	}

	private static ReceiptInfo getReceiptInfo(string strReceiptData)
	{
		foreach (ReceiptInfo current in ReceiptVerify.s_dicReceiptInfoMap)
		{
			if (current.strReceiptData == strReceiptData)
			{
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Null or empty receipt data is ignored. An already queued receipt is not added twice, but
	/// processing is still kicked.
	/// </summary>
	public static void pushReceiptInfo(string strPackageName, string strProductID, string strReceiptData, string strExt)
	{
		if (string.IsNullOrEmpty(strReceiptData))
		{
			return;
		}
		ReceiptInfo receiptInfo = ReceiptVerify.getReceiptInfo(strReceiptData);
		if (receiptInfo == null)
		{
			receiptInfo = new ReceiptInfo();
			receiptInfo.strReceiptData = strReceiptData;
			receiptInfo.strExt = strExt;
			receiptInfo.strProductID = strProductID;
			receiptInfo.strPackageName = strPackageName;
			ReceiptVerify.s_dicReceiptInfoMap.Add(receiptInfo);
			ReceiptVerify.saveLocalCatch(receiptInfo);
		}
		ReceiptVerify.processNextOne();
	}

	private static void rmvReceiptInfo(string strReceiptData, bool rmvLocal = false)
	{
		ReceiptInfo receiptInfo = ReceiptVerify.getReceiptInfo(strReceiptData);
		if (receiptInfo != null)
		{
			ReceiptVerify.s_dicReceiptInfoMap.Remove(receiptInfo);
		}
		// rmvReceiptInfo may pass null here when the receipt was not in memory; rmvLocalCatch
		// returns early on null.
		if (rmvLocal)
		{
			ReceiptVerify.rmvLocalCatch(receiptInfo);
		}
	}

	/// <summary>
	/// Unlocks, empties the queue and reloads up to five receipts saved in PlayerPrefs for the
	/// current uID. It then sends the SDK the trimmed commodity IDs of all charge entries.
	/// </summary>
	public static void clear()
	{
		ReceiptVerify.UnLock();
		ReceiptVerify.s_dicReceiptInfoMap.Clear();
		for (byte b = 0; b < 5; b += 1)
		{
			string name = ReceiptVerify.fmtVerifyReceiptStr(b, "ReceiptData");
			if (PlayerPrefs.HasKey(name))
			{
				string name2 = ReceiptVerify.fmtVerifyReceiptStr(b, "PackageName");
				string name3 = ReceiptVerify.fmtVerifyReceiptStr(b, "ProductID");
				string name4 = ReceiptVerify.fmtVerifyReceiptStr(b, "Ext");
				ReceiptInfo item = new ReceiptInfo
				{
					strPackageName = PlayerPrefs.GetString(name2),
					strProductID = PlayerPrefs.GetString(name3),
					strReceiptData = PlayerPrefs.GetString(name),
					strExt = PlayerPrefs.GetString(name4)
				};
				ReceiptVerify.s_dicReceiptInfoMap.Add(item);
			}
		}
		try
		{
			string text = string.Empty;
			foreach (KeyValuePair<byte, UnitySystemConf.SystemData.ChargeInfo> current in UnitySystemConf.SystemData.m_DicChargeInfo)
			{
				current.Value.m_Commodity = CTools.Instance().GetStrTextTrim(current.Value.m_Commodity);
				// Builds a list joined by "+" with a trailing "+". For example, commodities a and
				// b give "a+b+".
				text = text + current.Value.m_Commodity + "+";
			}
			if (!string.IsNullOrEmpty(text))
			{
				SdkConector.SetSdkProductid(text);
			}
		}
		catch (Exception ex)
		{
			ILog.Warn(ex.Message);
		}
	}

	/// <summary>
	/// Removes the receipt from memory only. Its PlayerPrefs copy stays and is loaded again by the
	/// next clear().
	/// </summary>
	private static void onProcessTimeout(string strReceiptData)
	{
		ReceiptVerify.rmvReceiptInfo(strReceiptData, false);
		ReceiptVerify.UnLock();
	}

	private static void onProcessOk(string strReceiptData)
	{
		// The entry is read before removal because rmvReceiptInfo discards it and the product ID
		// is still needed for consumption.
		ReceiptInfo receiptInfo = ReceiptVerify.getReceiptInfo(strReceiptData);
		ReceiptVerify.rmvReceiptInfo(strReceiptData, true);
		ReceiptVerify.UnLock();
		if (receiptInfo != null)
		{
			SdkConector.SdkGPPayconsumeAsync(receiptInfo.strProductID);
		}
	}

	private static void onProcessFailed(string strReceiptData)
	{
		ReceiptVerify.getReceiptInfo(strReceiptData);
		ReceiptVerify.rmvReceiptInfo(strReceiptData, true);
		ReceiptVerify.UnLock();
	}

	public static void processNextOne()
	{
		if (ReceiptVerify.IsLock())
		{
			return;
		}
		int count = ReceiptVerify.s_dicReceiptInfoMap.Count;
		if (count < 1)
		{
			return;
		}
		ReceiptInfo receiptInfo = ReceiptVerify.s_dicReceiptInfoMap[count - 1];
		ReceiptVerify.s_strProcingInfo = receiptInfo.strReceiptData;
		// Locking before the send keeps update or a new push from starting a second request. The
		// lock lasts 10000 ms, which is 10 seconds.
		ReceiptVerify.Lock(10000);
		CCSMsgRequestVerifyReceipt cCSMsgRequestVerifyReceipt = new CCSMsgRequestVerifyReceipt();
		cCSMsgRequestVerifyReceipt.strPackageName = receiptInfo.strPackageName;
		cCSMsgRequestVerifyReceipt.strExt = receiptInfo.strExt;
		cCSMsgRequestVerifyReceipt.strProductID = receiptInfo.strProductID;
		cCSMsgRequestVerifyReceipt.strReceiptData = receiptInfo.strReceiptData;
		cCSMsgRequestVerifyReceipt.ucDeviceType = (byte)SystemGlobal.s_DeviceType;
		ILog.Warn("dbg request verify receipt producid: " + receiptInfo.strProductID + " ext: " + receiptInfo.strExt);
		// The server's reply is handled by OnNetMsgAckVerifyReceipt.
		AppInvoker.CallServer(1010, new object[]
		{
			cCSMsgRequestVerifyReceipt
		});
	}

	public static void OnNetMsgAckVerifyReceipt(byte cbResult)
	{
		// A result of 0 means verified. Any other value is treated as a failure, and both outcomes
		// delete the saved copy.
		if (cbResult == 0)
		{
			ReceiptVerify.onProcessOk(ReceiptVerify.s_strProcingInfo);
		}
		else
		{
			ReceiptVerify.onProcessFailed(ReceiptVerify.s_strProcingInfo);
		}
		ILog.Warn("dbg OnNetMsgAckVerifyReceipt :" + cbResult);
		ReceiptVerify.processNextOne();
	}

	public static void OnNetMsgNtfOrderCompleted(Packet stPack)
	{
		ILog.Warn("dbg ReceiveMsgNtfOrderCompleted1");
		S2CMsgNtfOrderComplete s2CMsgNtfOrderComplete = new S2CMsgNtfOrderComplete();
		s2CMsgNtfOrderComplete.UnSerialize(stPack);
		ILog.Warn("dbg ReceiveMsgNtfOrderCompleted2");
		LanraTra.SAY("OrderCompleted:" + s2CMsgNtfOrderComplete.m_ucChargeID);
		if (StaticMethod.IsRechargePackType(s2CMsgNtfOrderComplete.m_ucChargeID))
		{
			StaticMethod.RefRechargePackCount(s2CMsgNtfOrderComplete.m_ucChargeID);
			if (Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
			{
				Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).RefreshView();
			}
		}
		if (StaticMethod.IsRechargeHeroPackType(s2CMsgNtfOrderComplete.m_ucChargeID))
		{
			StaticMethod.RefRechargeHeroPackCount(s2CMsgNtfOrderComplete.m_ucChargeID);
			if (Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived)
			{
				Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).RefreshView();
			}
		}
		SdkConector.SendRevenue(s2CMsgNtfOrderComplete.m_u64OrderID, s2CMsgNtfOrderComplete.m_iCash);
	}

	/// <summary>
	/// Durations below 1 are ignored, so the wait panel never opens without a running countdown.
	/// </summary>
	private static void Lock(int nDur)
	{
		if (nDur < 1)
		{
			return;
		}
		ReceiptVerify.s_nLockTm = nDur;
		Mgr.UI.Active(FrameID.UI_OprateWait, null, true, eUIPrioType.Prio_Default);
	}

	private static void UnLock()
	{
		ReceiptVerify.s_nLockTm = 0;
		Mgr.UI.DeActive(FrameID.UI_OprateWait);
	}

	private static bool IsLock()
	{
		return ReceiptVerify.s_nLockTm > 0;
	}

	/// <summary>
	/// Builds a key of the form VerifyReceipt prefix, uID, field name and slot index joined by "_",
	/// for example "&lt;prefix&gt;_&lt;uid&gt;_Ext_2". This keeps each user's slots separate.
	/// </summary>
	private static string fmtVerifyReceiptStr(byte idx, string strType)
	{
		StringBuilder stringBuilder = new StringBuilder(64);
		stringBuilder.Append(JsonHashIDs.VerifyReceipt);
		stringBuilder.Append("_");
		stringBuilder.Append(UnitySystemConf.SystemData.uID.ToString());
		stringBuilder.Append("_");
		stringBuilder.Append(strType);
		stringBuilder.Append("_");
		stringBuilder.Append(idx.ToString());
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Returns the slot whose saved receipt data matches, or 5 when none does. Along the way
	/// unUseIndex is set to the first empty slot, or stays 5 when all five are taken.
	/// </summary>
	private static byte getReceiptInfoLocalIndex(ReceiptInfo iptinfo, ref byte unUseIndex)
	{
		unUseIndex = 5;
		for (byte b = 0; b < 5; b += 1)
		{
			string key = ReceiptVerify.fmtVerifyReceiptStr(b, "ReceiptData");
			if (PlayerPrefs.HasKey(key))
			{
				string @string = PlayerPrefs.GetString(key);
				if (@string == iptinfo.strReceiptData)
				{
					return b;
				}
			}
			else if (unUseIndex == 5)
			{
				unUseIndex = b;
			}
		}
		return 5;
	}

	private static void saveLocalCatch(ReceiptInfo iptinfo)
	{
		if (iptinfo == null)
		{
			return;
		}
		byte b = 5;
		byte receiptInfoLocalIndex = ReceiptVerify.getReceiptInfoLocalIndex(iptinfo, ref b);
		// Already saved, so it is not written again.
		if (receiptInfoLocalIndex < 5)
		{
			return;
		}
		ILog.Debug("saveLocal " + iptinfo.strProductID);
		string name = ReceiptVerify.fmtVerifyReceiptStr(b, "ReceiptData");
		PlayerPrefs.SetString(name, iptinfo.strReceiptData);
		name = ReceiptVerify.fmtVerifyReceiptStr(b, "PackageName");
		PlayerPrefs.SetString(name, iptinfo.strPackageName);
		name = ReceiptVerify.fmtVerifyReceiptStr(b, "ProductID");
		PlayerPrefs.SetString(name, iptinfo.strProductID);
		name = ReceiptVerify.fmtVerifyReceiptStr(b, "Ext");
		PlayerPrefs.SetString(name, iptinfo.strExt);
	}

	private static void rmvLocalCatch(ReceiptInfo iptinfo)
	{
		if (iptinfo == null)
		{
			return;
		}
		byte b = 5;
		byte receiptInfoLocalIndex = ReceiptVerify.getReceiptInfoLocalIndex(iptinfo, ref b);
		// Returns when the receipt was never saved locally. Otherwise all four keys of its slot
		// are deleted.
		if (receiptInfoLocalIndex >= 5)
		{
			return;
		}
		ILog.Debug("rmvLocalCatch " + iptinfo.strProductID);
		string key = ReceiptVerify.fmtVerifyReceiptStr(receiptInfoLocalIndex, "ReceiptData");
		PlayerPrefs.DeleteKey(key);
		key = ReceiptVerify.fmtVerifyReceiptStr(receiptInfoLocalIndex, "PackageName");
		PlayerPrefs.DeleteKey(key);
		key = ReceiptVerify.fmtVerifyReceiptStr(receiptInfoLocalIndex, "ProductID");
		PlayerPrefs.DeleteKey(key);
		key = ReceiptVerify.fmtVerifyReceiptStr(receiptInfoLocalIndex, "Ext");
		PlayerPrefs.DeleteKey(key);
	}
}
