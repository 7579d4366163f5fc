/*
 * Static helpers that build scene objects in code: a camera, NGUI labels and sprites, and prefab
 * clones placed under a parent. LoadGoods merges an ID-to-amount dictionary and an int array into
 * one dictionary keyed by ID through AddItemShowInfo. It then lays the entries on a six-column
 * grid and has LoadObject clone a template for each entry through CreateObject, set up as a
 * monster, item or hero icon. The only shared state is the label font, looked up from a GameAllEx
 * in the scene and cached.
 */
using UnityEngine;

using System.Collections.Generic;

public class BaseGenerate
{
    /// <summary>
    /// Stays null until a GameAllEx is found; while none exists, every access searches the scene
    /// again and labels get a null font.
    /// </summary>
    private static Font m_NguiFont = null;
    private static Font NGUIFont
    {
        get
        {
            if (null == m_NguiFont)
            {
                m_NguiFont = Object.FindObjectOfType<GameAllEx>() != null ? Object.FindObjectOfType<GameAllEx>().font : null;
            }
            return m_NguiFont;
        }
    }

    public static Camera CameraGen()
    {
        return CameraGen(Vector3.zero, Vector3.zero, false);
    }

    public static Camera CameraGen(Vector3 pos, Vector3 rot, bool orth = false)
    {
        GameObject CameraObj = new GameObject("CameraGen");
        CameraObj.transform.position = pos;
        CameraObj.transform.rotation = Quaternion.Euler(rot);

        Camera cm = CameraObj.AddComponent<Camera>();
        // Depth-only clearing keeps the color that earlier cameras rendered; depth -1 sets where
        // this camera falls in that rendering order.
        cm.clearFlags = CameraClearFlags.Depth;
        cm.orthographic = orth;
        cm.renderingPath = RenderingPath.UsePlayerSettings;
        cm.depthTextureMode = DepthTextureMode.None;
        cm.depth = -1;
        cm.targetTexture = null;
        if (orth)
        {
            // Size 1 shows 2 world units vertically, and the negative near plane keeps objects up
            // to 10 units behind the camera visible.
            cm.orthographicSize = 1;
            cm.nearClipPlane = -10f;
            cm.farClipPlane = 10f;
        }
        else
        {
            cm.fieldOfView = 60;
            cm.nearClipPlane = 0.1f;
            cm.farClipPlane = 200f;
        }

        return cm;
    }

    public static UILabel UILabelGen(string content, Vector3 pos, Vector3 rot, int fontSize, int depth, Color fontColor, Transform parent)
    {
        GameObject LbObj = new GameObject("UILabelGen");
        LbObj.transform.position = pos;
        LbObj.transform.rotation = Quaternion.Euler(rot);
        UILabel label = LbObj.AddComponent<UILabel>();
        label.ambigiousFont = NGUIFont;
        label.text = content;
        label.fontSize = fontSize;
        label.depth = depth;
        label.alignment = NGUIText.Alignment.Center;
        label.color = fontColor;
        // Parenting after setting position and rotation keeps the world pose, so pos and rot are
        // world values and the local ones are derived from them.
        label.transform.parent = parent;
        return label;
    }

    public static UILabel UILabelGen(string content, Vector3 pos, Vector3 rot, Vector3 scal, int fontSize, int depth, Color fontColor,bool render, UILabel.Effect effect, Transform parent)
    {
        GameObject LbObj = new GameObject("UILabelGen");
        LbObj.transform.position = pos;
        LbObj.transform.rotation = Quaternion.Euler(rot);
        UILabel label = LbObj.AddComponent<UILabel>();
        label.ambigiousFont = NGUIFont;
        label.text = content;
        label.fontSize = fontSize;
        label.depth = depth;
        label.alignment = NGUIText.Alignment.Center;
        label.color = fontColor;
        label.transform.parent = parent;
        // Set after parenting, so scal is relative to the parent, not a world scale.
        label.transform.localScale = scal;
        label.effectStyle = UILabel.Effect.Outline;
        return label;
    }

    public static UISprite UISpriteGen(UIAtlas atlas, string spritename, Vector3 pos, Vector3 rot, int depth, Transform parent)
    {
        GameObject SpObj = new GameObject("UISpriteGen");
        SpObj.transform.position = pos;
        SpObj.transform.rotation = Quaternion.Euler(rot);
        UISprite sprite = SpObj.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spritename;
        sprite.depth = depth;
        sprite.transform.parent = parent;
        return sprite;
    }

