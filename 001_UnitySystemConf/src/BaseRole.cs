/*
 * Unity component holding five public role tuning values and no behaviour of its own.
 */
using UnityEngine;
public class BaseRole : MonoBehaviour {

	public float speedcan = 1.0f;
	public float attack_distance = 0.5f;
	public float see_taget =1000f;
	public float run_speed = 0.04f;
    public bool isPaiLei = false;
	

}
