/*
 * Floating combat numbers are drawn from a pool and animated. BattleNumberPool is a lazily created
 * singleton with two lists: m_BattleNums holds idle instances and m_ShowNums holds the ones on
 * screen. NumPos and CreateSimpleNum take an instance through InitShowNum, which reuses or creates
 * one, and then fill its text. InitShowNumPos projects the target's position onto the UI camera
 * and calls ReStart. StartPlay then scales the number down or waits, raises it, and fades it out
 * or waits again. Last, GotoDepot moves the instance back to the idle list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 战斗飘字数字管理脚本
/// </summary>
public class BattleNumber : MonoBehaviour 
{
    [HideInInspector]
    public UILabel uiLabel;

    /// <summary>
    /// Height the number rises above its start. ShowBattleNum and NumPos set it to 0.2, while
    /// CreateSimpleNum leaves whatever value the instance last had.
    /// </summary>
    [HideInInspector]
    public float upOff;

    /// <summary>
    /// Becomes true once StartPlay has run through. Until then, InitShowNumPos looks up uiLabel,
    /// which Up and Disappear use.
    /// </summary>
    [HideInInspector]
    public bool notOnce;

	/// <summary>
	/// Widget depths captured in Awake, which ResetDapth writes back.
	/// </summary>
	private UIDepth m_orgDepth = new UIDepth();
	private BattleNumberUI m_UIInfo;
    [HideInInspector]
    public Vector3 targetPos = new Vector3();

	public struct UIDepth
	{
		public int m_BattleNumber;
		public int m_Label;
		public int m_Sprite_double_enemy;
		public int m_Sprite_double_own;
	};

	/// <summary>
	/// Needs m_UIInfo, so it runs only after Awake has fetched the BattleNumberUI on the same
	/// object.
	/// </summary>
	public void GetDepth()
	{
		m_orgDepth.m_BattleNumber 			= m_UIInfo.m_BattleNumber.depth;
		m_orgDepth.m_Label 					= m_UIInfo.m_Label.depth;
		m_orgDepth.m_Sprite_double_enemy 	= m_UIInfo.m_Sprite_double_enemy.depth;
		m_orgDepth.m_Sprite_double_own 		= m_UIInfo.m_Sprite_double_own.depth;
	}

	/// <summary>
	/// Adds the offset to each widget's current depth rather than to the values captured in Awake.
	/// InitShowNum passes 0 for the first number shown, 1 for the next, and so on.
	/// </summary>
	public void ChangeDepth(int depth)
	{
		m_UIInfo.m_BattleNumber.depth 		+= depth;
		m_UIInfo.m_Label.depth 				+= depth;
		m_UIInfo.m_Sprite_double_enemy.depth+= depth;
		m_UIInfo.m_Sprite_double_own.depth 	+= depth;
	}

	private void ResetDapth()
	{
		m_UIInfo.m_BattleNumber.depth 			= m_orgDepth.m_BattleNumber;
		m_UIInfo.m_Label.depth 					= m_orgDepth.m_Label;
		m_UIInfo.m_Sprite_double_enemy.depth 	= m_orgDepth.m_Sprite_double_enemy;
		m_UIInfo.m_Sprite_double_own.depth 		= m_orgDepth.m_Sprite_double_own;
	}

	/// <summary>
	/// Takes the value's absolute size and shows the crit sprite that matches critCamp, which is
	/// compared as an int against Camp. With f=120 and hurtExtra=20 the text reads 100 followed by
	/// +20 in a second colour. SetActive is called only when the active state must change.
	/// </summary>
	public void ShowBattleNum(float f,float add,string m_color,string elementColor,int critCamp, int hurtExtra)
	{
		string label = string.Empty;

		if (0 != add)
		{
			label = elementColor + "(+" + add + ")[-]";
		}

		if (f < 0)
		{
			f *= -1;
		}

		bool activeOwn = (int)BattleNumberPool.Camp.player == critCamp;
		bool activeEnemy = (int)BattleNumberPool.Camp.enemy == critCamp;
		if(m_UIInfo.m_Sprite_double_own.gameObject.activeSelf != activeOwn)
		{
			m_UIInfo.m_Sprite_double_own.gameObject.SetActive(activeOwn);
		}

		if(m_UIInfo.m_Sprite_double_enemy.gameObject.activeSelf != activeEnemy)
		{
			m_UIInfo.m_Sprite_double_enemy.gameObject.SetActive(activeEnemy);
		}

		if (hurtExtra == 0)
		{
			m_UIInfo.m_BattleNumber.text = m_color + f.ToString() + "[-]";
		}
		else
		{
			m_UIInfo.m_BattleNumber.text = m_color + (f-hurtExtra).ToString() + "[-]+[ff7895]" + hurtExtra +"[-]";
		}

		m_UIInfo.m_Label.text = label;

		upOff = 0.2f;
	}
	
	public IEnumerator Shake()
	{
		// Range with int bounds excludes the upper one, so the level is 101, 102 or 103.
		int level = UnityEngine.Random.Range(101, 104); 
		GetComponent<ShakeCamera>().StartShake(level);
		yield return null;
	}
	
	/// <summary>
	/// Grows from the scale captured at the start: size goes 1.5, 2.0 … 4.0, one step per frame,
	/// which is six frames.
	/// </summary>
	public IEnumerator GotoBig()
	{
		
		Vector3 cur = transform.localScale;
		
		float size = 1f;
		
		while (size < 4f)
		{	
			size += 0.5f;
			transform.localScale = new Vector3 (cur.x * (size), cur.y * (size),cur.z * (size));		
			yield return null;
		}
	}
	
	/// <summary>
	/// Shrinks from 3.5 times the starting scale down to 1 time it over six frames, so the number
	/// settles back at the scale it had when the coroutine started.
	/// </summary>
	public IEnumerator Shrink()
	{
		
		Vector3 cur = transform.localScale;
		
		float size = 4;
		
		while (size > 1f)
		{
			size -= 0.5f;
			transform.localScale = new Vector3 (cur.x * (size), cur.y * (size),cur.z * (size));		
			yield return null;
		}
		
		
		
	}
	
	public IEnumerator Up()
	{
		// Rises 0.04 world units per frame until it reaches targetPos. With upOff 0.2 that takes
		// about five frames.
		float cur = transform.position.y;
		
		while (cur < targetPos.y)
		{
			transform.position += new Vector3(0,0.04f,0);
            //飘字层样式做优化：字号与透明度变化时间统一，透明度变化延后，同时变成渐隐，飘字抬升速度要缩短
            if ((int)PreformanceStrategy.Instance.customPreformanceLv > (int)QualityManager.QualityLevel.Low)
            {
                if (uiLabel.alpha >= 0.4f)
                {
                    // Fading starts only in the last half of upOff, above targetPos minus 0.1. It
                    // takes 0.06 per frame and stops once alpha has fallen below 0.4.
                    if (cur > (targetPos.y - upOff / 2f))
                    {
                        uiLabel.alpha -= 0.06f;
                    }
                }
            }
            cur = transform.position.y;
			yield return null;
		}
		
	}

	public IEnumerator Disappear()
	{
		// Alpha falls 0.04 per frame, so from 1 it takes 25 frames, and the instance then goes
		// back to the pool.
		while(uiLabel.alpha > 0)
		{
			uiLabel.alpha -= 0.04f;
			yield return null;
		}
		GotoDepot();
	}

    /// <summary>
    /// Moves the transform from the shown list to the idle list. Alpha is zeroed so the instance
    /// stays invisible while idle.
    /// </summary>
    private void GotoDepot()
    {
        BattleNumberPool.Instance().m_ShowNums.Remove(transform);
        BattleNumberPool.Instance().m_BattleNums.Add(transform);
        uiLabel.alpha = 0f;
        enabled = false;
    }

	public void ReStart()
	{
        // A coroutine cannot be started on an inactive object.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
		// Writes back the depths captured in Awake.
		ResetDapth();
		StartCoroutine(StartPlay());
	}

	private IEnumerator StartPlay()
	{
        // The target is fixed here, so upOff must be set before ReStart.
        targetPos = transform.position + new Vector3(0f, upOff, 0f);
        uiLabel.alpha = 1f;
        //飘字层样式做优化
        if ((int)PreformanceStrategy.Instance.customPreformanceLv > (int)QualityManager.QualityLevel.Low)
        {
            yield return StartCoroutine(Shrink());
        }
        else
        {
            // On low quality there is no shrink animation; the code waits five frames instead.
            int iWait = 5;
            while (iWait > 0)
            {
                iWait--;
                yield return null;
            }
        }
        yield return StartCoroutine(Up());
        if ((int)PreformanceStrategy.Instance.customPreformanceLv > (int)QualityManager.QualityLevel.Low)
        {
            // Not awaited, so notOnce is set while the fade is still running.
            StartCoroutine(Disappear());
        }
        else
        {
            // On low quality the number stays ten frames after rising, then returns to the pool at
            // full alpha with no fade.
            int iWait = 10;
            while (iWait > 0)
            {
                iWait--;
                yield return null;
            }
            GotoDepot();
        }

        notOnce = true;
	}

	void Awake()
	{
		m_UIInfo = GetComponent<BattleNumberUI>();
		GetDepth();
	}

	void Start () 
    {
	}
}

/// <summary>
/// Owns all floating-number instances. Transforms move between m_BattleNums, the idle list, and
/// m_ShowNums, the shown list, and never sit in both.
/// </summary>
public class BattleNumberPool
{
    /// <summary>
    /// ShowBattleNum compares these values as ints: none is 0, player is 1 and enemy is 2.
    /// </summary>
    public enum Camp
    {
        none,
        player,
        enemy
    }
	private static BattleNumberPool _script;
    public List<Transform> m_BattleNums = new List<Transform>();
    public List<Transform> m_ShowNums = new List<Transform>();

	private int battleNumDepth;

	public static BattleNumberPool Instance()
	{
		if (_script == null)
		{
			_script = new BattleNumberPool();
		}
		return _script;
	}

	private Transform CreatNum()
	{
        // The prefab must carry a BattleNumberUI, because AddComponent<BattleNumber> runs Awake,
        // which reads it.
        GameObject battleNumObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_battleNumber, Mgr.UI.Root.gameObject);
        battleNumObj.AddComponent<BattleNumber>();
        battleNumObj.AddComponent<ShakeCamera>();

        // Parked at local y 1000 until InitShowNumPos places it.
        battleNumObj.transform.localPosition = new Vector3(0, 1000, 0);
        battleNumObj.SetActive(true);
		return battleNumObj.transform;
	}

    private float numOff = 0.15f;

    /// <summary>
    /// Builders shared by every NumPos call. Each call empties them first.
    /// </summary>
    private static StringBuilder s_sbColor = new StringBuilder(64);
    private static StringBuilder s_sbElementColor = new StringBuilder(64);
    /// <summary>
    /// 锚定数字位置
    /// </summary>
    /// <param name="go">目标</param>
    /// <param name="f">伤害值</param>
    /// <param name="add">附加值</param>
    /// <param name="elementType">属性攻击值</param>
    /// <param name="bCrit">暴击暴击者信息</param>
    /// <param name="hurtExtra">灼烧附加伤害</param>
    public void NumPos(GameObject go, float f, float add, int elementType, int bCrit, int hurtExtra)
	{
        // When the HP-text switch is off, nothing is taken from the pool.
        if (!CGMCmd.s_HPTextON) return;

        if (s_sbColor.Length > 0)
        {
            s_sbColor.Remove(0, s_sbColor.Length);
        }
        if (s_sbElementColor.Length > 0)
        {
            s_sbElementColor.Remove(0, s_sbElementColor.Length);
        }

        BattleNumber battleNumber = InitShowNum();
        if (null == battleNumber)
        {
            return;
        }

        // The target needs a RoleStates component. isPlayer picks both the crit sprite and the
        // damage colour.
        bool isPlayer = go.GetComponent<RoleStates>().isplayer;
        Camp critCamp = Camp.none;
        if (1 == bCrit)
        {
            if (isPlayer)
            {
                critCamp = Camp.player;
            }
            else
            {
                critCamp = Camp.enemy;
            }
        }

        if (0 != add)
        {
            // The bonus is shown apart from the main number: with f=150 and add=30 the main text
            // shows 120 and the label shows (+30).
            f -= add;
        }


        // Element types 1 to 6 pick a colour prefix for the bonus label; any other value leaves no
        // prefix.
        switch (elementType)
        {
            case 1:
                s_sbElementColor.Append("[FF2929]");
                break;
            case 2:
                s_sbElementColor.Append("[29D3FF]");
                break;
            case 3:
                s_sbElementColor.Append("[CC897A]");
                break;
            case 4:
                s_sbElementColor.Append("[FF6715]");
                break;
            case 5:
                s_sbElementColor.Append("[8C6FFF]");
                break;
            case 6:
                s_sbElementColor.Append("[FFFD82]");
                break;
            default:
                break;
        }


        // Zero or positive values count as damage and get a minus sign, white on non-players and
        // pink on players. Negative values count as healing and get a green plus.
        if (f >= 0)
        {
            if (!isPlayer)
            {
                s_sbColor.Append("[ffffff]-");
            }
            else
            {
                s_sbColor.Append("[ff8080]-");
            }

        }
        else
        {
            s_sbColor.Append("[26ff78]+");
        }

        if (0 != add)
        {
            s_sbElementColor.Append("(+");
            s_sbElementColor.Append(add.ToString());
            s_sbElementColor.Append(")[-]");
        }

        if (f < 0)
        {
            f *= -1;
        }



        BattleNumberUI ui = battleNumber.GetComponent<BattleNumberUI>();
		if(null == ui)
		{
			return;
		}

		bool activeOwn = Camp.player == critCamp;
		bool activeEnemy = Camp.enemy == critCamp;
		if(ui.m_Sprite_double_own.gameObject.activeSelf != activeOwn)
		{
			ui.m_Sprite_double_own.gameObject.SetActive(activeOwn);
		}

		if(ui.m_Sprite_double_enemy.gameObject.activeSelf != activeEnemy)
		{
			ui.m_Sprite_double_enemy.gameObject.SetActive(activeEnemy);
		}

        // With hurtExtra, the main figure and the extra are shown apart: f=100 and hurtExtra=30
        // give -70 followed by +30 in orange.
        if (hurtExtra == 0)
        {
            s_sbColor.Append(f.ToString());
            s_sbColor.Append("[-]");
            ui.m_BattleNumber.text = s_sbColor.ToString();
        }
        else
        {
            s_sbColor.Append((f - hurtExtra).ToString());
            s_sbColor.Append("[-][ff9e45]+");
            s_sbColor.Append(hurtExtra);
            s_sbColor.Append("[-]");
            ui.m_BattleNumber.text = s_sbColor.ToString();
        }

		ui.m_Label.text = s_sbElementColor.ToString();
		battleNumber.upOff = 0.2f;

		InitShowNumPos(go, battleNumber);

		// Non-player targets flash, with a HitBlush added on first use, unless they are iced or
		// HitBlush has no renderer.
		if(!isPlayer)
		{
			HitBlush redColor = go.GetComponent<HitBlush>();
			if(null == redColor)
			{
				redColor = go.AddComponent<HitBlush>();
			}

			if(null != redColor.rander && !go.GetComponent<RoleStates>().isIce)
			{
				redColor.ShowRedInit();
			}
		}
	}

    private void InitShowNumPos(GameObject go, BattleNumber battleNumber)
    {
        // Random.Range with float bounds includes both ends, so the jitter is X in [-0.15, 0.15]
        // and Y in [0, 0.15].
        float randomOffX = UnityEngine.Random.Range(-numOff, numOff);
        float randomOffY = UnityEngine.Random.Range(0, numOff);
        Vector3 worldHeadPos = go.transform.position;
        BaseUnitAI baseUnitAI = go.GetComponent<BaseUnitAI>();
        ObjectOption objectOption = baseUnitAI.getOOption();
        if (null != objectOption)
        {
            // When an ObjectOption exists, its body anchor, raised 0.9 plus the jitter, replaces
            // the root position. Without it the jitter is not applied.
            worldHeadPos = objectOption.pos_Body.position + new Vector3(randomOffX, randomOffY + 0.9f, 0);
        }

        if (!Camera.main || !Camera.main.gameObject.activeSelf) 
        {
            return;
        }
        // Maps the world point from the main camera to the screen, then from the screen into the
        // UI camera's world. The z coordinate is cleared so the number sits on the UI plane.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldHeadPos);
        Vector3 numPos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(screenPos);
        numPos -= new Vector3(0, 0, numPos.z);
        battleNumber.transform.position = numPos;
        if (!battleNumber.notOnce)
        {
            battleNumber.uiLabel = battleNumber.GetComponent<UILabel>();
        }
        battleNumber.ReStart();
    }

    private BattleNumber InitShowNum()
    {
        // The depth offset starts again at 0 whenever no number is on screen.
        if (m_ShowNums.Count == 0)
        {
            battleNumDepth = 0;
        }


        Transform num;
        if (m_BattleNums.Count == 0)
        {
            num = CreatNum();
        }
        else
        {
            // Takes the oldest idle instance; a new one is created only when the idle list is
            // empty.
            num = m_BattleNums[0];
            m_BattleNums.Remove(num);
        }
        if (!num.gameObject.activeSelf)
        {
            num.gameObject.SetActive(true);
        }
        m_ShowNums.Add(num);
        BattleNumber battleNumber = num.GetComponent<BattleNumber>();
        battleNumber.ChangeDepth(battleNumDepth++);
        BattleNumberUI ui = battleNumber.GetComponent<BattleNumberUI>();
        // Clears the previous texts and crit sprites so a reused instance shows nothing stale.
        ui.m_BattleNumber.text = string.Empty;
        ui.m_Label.text = string.Empty;
        if (ui.m_Sprite_double_enemy.gameObject.activeSelf)
        {
            ui.m_Sprite_double_enemy.gameObject.SetActive(false);
        }
        if (ui.m_Sprite_double_own.gameObject.activeSelf)
        {
            ui.m_Sprite_double_own.gameObject.SetActive(false);
        }
        return battleNumber;
    }

    public void CreateSimpleNum(GameObject target, string color, int num)
    {
        BattleNumber battleNumber = InitShowNum();
        BattleNumberUI ui = battleNumber.GetComponent<BattleNumberUI>();
        if (0 < defineconst.s_sbComFmt.Length)
        {
            defineconst.s_sbComFmt.Remove(0, defineconst.s_sbComFmt.Length);
        }

        try
        {
            defineconst.s_sbComFmt.Append("[");
            defineconst.s_sbComFmt.Append(color);
            defineconst.s_sbComFmt.Append("]");
            // A num of zero takes the minus branch: color ffcc00 with num -15 gives
            // [ffcc00]-15[-], and num 0 gives -0.
            defineconst.s_sbComFmt.Append(num > 0 ? "+" : "-");
            defineconst.s_sbComFmt.Append(Mathf.Abs(num));
            defineconst.s_sbComFmt.Append("[-]");
            ui.m_BattleNumber.text = defineconst.s_sbComFmt.ToString();
            // An exception thrown here or in the steps above is caught and dropped, and the
            // instance stays in m_ShowNums.
            InitShowNumPos(target, battleNumber);

        }
        catch (System.Exception)
        {
          
        }
       
    }
    public void ClearBattleNum()
    {
        // Destroys only the idle instances; numbers still on screen stay in m_ShowNums.
        foreach (Transform trans in m_BattleNums)
        {
            UnityEngine.Object.Destroy(trans.gameObject);
        }
        m_BattleNums.Clear();

    }

    /// <summary>
    /// 预初始化池
    /// </summary>
    public void preInitPool()
    {
        // Empties the idle list and then fills it with 40 new instances.
        ClearBattleNum();
        for (int i = 0; i < 40; i++)
        {
            Transform battleNumTrans = CreatNum();
            if (null != battleNumTrans)
            {
                m_BattleNums.Add(battleNumTrans);
            }
        }
    }
}
