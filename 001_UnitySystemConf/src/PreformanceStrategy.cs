using UnityEngine;

/// <summary>
/// Performance levels, lowest first. Several names stand for each level; the settings screen
/// (PlayerHead) stores the level as 1 to 3.
/// </summary>
public enum ePreformanceLv
{
	Low = 1,
	L = Low,
	low = Low,
	PrefLvLow = Low,
	PERFLEVEL_LOW = Low,
	LEVEL_1 = Low,

	Normal = 2,
	forLargeMachine = Normal,

	Hight = 3,
	PrefLvHigh = Hight,
	LEVEL_3 = Hight,
	forHighPerformanceMachine = Hight,
}

/// <summary>
/// Named performance levels for comparisons with PreformanceStrategy's levels.
/// </summary>
public static class PreformanceLevel
{
	public const ePreformanceLv PreformanceLow = ePreformanceLv.Low;
}

/// <summary>
/// What the device can do and what the player chose: the memory level says what the device can
/// hold, the custom level which effects the player wants, with energy saving and real-time shadows.
/// </summary>
public class PreformanceStrategy
{
	/// <summary>PlayerPrefs keys of the two switches.</summary>
	public static readonly string EnergyConserving = "EnergyConserving";
	public static readonly string RealTimeShadowON = "RealTimeShadowON";

	private static PreformanceStrategy s_Instance;

	/// <summary>The game runs on this device.</summary>
	public bool bSupport = true;
	public ePreformanceLv memoryPreformanceLv = ePreformanceLv.Hight;
	public ePreformanceLv customPreformanceLv = ePreformanceLv.Hight;
	/// <summary>Set when the custom level changes; the scene loading clears it once the resources follow.</summary>
	public bool bChangPreformance = false;
	public bool m_bEnergyConserving = false;
	public bool m_bRealTimeShadowON = true;

	public static PreformanceStrategy Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new PreformanceStrategy();
			}
			return s_Instance;
		}
	}

	/// <summary>Shadows are drawn when switched on and the custom level is the highest.</summary>
	public bool bShadowOn
	{
		get { return m_bRealTimeShadowON && customPreformanceLv == ePreformanceLv.Hight; }
	}

	public string deviceUniqueIdentifier
	{
		get { return SystemInfo.deviceUniqueIdentifier; }
	}

	/// <summary>
	/// Rates the device and reads the player's saved choices. A desktop player holds the highest
	/// level.
	/// </summary>
	public void Init()
	{
		bSupport = true;
		memoryPreformanceLv = ePreformanceLv.Hight;
		customPreformanceLv = memoryPreformanceLv;
		if (PlayerPrefs.HasKey(JsonHashIDs.RunEffect))
		{
			int lv = PlayerPrefs.GetInt(JsonHashIDs.RunEffect);
			if (lv >= (int)ePreformanceLv.Low && lv <= (int)ePreformanceLv.Hight)
			{
				customPreformanceLv = (ePreformanceLv)lv;
			}
		}
		if (PlayerPrefs.HasKey(EnergyConserving))
		{
			m_bEnergyConserving = PlayerPrefs.GetInt(EnergyConserving) == 1;
		}
		if (PlayerPrefs.HasKey(RealTimeShadowON))
		{
			m_bRealTimeShadowON = PlayerPrefs.GetInt(RealTimeShadowON) == 1;
		}
	}

	/// <summary>
	/// Energy saving halves the frame rate.
	/// </summary>
	public void setFrameRate()
	{
		Application.targetFrameRate = m_bEnergyConserving ? 30 : 60;
	}

	/// <summary>
	/// Takes the player's level and the energy saving switch; the resources follow at the next scene
	/// load.
	/// </summary>
	public void SetPreformanceLv(ePreformanceLv lv)
	{
		if (lv != customPreformanceLv)
		{
			customPreformanceLv = lv;
			bChangPreformance = true;
		}
		setFrameRate();
	}
}
