/*
 * Serializable bullet data: a range-hit flag and a nested attribute block with type, move and
 * rotation speeds, a delay time and a hurt value, plus their defaults.
 */
using UnityEngine;
using System;

[Serializable]
public class Bullet {
    
    [Serializable]
    public enum BulletType
    {
        None,
        BulletDirectHit,
        Spell,
        RangeHit,
    }
    public bool isRangeHit = false;

    [Serializable]
    public class BulletAttribute {
        public BulletType m_Type;
        public float m_MoveSpeed = 0.1f;
        public float m_RotationSpeed = 0.0f;
        public float m_DelayTime = 0.0f;//添加延迟的时间 
        public int m_HurtValue = 0;
    }
    public BulletAttribute bulletAttribute = new BulletAttribute();
}
