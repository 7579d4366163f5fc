/*
 * Reads an XML revision list and builds update chains from it. Each version entry is stored under
 * its prevversion, so from a start version the publicversion links lead forward to an upgrade
 * chain. When that chain breaks, the code walks backwards to a downgrade chain instead.
 * RevisionData's bUpgrade flag, set during the walk, selects which RevisionFile each step uses.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Revision {
    public List<string> versions = new List<string>();
    /// <summary>
    /// Key is the version an entry starts from (prevversion), and the entry's publicversion is the
    /// key of the next step.
    /// </summary>
    public Dictionary<string, RevisionData> revisionDict
        = new Dictionary<string, RevisionData>();
    public Revision() {
    }

    /// <summary>
    /// A missing file leaves the dictionary empty.
    /// </summary>
    public void Init(string path)
    {
        if (!System.IO.File.Exists(path))
            return;
        StreamReader fileStreamReader = new StreamReader(path);
        string strValue = fileStreamReader.ReadToEnd();
        fileStreamReader.Close();

        string str = strValue;

        ParseData(str);
    }

    /// <summary>
    /// Returns null when the start version is empty or cannot be found. It returns an empty list
    /// when neither an upgrade nor a downgrade chain reaches serviceVersion.
    /// </summary>
    public List<RevisionData> GetUpdateVersionFiles(string startVersion, string serviceVersion)
    {
        List<RevisionData> fs = new List<RevisionData>();

        if (!revisionDict.ContainsKey(startVersion))
        {
            if (startVersion == "")
                return null;
            // An unknown version has its last character replaced by 0, so 1.0.3 is looked up as
            // 1.0.0.
            startVersion = startVersion.Substring(0, startVersion.Length - 1) + "0";
        }
        RevisionData startRevisionData;
        revisionDict.TryGetValue(startVersion, out startRevisionData);
        if (startRevisionData == null)
        {
            ILog.Warn("未能找到初始的版本："+startVersion);
            return null;
        }

        startRevisionData.bUpgrade = true;
        fs.Add(startRevisionData);
        // Follows the forward chain. With entries A to B and B to C, start A and target C, the
        // list becomes [A to B, B to C]. A missing link clears the list.
        while (startRevisionData.publicversion != serviceVersion)
        {
            if (!revisionDict.ContainsKey(startRevisionData.publicversion))
            {
                fs.Clear();
                break;
            }
            startRevisionData = revisionDict[startRevisionData.publicversion];
            startRevisionData.bUpgrade = true;
            fs.Add(startRevisionData);
        }
        if (fs.Count > 0)
            return fs;

        string curVersion = startVersion;
        // Backward walk. GetPreRevision finds the entry whose publicversion is the current version
        // and steps to its prevversion. Each step is marked bUpgrade false, so the degrade file is
        // used.
        while (curVersion != serviceVersion)
        {
            if (curVersion== "" )
            {
                fs.Clear();
                break;
            }
            curVersion = GetPreRevision(curVersion);
            revisionDict.TryGetValue(curVersion, out startRevisionData);
            if (startRevisionData == null)
            {
                fs.Clear();
                break;
            }
            startRevisionData.bUpgrade = false;
            fs.Add(startRevisionData);
        }
        if (fs.Count > 0)
            return fs;

        Debug.LogWarning("未能匹配最新服务器资源版本");
        return fs;
    }

    /// <summary>
    /// Linear scan over all entries. An empty string means no entry publishes this version.
    /// </summary>
    string GetPreRevision(string verion)
    {
        foreach (KeyValuePair<string, RevisionData> data in revisionDict)
        {
            if (data.Value.publicversion == verion)
            {
                return data.Value.prevversion;
            }
        }
        return "";
    }

    public void ParseData(string strXmlData)
    {
        XMLParser xmlParser = new XMLParser ();
        XMLNode xmlDoc = xmlParser.Parse (strXmlData);
        XMLNode revisionEle = xmlDoc.GetNode("Revision>0");
        string topVersion = "";
        XMLNode versionEle;
        RevisionData data;
        XMLNodeList nList = revisionEle.GetNodeList("Version");
        // The count is read once before the loop.
        for(int i=nList.Count,n=0;n<i;n++)
        {
            versionEle = nList[n] as XMLNode;

            {
                data = new RevisionData();

                data.interversion = versionEle.GetValue("@interversion");
                data.publicversion = versionEle.GetValue("@publicversion");
                data.prevversion = versionEle.GetValue("@prevversion");		         

                // Entries without a prevversion cannot be keyed and are dropped.
                if (data.prevversion == "")
                    continue;

                XMLNode upgradeEle = versionEle.GetNode("upgrade>0");
                data.upgrade = RevisionFile.ParseData(upgradeEle);

                upgradeEle = versionEle.GetNode("degrade>0");
                data.degrade = RevisionFile.ParseData(upgradeEle);

                topVersion = data.publicversion;

                // When two entries share a prevversion, the later one replaces the earlier one and
                // a warning is logged.
                if (revisionDict.ContainsKey(data.prevversion))
                {
                    ILog.Warn("版本号冲突："+data.prevversion);
                    revisionDict[data.prevversion] = data;
                    continue;
                }
                revisionDict.Add(data.prevversion, data);
            }
        }
        // Adds an end entry for the last parsed publicversion with an empty publicversion, so a
        // client already on the newest version still finds its key. Its upgrade and degrade are
        // default RevisionFile values.
        if (!revisionDict.ContainsKey(topVersion))
        {
            data = new RevisionData();
            data.interversion = topVersion;
            data.prevversion = topVersion;
            data.publicversion = "";
            revisionDict.Add(topVersion,data);
        }
    }
}

public class RevisionData {
    public bool bUpgrade;
    public string interversion;
    public string publicversion;
    public string prevversion;	
    public RevisionFile upgrade;
    public RevisionFile degrade;

    /// <summary>
    /// Returns the upgrade file name when bUpgrade is set and the degrade file name otherwise.
    /// GetUpdateVersionFiles sets the flag for each step it returns.
    /// </summary>
    public string fileName {
        get {
            if (!bUpgrade)
                return degrade.filename;
            else
                return upgrade.filename;
        }
    }

    public RevisionFile revisionFile {
        get {
            if (!bUpgrade)
                return degrade;
            else
                return upgrade;
        }
    }
        
    public RevisionData() { 
    }
}

public struct RevisionFile
{
    public string filename;
    public long size;
    public string checktype;
    public string checksum;
    public string path;

    public static RevisionFile ParseData(XMLNode element)
    {
        RevisionFile file = new RevisionFile();
        file.filename = element.GetValue("@filename");
        if (file.filename == "" || file.filename == null)
        {
            file.filename =element.GetValue("@name");
        }
        // A missing or non-numeric size attribute makes long.Parse throw.
        file.size = long.Parse(element.GetValue("@size"));
        file.checksum = element.GetValue("@checksum");
        file.checktype = element.GetValue("@checktype");

        file.path = "";
        string path = element.GetValue("@path");
        if (path != "" && path != null)
        {
            // Backslashes are normalized to forward slashes. A missing path stays an empty string.
            file.path = path.Replace("\\", "/");
        }
        return file;
    }
}
