using UnityEngine;

/// <summary>
/// Puts 3-D effects and models in the UI's draw order by giving their materials a render queue just
/// in front of, or just behind, a widget.
/// </summary>
public class ChangeRenderQueue
{
	/// <summary>NGUI draws a panel's widgets from this queue on, in depth order.</summary>
	public const int UIStartRenderQueue = 3000;

	/// <summary>
	/// Draws go just in front of the target widget.
	/// </summary>
	public static void SetGoBeforeTarget(GameObject go, UIWidget target)
	{
		if (target == null)
		{
			return;
		}
		SetTargetRenderQueue(go, UIStartRenderQueue + target.depth + 1);
	}

	/// <summary>
	/// Draws go just behind the target widget.
	/// </summary>
	public static void SetGoBehindTarget(GameObject go, UIWidget target)
	{
		if (target == null)
		{
			return;
		}
		SetTargetRenderQueue(go, UIStartRenderQueue + target.depth - 1);
	}

	/// <summary>
	/// Gives every material of every renderer under go the render queue.
	/// </summary>
	public static void SetTargetRenderQueue(GameObject go, int renderQueue)
	{
		if (go == null)
		{
			return;
		}
		Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; ++i)
		{
			Material[] materials = renderers[i].materials;
			if (materials == null)
			{
				continue;
			}
			for (int j = 0; j < materials.Length; ++j)
			{
				if (materials[j] != null)
				{
					materials[j].renderQueue = renderQueue;
				}
			}
		}
	}
}
