/*
 * Stretches a particle prefab into a beam between two endpoints, each either a fixed point or a
 * moving GameObject. A NewCombEffect overload instantiates the prefab, measures its renderers with
 * calCellSize, and places, turns and scales the copy once through checkLine. FixedUpdate first
 * counts down an optional delay, keeping the beam collapsed or its children hidden, then follows
 * moving endpoints by calling checkLine again each tick. LuaNewCombEffect loads the prefab by name
 * and uses the object-to-object form.
 */
using UnityEngine;
using System.Collections;

public class CombEffect : MonoBehaviour 
{
	/// <summary>
	/// Tells whether source and target are points (P) or objects (O), source first; FixedUpdate
	/// uses it to decide which ends to track.
	/// </summary>
	private enum CombType
	{
		P2P,
		O2P,
		O2O,
		P2O,
	}
	
	private CombType 	m_comType;
	/// <summary>
	/// Largest horizontal width and height of the prefab's renderers; x divides the beam length
	/// into an x scale.
	/// </summary>
	Vector2 		m_cellSize;
	GameObject 		m_go0;
	GameObject 		m_go1;
	Vector3 		m_v0;
	Vector3 		m_v1;
	/// <summary>
	/// Seconds left before the beam shows, counted down by 0.02 each FixedUpdate.
	/// </summary>
	float 			m_fDelayTm = 0;
	
	
	/// <summary>
	/// Puts the object at the midpoint and turns its local x axis from src toward dst: f1 is the
	/// yaw about y from the x and z parts, f0 the pitch about z. E.g. dir (0.707, 0, 0.707) gives
	/// f0 0 and f1 -45.
	/// </summary>
	void checkLine(Vector3 src, Vector3 dst)
	{
		Vector3 dir = dst - src;
		float tdis = Vector3.Distance(src, dst);
		
		dir = Vector3.Normalize(dir);
		
		Quaternion qua = Quaternion.identity;
		
		// Directions with almost no x part, such as straight along z or y, keep the identity
		// rotation.
		if (Mathf.Abs(dir.x) > 0.005f)
		{
			// Pitch around z from y over the horizontal length, negative when pointing down.
			float f0 = Mathf.Atan( Mathf.Abs(dir.y / new Vector2(dir.x, dir.z).magnitude) );
			f0 *= Mathf.Rad2Deg;
			
			if (dir.y < 0)
			{
				f0 = -f0;
			}
			
			float f1 = Mathf.Atan( Mathf.Abs(dir.z / dir.x) );
			f1 *= Mathf.Rad2Deg;
			
			if (dir.x < 0)
			{
				if (dir.z < 0)
				{
					f1 = -f1;
				}
				f1 += 180;
			}
			else
			{
				if (dir.z > 0)
				{
					f1 = -f1;
				}
			}
			
			qua = Quaternion.Euler(new Vector3(0, f1, f0));
		}
		gameObject.transform.position = src + dir * (tdis * 0.5f);
		gameObject.transform.rotation = qua;
		// Scale x becomes length over cell width; e.g. a 4.2 unit span with a 2 unit wide prefab
		// gives 2.1.
		gameObject.transform.localScale = new Vector3(tdis / m_cellSize.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
	}
	
	/// <summary>
	/// Returns false when prof1 is null or instantiation gives null, otherwise true after the beam
	/// is set up.
	/// </summary>
	public static bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, Vector3 src, Vector3 dst, float delay, float lifetime=0.0f)
	{
		if (prof1 == null)
		{
			return false;
		}
		
		Vector2 tsize = calCellSize(prof1);
		
		GameObject tobj0 = (GameObject)Object.Instantiate(prof1);
		if (tobj0 == null)
		{
			return false;
		}
		
		if (lifetime > 0.1f)
		{
			PartoceSystemManager pcm = tobj0.GetComponent<PartoceSystemManager>();
			pcm.DelayTime = lifetime;
		}
		
		CombEffect comb = tobj0.AddComponent<CombEffect>();
		comb.m_cellSize = tsize;
		
		comb.checkLine(src, dst);
		
		comb.m_comType = CombType.P2P;
		comb.m_v0 = src;
		comb.m_v1 = dst;
		
		comb.m_fDelayTm = delay;
		
		// A delay above 0.02 collapses the beam to zero length; the checkLine call that follows
		// the end of the delay restores the x scale.
		if(delay > 0.02f)
		{
			tobj0.transform.localScale = new Vector3(0, tobj0.transform.localScale.y, tobj0.transform.localScale.z);
		}
		
		return true;
	}
	
