using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root of every screen: a persistent "uiRoot" object holding NGUI's UIRoot and a UIPanel, with
/// the 2-D UI camera below it. Frames are created under it, and it works out how the screen differs
/// from the layout size (ScreenAdapt).
/// </summary>
public class GUIRoot : MonoBehaviour
{
	/// <summary>The size the screens were laid out for.</summary>
	public const float DesignWidth = 960f;
	public const float DesignHeight = 640f;

	private static GUIRoot s_Instance;

	/// <summary>
	/// Called after InitAdapt has worked out a new ScreenAdapt, so open frames can lay out again.
	/// </summary>
	public static Action OnResetScreenAdpt;

	/// <summary>The 2-D camera that draws and hits the UI.</summary>
	public GameObject ui_2D_Camera;
	/// <summary>The atlas holder of the first screens, set when the root prefab is loaded.</summary>
	public UIPreAtlas uiPreAtlas;
	/// <summary>The atlases of uiPreAtlas.</summary>
	public UIAtlas[] atlas;
	/// <summary>The default label font; labels using it are switched to the language's font.</summary>
	public Font ambfont;

	private ScreenAdapt m_ScreenAdapt;
	private Dictionary<Camera, float> m_CameraFov = new Dictionary<Camera, float>();

	public static GUIRoot Instance
	{
		get
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject("uiRoot");
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<GUIRoot>();
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// Builds the root once: UIRoot and UIPanel on the root object, and the UI camera under it.
	/// </summary>
	public void InitUIRoot()
	{
		if (ui_2D_Camera != null)
		{
			return;
		}
		if (gameObject.GetComponent<UIRoot>() == null)
		{
			gameObject.AddComponent<UIRoot>();
		}
		if (gameObject.GetComponent<UIPanel>() == null)
		{
			gameObject.AddComponent<UIPanel>();
		}

		ui_2D_Camera = new GameObject("Camera");
		ui_2D_Camera.transform.parent = transform;
		ui_2D_Camera.transform.localPosition = Vector3.zero;
		ui_2D_Camera.transform.localScale = Vector3.one;
		Camera camera = ui_2D_Camera.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 1f;
		camera.nearClipPlane = -10f;
		camera.farClipPlane = 10f;
		ui_2D_Camera.AddComponent<UICamera>();
	}

	/// <summary>
	/// The screens start on black until the first frame draws over it.
	/// </summary>
	public void InitUIBg()
	{
		if (ui_2D_Camera == null)
		{
			return;
		}
		Camera camera = ui_2D_Camera.GetComponent<Camera>();
		if (camera != null)
		{
			camera.backgroundColor = Color.black;
		}
	}

	/// <summary>
	/// The root atlas of that name, or null.
	/// </summary>
	public UIAtlas GetAtlas(string name)
	{
		if (atlas == null)
		{
			return null;
		}
		for (int i = 0; i < atlas.Length; ++i)
		{
			if (atlas[i] != null && atlas[i].name == name)
			{
				return atlas[i];
			}
		}
		return null;
	}

	public ScreenAdapt GetScreenAdapt()
	{
		if (m_ScreenAdapt == null)
		{
			m_ScreenAdapt = CalcScreenAdapt();
		}
		return m_ScreenAdapt;
	}

	/// <summary>
	/// Works the screen adapt out again from the screen size and lets the frames lay out again.
	/// </summary>
	public void InitAdapt()
	{
		m_ScreenAdapt = CalcScreenAdapt();
		SetCameraFov();
		if (OnResetScreenAdpt != null)
		{
			OnResetScreenAdpt();
		}
	}

	/// <summary>
	/// Widens the main 3-D camera on a screen narrower than the layout.
	/// </summary>
	public void SetCameraFov()
	{
		ExceptionSceneAdapt(Camera.main);
	}

	/// <summary>
	/// Widens a camera that is not under the UI root (a scene or 3-D view camera) so a screen
	/// narrower than the layout still shows the layout's width. The camera's own field of view is
	/// kept, so calling this again does not widen it twice.
	/// </summary>
	public void ExceptionSceneAdapt(Camera cam)
	{
		if (cam == null)
		{
			return;
		}
		float fov;
		if (!m_CameraFov.TryGetValue(cam, out fov))
		{
			fov = cam.fieldOfView;
			m_CameraFov[cam] = fov;
		}
		ScreenAdapt adapt = GetScreenAdapt();
		if (!adapt.m_bUseCameraFov)
		{
			cam.fieldOfView = fov;
			return;
		}
		float designAspect = DesignWidth / DesignHeight;
		double half = Math.Atan(Math.Tan(fov * 0.5 * Math.PI / 180.0) * designAspect / ScreenAspect());
		cam.fieldOfView = (float)(half * 2.0 * 180.0 / Math.PI);
	}

	private float ScreenAspect()
	{
		if (Screen.height <= 0)
		{
			return DesignWidth / DesignHeight;
		}
		return (float)Screen.width / Screen.height;
	}

	/// <summary>
	/// A screen wider than the layout keeps the layout's height and gains width at both sides; a
	/// narrower one keeps the width and gains height at top and bottom.
	/// </summary>
	private ScreenAdapt CalcScreenAdapt()
	{
		ScreenAdapt adapt = new ScreenAdapt();
		adapt.m_fScreenW = Screen.width;
		adapt.m_fScreenH = Screen.height;
		float aspect = ScreenAspect();
		if (aspect >= DesignWidth / DesignHeight)
		{
			adapt.m_bUseFullScreen = true;
			adapt.m_fAdaptDeltaX = (DesignHeight * aspect - DesignWidth) * 0.5f;
		}
		else
		{
			adapt.m_bUseCameraFov = true;
			adapt.m_fAdaptDeltaY = (DesignWidth / aspect - DesignHeight) * 0.5f;
			adapt.Fov = aspect / (DesignWidth / DesignHeight);
		}
		return adapt;
	}
}
