using System.Collections;
using System.Xml;

/// <summary>
/// Turns XML text into a tree of XMLNode tables. Each element is an XMLNode holding "_name" (the
/// tag), "_text" (its text), "@attr" for every attribute, and for every child tag an XMLNodeList
/// of the children with that tag. Parse returns a node above the document element, so paths start
/// with the root tag: parser.Parse(xml).GetNode("root>0>internet>0").
/// </summary>
public class XMLParser
{
    public XMLNode Parse(string content)
    {
        XMLNode rootNode = new XMLNode();
        rootNode["_name"] = "";
        rootNode["_text"] = "";
        if (string.IsNullOrEmpty(content))
        {
            return rootNode;
        }
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(content.TrimStart('\ufeff'));
        AddChild(rootNode, doc.DocumentElement);
        return rootNode;
    }

    private void AddChild(XMLNode parent, XmlElement element)
    {
        XMLNode node = new XMLNode();
        node["_name"] = element.Name;
        string text = "";
        foreach (XmlAttribute attr in element.Attributes)
        {
            node["@" + attr.Name] = attr.Value;
        }
        foreach (XmlNode child in element.ChildNodes)
        {
            if (child is XmlElement)
            {
                AddChild(node, (XmlElement)child);
            }
            else if (child is XmlText || child is XmlCDataSection)
            {
                text += child.Value;
            }
        }
        node["_text"] = text;

        XMLNodeList list = parent[element.Name] as XMLNodeList;
        if (list == null)
        {
            list = new XMLNodeList();
            parent[element.Name] = list;
        }
        list.Add(node);
    }
}

/// <summary>
/// An element (see XMLParser). Paths alternate a tag and an index, separated by '>':
/// "Area>0>PatchServer" is the list of PatchServer children of the first Area child, and
/// "Area>0>@url" the url attribute of that Area. A step that is not there gives null.
/// </summary>
public class XMLNode : Hashtable
{
    public XMLNode GetNode(string path)
    {
        return GetObject(path) as XMLNode;
    }

    public XMLNodeList GetNodeList(string path)
    {
        return GetObject(path) as XMLNodeList;
    }

    public string GetValue(string path)
    {
        return GetObject(path) as string;
    }

    private object GetObject(string path)
    {
        object current = this;
        string[] steps = path.Split('>');
        for (int i = 0; i < steps.Length && current != null; i++)
        {
            if (current is XMLNodeList)
            {
                XMLNodeList list = (XMLNodeList)current;
                int index;
                if (!int.TryParse(steps[i], out index) || index < 0 || index >= list.Count)
                {
                    return null;
                }
                current = list[index];
            }
            else if (current is XMLNode)
            {
                current = ((XMLNode)current)[steps[i]];
            }
            else
            {
                return null;
            }
        }
        return current;
    }
}

/// <summary>
/// The children of one tag under an element, in document order.
/// </summary>
public class XMLNodeList : ArrayList
{
}
