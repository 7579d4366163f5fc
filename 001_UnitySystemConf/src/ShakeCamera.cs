/*
 * Shakes ShakeObj, which Awake sets to this GameObject. StartShake or SetShake stops any running
 * shake, sets strength, rate and duration, and starts the Shake coroutine with an axis pattern.
 * Shake offsets the object from its saved position by a sine wave whose amplitude falls linearly
 * to zero, then restores the position. For non-UI shakes, StartShake first checks BetterMain's
 * camera state and records a camera position. Shake writes that position back to cm3d when
 * CameraMotion reports it restored.
 */
using UnityEngine;
using System.Collections;

public class ShakeCamera : MonoBehaviour {
	[HideInInspector]
	public float shakeStrength = 0.2f, rate = 14f, shakeTime = 0.4f;
	[HideInInspector]
	public GameObject ShakeObj;
	[HideInInspector]
	public bool isShake;
	[HideInInspector]
	public int shakeID;
	private Vector3 origPosition, camerOrigPos;
	private float t;
	private BetterMain m_BattleMain;

	public bool UICamShake
	{
		get;
		set;
	}

	public void StartShake(int id)
	{
		// A UI camera shake skips every battle check below.
		if(UICamShake == false)
		{
			m_BattleMain = BetterMain.s_BattleInst;
			if( m_BattleMain == null || !m_BattleMain.isGameCameraRestored() )
				return;
			if(!m_BattleMain.canShake())
				return;
			if( 
			    m_BattleMain.m_FightCamera != null &&
			    m_BattleMain.m_FightCamera.canShake() )
				return;
			if( CameraMotion.s_cmPos != null  && isShake == false){
				if( !CameraMotion.s_cmPos.isRestored() )
				{
					camerOrigPos = CameraMotion.s_cmPos.org;
				}
				else
				{
					BetterCreater bt = m_BattleMain.gameObject.GetComponent<BetterCreater>();
					camerOrigPos = bt.cm3d.transform.position;
				}
			}


		}
		shakeID = id;
		// The running shake is stopped and the object put back before a new one starts. Shakes
		// therefore never stack, and origPosition is captured fresh.
		if( isShake )
		{
			StopCoroutine("Shake");
			ShakeObj.transform.position = origPosition;
			isShake = false;
		}
        // Ids 3, 4 and any unlisted id stop the current shake and start none.
        switch (shakeID)
        {
            case 1:
                {
                    SetShakeParameter(0.05f, 9f, 0.22f);
                    StartCoroutine("Shake", 1);
                    break;
                }
            case 2:
                {
                    SetShakeParameter(0.2f, 10f, 0.3f);
                    StartCoroutine("Shake", 1);
                    break;
                }
            case 3:
            case 4:
                break;
            case 5:
                {
                    SetShakeParameter(0.03f, 14f, 0.3f);
                    StartCoroutine("Shake", 2);
                    break;
                }
            case 6:
                {
                    SetShakeParameter(0.05f, 22f, 0.3f);
                    StartCoroutine("Shake", 2);
                    break;
                }
            case 7:
                {
                    SetShakeParameter(0.08f, 13f, 0.25f);
                    StartCoroutine("Shake", 2);
                    break;
                }
            case 10:
                {
                    SetShakeParameter(0.1f, 12f, 0.22f);
                    StartCoroutine("Shake", 3);
                    break;
                }
            case 100:
                {
                    SetShakeParameter(0.08f, 13f, 0.25f);
                    StartCoroutine("Shake", 4);
                    break;
                }
            case 101:
                {
                    SetShakeParameter(0.08f, 20f, 0.25f);
                    StartCoroutine("Shake", 4);
                    break;
                }
            case 102:
                {
                    SetShakeParameter(0.08f, 20f, 0.25f);
                    StartCoroutine("Shake", 2);
                    break;
                }
            case 103:
                {
                    SetShakeParameter(0.08f, 20f, 0.25f);
                    StartCoroutine("Shake", 5);
                    break;
                }
            case 111:
                {
                    SetShakeParameter(shakeStrength, rate, shakeTime);
                    StartCoroutine("Shake", 4);
                    break;
                }
        }		
	}

	public void stopShake()
	{
		if( isShake )
		{
			StopCoroutine("Shake");
			isShake = false;
		}
	}

	public void SetShakeParameter(float shakeStrength, float rate, float shakeTime)
	{
		this.shakeStrength = shakeStrength;
		this.rate = rate;
		this.shakeTime = shakeTime;
	}

	public IEnumerator Shake(int kind)
	{
		// Parameters are copied at start, so later SetShakeParameter calls do not change a running
		// shake.
		float strength = shakeStrength, rate1 = rate, shakeTime1 = shakeTime;
		// tShake turns deltaTime into progress, so the loop lasts about shakeTime seconds. For id
		// 1, 1/0.22 ≈ 4.55, and the shake ends after 0.22 s.
		float t1 = t, tShake = 1f/shakeTime1;

		if(!isShake)
			origPosition = ShakeObj.transform.position;

		while(t1 < 1f)
		{
			isShake = true;

			t1 += (Time.deltaTime * tShake);

			// Kind 1 moves along y, 2 along x and 3 along z; 4 moves in a circle in x and y, and 5
			// moves diagonally in x and y. For id 1, sin(9 * t1) gives about 1.4 oscillations
			// while the amplitude drops from 0.05 to 0.
			switch (kind)
			{
				case 1:
					ShakeObj.transform.position = origPosition + new Vector3(0, Mathf.Sin(rate1 * t1), 0) * Mathf.Lerp(strength, 0, t1);
					break;
				case 2:
					ShakeObj.transform.position = origPosition + new Vector3(Mathf.Sin(rate1 * t1), 0, 0) * Mathf.Lerp(strength, 0, t1);
					break;
				case 3:
					ShakeObj.transform.position = origPosition + new Vector3(0, 0, Mathf.Sin(rate1 * t1)) * Mathf.Lerp(strength, 0, t1);
					break;
				case 4:
					ShakeObj.transform.position = origPosition + new Vector3(Mathf.Sin(rate1 * t1), Mathf.Cos(rate1 * t1), 0) * Mathf.Lerp(strength, 0, t1);
					break;
				case 5:
					ShakeObj.transform.position = origPosition + new Vector3(Mathf.Sin(rate1 * t1), Mathf.Sin(rate1 * t1), 0) * Mathf.Lerp(strength, 0, t1);
					break;
			}
			yield return null;
		}
		ShakeObj.transform.position = origPosition;
		isShake = false;

		if (UICamShake == false) {
			// cm3d is only put back when CameraMotion reports it restored.
			if (CameraMotion.s_cmPos != null && CameraMotion.s_cmPos.isRestored ()) {
				BetterCreater bt = m_BattleMain.gameObject.GetComponent<BetterCreater>();
				bt.cm3d.transform.position = camerOrigPos;
			}
		}
	}

	void Awake()
	{
		ShakeObj = gameObject;
		UICamShake = false;
	}

	void Start () 
	{
	}

	public void SetShake(int id)
	{
		shakeID = id;
		if( isShake )
		{
			StopCoroutine("Shake");
			ShakeObj.transform.position = origPosition;
			isShake = false;
		}
		// Uses a fixed strength of 1 along x and skips StartShake's battle checks.
		SetShakeParameter(1f, 14f, 0.3f);
		StartCoroutine("Shake", 2);
	}
}
