/*
 * Static helpers that build Unity and NGUI objects in code and lay out reward icons. LoadGoods
 * merges gold amounts and item ids into one dictionary through AddItemShowInfo, then places each
 * entry on a six-column grid by calling LoadObject. LoadObject clones a template through
 * CreateObject and sets up a monster head, item or hero head component depending on DescTipType.
 * All labels share one font that is looked up in the scene and cached in a static field. The
 * camera, label and sprite builders set world position and rotation first and attach the parent
 * afterwards.
 */
using System.Collections.Generic;




using UnityEngine;





using static UnitySystemConf.SystemData;



public class BaseGenerate

{



	/// <summary>
	/// Cache for the font taken from the scene's GameAllEx; it stays null while no GameAllEx is
	/// found.
	/// </summary>
	private static Font m_NguiFont;





	private static Font NGUIFont

	{



		get



		{



			// The lookup runs only while the cache is null, so a scene without GameAllEx is
			// searched again on every access, and labels built meanwhile get a null font.
			if (m_NguiFont == null)



			{



				m_NguiFont = GameAllEx.FindObjectOfType<GameAllEx>() != null ? GameAllEx.FindObjectOfType<GameAllEx>().font : null;



			}



			return m_NguiFont;



		}



	}







	#region Camera生成



	/// Camera生成。默认位置


	public static Camera CameraGen()



	{



		// Builds a perspective camera at the world origin with no rotation.
		return CameraGen(Vector3.zero, Vector3.zero);



	}







	/// Camera生成。旋转位置缩放camera位置


	public static Camera CameraGen(Vector3 pos, Vector3 rot, bool orth = false)



	{



		GameObject cameraObj = new GameObject("CameraGen");







		cameraObj.transform.position = pos;



		cameraObj.transform.rotation = Quaternion.Euler(rot);







		Camera cam = cameraObj.AddComponent<Camera>();



		// Depth clears only the depth buffer, so this camera draws over what lower-depth cameras
		// have already rendered.
		cam.clearFlags = CameraClearFlags.Depth;



		cam.orthographic = orth;







		cam.renderingPath = RenderingPath.UsePlayerSettings;



		cam.depthTextureMode = DepthTextureMode.None;



		cam.depth = -1;



		// -1 :把此camera渲染到屏幕上(主相机使用) // 大于0 :渲染到texture上








		cam.targetTexture = null;







		if (orth)



		{



			// Orthographic size 1 shows 2 world units of height, and the negative near plane keeps
			// objects up to 10 units behind the camera in view.
			cam.orthographicSize = 1;



			cam.nearClipPlane = -10;



			cam.farClipPlane = 10;



		}



		else



		{



			// The perspective camera uses a 60 degree vertical field of view and draws from 0.1 to
			// 200 units.
			cam.fieldOfView = 60;



			cam.nearClipPlane = 0.1f;



			cam.farClipPlane = 200;



		}







		return cam;



	}



	#endregion







	#region Label生成



	/// NGUIFont


	public static UILabel UILabelGen(string content, Vector3 pos, Vector3 rot, int fontSize, int depth, Color fontColor, Transform parent)



	{



		GameObject labelObj = new GameObject("UILabelGen");







		labelObj.transform.position = pos;



		labelObj.transform.rotation = Quaternion.Euler(rot);



		UILabel label = labelObj.AddComponent<UILabel>();



		// Every label shares the cached scene font.
		label.ambigiousFont = NGUIFont;



		label.text = content;



		label.fontSize = fontSize;







		label.depth = depth;



		label.alignment = NGUIText.Alignment.Center;



		label.color = fontColor;







		// The parent is set after the world position and rotation, so the label keeps that world
		// pose under its new parent.
		label.transform.parent = parent;







		return label;



	}







	/// NGUIFont


	public static UILabel UILabelGen(string content, Vector3 pos, Vector3 rot, Vector3 scal, int fontSize, int depth, Color fontColor, bool render, UILabel.Effect effect, Transform parent)



	{



		GameObject labelObj = new GameObject("UILabelGen");







		labelObj.transform.position = pos;



		labelObj.transform.rotation = Quaternion.Euler(rot);



		UILabel label = labelObj.AddComponent<UILabel>();



		label.ambigiousFont = NGUIFont;



		label.text = content;



		label.fontSize = fontSize;







		label.depth = depth;



		label.alignment = NGUIText.Alignment.Center;



		label.color = fontColor;







		label.transform.parent = parent;



		// Scale is applied after parenting, so it is relative to the parent.
		label.transform.localScale = scal;



		label.effectStyle = effect;







		return label;



	}



	#endregion







	#region Sprite生成







	public static UISprite UISpriteGen(UIAtlas atlas, string spritename, Vector3 pos, Vector3 rot, int depth, Transform parent)



