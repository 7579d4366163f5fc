using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Sits on the battle's "gamerun" object with BetterMain: where the heroes stand. plyer_poslist
/// holds the five hero places, all_pos1 the z of the five places for each of the six waves;
/// BetterCreaterBase.PosInit builds allListpos1 from them and ZhengDuiPos moves the five stand
/// points pos1..pos5 to a wave's places.
/// </summary>
public class GameRunOption : MonoBehaviour
{
    [Serializable]
    public class Vec3List
    {
        public List<Vector3> listPos = new List<Vector3>();
    }

    /// <summary>
    /// The z of the five places of one wave.
    /// </summary>
    [Serializable]
    public class ZList
    {
        public float[] pz;

        public ZList(float[] z)
        {
            pz = z;
        }
    }

    public List<Vector3> plyer_poslist = new List<Vector3>
    {
        new Vector3(0f, 0f, 0f),
        new Vector3(-0.3f, 0f, 0.4f),
        new Vector3(-0.3f, 0f, -0.4f),
        new Vector3(-0.6f, 0f, 0.8f),
        new Vector3(-0.6f, 0f, -0.8f),
    };

    public List<ZList> all_pos1 = new List<ZList>
    {
        new ZList(new float[] { 0f, 0.4f, -0.4f, 0.8f, -0.8f }),
        new ZList(new float[] { 0f, 0.4f, -0.4f, 0.8f, -0.8f }),
        new ZList(new float[] { 0f, 0.4f, -0.4f, 0.8f, -0.8f }),
        new ZList(new float[] { 0f, 0.4f, -0.4f, 0.8f, -0.8f }),
        new ZList(new float[] { 0f, 0.4f, -0.4f, 0.8f, -0.8f }),
        new ZList(new float[] { 0f, 0.4f, -0.4f, 0.8f, -0.8f }),
    };

    public List<Vec3List> allListpos1 = new List<Vec3List>();

    public GameObject pos1;
    public GameObject pos2;
    public GameObject pos3;
    public GameObject pos4;
    public GameObject pos5;

    /// <summary>
    /// Stand points the scene does not hold are made as children.
    /// </summary>
    void Awake()
    {
        pos1 = standPoint(pos1, "pos1");
        pos2 = standPoint(pos2, "pos2");
        pos3 = standPoint(pos3, "pos3");
        pos4 = standPoint(pos4, "pos4");
        pos5 = standPoint(pos5, "pos5");
    }

    private GameObject standPoint(GameObject pos, string name)
    {
        if (pos != null)
        {
            return pos;
        }
        GameObject go = new GameObject(name);
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        return go;
    }
}
