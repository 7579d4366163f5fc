/*
 * Loads, places and shades the 3D model of one gun on the gun panel, while GunSkillModelMgr keeps
 * the panel's models in order and applies ownership shading to them as a group. A model is
 * requested asynchronously in Create and placed only in the load callback, so the other methods
 * must cope with gunModel still being null. Release marks the model so that a load finishing later
 * is discarded.
 */
using UnityEngine;
using Game;
using System.Collections.Generic;

public class GunSkillModel
{
    public GameObject gunModel = null;
    public string modelName;
    public UIWidget backgroundObject;
    public GameObject parent;
    public bool isGunHave;
    /// <summary>
    /// Set by Release and cleared by Create; the load callback checks it so that a model released
    /// while loading is never instantiated.
    /// </summary>
    private bool isReleased = false;

    public GunSkillModel(string modelName, UIWidget backgroundObject, GameObject parent, bool isGunHave)
    {
        this.modelName = modelName;
        this.backgroundObject = backgroundObject;
        this.parent = parent;
        this.isGunHave = isGunHave;
    }

    public void Create()
    {
        isReleased = false;
        Game.ResourceManager.Instance.AddTaskLoad(modelName, CreateModel);
    }

    private void CreateModel(UnityEngine.Object obj)
    {
        // A failed load, or a release before the load finished, leaves gunModel null.
        if (obj == null || isReleased)
        {
            return;
        }

        gunModel = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        // Any EmenyTeamAI component on the prefab is disabled in this display instance.
        EmenyTeamAI ai = gunModel.GetComponent<EmenyTeamAI>();
        if (ai != null)
        {
            ai.enabled = false;
        }
        // Parented under the slot's anchor object at unit scale and its local origin.
        gunModel.transform.parent = parent.transform;
        gunModel.transform.localScale = new Vector3(1f, 1f, 1f);
        gunModel.transform.localPosition = Vector3.zero;
        gunModel.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);

        ChangeRenderQueue.SetGoBeforeTarget(gunModel, backgroundObject);

        //特效
        SetGunEffect(isGunHave);

        SetVisible(true);
    }

    public void SetGunEffect(bool bgunHave)
    {
        if (!gunModel)
        {
            return;
        }

        // Inactive children are included; every renderer is moved to layer 11 and given either the
        // owned material or a greyed copy from GetMaterialByActive.
        Renderer[] allRenderer = gunModel.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < allRenderer.Length; i++)
        {
            allRenderer[i].gameObject.layer = 11;
            Material m = allRenderer[i].material;
            allRenderer[i].material = GunSkillData.GetInstance().GetMaterialByActive(bgunHave, m);
        }

        // The optional GunEffect child is shown only for owned guns.
        Transform effect = gunModel.transform.FindChild("GunEffect");
        if (effect)
        {
            effect.gameObject.SetActive(bgunHave);
        }
    }

    public void Release()
    {
        isReleased = true;
        GameObject.Destroy(gunModel);
    }

    public void SetVisible(bool bVisible)
    {
        if (!gunModel)
        {
            return;
        }

        gunModel.SetActive(bVisible);
    }
}

public class GunSkillModelMgr
{
    private List<GunSkillModel> lGunSkill;
    public GunSkillModelMgr(UIWidget widget)
    {
        lGunSkill = new List<GunSkillModel>();
    }

    public void AddGunSillModel(GunSkillModel gunSkillModel)
    {
        // Adding the same model twice has no effect.
        if (!lGunSkill.Contains(gunSkillModel))
        {
            lGunSkill.Add(gunSkillModel);
        }
    }

    public void DelGunSkillModel(GunSkillModel gunSkillModel)
    {
        if (lGunSkill.Contains(gunSkillModel))
        {
            lGunSkill.Remove(gunSkillModel);
        }
    }

    public void SetGunModelEffect()
    {
        if (lGunSkill.Count > 0)
        {
            // List index i stands for gun ID i + 1, so models must be added in that order; missing
            // entries are skipped by the count checks.
            lGunSkill[0].SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID(1) ? false : true);
        }

        if (lGunSkill.Count > 1)
        {
            lGunSkill[1].SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID(2) ? false : true);
        }

        if (lGunSkill.Count > 2)
        {
            lGunSkill[2].SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID(3) ? false : true);
        }

        if (lGunSkill.Count > 3)
        {
            lGunSkill[3].SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID(4) ? false : true);
        }
    }

    public void RemoveAll()
    {
        // Releases every model, including those still loading, then empties the list.
        foreach (GunSkillModel g in lGunSkill)
        {
            g.Release();
        }
        lGunSkill.Clear();
    }
}
