/*
 * Battle camera driven by a small state machine in Update. In ENTER it glides from an offset start
 * to the pose captured by SetPos(tr, true), then switches to NORMAL and captures its rest pose
 * again. SetFightCame switches to FIGHT, where the camera orbits a target and looks at its body
 * point for hostTime seconds, then snaps back to the rest pose and field of view. SetEnable can
 * freeze that orbit and CancleRotateCamera ends it early. SlowShakeCamera drifts around the point
 * set by SetCameraParams.
 */
using UnityEngine;

public class FightCamera : MonoBehaviour {

	public enum CameraType
	{
		NULL,
		ENTER,
		NORMAL,
		FIGHT,
	}
	
	public Vector3 targetPos;
	public Vector3 look;
	public Quaternion targetQua;
	private Vector3 localPos;
	private Quaternion localQua;
	public bool startMoving;
	private Vector3 InitTargetPos;
	private Vector3 Cmpos;
	private Vector3 shaketargetPos;
	private BetterMain baseBt;
	public float camAngle;
	public float hostTime;
	public float cameraSpeed;
	private GameObject targetObj;
	public float camView;
	public bool canTurnCam;
	public bool beInterrupt;
	
	public float moveDamping = 0.8f;
	public float deltaX = 2.5f;
	public float deltaY = 0.5f;
	public float deltaZ = 1.2f;
	public float speed = 0.2f;
	public float distance = 0.04f;
	public float posX = 0.1f;
	public float posY = 0.02f;
	public CameraType type = CameraType.ENTER;

	void Start () {
		baseBt = BetterMain.s_BattleInst;
	}
	
	public void SetCameraParams(Vector3 curPos)
	{
		Cmpos = curPos;
		// The shake target is a random offset within ±posX and ±posY around Cmpos, with z
		// unchanged.
		shaketargetPos = Cmpos + new Vector3(Random.Range(-posX, posX), Random.Range(-posY, posY), 0);
	}
	
	public void SlowShakeCamera()
	{
		// A new random target is drawn once the camera comes within distance of the old one, so
		// the drift never stops.
		if (Vector3.Distance(this.transform.localPosition, shaketargetPos) <= distance)
		{
			shaketargetPos = Cmpos + new Vector3(Random.Range(-posX, posX), Random.Range(-posY, posY), 0);
		}
		
		this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, shaketargetPos, Time.deltaTime * speed);
	}
	
	public void SetPos(Transform tr, bool first = false)
	{
		targetQua = tr.rotation;
		targetPos = tr.position;
		// localPos and localQua are the rest pose that ending a fight orbit returns to.
		localPos = tr.localPosition;
		localQua = tr.localRotation;
		Vector3 vv = tr.forward;
		vv.Normalize();
		
		look = targetPos + vv * 10f;
		if(first == true)
		{
			camView = tr.GetComponent<Camera>().fieldOfView;
			// The start point is offset by -deltaX, +deltaY and -deltaZ from the target; with the
			// defaults and a target at the origin the camera starts at (-2.5, 0.5, -1.2).
			transform.position = new Vector3(targetPos.x - deltaX, targetPos.y + deltaY, targetPos.z - deltaZ);
			startMoving = true;
			InitTargetPos = targetPos;
		}
	}

	public void SetFightCame(GameObject target, float angle, Vector3 camPos, Quaternion camQua, float host, float height, float fov, float cameSpeed)
	{
		beInterrupt = false;
		canTurnCam = true;
		type = CameraType.FIGHT;
		targetObj = target;
		camAngle = angle;
		cameraSpeed = cameSpeed;
		hostTime = host;
		transform.position = new Vector3(targetObj.transform.localPosition.x, transform.position.y+height, transform.position.z);
		transform.GetComponent<Camera>().fieldOfView = fov;
	}
	
	public void SetEnable(bool on)
	{
		beInterrupt = on;
		canTurnCam = false;
	}
	
	public void CancleRotateCamera()
	{
		canTurnCam = false;
		transform.localPosition = localPos;
		transform.localRotation = localQua;
		type = CameraType.NORMAL;
		transform.GetComponent<Camera>().fieldOfView = camView;
	}
	
	void Update () {
		
		if(baseBt && baseBt.IsBattleOver)
		{
			// Disabling stops later Update calls; the rest of this call still runs.
			this.enabled = false;
		}
		
		if(type == CameraType.ENTER) {
			if(startMoving) {
				// Lerping by moveDamping*deltaTime covers only a share of the remaining distance
				// each frame, so the snap at 0.01 is what ends the move.
				transform.position = Vector3.Lerp(transform.position, InitTargetPos, moveDamping*Time.deltaTime);

                if(Vector3.Distance(transform.position, InitTargetPos) <= 0.01f) {
					transform.position = InitTargetPos;
					startMoving = false;
					type = CameraType.NORMAL;
					SetPos (transform);
				}
			}
		}
		else if(type == CameraType.FIGHT)
		{
			if (beInterrupt)
			{
				return;
			}
			
			if(hostTime > 0)
			{
				canTurnCam = true;
				hostTime -= Time.deltaTime;
				if(targetObj != null)
				{
					// The turn is camAngle * deltaTime / cameraSpeed degrees per frame, e.g.
					// camAngle 90 and cameraSpeed 3 turn 30 degrees per second.
					transform.RotateAround(targetObj.transform.localPosition, Vector3.up, camAngle * (Time.deltaTime / cameraSpeed));
				}
				
				// The target's BaseUnitAI is read only while the target still exists.
				BaseUnitAI bai = targetObj != null ? targetObj.GetComponent<BaseUnitAI>() : null;
				ObjectOption oo = bai != null ? bai.getOOption() : null;
				
				if(targetObj != null && oo != null)
				{
					transform.LookAt(oo.pos_Body);
				}
				
				if(hostTime <= 0)
				{
					canTurnCam = false;
					transform.localPosition = localPos;
					transform.localRotation = localQua;
					type = CameraType.NORMAL;
					
					this.GetComponent<Camera>().fieldOfView = camView;
					return;
				}
			}
		}
		else
		{
			if ( (null != CameraMotion.s_cmPos && !CameraMotion.s_cmPos.isRestored()) ||
				 (null != CameraMotion.s_cmTarget && !CameraMotion.s_cmTarget.isRestored()) ||
				 (null != CameraMotion.s_cmRealApply && !CameraMotion.s_cmRealApply.isRestored()) )
			{
				return;
			}
			
			// 摄像机抖动
			ShakeCamera sc = BetterMain.m_comShakeCamera;
			
			// 相机默认时不抖动
			if (null != sc)
			{
				if (sc.isShake)
				{
					return;
				}
			}
		}
	}
	
	public void SetDirectDestination()
	{
		if(!startMoving)
		{
			return;
		}
		
		// Skipping the entry move leaves the type at NULL rather than NORMAL, after snapping to
		// the target and capturing the rest pose again.
		type = CameraType.NULL;
		
		startMoving = false;
		transform.position = InitTargetPos;
		SetPos (transform);
	}
	
	/// <summary>
	/// True while a fight orbit or the entry move is under way.
	/// </summary>
	public bool canShake()
	{
		if(canTurnCam == true)
		{
			return true;
		}
		if(startMoving == true)
		{
			return true;
		}
		
		return false;
	}
}