    public static UISprite UISpriteGen(UIAtlas atlas, string spritename, Vector3 pos, Vector3 rot, Vector3 scal, bool render, int depth, Transform parent)
    {
        GameObject SpObj = new GameObject("UISpriteGen");
        SpObj.transform.position = pos;
        SpObj.transform.rotation = Quaternion.Euler(rot);
        UISprite sprite = SpObj.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spritename;
        sprite.depth = depth;
        // Only the sprite component is toggled; the GameObject stays active.
        sprite.enabled = render;
        sprite.transform.parent = parent;
        sprite.transform.localScale = scal;
        return sprite;
    }

    public static GameObject CreateObject(GameObject obj, Vector3 pos, Vector3 rot, Vector3 scale, string name, Transform parent)
    {
        // Null obj returns null; an exception in the try is logged as a warning and gameObj is
        // returned as it stands, null if cloning failed.
        if (null == obj)
        {
            return null;
        }

        GameObject gameObj = null;

        try
        {
            // The clone is created at world pos and rot; parenting keeps that pose, while scale is
            // then applied as a local scale.
            gameObj = Object.Instantiate(obj, pos, Quaternion.Euler(rot)) as GameObject;
            gameObj.name = name;
            gameObj.transform.parent = parent;
            gameObj.transform.localScale = scale;
        }
        catch (System.Exception ex)
        {
            ILog.Warn("Object is null ! : " + ex.Message);
        }

        return gameObj;
    }

    public static GameObject CreateObject(GameObject obj, Vector3 pos, Transform parent)
    {
        if (null == obj)
        {
            return null;
        }

        GameObject gameObj = null;

        try
        {
            // Unlike the overload above, pos is local to parent, the clone is forced active even
            // when the template is not, scale resets to one, and the template name replaces the
            // (Clone) suffix Unity adds.
            gameObj = Object.Instantiate(obj) as GameObject;
            gameObj.SetActive(true);
            gameObj.name = obj.name;
            gameObj.transform.parent = parent;
            gameObj.transform.localPosition = pos;
            gameObj.transform.localScale = Vector3.one;
        }
        catch (System.Exception ex)
        {
            ILog.Warn("Object is null ! : " + ex.Message);
        }

        return gameObj;
    }

    public static GameObject CreateObject(GameObject obj, Vector3 pos)
    {
        if (null == obj)
        {
            return null;
        }

        GameObject gameObj = null;

        try
        {
            // With no parent the clone sits at the scene root, so localPosition is a world
            // position; active state and scale come from the template.
            gameObj = Object.Instantiate(obj) as GameObject;
            gameObj.name = obj.name;
            gameObj.transform.localPosition = pos;
        }
        catch (System.Exception ex)
        {
            ILog.Warn("Object is null ! : " + ex.Message);
        }

        return gameObj;
    }

    public static Dictionary<int, UnitySystemConf.SystemData.ItemShowInfo> AddItemShowInfo(Dictionary<int, UnitySystemConf.SystemData.ItemShowInfo> d, UnitySystemConf.SystemData.ItemShowInfo info)
    {
        // d itself is changed and returned. An existing ID has min, max and num added, e.g. {5:
        // 2..2} plus {5: 1..3} gives {5: 3..5}; a new ID gets an entry with the four fields
        // copied.
        Dictionary<int, UnitySystemConf.SystemData.ItemShowInfo> result = d;
        UnitySystemConf.SystemData.ItemShowInfo tempinfo = new UnitySystemConf.SystemData.ItemShowInfo();
        if (result.ContainsKey(info.itemId))
        {
            tempinfo = result[info.itemId];
            tempinfo.itemMin += info.itemMin;
            tempinfo.itemMax += info.itemMax;
            tempinfo.itemNum += info.itemNum;
            result[info.itemId] = tempinfo;
        }
        else
        {
            tempinfo.itemId = info.itemId;
            tempinfo.itemMin = info.itemMin;
            tempinfo.itemMax = info.itemMax;
            tempinfo.itemNum = info.itemNum;
            result.Add(info.itemId, tempinfo);
        }
        return result;
    }

