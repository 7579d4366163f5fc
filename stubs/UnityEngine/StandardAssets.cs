// Stand-in for the Unity engine (UnityEngine): Standard Assets / community scripts the code uses (GlobalFog, GrayscaleEffect image effects; HUDFPS display), global namespace.
using UnityEngine;

// image effect: the fog settings; nothing is drawn
public class GlobalFog : MonoBehaviour
{
	public float startDistance = 200f;
	public float globalDensity = 1f;
	public float heightScale = 100f;
	public float height;
}

// image effect: grey scale with a ramp offset; nothing is drawn
public class GrayscaleEffect : MonoBehaviour
{
	public float rampOffset;
}

// frames per second over half-second spans, kept as text; nothing is drawn
public class HUDFPS : MonoBehaviour
{
	const float UpdateInterval = 0.5f;
	public string text = "";
	float m_Accum;
	int m_Frames;
	float m_TimeLeft;

	void Start()
	{
		m_TimeLeft = UpdateInterval;
	}

	void Update()
	{
		m_TimeLeft -= Time.deltaTime;
		m_Accum += Time.timeScale / Mathf.Max(Time.deltaTime, 1e-6f);
		m_Frames++;
		if (m_TimeLeft <= 0f)
		{
			text = (m_Accum / m_Frames).ToString("F2") + " FPS";
			m_TimeLeft = UpdateInterval;
			m_Accum = 0f;
			m_Frames = 0;
		}
	}
}
