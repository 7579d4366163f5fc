/*
 * Runs scripted moves for a fight camera. The constructor registers each instance in one of three
 * static slots by type: 1 chases a target at a set speed, while 2 and 3 fly in a straight line to
 * a framing around an object, hold, then fly back. The static Update must be called each frame to
 * advance the slots. org holds the pose to return to, and a zeroed org marks a motion as restored.
 * FadetoPos and FadetoTarget check that mark to cut short or take over another running motion.
 */
using UnityEngine;


public class CameraMotion {
	/// <summary>
	/// Pose the camera returns to at the end; all components below 0.05 means no motion is pending
	/// (isRestored).
	/// </summary>
	public Vector3  org  = Vector3.zero;
	public Vector3  orglook;
	/// <summary>
	/// pos0/look0 and pos1/look1 are the start and end of the current leg; vpos and vlook are
	/// per-second velocities along it.
	/// </summary>
	public Vector3 pos0;
	public Vector3 look0;
	public Vector3 pos1;
	public Vector3 look1;
	public Vector3 vpos;
	public Vector3 vlook;
	/// <summary>
	/// fMovetm is the leg duration, fSumtm the time spent on it, and fStayTm the hold time left
	/// once it ends.
	/// </summary>
	public float fMovetm;
	public float  fSumtm;
	public float  fStayTm;
	public float  fFromDis;
	public float  fMoveV;
	public bool isback;
	public bool active;
	private GameObject target;
	private bool reachdest;
	private Transform m_follow;
	private Vector3 m_endFrom;
	public  BetterMain m_bm;
	/// <summary>
	/// Leg durations in seconds for the outward and return flights of FadetoPos.
	/// </summary>
	public  static float TIMEGO_FADEPOS = 0.5f;
	public  static float TIMEBACK_FADEPOS = 0.2f;

	//1 上目标   2 准备
	public static CameraMotion s_cmTarget = null;
	public static CameraMotion s_cmPos = null;
	public static CameraMotion s_cmRealApply = null;

	private GameObject cam = null;
	private int motiontype;
	private FightCamera fightCamera;

	public Vector3 vHoldPos = Vector3.zero;

	//degree 角度
	public static Vector3 rotateVector3(Vector3 src, Vector3 axis, float angle, bool normalize = true) {
		Quaternion Q;
		Q = new Quaternion();
		// 0.01745329252 is π/180, so this holds the full angle in radians; it is halved below.
		float halfAngle = angle * 0.01745329252f;
		float cosa = Mathf.Cos(halfAngle * 0.5f);
		float sina = Mathf.Sin(halfAngle * 0.5f);
		Q.w = cosa;
		Q.x = axis.x * sina;
		Q.y = axis.y * sina;
		Q.z = axis.z * sina;
		src = Q * src;
		if (normalize) {
			src.Normalize();
		}
		return src;
	}

	/// <summary>
	/// Registers itself as the static instance for its type, replacing any earlier one. Types other
	/// than 1 to 3 are left unregistered and never updated.
	/// </summary>
	public CameraMotion(GameObject cam0, int type) {
		this.isback = false;
		this.active = false;
		this.fStayTm = 0.0f;
		this.cam = null;
		motiontype = type;
		this.cam = cam0;
		if (fightCamera == null) {
			fightCamera = cam.GetComponent<FightCamera>();
		}
		setRestored();
		if (type == 2) {
			s_cmPos = this;
		} else if (type == 1) {
			s_cmTarget = this;
		} else if (type == 3) {
			s_cmRealApply = this;
		} else {
			return;
		}
	}

