/*
 * Pans this object, which carries the 3D camera, across a horizontal floor plane by dragging, then
 * lets it glide with slowing velocity after release, keeping x and z inside m_Bound. Each Update
 * first checks three gates: the map frame moving the camera, SystemGlobal.m_CollegeTouchMove, and
 * the tutorial special state; any of them clears the pressed flag. Otherwise a press records the
 * start state in calOrgnState unless it lands on a UI collider, touch moves reposition the object,
 * and a release turns the last frame's movement into velocity. On every frame without a touch
 * move, inertiaUpdate advances that glide until it stops.
 */
using UnityEngine;

public class SwipeGestures : MonoBehaviour 
{
	public mBound m_Bound = new mBound();		// 각 방향별 한계치
    /// <summary>
    /// Horizontal plane through the origin until resetFloor moves it; every screen ray is turned
    /// into a world point by hitting this plane.
    /// </summary>
    private Plane m_Floor = new Plane(new Vector3(0, 1, 0) , Vector3.zero );	
	
	private Vector3 m_ptBeginHit = Vector3.zero;
	private Vector3 m_SelfPosBegin = Vector3.zero;
	
	private Vector3 m_ptBegDeta = Vector3.zero;
	private Vector3 m_ptBegLookat = Vector3.zero;
	
	/// <summary>
	/// Position before the latest drag step; endDrag treats the difference from the current
	/// position as one frame's movement.
	/// </summary>
	private Vector3 m_ptMouseULastSec = Vector3.zero;
	private Vector3 m_fInertiaStopTm = Vector3.zero;
	/// <summary>
	/// Glide flag: endDrag sets 0 to start inertia, and inertiaUpdate does nothing while this is
	/// below zero.
	/// </summary>
	private float m_fMouseUTm = -1f; // -1 不需要计算中

	public float m_fResistanceA = 4.2f;					// 假设摩擦系数
	/// <summary>
	/// Turns one frame's displacement into velocity, e.g. 0.1 units moved times 50 gives 5 units
	/// per second.
	/// </summary>
	public float m_fVtRatio = 50f;
	
	private Vector3 m_vVelocity = Vector3.zero;
	private Vector3 m_ptMouseU = Vector3.zero;
	/// <summary>
	/// inertiaUpdate compares the sign of each velocity component with this vector to tell when the
	/// glide should end.
	/// </summary>
	private Vector3 m_vVelocityRedu = Vector3.zero;	// 末速度方向反向,归一化后，用以判断方向
	
	private Vector2 m_PressPre = Vector2.zero;
	private Vector2 m_PressCur = Vector2.zero;
	private Vector2 m_MouseRaise = Vector2.zero;
	
	private Camera m_cam = null;
	private Camera m_camUI = null;
	
	
	// use the floor to find the right location.
	Vector3 rayCastFloor( Ray ray )
	{		
		// If the ray misses the plane (parallel or pointing away), the zero vector is returned, so
		// callers then work with the world origin.
		float dist = 0.0f;
		Vector3 hitPoint = Vector3.zero;
		if(m_Floor.Raycast( ray, out dist ))
		{
			hitPoint = ray.origin + dist*ray.direction;
		}
		
		return hitPoint;
	}
	
	public void resetFloor(float camY)
	{
		// Puts the floor 25 units below the given height, e.g. camY 40 gives a plane at y 15.
		m_Floor = new Plane(new Vector3(0, 1, 0) , new Vector3( 0 , camY - 25.0f , 0));
	}
	
	void Start () 
	{
		//当载入新场景的时候，重置该标识
		SystemGlobal.m_CollegeTouchMove = true;

		// Needs a child named "m_3D_Camera"; Find returns null without one, and GetComponent on
		// that null reference throws.
		m_cam = transform.Find("m_3D_Camera").GetComponent<Camera>();
		
		//=========
		//处理UI触发
		//=========
		GameObject ui2DCamera = GUIRoot.Instance.ui_2D_Camera;
		if(null!=ui2DCamera)
		{
			m_camUI = ui2DCamera.GetComponent<Camera>();
		}
	}

	private bool m_isMouseD=false;
	
