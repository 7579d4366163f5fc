/*
 * Serializable data for a bullet: its kind, movement and rotation speeds, a delay and a hurt
 * value, plus a flag marking range hits.
 */
using System;
using UnityEngine;
using Game;

[Serializable]
public class Bullet
{

    [Serializable]
    public enum BulletType
    {
        None =0,
        BulletDirectHit,
        Spell,
        RangeHit,
    }

    [Serializable]
    public class BulletAttribute
    {

        public BulletType m_Type = BulletType.None;   
        public float m_MoveSpeed = 0.1f;
        public float m_RotationSpeed;
        public float m_DelayTime;

        public int m_HurtValue;
    }

    public BulletAttribute bulletAttribute = new BulletAttribute();

    public bool isRangeHit = false;   

}