	private void updateCamFade2Pos() {
		if (cam == null || !active) {
			return;
		}
		// deltaTime divided by a timeScale capped at 1 undoes slow motion: at scale 0.5 a 0.01s
		// frame counts as 0.02s. Pause is skipped entirely.
		float timeSpeed = Time.timeScale;
		if (timeSpeed <= float.Epsilon) {
			return;
		}
		if (timeSpeed > 1) {
			timeSpeed = 1;
		}
		float deltaTime = Time.deltaTime / timeSpeed;
		if (fSumtm >= fMovetm) {
			// The offset from the followed body is captured once, on the first hold frame;
			// FadetoPos zeroes it for each new move.
			if (m_endFrom == Vector3.zero && m_follow != null) {
				m_endFrom = cam.transform.position - m_follow.position;
			}
			if (fStayTm > 0.0f) {
				fStayTm -= deltaTime;
				if (m_follow != null) {
					cam.transform.position = m_follow.position + m_endFrom;
				}
			} else {
				// Once the hold is over, the finished leg becomes the start of a return leg toward
				// org, lasting TIMEBACK_FADEPOS.
				if (!isback) {
					m_follow = null;
					isback = true;
					this.fSumtm = 0.0f;
					this.fMovetm = TIMEBACK_FADEPOS;
					this.pos0 = this.pos1; this.pos1 = this.org;
					this.look0 = this.look1; this.look1 = this.orglook;
					float dis = Vector3.Distance(this.pos0, this.pos1);
					this.vpos = this.pos1 - this.pos0;
					this.vpos.Normalize();
					this.vpos *= dis / this.fMovetm;
					dis = Vector3.Distance(this.look0, this.look1);
					this.vlook = this.look1 - this.look0;
					this.vlook.Normalize();
					this.vlook *= dis / this.fMovetm;
				} else {
					m_follow = null;
					// After the return leg the camera snaps to org and the motion is marked
					// restored.
					cam.transform.position = this.pos1;
					setRestored();
				}
			}
		} else {
			float tmsum = fSumtm;
			tmsum += deltaTime;
			bool arrivaFag = false;
			if (tmsum > fMovetm) {
				tmsum = fMovetm;
				deltaTime = fMovetm - fSumtm;
				arrivaFag = true;
			}
			GameObject camObj = cam;
			if (arrivaFag) {
				camObj.transform.position = this.pos1;
				camObj.transform.LookAt(this.look1);
				// fSumtm is pushed just past fMovetm so the next frame takes the hold branch.
				fSumtm = this.fMovetm + 0.005f;
			} else {
				// Because each velocity is distance/fMovetm, the camera reaches pos1 exactly at
				// fMovetm; 3 units over 0.5s moves 6 units per second.
				camObj.transform.position = this.pos0 + tmsum * this.vpos;
				Vector3 lookupv = this.look0 + tmsum * this.vlook;
				camObj.transform.LookAt(lookupv);
				fSumtm = tmsum;
			}
		}
	}