	{



		GameObject spriteObj = new GameObject("UISpriteGen");







		spriteObj.transform.position = pos;



		spriteObj.transform.rotation = Quaternion.Euler(rot);







		UISprite sprite = spriteObj.AddComponent<UISprite>();







		sprite.atlas = atlas;



		sprite.spriteName = spritename;



		sprite.depth = depth;







		sprite.transform.parent = parent;







		return sprite;



	}







	public static UISprite UISpriteGen(UIAtlas atlas, string spritename, Vector3 pos, Vector3 rot, Vector3 scal, bool render, int depth, Transform parent)



	{



		GameObject spriteObj = new GameObject("UISpriteGen");







		spriteObj.transform.position = pos;



		spriteObj.transform.rotation = Quaternion.Euler(rot);







		UISprite sprite = spriteObj.AddComponent<UISprite>();







		sprite.atlas = atlas;



		sprite.spriteName = spritename;



		sprite.depth = depth;



		// render shows or hides only the sprite component; its GameObject stays active.
		sprite.enabled = render;



		sprite.transform.parent = parent;







		sprite.transform.localScale = scal;







		return sprite;



	}



	#endregion







	#region Object实例



	/// 游戏object的创建


	public static GameObject CreateObject(GameObject obj, Vector3 pos, Vector3 rot, Vector3 scale, string name, Transform parent)



	{



		// A null template returns null without logging.
		if (obj == null)



		{



			return null;



		}



		GameObject clone = null;







		try



		{



			// The clone is spawned at the world pos and rot and then parented, so it keeps that
			// world pose while its scale is set locally.
			clone = Object.Instantiate(obj, pos, Quaternion.Euler(rot)) as GameObject;







			clone.name = name;







			clone.transform.parent = parent;







			clone.transform.localScale = scale;



		}



		catch (System.Exception e)



		{



			// Failures are logged and the method still returns clone, which is null if Instantiate
			// failed and partly set up otherwise.
			ILog.Warn("Object is null ! : " + e.Message);



		}







		return clone;



	}







	/// 游戏object的创建


	public static GameObject CreateObject(GameObject obj, Vector3 pos, Transform parent)



	{



		if (obj == null)



		{



			return null;



		}



		GameObject clone = null;







		try



		{



			clone = Object.Instantiate(obj) as GameObject;



			// The clone is activated so that an inactive template still yields a visible copy.
			clone.SetActive(true);







			// Copying the template's name drops the "(Clone)" suffix that Instantiate adds.
			clone.name = obj.name;







			clone.transform.parent = parent;







			// The parent is set first and then localPosition, so pos is an offset from the parent;
			// scale is reset to one.
			clone.transform.localPosition = pos;







			clone.transform.localScale = Vector3.one;



		}



		catch (System.Exception e)



		{



			ILog.Warn("Object is null ! : " + e.Message);



		}







		return clone;



	}







	/// 游戏object的创建


	public static GameObject CreateObject(GameObject obj, Vector3 pos)



	{



		if (obj == null)



		{



			return null;



		}







		GameObject clone = null;







		try



		{



			clone = Object.Instantiate(obj) as GameObject;







			clone.name = obj.name;



			// With no parent, localPosition is the world position.
			clone.transform.localPosition = pos;



		}



		catch (System.Exception e)



		{



			ILog.Warn("Object is null ! : " + e.Message);



		}







		return clone;



	}







	#endregion







    /// <summary>
    /// 字典添加卡片信息，ItemID相同合并为一条信息
    /// </summary>
    /// <param name="d">被添加的字典</param>
    /// <param name="info">添加DT结构</param>
    /// <returns>加完的字典</returns>
    public static Dictionary<int, ItemShowInfo> AddItemShowInfo(Dictionary<int, ItemShowInfo> d, ItemShowInfo info)
    {
        ItemShowInfo itemInfo = new ItemShowInfo();
        // An existing itemId has its fields summed one by one; for example, a stored min 2 and max
        // 4 plus min 1 and max 1 gives min 3 and max 5. A new id gets a fresh copy of the four
        // fields, and the same dictionary is returned.
        if (d.ContainsKey(info.itemId))
        {
            itemInfo = d[info.itemId];
            itemInfo.itemMin = itemInfo.itemMin + info.itemMin;
            itemInfo.itemMax = itemInfo.itemMax + info.itemMax;
            itemInfo.itemNum = itemInfo.itemNum + info.itemNum;

            // Writing the entry back stores the sums whether ItemShowInfo is a class or a struct.
            d[info.itemId] = itemInfo;
        }
        else
        {
            itemInfo.itemId = info.itemId;
            itemInfo.itemMin = info.itemMin;
            itemInfo.itemMax = info.itemMax;
            itemInfo.itemNum = info.itemNum;

            d.Add(info.itemId, itemInfo);
        }

        return d;
    }


