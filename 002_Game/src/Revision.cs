/*
 * Reads a version history XML and plans the chain of patch files between a local version and a
 * server version. ParseData stores each Version element under its previous version, so an entry
 * describes one step from its key to its publicversion; it also adds a file-less terminal entry
 * for the newest version. GetUpdateVersionFiles first follows those steps forward and marks them
 * as upgrades; if the chain breaks, it walks back through GetPreRevision and marks the entries as
 * downgrades. Init or ParseData must run before any lookup.
 */
using System.Collections.Generic;
using System.IO;
using MisaVia;
/// <summary>
/// 版本文档对象
/// </summary>
public class Revision
{
    //版本历史记录
    public List<string> versions = new List<string>();
    //对应的资源索引
    public Dictionary<string, RevisionData> revisionDict = new Dictionary<string, RevisionData>();


    //构造函数
    public Revision()
    {
    }
    //初始化
    public void Init(string path)
    {
        // A missing file leaves revisionDict empty, so later lookups find no versions.
        if(!File.Exists(path))
        {
            return;
        }
        StreamReader sr = new StreamReader(path);
        string txt = sr.ReadToEnd();
        sr.Close();

        string data = txt;
        ParseData(data);
    }

    //获取版本更新所需文件
    public List<RevisionData> GetUpdateVersionFiles(string startVersion, string serviceVersion)
    {
        List<RevisionData> versions = new List<RevisionData>();

        if (!revisionDict.ContainsKey(startVersion))
        {
            if (startVersion == string.Empty)
            {
                return null;
            }
            // An unknown start version falls back to itself with its last character replaced by 0,
            // e.g. 1.2.5 becomes 1.2.0; an empty one returns null.
            startVersion = startVersion.Substring(0, startVersion.Length-1) + "0";
        }

        RevisionData rd = null;
        revisionDict.TryGetValue(startVersion, out rd);
        if(rd == null)
        {
            ILog.Warn("未能找到初始的版本：" + startVersion);
            return null;
        }

        // bUpgrade is written on the shared entries, so it decides which file fileName returns for
        // later callers too.
        rd.bUpgrade = true;
        versions.Add(rd);
        // Forward walk: with steps A→B and B→C, start A and server C yield [A→B, B→C]; a missing
        // step clears the list.
        while(rd.publicversion != serviceVersion)
        {
            if(revisionDict.ContainsKey(rd.publicversion))
            {
                rd = revisionDict[rd.publicversion];
                rd.bUpgrade = true;
                versions.Add(rd);
            }
            else
            {
                versions.Clear();
                break;
            }
        }
        if(versions.Count > 0)
        {
            return versions;
        }

        // Backward walk: with the same steps, start C and server A first find the entry ending at
        // C (B→C), then the one ending at B (A→B), and both are marked as downgrades.
        string preVersion = startVersion;
        while(preVersion != serviceVersion)
        {
            if(preVersion == string.Empty)
            {
                versions.Clear();
                break;
            }
            preVersion = GetPreRevision(preVersion);
            revisionDict.TryGetValue(preVersion, out rd);
            if (rd == null)
            {
                versions.Clear();
                break;
            }
            rd.bUpgrade = false;
            versions.Add(rd);
        }
        if(versions.Count > 0)
        {
            return versions;
        }
        // Neither walk reached the server version, so the returned list is empty rather than null.
        UnityEngine.Debug.LogWarning("未能匹配最新服务器资源版本");
        return versions;
    }

    /// <summary>
    /// Linear search for the entry whose publicversion matches, returning that entry's key; it
    /// returns empty when nothing matches, which ends the backward walk.
    /// </summary>
    private string GetPreRevision(string verion)
    {
        foreach(var item in revisionDict)
        {
           if(item.Value.publicversion == verion)
            {
                return item.Value.prevversion;
            }
        }
        return string.Empty;
    }

    public void ParseData(string strXmlData)
    {
        XMLParser parser = new XMLParser();
        XMLNode xmlnode= parser.Parse(strXmlData);
        //先取版本，再取文件列表；
        XMLNode rootElement = xmlnode.GetNode("Revision>0");
        string lastversion = string.Empty;

        XMLNode node;
        XMLNodeList vlist = rootElement.GetNodeList("Version");
        for (int i = 0, max = vlist.Count; i < max; ++i)
        {
            node = vlist[i] as XMLNode;
            RevisionData rd = new RevisionData();
            rd.interversion = node.GetValue("@interversion");
            rd.publicversion = node.GetValue("@publicversion");
            rd.prevversion = node.GetValue("@prevversion");
            // Versions without a previous version are skipped, so they can never be a start key.
            if (rd.prevversion == string.Empty)
                continue;
            XMLNode patement = node.GetNode("upgrade>0");
            rd.upgrade = RevisionFile.ParseData(patement);
            patement = node.GetNode("degrade>0");
            rd.degrade = RevisionFile.ParseData(patement);

            lastversion = rd.publicversion;
            // A repeated previous version keeps the later element, after a warning.
            if (revisionDict.ContainsKey(rd.prevversion))
            {
                ILog.Warn("版本号冲突：" + rd.prevversion.ToString());
                revisionDict[rd.prevversion] = rd;
            }
            else
            {
                revisionDict.Add(rd.prevversion, rd);
            }           
        }
        //添加当前版本
        if (!revisionDict.ContainsKey(lastversion))
        {
            RevisionData rd = new RevisionData();
            rd.interversion = lastversion;
            rd.prevversion = lastversion;
            rd.publicversion = string.Empty;
            revisionDict.Add(lastversion, rd);
        }
    }
}

public class RevisionData
{
    public bool bUpgrade;           //是否为升级
    public string interversion;     //内部版本号
    public string publicversion;    //公开版本号
    public string prevversion;      //上一版本号

    public RevisionFile upgrade;     //升级文件
    public RevisionFile degrade;     //降级文件

    //访问接口
    public string fileName
    {
        // Picks the upgrade or the downgrade file by bUpgrade; for the terminal entry, both
        // structs are default.
        get { return bUpgrade ? upgrade.filename : degrade.filename; }
    }
    public RevisionFile revisionFile
    {
        get { return bUpgrade ? upgrade : degrade; }
    }
}

public struct RevisionFile
{
    public string filename;         //文件名
    public long size;               //文件大小（字节）
    public string checktype;        //校验算法
    public string checksum;         //校验码
    public string path;             //服务器路径

    public static RevisionFile ParseData(XMLNode element)
    {
        RevisionFile file = new RevisionFile();
        file.filename = element.GetValue("@filename");
        if (file.filename == string.Empty || file.filename == null)
            file.filename = element.GetValue("@name");
        // long.Parse throws when the size attribute is not a number, which aborts the whole parse.
        file.size = long.Parse(element.GetValue("@size"));
        file.checksum = element.GetValue("@checksum");
        file.checktype = element.GetValue("@checktype");
        file.path = string.Empty;
        string path = element.GetValue("@path");
        if(path != string.Empty && path != null)
        {
            file.path = path.Replace("\\", "/");
        }
        return file;
    }
}
