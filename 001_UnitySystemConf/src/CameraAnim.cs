/*
 * Lets the player drag the main camera's pitch and yaw within a window around this object's own
 * rotation, and eases the camera back to this object's pose after the drag ends. Start registers
 * the component with GameAllEx and finds the camera by the MainCamera tag. Update stays idle until
 * Active is called, and it also pauses while the ChatAct button is being dragged. A press starts a
 * drag only when NGUI reports the hovered object as uiRoot.
 */
using UnityEngine;

public class CameraAnim : MonoBehaviour
{
    private static bool m_IsFirstEnterCity;//是否第一次进入城市
    private bool m_IsFirstEnterCityEnd = false;
    public Transform cameraTran;
    public float damping = 4;
    public float sensivityX = 1.1f;
    public float sensivityY = 1.1f;
    public float minCamX = -10f;
    public float maxCamX = 10f;
    public float minCamY = -13f;
    public float maxCamY = 13f;
    private float eulerAnglesRange = 360;
    public float minEulerAnglesX;
    public float maxEulerAnglesX = 360;
    public float minEulerAnglesY;
    public float maxEulerAnglesY = 360;
    private float rotX;
    private float rotY;
    private bool touchBegin;
    private Vector3 posBegin;
    private Vector3 cameraTargetPos = new Vector3(2.3f, 5.4f, 4f);
    private Quaternion cameraTargetQua;
    private bool bActive = false;
    private bool bTouching = false;
    void Start()
    {
        GameAllEx.Instance.cameraAnima = this;
        bActive = false;
        InitCamera();
    }

    void InitCamera()
    {
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        if (camera == null)
        {
            return;
        }
        cameraTran = camera.transform;
        cameraTargetQua = Quaternion.Euler(-0.47f, 1.5f, 0);
        // The static flag is set only by an earlier InitCamera call, so only later entries snap to
        // the fixed target pose. On the first entry the camera keeps its pose, and the release
        // branch of Update eases it toward this transform.
        if (m_IsFirstEnterCity)
        {
            cameraTran.position = cameraTargetPos;
            cameraTran.rotation = cameraTargetQua;
            m_IsFirstEnterCityEnd = true;
        }
        else
        {
            m_IsFirstEnterCity = true;
        }
    }

    public void Active()
    {
        bActive = true;
    }

    void Update()
    {
        if (!bActive)
        {
            return;
        }
        ChatAct frmChatAct = Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT);
        if (frmChatAct.m_bIsDrag)
        {
            return;
        }
        if (cameraTran == null)
        {
            InitCamera();
            if (cameraTran == null)
            {
                return;
            }
        }
        if (Input.GetMouseButton(0))
        {
            if (UICamera.hoveredObject == null)
            {
                return;
            }

            if (UICamera.hoveredObject.name != "uiRoot")
                return;
            if (!touchBegin)
            {
                bTouching = true;
                touchBegin = true;
                // The limits are this object's angles plus the offsets: with x = 10 and the
                // defaults -10/10, the pitch window is 0..20 degrees.
                minEulerAnglesX = transform.eulerAngles.x + minCamX;
                maxEulerAnglesX = transform.eulerAngles.x + maxCamX;
                minEulerAnglesY = transform.eulerAngles.y + minCamY;
                maxEulerAnglesY = transform.eulerAngles.y + maxCamY;

                // Unity reports angles in 0..360, so one wrap is removed to bring the value next
                // to the window: yaw 350 with a window of -13..13 becomes -10.
                rotX = cameraTran.eulerAngles.x;
                if (rotX < minEulerAnglesX)
                {
                    rotX += eulerAnglesRange;
                }
                else if (rotX > maxEulerAnglesX)
                {
                    rotX -= eulerAnglesRange;
                }
                rotY = cameraTran.eulerAngles.y;
                if (rotY < minEulerAnglesY)
                {
                    rotY += eulerAnglesRange;
                }
                else if (rotY > maxEulerAnglesY)
                {
                    rotY -= eulerAnglesRange;
                }
                posBegin = Input.mousePosition;
            }
            else
            {
                // The delta is measured from the previous frame's mouse position, because posBegin
                // moves forward after each applied change.
                float posDeltaX = Input.mousePosition.x - posBegin.x;
                float posDeltaY = Input.mousePosition.y - posBegin.y;
                if (posDeltaX != 0 || posDeltaY != 0)
                {
                    PosUpdate(posDeltaX, posDeltaY);
                    posBegin = Input.mousePosition;
                }
            }
        }
        else
        {
            if (touchBegin)
            {
                touchBegin = false;
            }
            // Once the first-entry ease has finished and no drag has happened, the camera is left
            // where it is.
            if (!bTouching && m_IsFirstEnterCityEnd)
            {
                return;
            }
            if (cameraTran.position != transform.position)
            {
                // Each frame this moves damping * deltaTime of the remaining gap, e.g. 4 * 0.016 =
                // 6.4%, so the approach slows as it gets closer.
                cameraTran.position = Vector3.Lerp(cameraTran.position, transform.position,
                    damping * Time.deltaTime);
            }
            if (cameraTran.rotation != transform.rotation)
            {
                cameraTran.rotation = Quaternion.Lerp(cameraTran.rotation, transform.rotation,
                    damping * Time.deltaTime);
            }
            // Unity's == on Vector3 and Quaternion allows a small tolerance, so this becomes true
            // after a finite number of Lerp steps.
            if (cameraTran.position == transform.position && cameraTran.rotation == transform.rotation)
            {
                bTouching = true;
                m_IsFirstEnterCityEnd = true;
                cameraTargetPos = transform.position;
                cameraTargetQua = Quaternion.Euler(transform.localEulerAngles);
            }
        }
    }

    void PosUpdate(float posDeltaX, float posDeltaY)
    {
        // Vertical mouse movement drives pitch, with an upward drag lowering rotX, and horizontal
        // movement drives yaw. For example, dy = 10 px, sensitivity 1.1 and deltaTime 0.02 give
        // 0.22 degrees.
        rotX -= posDeltaY * sensivityX * Time.deltaTime;
        rotY += posDeltaX * sensivityY * Time.deltaTime;
        rotX = ClampAngle(rotX, minEulerAnglesX, maxEulerAnglesX);
        rotY = ClampAngle(rotY, minEulerAnglesY, maxEulerAnglesY);

        cameraTran.rotation = Quaternion.Euler(rotX, rotY, 0);
    }

    /// <summary>
    /// This is a plain clamp with no wrapping; it relies on the unwrapping done when the drag
    /// began.
    /// </summary>
    float ClampAngle(float angle, float min, float max)
    {
        return Mathf.Clamp(angle, min, max);
    }
}
