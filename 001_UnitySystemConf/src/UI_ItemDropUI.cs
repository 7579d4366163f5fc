/*
 * Caches no nodes; InitView only checks for an attached GameObject.
 */
using UnityEngine;

public  class UI_ItemDropUI : UIScriptInfo
{



    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
    }
}