	void Update () 
	{
		if(Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_cameraMove)
		{
			// Dropping the press here means a release during this state does not start a glide,
			// because endDrag returns early.
			m_isMouseD = false;
			return;
		}

		//启动一开始判断，其实可以在一开始就停止该脚本或不让添加该脚本
		if(SystemGlobal.m_CollegeTouchMove==false)
		{
			m_isMouseD = false;
			return;
		}
		if (CTutorialFocus.GetInstance().specialState == true)
		{
			m_isMouseD = false;
			return;
		}
		
		// 鼠标按下时
		if (Input.GetMouseButtonDown(0))
		{
			// Press, release and move are handled in this order, so a press and release in one
			// frame still reach updateDrag afterwards.
			beginDrag();
		}
	
		// 鼠标抬起时，这一帧后开始计算
		if( Input.GetMouseButtonUp(0))
		{
			endDrag();
		}
		
		updateDrag();		
	}
	
	void beginDrag()
	{
		//=========
		//处理UI触发
		//=========
		if(isHitUI())
		{
			return;
		}
		//==========


		m_isMouseD = true;
		
		// Only a press that passes the UI check marks the drag as active and captures the starting
		// state.
		calOrgnState();
	}
	
	bool isHitUI()
	{
		//记载数据没有到时候，该处触发
		if(null==m_camUI)
		{
			// Without a UI camera, no press is treated as a UI hit.
			return false;
		}
		Ray rayUI=m_camUI.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitUI;
		bool isHitOk=Physics.Raycast(rayUI,out hitUI);
		if(isHitOk&&null!=hitUI.collider)
		{
			UIWidget scriptUIWidget=hitUI.collider.transform.GetComponent<UIWidget>();
			if(null==scriptUIWidget)
			{
				UIButton uiBtn=hitUI.collider.transform.GetComponent<UIButton>();
				bool bRet = (null != uiBtn);
				return bRet;
			}
			else
			{
				return (null!=scriptUIWidget);
			}
		}
		return false;
	}
	
	void calOrgnState()
	{
		if(null==m_cam)
		{
			return;
		}
	
		// ptOrgn is where the camera's forward direction, cast from this object's position, meets
		// the floor; it is the reference the grabbed point is measured against.
		Ray rayCtl = new Ray(gameObject.transform.position, m_cam.transform.forward); // gameObject.transform.position，第一次进入的摄像机位置movingObj.position

    	Ray ray = m_cam.ScreenPointToRay( Input.mousePosition ); // 从屏幕点击点发出的射线;
        Vector3 ptBeginHit = rayCastFloor( ray );//   // 记录起止范围
        
	    Vector3 ptOrgn = rayCastFloor( rayCtl );
        // 记录起始状态
        m_SelfPosBegin = this.transform.position;
        m_ptBeginHit = ptBeginHit;
        // Offset from that reference to the grabbed point; updateDrag subtracts it so the same
        // floor point stays under the finger.
        m_ptBegDeta = ptBeginHit - ptOrgn;		// 偏移量相同
        m_ptBegLookat = ptOrgn;/////////
		m_PressPre = Input.mousePosition;	// 非移动时，不进行摄像机方位计算
		
		m_fInertiaStopTm = Vector3.zero;
		m_fMouseUTm = -1f;
		
		// Starting from the current position means a release with no move in between gives zero
		// velocity.
		m_ptMouseULastSec = this.transform.position;
	}
	
	void updateDrag()
	{
		// Only frames where touch 0 is in the Moved phase move the object; every other frame,
		// including frames with no touches, runs inertiaUpdate.
		if( Input.touchCount>0 && Input.GetTouch(0).phase.Equals(TouchPhase.Moved))
		{
			m_PressCur = Input.mousePosition;
			// Moves under one pixel on both axes are skipped without updating m_PressPre, so small
			// moves add up until one passes a pixel.
			if(  Mathf.Abs(m_PressCur.x-m_PressPre.x)<1
				&&Mathf.Abs(m_PressCur.y-m_PressPre.y)<1)
			{
				return;
			}
			if(!m_isMouseD)
			{
				return;
			}
			m_PressPre = m_PressCur;
			Ray ray = m_cam.ScreenPointToRay( m_PressCur ); //(pos),from screen point to the 3D point , fire with a ray
            Vector3 ptMove = rayCastFloor( ray ); // hit the floor(using m_Floor.Raycast()) and get the 3D CROSS POINT 
		
			Ray rayCtl = new Ray(gameObject.transform.position, m_cam.transform.forward);
        	Vector3 ptOrgn = rayCastFloor( rayCtl );				
			Vector3 ptTmp = ptMove-m_ptBegDeta;
			
			m_ptMouseULastSec = this.transform.position;
			// Example on the first move: start position (0,50,0), ptOrgn (0,0,10), grabbed point
			// (2,0,10) so the offset is (2,0,0); the finger now hits (5,0,10), ptTmp is (3,0,10),
			// and the new position is (0,50,0) minus (3,0,0), i.e. (-3,50,0), moving opposite to
			// the finger.
			this.transform.position = m_SelfPosBegin -1.0f*(ptTmp-ptOrgn );

			if(adjustBound())
			{
				// After clamping, the start state is captured again so later moves are measured
				// from the clamped position.
				calOrgnState();
			}
            
        }
		else
		{
			inertiaUpdate();
		}
	}
	