    public static List<GameObject> LoadGoods(int[] arrayitem, Dictionary<int,int> GoldDic, float width, Transform parent, GameObject target, DescTipType type)
    {
        Dictionary<int, UnitySystemConf.SystemData.ItemShowInfo> dic = new Dictionary<int, UnitySystemConf.SystemData.ItemShowInfo>();
        // Each pair becomes an entry whose min and max both equal the value, keyed by the pair's
        // key.
        if (GoldDic != null)
        {
            foreach (KeyValuePair<int, int> iInfo in GoldDic)
            {
                UnitySystemConf.SystemData.ItemShowInfo info = new UnitySystemConf.SystemData.ItemShowInfo();
                info.itemMin = iInfo.Value;
                info.itemMax = iInfo.Value;
                info.itemId = iInfo.Key;
                dic = AddItemShowInfo(dic, info);
            }
        }
        if (null != arrayitem)
        {
            if (type == DescTipType.Item)
            {
                // Item arrays are flat triples of id, min, max; a length that is not a multiple of
                // 3 reads past the end and throws.
                for (int j = 0; j < arrayitem.Length; j += 3)
                {
                    UnitySystemConf.SystemData.ItemShowInfo info = new UnitySystemConf.SystemData.ItemShowInfo();
                    info.itemId = arrayitem[j];
                    info.itemMin = arrayitem[j + 1];
                    info.itemMax = arrayitem[j + 2];
                    dic = AddItemShowInfo(dic, info);
                }
            }
            else
            {
                // Other types list bare IDs counting 1 each, so an ID repeated three times sums to
                // min and max 3.
                for (int j = 0; j < arrayitem.Length; j++)
                {
                    UnitySystemConf.SystemData.ItemShowInfo info =
                        new UnitySystemConf.SystemData.ItemShowInfo();
                    info.itemId = arrayitem[j];
                    info.itemMin = 1;
                    info.itemMax = 1;
                    dic = AddItemShowInfo(dic, info);
                }
            }

        }
        List<GameObject> head = new List<GameObject>();
        int i = 0;
        foreach(KeyValuePair<int, UnitySystemConf.SystemData.ItemShowInfo> dInfo in dic)
        {
            // IDs below 1 are skipped without advancing i, so the grid leaves no gap.
            if (dInfo.Key < 1)
            {
                continue;
            }
            // Entry i goes to column i % 6 and row i / 6, one width apart, rows descending from y
            // = -0.1; with width 0.2, i = 7 lands at (0.2, -0.3, 0), a local position under
            // parent.
            Vector3 v = new Vector3((i % 6) * width, -0.1f - width * (i / 6), 0);
            GameObject h = LoadObject(dInfo.Value.itemId, v, parent, target, type, dInfo.Value.itemMin, dInfo.Value.itemMax);
            head.Add(h);

            i++;
        }

        return head;
    }

    public static  GameObject LoadObject(int id, Vector3 pos, Transform parent, GameObject target, DescTipType type, int num, int maxNum)
    {
        // target must be non-null: CreateObject returns null for it, and the GetComponent calls
        // below would then throw.
        GameObject headObj = CreateObject(target, pos, parent);
        if (type == DescTipType.Monster)
        {
            UIMonsterhead mh = headObj.GetComponent<UIMonsterhead>();
            if (null == mh)
            {
                mh = headObj.AddComponent<UIMonsterhead>();
            }
            mh.SetIcon(id);

            // Pressing the icon opens the tip for this id at the icon and releasing closes it; the
            // lambda captures id, type and headObj.
            UIEventListener.Get(headObj).onPress = (GameObject o, bool press) =>
            {
                if (press)
                {
                    ShowTip.Instance.Start(id, type, headObj.transform);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
        }
        else if (type == DescTipType.Item)
        {
            UIEquipPro ui = headObj.GetComponent<UIEquipPro>();
            if (null == ui)
            {
                ui = headObj.AddComponent<UIEquipPro>();
            }
            ui.SetItemPro(id);
            // Zero min shows no count; equal bounds go to ShowNum, and differing ones, like 3 and
            // 5 after merging, go to ShowRandomNum.
            if (num != 0)
            {
                if (maxNum == num)
                {
                    ui.ShowNum(num, true);
                }
                else
                {
                    ui.ShowRandomNum(num, maxNum);
                }
            }
            UIEventListener.Get(headObj).onPress = (GameObject o, bool press) =>
            {
                if (press)
                {
                    ShowTip.Instance.Start(id, type, headObj.transform);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
        }
        else
        {
            // Any other type relies on the template already having UIherohead, since none is
            // added, and gets no press handler.
            UIherohead h = headObj.GetComponent<UIherohead>();
            h.SetHeroHead(id);
        }
        return headObj;
    }
}
