using UnityEngine;
using System;

namespace UnitySystemConf
{
    /// <summary>
    /// Base of the component on an effect prefab: where on a unit the effect is placed and how
    /// long it lives.
    /// </summary>
    public class PartoceSystemManagerBase : MonoBehaviour
    {
        /// <summary>
        /// Seconds the effect lives once shown; 0 for as long as its owner keeps it.
        /// </summary>
        public float DelayTime = 0f;
        public PosEff EffPosSet = PosEff.Origin;
    }
}