	/// <summary>
	/// Starts a move that frames obj from degree0 degrees around its up axis at distance0, raised
	/// by hei0. It returns false only when there is no camera.
	/// </summary>
	public bool FadetoPos(GameObject obj, float holdtm, Vector3 forward, float degree0 = 30.0f, float distance0 = 2.3f, float hei0 = 0.0f, bool follow = true) {
		m_follow = null;
		m_endFrom = Vector3.zero;
		if (cam == null) {
			return false;
		}
		// A different running type-3 motion is first jumped to its end, so two fly-ins never drive
		// the camera at once.
		if (this != s_cmRealApply && s_cmRealApply != null && !s_cmRealApply.isRestored()) {
			s_cmRealApply.direct2Dst();
		}
		GameObject camObj = cam;
		pos0 = camObj.transform.position;
		Vector3 forwardv = camObj.transform.forward;
		forwardv.Normalize();
		look0 = pos0 + forwardv * 10f;
		Vector3 forwardv1 = obj.transform.forward;
		// The given forward replaces obj's forward unless it has zero x and y with a non-zero z.
		if (forward.x != 0 || forward.y != 0 || forward.z == 0) {
			forwardv1 = forward;
		}
		Vector3 upv;
		upv = obj.transform.up;
		// Type 3 ignores the object's facing and orbits from world -X around world up.
		if(motiontype == 3){
			forwardv1.x = -1.0f;
			forwardv1.y = 0.0f;
			forwardv1.z = 0.0f;
			upv.x = 0.0f;
			upv.y = 1.0f;
			upv.z = 0.0f;			
		}
		forwardv = rotateVector3(forwardv1, upv,degree0);
		BaseUnitAI component = obj.GetComponent<BaseUnitAI>();
		ObjectOption option = component.getOOption();
		Vector3 obspos = obj.transform.position;
		if (option != null) {
			obspos = option.pos_Body.transform.position;
			if (follow) {
				m_follow = option.pos_Body;
			}
		}
		// Example: body at (0,1,0), forwardv (0,0,1), distance0 2.3 and hei0 0.5 give pos1
		// (0,1.5,2.3).
		pos1 = obspos + forwardv * distance0 + new Vector3(0f, hei0, 0f);
		look1 = obspos;
		this.fMovetm = TIMEGO_FADEPOS;
		float dis = Vector3.Distance(this.pos0, this.pos1);
		this.vpos = this.pos1 - this.pos0;
		this.vpos.Normalize();
		this.vpos *= dis / this.fMovetm;
		dis = Vector3.Distance(this.look0, this.look1);
		this.vlook = this.look1 - this.look0;
		this.vlook.Normalize();
		this.vlook *= dis / this.fMovetm;
		this.fSumtm = 0;
		this.fStayTm = holdtm;
		this.isback = false;
		// Choosing org: a running target chase hands over its saved pose and is dropped, a
		// turnable fight camera supplies its own pose, and a restored motion keeps the current
		// pose. An active one keeps its old org so the return still ends at the first pose.
		if (s_cmTarget != null && !s_cmTarget.isRestored()) {
			this.org = s_cmTarget.org;
			this.orglook = s_cmTarget.orglook;
			s_cmTarget.setRestored();
		} else if (fightCamera.canTurnCam) {
			this.org = fightCamera.targetPos;
			this.orglook = fightCamera.look;
			if (fightCamera.camView > 0) {
				cam.GetComponent<Camera>().fieldOfView = fightCamera.camView;
			}
			fightCamera.SetEnable(true);
		} else if (this.isRestored()) {
			this.org = pos0;
			this.orglook = look0;
		}
		this.active = true;
		return true;
	}
		

	private void updateCamFadeTarget() {
		if (cam == null || !active) {
			return;
		}
		if (target != null) {
			GameObject camObj = cam;
			BaseUnitAI component = target.GetComponent<BaseUnitAI>();
			ObjectOption option = component.getOOption();
			Vector3 dstpos = target.transform.position;
			Vector3 targetpos = target.transform.forward;
			dstpos.y = dstpos.y + 0.2f;
			if (option != null) {
				// The body point is used only if it is more than 1 away in x or 0.4 in y from the
				// root.
				if (Mathf.Abs((option.pos_Body.transform.position.x - dstpos.x)) > 1f || Mathf.Abs((option.pos_Body.transform.position.y - dstpos.y)) > 0.4f) {
					dstpos = option.pos_Body.transform.position;
				}
			}
			float margin = 0.2f;
			// A non-zero vHoldPos overrides the target point and tightens the stop margin to 0.05.
			if (Mathf.Abs(this.vHoldPos.x) > float.Epsilon || Mathf.Abs(this.vHoldPos.z) > float.Epsilon) {
				margin = 0.05f;
				dstpos = this.vHoldPos;
			}
			if (targetpos.x > 0f) {
				dstpos.x = dstpos.x + 0.05f;
			} else {
				dstpos.x = dstpos.x - 0.05f;
			}
			Vector3 inf;
			inf = camObj.transform.forward;
			inf.Normalize();
			// Backing off fFromDis along the camera's own forward keeps the target centred without
			// turning the camera.
			dstpos = dstpos - inf * this.fFromDis;
			Vector3 curpos = camObj.transform.position;
			float dis = Vector3.Distance(dstpos, curpos);
			if (dis > margin) {
				Vector3 dv = dstpos - curpos;
				dv.Normalize();
				float timeSpeed = Time.timeScale;
				if (timeSpeed > 1) {
					timeSpeed = 1;
				}
				float deltaTime = Time.deltaTime / timeSpeed;
				float mv = deltaTime * fMoveV;
				// The step is clamped to the distance left, so the camera never overshoots, and
				// arrival is flagged.
				if (mv >= dis) {
					mv = dis;
					reachdest = true;
				}
				curpos = curpos + dv * mv;
				camObj.transform.position = curpos;
			} else if (!reachdest) {
				reachdest = true;
			}
			// The hold only counts down after arrival; at 0 the target is dropped and the next
			// frames return the camera toward org.
			if (reachdest && fStayTm > 0) {
				float timeSpeed = Time.timeScale;
				if (timeSpeed > 1) {
					timeSpeed = 1;
				}
				float deltaTime = Time.deltaTime / timeSpeed;
				fStayTm -= deltaTime;
				if (fStayTm <= 0) {
					target = null;
				}
			}
		} else if (!isRestored()) {
			GameObject camObj = cam;
			if (Vector3.Distance(this.org, camObj.transform.position) < 0.1) {
				camObj.transform.position = this.org;
				setRestored();
				return;
			}
			float timeSpeed = Time.timeScale;
			if (timeSpeed > 1) {
				timeSpeed = 1;
			}
			float deltaTime = Time.deltaTime / timeSpeed;
			// Returns at 15 units per slow-motion-corrected second, and snaps to org within 0.1.
			camObj.transform.position = Vector3.MoveTowards(camObj.transform.position, this.org, deltaTime * 15f);
		}
	}

