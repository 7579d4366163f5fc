/*
 * Adds no members, so it only exposes BaseAttackBase's attack timers as a component.
 */
using UnityEngine;
using UnitySystemConf;

public class BaseAttack : BaseAttackBase {
  
}