	/// <summary>
    /// 加载奖励列表(怪物(英雄)和卡片合并)
    /// </summary>
    /// <param name="arrayitem">道具和奖励</param>
    /// <param name="GoldDic">金钱类奖励</param>
    /// <param name="width">宽度(坐标偏移)</param>
    /// <param name="parent">摆放位置</param>
    /// <param name="target">游戏物体</param>
    /// <returns></returns>
	public static List<GameObject> LoadGoods(int[] arrayitem, Dictionary<int, int> GoldDic, float width, Transform parent, GameObject target, DescTipType type)
	{
        Dictionary<int, ItemShowInfo> gotItemDic = new Dictionary<int, ItemShowInfo>();

        if(GoldDic != null)
        {
            // Gold entries go in first with min and max both set to the amount, so an item whose
            // id matches a gold key is added onto that amount.
            foreach (KeyValuePair<int, int> goldElement in GoldDic)
            {
                gotItemDic = AddItemShowInfo(gotItemDic, new ItemShowInfo
                {
                    itemMin = goldElement.Value,
                    itemMax = goldElement.Value,
                    itemId = goldElement.Key
                });
            }
        }

        

		if (arrayitem != null)
		{
            // Item arrays are flat triples of id, min and max; for example, {101,2,5,102,1,1}
            // gives item 101 showing 2 to 5 and item 102 showing 1.
            if (type == DescTipType.Item)
            {
                for (int i = 0; i < arrayitem.Length; i += 3)
                {
                    gotItemDic = AddItemShowInfo(gotItemDic, new ItemShowInfo
                    {
                        itemId = arrayitem[i],
                        itemMin = arrayitem[i + 1],
                        itemMax = arrayitem[i + 2]
                    });
                }
            }
            else
            {
                // Other types list bare ids, each counting as 1, so a repeated id sums; for
                // example, {7,7} gives min and max 2.
                for (int i = 0; i < arrayitem.Length; i++)
                {
                    gotItemDic = AddItemShowInfo(gotItemDic, new ItemShowInfo
                    {
                        itemId = arrayitem[i],
                        itemMin = 1,
                        itemMax = 1
                    });
                }
            }
		}

        List<GameObject> objList = new List<GameObject>();
        int index = 0;
        foreach (KeyValuePair<int, ItemShowInfo> element in gotItemDic)
        {
            // Keys below 1 are skipped and do not take up a grid slot.
            if (element.Key >= 1)
            {
                // Icons go six to a row: index 7 gives column 7%6=1 and row 7/6=1, so x = width
                // and y = -0.1 - width.
                Vector3 pos = new Vector3(index % 6 * width, -0.1f - width * (index / 6), 0);
                GameObject headObj = LoadObject(element.Value.itemId, pos, parent, target, type, element.Value.itemMin, element.Value.itemMax);
                objList.Add(headObj);
                index++;
            }
        }
        return objList;
	}







	/// <summary>




	/// 加载怪物头像




	/// </summary>




	/// <param name="id">怪物id</param>




	/// <param name="pos">坐标</param>




	/// <param name="parent">父节点</param>




	/// <returns></returns>




	public static GameObject LoadObject(int id, Vector3 pos, Transform parent, GameObject target, DescTipType type, int num, int maxNum)




	{




		// The template is cloned under parent at local pos, made active, given the template's name
		// and unit scale.
		GameObject headObj = CreateObject(target, pos, parent);







		if (type == DescTipType.Monster)







		{







			// A UIMonsterhead already on the template is reused; otherwise one is added.
			UIMonsterhead monsterHead = headObj.GetComponent<UIMonsterhead>();







			if (monsterHead == null)







			{







				monsterHead = headObj.AddComponent<UIMonsterhead>();







			}







			monsterHead.SetIcon(id, false);







			// Pressing the icon shows the tip for this id anchored on the icon, and releasing it
			// closes the tip; the lambda captures id, type and headObj.
			UIEventListener.Get(headObj).onPress = (o, press) =>







				{







					if (press)







					{







						ShowTip.Instance.Start(id, type, headObj.transform, false);







					}







					else







					{







						ShowTip.Instance.Close();







					}







				};







		}







		else if (type == DescTipType.Item)







		{







			UIEquipPro item = headObj.GetComponent<UIEquipPro>();







			if (item == null)







			{







				item = headObj.AddComponent<UIEquipPro>();







			}







			item.SetItemPro(id);



			// num and maxNum carry the merged min and max. A num of 0 shows no count, equal values
			// show a fixed number, and different values show a range through ShowRandomNum.
			if( num != 0 )
			{
				if( maxNum == num )
				{
					item.ShowNum(num, true);
				}
				else
				{
					item.ShowRandomNum(num, maxNum);
				}
			}



			UIEventListener.Get(headObj).onPress = (o, press) =>







				{







					if (press)







					{







						ShowTip.Instance.Start(id, type, headObj.transform, false);







					}







					else







					{







						ShowTip.Instance.Close();







					}







				};







		}







		else







		{







			// Any other type expects the template to carry a UIherohead already; none is added
			// here, and no press handler is attached.
			var hero = headObj.GetComponent<UIherohead>();







			hero.SetHeroHead(id, 0);







		}







		return headObj;







	}







}
