/*
 * Instantiates a named effect prefab and scales it by a factor. The factor goes on the root
 * transform and is multiplied into particle emitter, animator, Shuriken and trail settings on the
 * object and its children. UpdateScaler stores the object in targetObj, which the private Scale*
 * helpers then read, so they must run only after it is set.
 */
using UnityEngine;
using Game;

class EffectScaler
{
	private GameObject targetObj;

	public GameObject GetResEff(string[] effInfo)
	{
		string effName = effInfo[0];
		// effInfo holds the effect name at index 0 and the scale at index 1. An empty name or "0"
		// means no effect.
		if (effName == "" || effName == "0")
		{
			return null;
		}
		
		GameObject objRes = Game.ResourceManager.Instance.TryGetResObj(effName) as GameObject;
		if (objRes == null)
		{
			return null;
		}
		else
		{
			objRes = GameObject.Instantiate(objRes) as GameObject;
			float effScale = 1;
			// An empty or "0" scale keeps 1. The scale is parsed culture-invariantly, so "1.5"
			// always reads as 1.5.
			if (effInfo[1] != "" && effInfo[1] != "0")
			{
				effScale = float.Parse(effInfo[1], System.Globalization.CultureInfo.InvariantCulture);
			}
			UpdateScaler(objRes, effScale);
			
			return objRes;
		}
	}

	public void UpdateScaler(GameObject obj, float ratio = 1)
	{
		// Ratios 1 and 0 leave the object untouched. Any other ratio replaces the root localScale
		// outright, but multiplies into the child component values, e.g. 2 doubles each start
		// size.
		if (obj == null || ratio == 1 || ratio == 0)
		{
			return ;
		}
		targetObj = obj;

		targetObj.transform.localScale = new Vector3(ratio, ratio, ratio);
		ScaleLegacySystems(ratio);
		ScaleShurikenSystems(ratio);
		ScaleTrailRenderers(ratio);
	}
	
	private void ScaleLegacySystems(float scaleFactor)
	{
		ParticleEmitter[] emitters = targetObj.transform.GetComponentsInChildren<ParticleEmitter>();
		ParticleAnimator[] animators = targetObj.transform.GetComponentsInChildren<ParticleAnimator>();
		
		foreach(ParticleEmitter emitter in emitters)
		{
			emitter.minSize *= scaleFactor;
			emitter.maxSize *= scaleFactor;
			emitter.worldVelocity *= scaleFactor;
			emitter.localVelocity *= scaleFactor;
			emitter.rndVelocity *= scaleFactor;
		}
		
		foreach(ParticleAnimator animator in animators)
		{
			animator.force *= scaleFactor;
			animator.rndForce *= scaleFactor;
		}
	}
	
	private void ScaleShurikenSystems(float scaleFactor)
	{
		ParticleSystem[] psystems = targetObj.transform.GetComponentsInChildren<ParticleSystem>();
		
		foreach(ParticleSystem ps in psystems)
		{
			ps.startSpeed *= scaleFactor;
			ps.startSize *= scaleFactor;
			ps.gravityModifier *= scaleFactor;
		}
	}
	
	private void ScaleTrailRenderers(float scaleFactor)
	{
		TrailRenderer[] trails = targetObj.transform.GetComponentsInChildren<TrailRenderer>();
		
		foreach(TrailRenderer tr in trails)
		{
			tr.startWidth *= scaleFactor;
			tr.endWidth *= scaleFactor;			
		}	
	}

	/// <summary>
	/// Lazily created on first access to Instance.
	/// </summary>
	static EffectScaler _install;
	public static EffectScaler Instance
	{
		get
		{
			if (_install == null)
			{
				_install = new EffectScaler();
			}
			return _install;
		}
	}
}
