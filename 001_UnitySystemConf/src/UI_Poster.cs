/*
 * Shows a queue of poster images one at a time, with a row of step dots marking the current one.
 * IsShow reads the ids already shown today from PlayerPrefs, and CheckCanShow queues the posters
 * that match the player's level and account day; ShowPosterUI then activates the frame.
 * ActiveComplete keeps the frame hidden until OnShowImg reports the picture loaded. Each close
 * saves the shown ids and advances, clearing the queue after the last poster. GuideShow queues
 * every poster with no checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class UI_Poster : UIBasePanel {

    /// <summary>
    /// Position of the current poster in m_Posterids; reset to 0 after the last one.
    /// </summary>
    private int idindex = 0;

    public List<int> m_Posterids = new List<int>();
    private string atlas1 = "newUIsource_PosterAtlas1";

    public UI_Poster(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    { 
    }

    private UI_PosterUI PosterInfo{
        get{
            if (!FrameObj) { return null; }

            return FrameObj.GetComponent<UI_PosterUI>();
        }
   }

    /// <summary>
    /// The frame is hidden first and only shown by OnShowImg, so it does not appear before the
    /// picture; the scale tween restarts from its beginning on each activation.
    /// </summary>
    protected override void ActiveComplete()
    {
        frameObj.SetActive(false);
        base.ActiveComplete();
        TweenScale fs = PosterInfo.GetComponent<TweenScale>();
        if (fs != null)
        {
            fs.ResetToBeginning();
            fs.PlayForward();
        }
        PosterInfo.m_Step.SetActive(false);
        UIEventListener.Get(PosterInfo.m_Button_Close).onClick = ClickClose;
        ShowPoint();
        SetPostInfo(idindex);

    }
    public override void DeActive()
    {
        base.DeActive();
        if(actived)
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Poster1);
    }

    /// <summary>
    /// Ids already shown, each followed by a comma, such as 3,7,; seeded from the saved value in
    /// IsShow.
    /// </summary>
    public string posterid = "";
    void ClickClose(GameObject go)
    {
      
        if (m_Posterids.Count > 0)
        {           
            // Saved on every close as day;ids, for example 5;3,7, so progress is kept even if the
            // queue is left early.
            PlayerPrefs.SetString(UnitySystemConf.SystemData.uID + JsonHashIDs.Poster, UnitySystemConf.SystemData.m_iCreateDayNum.ToString()+";"+posterid);        

       
            idindex++;
            if (m_Posterids.Count > idindex)
            {
                SetPostInfo(idindex);
            }
            else
            {
                // After the last poster, the queue and the dots are cleared so the next activation
                // starts fresh.
                idindex = 0;
                m_Posterids.Clear();
                foreach (GameObject go1 in m_PointList)
                {
                    GameObject.Destroy(go1);
                }
                m_PointList.Clear();
                Mgr.UI.DeActive(FrameID.FRAME_POSTER);
            }
        }
    }
    private void SetPostInfo(int index)
    {

        int id = -1;
        if (m_Posterids != null && m_Posterids.Count>0)
             id = m_Posterids[index];
        else
        {
            ClickClose(null);
            return;
        }

         
        if ( id < 0)
             return;

        // The id is recorded before the table lookup, so an id missing from the table still counts
        // as shown.
        posterid = posterid + id + ",";
        CData_Poster_Element element = CData_Poster.GetInstance().GetValue_ByID(id);
        if (!element.GetError())
        {
            idindex = index;
            
            SetSelectState(true);
				
             // Only posters in atlas1 are loaded; OnShowImg runs as the load callback.
             if (element.m_PosterAtlas.Equals(atlas1))
             {
                 
                 UIDyAtlas.Instance.SetAtlas(PosterInfo.m_Sprite_PosterPic, Enum_PrefabName.UI_Atlas_Poster1, element.m_PosterPic,OnShowImg);
             }
        }


    }


    void OnShowImg()
    {
        if (m_Posterids.Count > 0)
        { 
             frameObj.SetActive(true);
        }
    }
    public List<GameObject> m_PointList = new List<GameObject>();
    /// <summary>
    /// With isselect true, the dot at idindex shows Sprite_CurStep and hides Sprite_StepBG, and the
    /// other dots do the opposite.
    /// </summary>
    void SetSelectState(bool isselect)
    {
        for (int i = 0; i < m_PointList.Count; i++)
        {
            if (idindex == i)
            {
                m_PointList[i].transform.FindChild("Sprite_StepBG").gameObject.SetActive(!isselect);
                m_PointList[i].transform.FindChild("Sprite_CurStep").gameObject.SetActive(isselect);
            }
            else
            {
                m_PointList[i].transform.FindChild("Sprite_StepBG").gameObject.SetActive(isselect);
               m_PointList[i].transform.FindChild("Sprite_CurStep").gameObject.SetActive(!isselect);
            }
        }
    }
    ArrayList posterIdList = new ArrayList(); 
    /// <summary>
    /// A poster qualifies when the level and the create day both lie within its inclusive ranges,
    /// e.g. level 20 in [10, 30] and day 3 in [1, 7]. Ids in posterIdList, shown earlier the same
    /// day, are skipped. Ids are appended without clearing m_Posterids.
    /// </summary>
    bool CheckCanShow()
    {
        Dictionary<int, CData_Poster_Element> date = CData_Poster.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_Poster_Element> kvp in date)
        {           
            if (UnitySystemConf.SystemData.m_ucLevel >= kvp.Value.m_PosterLvl[0]
                && kvp.Value.m_PosterLvl[1] >= UnitySystemConf.SystemData.m_ucLevel
                && UnitySystemConf.SystemData.m_iCreateDayNum >= kvp.Value.m_PosterReg[0]
                && kvp.Value.m_PosterReg[1] >= UnitySystemConf.SystemData.m_iCreateDayNum)
            {
                if (posterIdList.Count > 0)
                {
                    bool isexite = posterIdList.Contains(kvp.Key);
                    if (!isexite)
                    {
                        m_Posterids.Add(kvp.Key);                      
                    }
                }
                else
                {
                     m_Posterids.Add(kvp.Key);
                }

               

            }
        }

        if (m_Posterids != null && m_Posterids.Count > 0)        
            return true;
       
        return false;
    }
    /// <summary>
    /// Centers the dots around x 0, one step apart. Example: 4 dots give offsets -2, -1, 0, 1
    /// steps; 3 dots give (1 - 3) / 2 = -1, so -1, 0, 1.
    /// </summary>
    void ShowPoint()
    {
        int postercount = m_Posterids.Count;
        float step = PosterInfo.m_StepGap.transform.localPosition.x;
        GameObject go = null;
        if (postercount % 2 == 0)
        {
            for (int i = 0; i < postercount; i++)
            {
                go = Object.Instantiate(PosterInfo.m_Step) as GameObject;
                go.transform.parent = PosterInfo.m_ViewStep.transform;
                go.transform.localPosition = new Vector3((i - postercount / 2) * step, PosterInfo.m_Step.transform.localPosition.y, 0);
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                m_PointList.Add(go);
            }
        }
        if (postercount % 2 == 1)
        {
            for (int i = 0; i < postercount; i++)
            {
                go = Object.Instantiate(PosterInfo.m_Step) as GameObject;
                go.transform.parent = PosterInfo.m_ViewStep.transform;
                go.transform.localPosition = new Vector3((i + (1 - postercount) / 2) * step, PosterInfo.m_Step.transform.localPosition.y, 0);
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                m_PointList.Add(go);
            }
        }
    }

    public void ShowPosterUI()
    {
        if (IsShow())
        {
            
            Mgr.UI.Active(FrameID.FRAME_POSTER);
        }
    }
    /// <summary>
    /// Without a saved value, every eligible poster is queued. With one, ids are excluded only if
    /// the saved day equals the current day; a saved day later than the current day, or an empty
    /// value, returns false. The saved string needs the day;ids form written by ClickClose.
    /// </summary>
    public bool IsShow()
    {
        posterIdList.Clear();
        if (!PlayerPrefs.HasKey(UnitySystemConf.SystemData.uID + JsonHashIDs.Poster))
        {           
            return CheckCanShow();
        }
        else
        {
            string savedata = PlayerPrefs.GetString(UnitySystemConf.SystemData.uID + JsonHashIDs.Poster);
            if (!string.IsNullOrEmpty(savedata))
            {
                string[] data =  savedata.Split(';');

                posterid = data[1];
                string[] ids = data[1].Split(',');

                if (int.Parse(data[0]) == UnitySystemConf.SystemData.m_iCreateDayNum)
                {
                    foreach (string s in ids)
                    {
                        if (!string.IsNullOrEmpty(s))
                            posterIdList.Add(int.Parse(s));
                    }
                }

                if (int.Parse(data[0]) <= UnitySystemConf.SystemData.m_iCreateDayNum)
                {
                    return CheckCanShow();
                }

            }
        }
               

        return false;

    }

    /// <summary>
    /// Queues every poster in the table, skipping the level, day and already-shown checks, then
    /// activates the frame.
    /// </summary>
    public  void GuideShow()
    {         
        Dictionary<int, CData_Poster_Element> date = CData_Poster.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_Poster_Element> kvp in date)
        {
            m_Posterids.Add(kvp.Key);
        }

        Mgr.UI.Active(FrameID.FRAME_POSTER);
    }
}
