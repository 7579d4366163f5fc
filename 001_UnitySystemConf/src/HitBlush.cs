/*
 * Flashes a unit's first render object red on hit and then fades it back. Initialization caches
 * that object's material color. ShowRedInit sets a red tint and enables the component, and Update
 * lerps back to the cached color.
 */
using UnityEngine;

public class HitBlush : MonoBehaviour
{
	// 受击变红的特效

	public GameObject rander = null;
	private Color orgColor;
	private Color curColor;
	private float t = 0;

    private BaseUnitAI baseai;

	public void ShowRedInit(){

        if (null == rander || false == rander.GetComponent<Renderer>().material.HasProperty("_Color"))
        {
            return;
        }

		curColor = rander.renderer.material.color = new Color(0.8235294f, 0, 0 ,1);
		t = 0;
		this.enabled = true;
	}

    /// <summary>
    /// 初始化
    /// </summary>
    public void Initialization()
    {
        baseai = GetComponent<BaseUnitAI>();
        if (baseai != null && baseai.renderObject != null && baseai.renderObject.Count > 0)
        {
            rander = baseai.renderObject[0];
        }
        orgColor = Color.white;
        if (null != rander && rander.GetComponent<Renderer>().material.HasProperty("_Color"))
        {
            orgColor = rander.GetComponent<Renderer>().material.color;
        }
        else
        {
            // Without a usable renderer the component stays disabled, and ShowRedInit also returns
            // early.
            this.enabled = false;
        }
    }

    void Awake()
    {
        this.Initialization();
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(t<=1)
		{
			if (null != rander)
			{
				rander.renderer.material.color = Color.Lerp(curColor, orgColor, t);
			}
			// t grows by 0.05 per Update call, so the fade lasts about 21 frames whatever the
			// frame time.
			t += 0.05f;
		}
		else
		{
			if (null != rander)
			{
				rander.renderer.material.color = orgColor;
			}
			this.enabled = false;
		}
	}
	
}
