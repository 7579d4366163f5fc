/*
 * MonoBehaviour that exposes role tuning fields for other code to read; it defines no behaviour of
 * its own.
 */
using UnityEngine;

public class BaseRole : MonoBehaviour
{
    public bool isPaiLei = false;
    public float speedcan = 1.0f;
    public float attack_distance = 0.5f;
    public float see_taget = 1000;  // 横板游戏中可视的目标范围
    public float run_speed = 0.04f;
}
