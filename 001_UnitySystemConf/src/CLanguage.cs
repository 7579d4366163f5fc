/*
 * Chooses the display language at startup and loads its string table, so text written as "#n" can
 * be replaced with translated text. initLanguage works out a language id from the system language,
 * a Chinese-variant switch and a saved override. It looks that id up in the language-change table
 * to get an XML file and font index, then requests the file from the remote version path. The load
 * callback fills an index-to-string map from the root's chstr children in document order, and
 * getLanStr resolves keys against that map. Both callbacks set the init flag, so isInitOk turning
 * true does not mean any strings were loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using ResMgr.Resource;


/*
 * 多语言处理类
 * */
public class CLanguage
{
    /// <summary>
    /// Used in place of the system id when the system reports Chinese and the SDK flag is "1". If
    /// no table entry uses this id, the first table entry is chosen instead.
    /// </summary>
    private const int Traditional_Chinese = 0x100;//繁体中文

    /// <summary>
    /// Keeps this initial value until initLanguage runs. After that it holds the resolved id, or
    /// the first table entry's id when the lookup fails.
    /// </summary>
    public static int m_CurLanguageID = 10;
    public static byte m_curFontIndex = 0;

    //字符串唯一Id到string的映射对象
    private static Dictionary<uint, string> s_id2str = new Dictionary<uint, string>();

    //是否初始化完成
    private static bool s_isInitOk = false;

    //开始初始化语言支持库

    public static void initLanguage()
    {
        // Clearing first lets initLanguage run again. Otherwise Add would throw on the first
        // reused index, and the catch would end that load early.
        s_id2str.Clear();
        int lanid = (int)Application.systemLanguage;
        //特殊处理
        if (lanid == (int)SystemLanguage.Chinese && SdkConector.g_ChineseType == "1")
        {
            lanid = Traditional_Chinese;

            ILog.Debug("Traditional Chinese");
        }
        // Checked last, so a saved id overrides both the system language and the
        // traditional-Chinese switch.
        if (PlayerPrefs.HasKey(JsonHashIDs.languageid))
        {
            lanid = PlayerPrefs.GetInt(JsonHashIDs.languageid);
        }
        string curLanguageFile = "transedchstr-en.xml";//默认是英文
	    m_CurLanguageID = lanid;
        var curLanguageElement = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(m_CurLanguageID);
	    if(!curLanguageElement.GetError()){
		    curLanguageFile = curLanguageElement.m_LanguageXml;
		    m_curFontIndex = (byte)curLanguageElement.m_FontIndex;
	    }
	    else{
		    //遍历Dictionary，找到第一个类型返回
            Dictionary<int, CData_LanguageChange_Element> curlanguages = CData_LanguageChange.GetInstance().GetAll();
		    // Fallback takes whatever entry the enumeration yields first. m_curFontIndex is not
		    // set on this path and keeps its previous value.
		    foreach(var item in curlanguages)
		    {
			    m_CurLanguageID = item.Value.m_LanguageID;
			    curLanguageFile = item.Value.m_LanguageXml;
			    break;
		    }
	    }

        string url = "";
         url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, curLanguageFile, false);
        // The result arrives asynchronously through one of the two callbacks. initLanguage never
        // resets s_isInitOk, so on a repeat call it is already true before the new file loads.
        UFResource.ReqText(url, LoadLanresCompelte, LoadLanresFailed);
    }

    private static void LoadLanresFailed(string strXml)
    {
        // Setting the flag even on failure lets anything waiting on isInitOk continue. The table
        // stays empty, so getLanStr returns every key unchanged.
        s_isInitOk = true;
    }

    private static void LoadLanresCompelte(string strXml)
    {
        try
        {
            //加载xml语言对象
            XmlDocument xml_doc = new XmlDocument();
            xml_doc.LoadXml(strXml);

            XmlNode root_node = xml_doc.SelectSingleNode("root");
            if (null == root_node)
            {
                //返回失败
                return;
            }

            //构造映射
            XmlNodeList root_childNodes = root_node.ChildNodes;
            // Only chstr elements use up an index. For example, children chstr, note, chstr give
            // keys 0 and 1, so "#1" maps to the second chstr.
            uint idx = 0;
            foreach (XmlNode item in root_childNodes)
            {
                if (item.Name != "chstr")
                {
                    continue;
                }

                XmlElement elem = (XmlElement)item;
                string ori_chstr = elem.GetAttribute("value");
                s_id2str.Add(idx, ori_chstr);
                ++idx;
            }
        } catch (Exception ex)
        {
            // Entries added before the exception stay in the map, and the init flag is still set
            // below.
            Debug.LogError(ex.Message);
        }

        s_isInitOk = true;
    }

    //输入字符串，判断是否为唯一编号，是的话返回对应中文字符串
    public static string getLanStr(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }

        // A lone "#" or any text not starting with '#' is returned as it is.
        if (str.Length > 1 && str[0] == '#')
        {
            try
            {
                string str1 = str.Substring(1);
                // "#abc" throws FormatException; "#-1" or a value above uint range throws
                // OverflowException, which is an ArithmeticException. Both are logged and the
                // input is returned. A valid index with no entry, such as "#5" when only three
                // strings loaded, also returns "#5".
                uint idx = UInt32.Parse(str1);
                if (s_id2str.ContainsKey(idx))
                {
                    return s_id2str[idx];
                }
            } catch (ArgumentException ex1)
            {
                Debug.Log(ex1.Message);
            } catch (ArithmeticException ex2)
            {
                Debug.Log(ex2.Message);
            } catch (FormatException ex3)
            {
                Debug.Log(ex3.Message);
            }
        }

        return str;
    }

    public static bool isInitOk()
    {
        return s_isInitOk;
    }

    public static int GetCurLanguageID()
    {
        return m_CurLanguageID;
    }
}
