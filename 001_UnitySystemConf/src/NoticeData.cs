/*
 * Holds the texts, background image names and download urls for the activity and bulletin notices,
 * starting from built-in defaults. ParseData overwrites them from an XML document, and fields
 * whose sections are missing keep their values. The notice panel reads these fields to fill its
 * labels and to load its images.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using ResMgr.Resource;

public class NoticeData
{
	public string strActBgName = "active_1.jpg";
	public string strBulletBgName = "bulletin_1.jpg";
	public string strActBgUrl = "http://autopatch.example/patch/";
	public List<string> actBgUrlList = new List<string>();
	public string strActContent = "精彩活动";

	public string strBulletinBgUrl = "http://autopatch.example/patch/";
	public string strBulletinContent = "更新公告";

	public void Init()
	{

	}

	public void ParseData(string strXmlData)
	{
		StringBuilder sbAct = null;
		StringBuilder sbBulletin = null;

		XMLParser parser = new XMLParser();
		XMLNode xmlNode = parser.Parse(strXmlData);
		XMLNode node = xmlNode.GetNode("root>0>active>0");
		if(node != null)
		{
			string strBg = "bgimage>0";
			XMLNode bgNode = node.GetNode(strBg);
			strActBgName = bgNode.GetValue("@name");
			XMLNodeList list = node.GetNodeList(strBg+">PatchServer");
			// Every PatchServer url is appended to the list, and strActBgUrl is left holding the
			// last one read.
			int nBg = list.Count;
			for(int i=0; i<nBg; i++)
			{
				XMLNode patchServerNode = list[i] as XMLNode;
				strActBgUrl = patchServerNode.GetValue("@url");
				actBgUrlList.Add(strActBgUrl);
			}
			// With no PatchServer entries the list still gets one url, the current strActBgUrl, so
			// callers can index element 0.
			if(actBgUrlList.Count == 0)
			{
				actBgUrlList.Add(strActBgUrl);
			}
			string strContent = "content>0>item";
			list = node.GetNodeList(strContent);
			int n = list.Count;
			// Items are joined with newlines, and the two-character sequence backslash-n inside a
			// value becomes a real line break. Example: items "A\nB" (written literally) and "C"
			// give three lines: A, B, C.
			for(int i=0; i<n; i++)
			{
				XMLNode item = list[i] as XMLNode;
				if(sbAct == null)
				{
					sbAct = new StringBuilder(item.GetValue("@value").Replace("\\n", "\n"));
				}else
				{
					sbAct.Append("\n"+item.GetValue("@value").Replace("\\n", "\n"));
				}
			}
		}
		// The default text is replaced only when at least one item was read.
		if(sbAct != null)
		{
			strActContent = sbAct.ToString();
		}

		node = xmlNode.GetNode("root>0>bulletin>0");
		if(node != null)
		{
			string strContent = "content>0>item";
			XMLNodeList list = node.GetNodeList(strContent);
			int n = list.Count;
			for(int i=0; i<n; i++)
			{
				XMLNode item = list[i] as XMLNode;
				if(sbBulletin == null)
				{
					sbBulletin = new StringBuilder(item.GetValue("@value").Replace("\\n", "\n"));
				}else
				{
					sbBulletin.Append("\n"+item.GetValue("@value").Replace("\\n", "\n"));
				}
			}
		}

		if(sbBulletin != null)
		{
			strBulletinContent = sbBulletin.ToString();
		}
	}
}