	/// <summary>
	/// The start of this beam follows src for as long as src exists.
	/// </summary>
	public static bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, GameObject src, Vector3 dst, float delay, float lifetime=0.0f)
	{
		if (prof1 == null)
		{
			return false;
		}
		
		Vector2 tsize = calCellSize(prof1);
		
		GameObject tobj0 = (GameObject)Object.Instantiate(prof1);
		if (tobj0 == null)
		{
			return false;
		}
		
		if (lifetime > 0.1f)
		{
			PartoceSystemManager pcm = tobj0.GetComponent<PartoceSystemManager>();
			pcm.DelayTime = lifetime;
		}
		
		CombEffect comb = tobj0.AddComponent<CombEffect>();
		comb.m_cellSize = tsize;
		
		comb.checkLine(src.transform.position, dst);
		
		comb.m_comType = CombType.O2P;
		comb.m_go0 = src;
		comb.m_v1 = dst;
		
		comb.m_fDelayTm = delay;
		
		if(delay > 0.02f)
		{
			tobj0.transform.localScale = new Vector3(0, tobj0.transform.localScale.y, tobj0.transform.localScale.z);
		}
		
		return true;
	}
	
	/// <summary>
	/// The end of this beam follows dst for as long as dst exists.
	/// </summary>
	public static bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, Vector3 src, GameObject dst, float delay, float lifetime=0.0f)
	{
		if (prof1 == null)
		{
			return false;
		}
		
		Vector2 tsize = calCellSize(prof1);
		
		GameObject tobj0 = (GameObject)Object.Instantiate(prof1);
		if (tobj0 == null)
		{
			return false;
		}
		
		if (lifetime > 0.1f)
		{
			PartoceSystemManager pcm = tobj0.GetComponent<PartoceSystemManager>();
			pcm.DelayTime = lifetime;
		}
		
		CombEffect comb = tobj0.AddComponent<CombEffect>();
		comb.m_cellSize = tsize;
		
		comb.checkLine(src, dst.transform.position);
		
		comb.m_comType = CombType.P2O;
		comb.m_v0 = src;
		comb.m_go1 = dst;
		
		comb.m_fDelayTm = delay;
		
		if(delay > 0.02f)
		{
			tobj0.transform.localScale = new Vector3(0, tobj0.transform.localScale.y, tobj0.transform.localScale.z);
		}
		
		return true;
	}
	
	/// <summary>
	/// Only this form also checks src and dst for null.
	/// </summary>
	public static bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, GameObject src, GameObject dst, float delay, float lifetime=0.0f)
	{
		if (prof1 == null ||
			src == null ||
			dst == null)
		{
			return false;
		}
		Vector2 tsize = calCellSize(prof1);
		
		GameObject tobj0 = (GameObject)Object.Instantiate(prof1);
		if (tobj0 == null)
		{
			return false;
		}
		
		if (lifetime > 0.1f)
		{
			PartoceSystemManager pcm = tobj0.GetComponent<PartoceSystemManager>();
			pcm.DelayTime = lifetime;
		}
		
		CombEffect comb = tobj0.AddComponent<CombEffect>();
		comb.m_cellSize = tsize;
		
		comb.checkLine(src.transform.position, dst.transform.position);
		
		comb.m_comType = CombType.O2O;
		comb.m_go0 = src;
		comb.m_go1 = dst;
		
		comb.m_fDelayTm = delay;
		
		if(delay > 0.02f)
		{
			// This form hides the children instead of collapsing the scale; FixedUpdate shows them
			// again when the delay ends.
			comb.setVisible(false);
		}
		
		// The root of src is handed the new beam if it carries a BaseUnitAI.
		Transform tRoot = src.transform.root;
		if (tRoot != null)
		{
			BaseUnitAI bai = tRoot.gameObject.GetComponent<BaseUnitAI>();
			if (bai != null)
			{
				bai.OnSelfCreateCombEff(comb.gameObject);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// effname is looked up through the resource manager; a missing resource gives false and
	/// nothing is created.
	/// </summary>
	public static bool LuaNewCombEffect(string effname, GameObject src, GameObject dst, float delay, float lifetime=0.0f)
	{
		GameObject prof1 = (GameObject)Game.ResourceManager.Instance.TryGetResObj( effname );
		if (prof1 == null)
		{
			return false;
		}
		
		return CombEffect.NewCombEffect(null, prof1, null, src, dst, delay, lifetime);
	}
	
	public void FixedUpdate()
	{
		if (m_fDelayTm > 0f)
		{
			// Steps by a fixed 0.02 per call, so a delay of 0.1 ends after about five calls.
			m_fDelayTm -= 0.02f;
			
			if (m_fDelayTm <= 0f)
			{
				setVisible(true);
				if (m_comType == CombType.P2P)
				{
					checkLine(m_v0, m_v1);
				}
			}
			
			// The tick that ends the delay returns early, so moving ends are first tracked on the
			// next tick.
			return;
		}
		
		// P2P beams are only recomputed when the delay ends; ends whose objects are destroyed stop being tracked and
		// the beam stays where it was.
		if (m_comType == CombType.P2O)
		{
			if (m_go1)
			{
				checkLine(m_v0, m_go1.transform.position);
			}
		}
		else if (m_comType == CombType.O2P)
		{
			if (m_go0)
			{
				checkLine(m_go0.transform.position, m_v1);
			}
		}	
		else if (m_comType == CombType.O2O)
		{
			if (m_go0 && m_go1)
			{
				checkLine(m_go0.transform.position, m_go1.transform.position);
			}
		}
	}
	
	/// <summary>
	/// Only direct children are toggled; the root stays active, so FixedUpdate keeps running.
	/// </summary>
	public void setVisible(bool v)
	{
		IEnumerator it = this.transform.GetEnumerator();
		while (it.MoveNext())
		{
			Transform trans = it.Current as Transform;
			trans.gameObject.SetActive(v);
		}
	}
	
	/// <summary>
	/// Scans children and grandchildren but not the root, keeping the largest max(x, z) bounds size
	/// as x and the largest y size as y; with no renderer found the result is (0, 0).
	/// </summary>
	private static Vector2 calCellSize(GameObject prof)
	{
		Vector2 tv = Vector2.zero;
		Renderer comR = null;
		
		if (prof)
		{
			IEnumerator it = prof.transform.GetEnumerator();
			while (it.MoveNext())
			{
				Transform trans = it.Current as Transform;
				IEnumerator it2 = trans.GetEnumerator();
				while (it2.MoveNext())
				{
					Transform trans2 = it2.Current as Transform;
					comR = trans2.renderer;
					if (comR)
					{
						Bounds bs = comR.bounds;
						if (tv.x < Mathf.Max(bs.size.x, bs.size.z))
						{
							tv.x = Mathf.Max(bs.size.x, bs.size.z);
						}
						if (tv.y < bs.size.y)
						{
							tv.y = bs.size.y;
						}	
					}
				}
				
				comR = trans.renderer;
				if (comR)
				{
					Bounds bs = comR.bounds;
					if (tv.x < Mathf.Max(bs.size.x, bs.size.z))
					{
						tv.x = Mathf.Max(bs.size.x, bs.size.z);
					}
					if (tv.y < bs.size.y)
					{
						tv.y = bs.size.y;
					}	
				}
			}
		}
		
		return tv;
	}
}
