/*
 * Empty subclass that takes all attack behaviour from UnitySystemConf.BaseAttackBase.
 */
using UnityEngine;

public class BaseAttack: UnitySystemConf.BaseAttackBase {
    
}