	/// <summary>
	/// Returns false while a FadetoPos motion is running, so a target chase never interrupts it.
	/// </summary>
	public bool FadetoTarget(GameObject obj, float holdtm0, float fromdis = 4.5f, float movev = 15.0f) {
		if (s_cmPos != null && !s_cmPos.isRestored()) {
			return false;
		}
		if (s_cmRealApply != null && !s_cmRealApply.isRestored()) {
			s_cmRealApply.direct2Dst();
		}
		if (cam == null) {
			return false;
		}
		GameObject camObj = cam;
		this.target = obj;
		this.fStayTm = holdtm0;
		this.fFromDis = fromdis;
		this.fMoveV = movev;
		this.reachdest = false;
		this.active = true;
		// org is saved only from a restored state, so retargeting mid-motion still returns to the
		// first pose.
		if (isRestored()) {
			org = camObj.transform.position;
			Vector3 forwardv = camObj.transform.forward;
			forwardv.Normalize();
			orglook = org + forwardv * 10f;
		}
		return true;
	}

	public bool isRestored() {
		return this.org.x < 0.05f && this.org.y < 0.05f && this.org.z < 0.05f;
	}

	private void setRestored() {
		this.org.x = this.org.y = this.org.z = 0.0f;
		target = null;
		this.active = false;
	}

	/// <summary>
	/// Puts the camera back at org immediately; types 2 and 3 also restore the look direction.
	/// </summary>
	public void cancelMotion() {
		if (this.isRestored() || !this.active || cam == null) {
			return;
		}
		cam.transform.position = org;
		if (motiontype == 2 || motiontype == 3) {
			cam.transform.LookAt(this.orglook);
		}
		this.active = false;
		setRestored();
	}

	/// <summary>
	/// Each slot is advanced only if its motiontype matches, and nothing moves while the game is
	/// paused.
	/// </summary>
	public static void Update() {
		if (Time.timeScale <= float.Epsilon) {
			return;
		}
		if (s_cmTarget != null && s_cmTarget.motiontype == 1) {
			s_cmTarget.updateCamFadeTarget();
		}
		if (s_cmPos != null && s_cmPos.motiontype == 2) {
			s_cmPos.updateCamFade2Pos();
		}
		if (s_cmRealApply != null && s_cmRealApply.motiontype == 3) {
			s_cmRealApply.updateCamFade2Pos();
		}
	}

	/// <summary>
	/// Jumps straight to the end of the outward leg and ends the motion, with no hold or return
	/// flight.
	/// </summary>
	public void direct2Dst() {
		if (!active || isRestored() || cam == null) {
			return;
		}
		cam.transform.position = pos1;
		if (motiontype == 2 || motiontype == 3) {
			cam.transform.LookAt(this.look1);
		}
		active = false;
		setRestored();
	}
}
