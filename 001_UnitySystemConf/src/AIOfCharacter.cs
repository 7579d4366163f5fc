/*
 * Walks a character along a chain of waypoints read from the children of one numbered line object
 * under "NpcLine", using stop, facing and spawn settings from the city-line table. SetInitData
 * must run before Start, because the first step already reads the path and stop lists. The
 * CharacterDoThink coroutine waits 1 to 4 seconds, picks the first target, and then hands movement
 * to Update through doUpdate. HeroRun moves toward each waypoint and chains NextStep until the
 * last one. onMoveEnd then sets brain to Null and, 5 to 11 seconds later, RestTime restarts the
 * coroutine, which teleports back to the spawn point (Straight) or rewinds the index (Repeat)
 * before walking again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public class AIOfCharacter : MonoBehaviour
{
    public enum Strategy
    {
        Null,
        stand,
        moving
    }
    /// <summary>
    /// State read by CharacterDoThink: stand means wait and then move, moving means start walking,
    /// and Null means the path has ended and must be reset.
    /// </summary>
    public Strategy brain = Strategy.stand;

    public enum PathType
    {
        Straight = 1,
        Repeat = 2
    }
    public PathType pathType = PathType.Straight;
    public string freeIdle = "city_idle";
    public GameObject headTitle;
    public Vector3 Initpos;
    public Quaternion InitQua;
    public float RoleAngle;
    public int[] randomPos;
    private Vector3 m_Dst;
    private int m_CurPathIdx;
    private bool m_isMoving;
    private float m_speed = 2f;
    public List<Vector3> m_Path = new List<Vector3>();

    private Quaternion m_rotTarget;

    GameObject CityLine = null;
    public GameObject pathroot;
    public int AINumber = 0;
    private int[] showpaths;
    private int[] showTimeValues;
    public int showpath = -1;
    
    public string userName;
    public int heroId;
    public int bornPoint = 0;
    private bool doUpdate = false;
    private bool showTime = false;
    /// <summary>
    /// Loads the line config for AIIndex, builds m_Path, places the character at its spawn
    /// waypoint, and attaches a head title that shows the hero's name.
    /// </summary>
    public void SetInitData(string name, int heroId, int AIIndex)
    {
        CityLine = GameObject.Find("NpcLine");
        AINumber = AIIndex;
        pathroot = GetAIPath(AIIndex);
        CData_CityLine_Element data = CData_CityLine.GetInstance().GetValue_ByLineID(AIIndex);
        showTimeValues = data.m_StopTime;
        RoleAngle = data.m_Facing;
        showpaths = data.m_SpacePass;
        randomPos = data.m_CreatePosition;
        pathType = (PathType)data.m_Loop;
        SetPathPoint();
        int spawnIndex;
        if (pathType == PathType.Straight)
        {
            // With two or more spawn entries, a roll of 0.3 or more picks randomPos[1] and a lower
            // roll picks randomPos[0], so the second entry is used about 70% of the time. For
            // example, a roll of 0.45 picks randomPos[1].
            if (randomPos.Length > 1)
            {
                float weight = UnityEngine.Random.value;
                spawnIndex = weight >= 0.3f ? randomPos[1] : randomPos[0];
            }
            else
            {
                spawnIndex = randomPos[0];
            }
        }
        else
        {
            spawnIndex = 0;
        }
        // The spawn index is both the current path index and the waypoint index, so it must be
        // below m_Path.Count or the next line throws.
        m_CurPathIdx = bornPoint = spawnIndex;
        Vector3 bornpos = m_Path[bornPoint];
        Initpos = bornpos;
        InitQua = Quaternion.Euler(0, RoleAngle, 0);
        this.gameObject.transform.position = Initpos;
        this.gameObject.transform.rotation = InitQua;

        userName = name;
        this.heroId = heroId;

        GameObject parentNode = GameObject.Find("SpawnAI");
        headTitle = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_CityHeadBlood, parentNode);

        headTitle.SetActive(true);
        headTitle.transform.localScale = new Vector3(0.004f, 0.004f, 0.004f);
        if (headTitle)
        {
            int layFrom = LayerMask.NameToLayer("environment");
            ComFunc.ChangeLayer(headTitle, false, layFrom);
            CData_Hero_Element heroinfo = CData_Hero.GetInstance().GetValue_ByID(heroId);
            if (heroinfo.m_bError)
                return;
            headTitle.GetComponent<UI_CharPoint_AllUI>().m_Label_CharName.text = heroinfo.m_Name;
        }

    }

    void Start()
    {
        PlayRoleAni();
        m_isMoving = false;
        StartCoroutine(CharacterDoThink());
    }

    bool startCoroutine = true;
    /// <summary>
    /// The loop runs at most until one moving step is taken. startCoroutine is then false, so the
    /// coroutine ends and later walking is driven by Update. After a rest, entering with brain Null
    /// first resets the path and sets stand, so the next pass waits and moves again.
    /// </summary>
    IEnumerator CharacterDoThink()
    {
        while (startCoroutine)
        {
            
            if (brain == AIOfCharacter.Strategy.stand)
            {
                brain = AIOfCharacter.Strategy.moving;
                doUpdate = false;
                yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 4f));
            }
             
            if (brain == AIOfCharacter.Strategy.moving)
            {
                NextStep();
                doUpdate = true;
                startCoroutine = false;
                yield return null;
            }
            
            if (brain == AIOfCharacter.Strategy.Null)
            {
                doUpdate = false;
                if (pathType == PathType.Straight)
                {
                    ResetCharacterPos();
                }
                else
                {
                    RepeatPath();
                }
                brain = AIOfCharacter.Strategy.stand;
            }
            
        }
    }

    /// <summary>
    /// 设置角色的路点
    /// </summary>
    public void SetPathPoint()
    {
        m_Path.Clear();
        if (pathroot)
        {
            foreach (Transform t in pathroot.transform)
            {
                m_Path.Add(t.position);
            }
        }
    }

    /// <summary>
    /// Returns false once the index is at the last waypoint. For example, with 5 waypoints and
    /// index 4 it stops. Otherwise it advances to the next waypoint and aims the rotation target at
    /// it.
    /// </summary>
    private bool NextStep()
    {
        if (m_CurPathIdx >= m_Path.Count - 1)
        {
            return false;
        }
        m_isMoving = true;
        // The stop check uses the waypoint being left. A match plays idle and pauses movement
        // through showTime for the configured seconds.
        showpath = IsShowPath(m_CurPathIdx);
        if (showpath > -1)
        {
            showTime = true;
            PlayRoleAni();
            Invoke("ResetShowTime", ShowTime(showpath));
        }
        m_CurPathIdx++;

        m_Dst = m_Path[m_CurPathIdx];


        float z = m_Dst.z - gameObject.transform.position.z; 
        float x = m_Dst.x - gameObject.transform.position.x;

        // Converts the planar direction into a Unity yaw where 0 faces +z. For dz=1, dx=0 the
        // value is -90+90=0. For dx=1, dz=0 it is 0+90=90, which faces +x.
        var a = Mathf.Atan2(z, x) * Mathf.Rad2Deg * -1 + 90;
        m_rotTarget = Quaternion.Euler(new Vector3(0, a, 0));

        return true;
    }

    /// <summary>
    /// Returns the position of index in showpaths. That position also indexes showTimeValues in
    /// ShowTime.
    /// </summary>
    public int IsShowPath(int index)
    {
        if (showpaths.Length < 0)
        {
            return -1;
        }
        for (int i = 0; i < showpaths.Length; i++)
        {
            if (showpaths[i] == index)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Integer division turns milliseconds into whole seconds, so 2500 gives 2.
    /// </summary>
    public int ShowTime(int index)
    {
        if (showTimeValues.Length > 0)
        {
            return showTimeValues[index] / 1000;
        }
        return -1;
    }

    void ResetShowTime()
    {
        CancelInvoke("ResetShowTime");
        showTime = false;
    }

    void Update()
    {
        // Movement runs only after the coroutine has started a step, and it pauses during a stop.
        if (doUpdate && showTime == false)
        {
            HeroRun();
        }

    }

    public void HeroRun()
    {
        StopCoroutine(CharacterDoThink());
        
        // Starts the looping run clip only if the clip exists and is not already playing, so it is
        // not restarted every frame.
        if (!gameObject.animation.IsPlaying("run") && gameObject.animation["run"])
        {
            gameObject.animation["run"].wrapMode = WrapMode.Loop;
            gameObject.animation.Play("run");
        }

        if (gameObject.transform.rotation != m_rotTarget)
        {
            if (showTime == false)
                transform.rotation = Quaternion.Slerp(transform.rotation, m_rotTarget, Time.deltaTime*5.5f);
        }

        if (!m_isMoving) return;
        // Moves at m_speed units per second. MoveTowards lands exactly on m_Dst once it is within
        // one step, which makes the equality test below reachable.
        transform.position = Vector3.MoveTowards(transform.position, m_Dst, m_speed * Time.deltaTime);
        if (transform.position == m_Dst)
        {
            if (!NextStep())
            {
                onMoveEnd();
            }
        }
    }

    void RepeatPath()
    {
        // -1 makes the next NextStep increment to 0, so the walk heads back to the first waypoint.
        m_CurPathIdx = -1;
    }

    void ResetCharacterPos()
    {
        // Resets always use randomPos[0], unlike the weighted choice in SetInitData.
        if (randomPos.Length > 0)
        {
            int spawnIndex = randomPos[0];
            m_CurPathIdx = bornPoint = spawnIndex;
            Vector3 bornpos = m_Path[bornPoint];
            Initpos = bornpos;
            this.gameObject.transform.position = Initpos;
            this.gameObject.transform.rotation = InitQua;
        }
    }


    private void RandomWalkPath()
    {
        // Random.Range with int bounds excludes the maximum, so this picks a line from 1 to
        // childCount inclusive.
        int lineID = UnityEngine.Random.Range(1, CityLine.transform.childCount + 1);
        pathroot = GetAIPath(lineID);
        CData_CityLine_Element data = CData_CityLine.GetInstance().GetValue_ByLineID(lineID);
        showTimeValues = data.m_StopTime;
        RoleAngle = data.m_Facing;
        showpaths = data.m_SpacePass;
        randomPos = data.m_CreatePosition;
        SetPathPoint();
    }

    private GameObject GetAIPath(int index)
    {
        foreach (Transform t in CityLine.transform)
        {
            
            // The text after the first four characters of each child's name must parse as an
            // integer, or int.Parse throws.
            int count = int.Parse(t.name.Substring(4));
            if (index.Equals(count))
            {
                return t.gameObject;
            }
        }
        return null;
    }

    void onMoveEnd()
    {
        m_isMoving = false;
        PlayRoleAni();

        // Null makes the restarted coroutine reset the path before the next walk.
        brain = AIOfCharacter.Strategy.Null;
        doUpdate = false;
        m_rotTarget = InitQua;
        gameObject.transform.rotation = InitQua;
        Invoke("RestTime", UnityEngine.Random.Range(5f, 11f));

    }
    void RestTime()
    {
        startCoroutine = true;
        CancelInvoke("RestTime");
        StartCoroutine(CharacterDoThink());
    }

    void PlayRoleAni()
    {
        if (gameObject.animation[freeIdle] != null)
        {
            gameObject.animation[freeIdle].wrapMode = WrapMode.Loop;
            gameObject.animation.CrossFade(freeIdle);
        }
    }
    void LateUpdate()
    {
        // Runs after movement each frame and keeps the head title 0.1 units above the "headbox"
        // child.
        if (transform)
        {
            Transform headtrans = transform.FindChild("headbox");
            if (headtrans)
            {
                Vector3 headPos = headtrans.position;
                if (headTitle)
                {
                    headTitle.transform.position = new Vector3(headPos.x, headPos.y + 0.1f, headPos.z);
                }
            }
        }
    }
}