	void endDrag()
	{
		if(!m_isMouseD)
		{
			return;
		}
		
		m_fMouseUTm = 0;
		m_isMouseD = false;
		// Velocity comes from the last drag step only, so a pause before release gives little or
		// no glide.
		m_vVelocity = (this.transform.position - m_ptMouseULastSec)*m_fVtRatio;
		m_vVelocityRedu = -m_vVelocity;
		m_vVelocityRedu.Normalize();
		m_vVelocityRedu = m_vVelocityRedu * m_fResistanceA;
		// Per-axis seconds for the resistance to bring each component to zero, e.g. 8.4 divided by
		// 4.2 gives 2.
		m_fInertiaStopTm = new Vector3( Mathf.Abs( m_vVelocity.x/m_fResistanceA),
									   Mathf.Abs( m_vVelocity.y/m_fResistanceA),
									   Mathf.Abs( m_vVelocity.z/m_fResistanceA) );
		
		m_ptMouseU = this.transform.position;
	}
	
	void inertiaUpdate()
	{
		if (m_fMouseUTm < 0)
			return;
		
		// Position moves by velocity times frame time before clamping, so the glide cannot leave
		// the bounds.
		this.transform.position = this.transform.position+m_vVelocity*Time.deltaTime;
		
		{
			adjustBound();
		}
		
		// Takes m_fResistanceA per second off the velocity's length, scaled by frame time.
		m_vVelocity = Vector3.MoveTowards( m_vVelocity, Vector3.zero, m_fResistanceA * Time.deltaTime );
	
		// The glide ends when both x and z speeds are under 0.05, or when each of x and z shares
		// its sign with m_vVelocityRedu, which points against the release direction.
		if( (Mathf.Abs(m_vVelocity.x)<0.05f && Mathf.Abs(m_vVelocity.z)<0.05f)
		   ||((m_vVelocity.x/m_vVelocityRedu.x >= 0) && (m_vVelocity.z/m_vVelocityRedu.z >= 0))  )
		{
			m_fMouseUTm = -1;	// 惯性滑动结束
		}
	}
	
	// false:没有调整 true:已调整
	bool adjustBound()
	{
		// Clamps x between mLeft and mRight and z between mBottom and mTop, leaving y alone; e.g.
		// with mLeft -10 and mRight 10, x 12 becomes 10.
		bool bAdjust=false;
		
		float fx = this.transform.position.x;
		float fz = this.transform.position.z;
		
		if( fx < m_Bound.mLeft ) 
		{
			bAdjust = true;
			fx = m_Bound.mLeft;
		}
		else if( fx > m_Bound.mRight ) 
		{
			bAdjust = true;
			fx = m_Bound.mRight;
		}
		if( fz > m_Bound.mTop ) 
		{
			bAdjust = true;
			fz = m_Bound.mTop;
		}
		else if( fz < m_Bound.mBottom ) 
		{
			bAdjust = true;
			fz = m_Bound.mBottom;
		}		
		
		if( bAdjust )
		{
			this.transform.position = new Vector3(fx,this.transform.position.y,fz);
		}
		
		return bAdjust;
	}
	
	
	[System.Serializable]
	public class WarCollege
	{
		public GameObject 	m_WarCollegeObject;
		public float		m_MoveSpeed = 10;
		public float		m_Speed = 10;
	}
	
	[System.Serializable]
	public class mBound
	{
		public float	mTop ;
		public float	mBottom ;
		public float	mLeft = 10f;
		public float	mRight = -10f;
	};
}
