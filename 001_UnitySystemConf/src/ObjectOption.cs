using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySystemConf;

/// <summary>
/// Sits on a unit's model: its points (head, body, hands, feet, the mount points attPos..attPos8
/// and the headbox above it), the parts that render it and the speeds of its clips.
/// </summary>
public class ObjectOption : MonoBehaviour
{
    /// <summary>
    /// Speed factor of the run clip, and of the attack clips.
    /// </summary>
    public float run_speed_animi = 1.0f;
    public float att_speed_animi = 1.0f;
    public Vector3 PosFix = Vector3.zero;
    public List<GameObject> renderObject = new List<GameObject>();
    public Transform pos_Head;
    public Transform pos_Body;
    public Transform pos_LeftHand;
    public Transform pos_RightHand;
    public Transform pos_Foot;
    public Transform attPos;
    public Transform attPos2;
    public Transform attPos3;
    public Transform attPos4;
    public Transform attPos5;
    public Transform attPos6;
    public Transform attPos7;
    public Transform attPos8;
    public Transform headbox;
    /// <summary>
    /// Whether the model's animation events are passed on (registerAnimationEvent).
    /// </summary>
    public bool NeedRegEvent = false;

    /// <summary>
    /// A model whose prefab lists no render parts (the blank placeholder of missing art) is its
    /// own one part, so that renderObject[0] is the model; a point the model does not have is the
    /// model itself, as PosDef2Transform answers.
    /// </summary>
    void Awake()
    {
        if (renderObject.Count == 0)
        {
            renderObject.Add(gameObject);
        }
        Transform[] points = { pos_Head, pos_Body, pos_LeftHand, pos_RightHand, pos_Foot, attPos, attPos2, attPos3, attPos4, attPos5, attPos6, attPos7, attPos8, headbox };
        for (int i = 0; i < points.Length; i++)
        {
            if (points[i] == null)
            {
                points[i] = transform;
            }
        }
        pos_Head = points[0]; pos_Body = points[1]; pos_LeftHand = points[2]; pos_RightHand = points[3]; pos_Foot = points[4];
        attPos = points[5]; attPos2 = points[6]; attPos3 = points[7]; attPos4 = points[8]; attPos5 = points[9];
        attPos6 = points[10]; attPos7 = points[11]; attPos8 = points[12]; headbox = points[13];
    }

    /// <summary>
    /// The transform of a point; the model itself for a point it does not have.
    /// </summary>
    public Transform PosDef2Transform(PosEff pos)
    {
        Transform rt = null;
        switch (pos)
        {
            case PosEff.Origin: rt = pos_Foot; break;
            case PosEff.Hand: rt = attPos; break;
            case PosEff.Head: rt = pos_Head; break;
            case PosEff.Body: rt = pos_Body; break;
            case PosEff.LeftHand: rt = pos_LeftHand; break;
            case PosEff.RightHand: rt = pos_RightHand; break;
            case PosEff.AttPos2: rt = attPos2; break;
            case PosEff.AttPos3: rt = attPos3; break;
            case PosEff.AttPos4: rt = attPos4; break;
            case PosEff.AttPos5: rt = attPos5; break;
            case PosEff.AttPos6: rt = attPos6; break;
            case PosEff.AttPos7: rt = attPos7; break;
            case PosEff.AttPos8: rt = attPos8; break;
            case PosEff.HeadBox: rt = headbox; break;
        }
        if (rt == null)
        {
            rt = transform;
        }
        return rt;
    }

    /// <summary>
    /// Turns on the passing of the model's animation events.
    /// </summary>
    public void registerAnimationEvent()
    {
        NeedRegEvent = true;
    }

    /// <summary>
    /// An animation event of the model, naming the clip to go on with; it is played when events
    /// are on and the model has that clip.
    /// </summary>
    public void onAnimationEvent(string name)
    {
        if (!NeedRegEvent)
        {
            return;
        }
        Animation animi = GetComponent<Animation>();
        if (animi == null || animi[name] == null)
        {
            return;
        }
        animi[name].speed = att_speed_animi;
        animi.CrossFade(name);
    }
}
