/*
 * Shows the logo and white block under uiRoot/UI_FlashLogo, waits for the white block's color
 * tween to finish, then initializes GameAllEx and destroys the splash object. Init is called on
 * the lazily created Instance. If the splash object is missing, Init returns before hooking the
 * tween, so OnTweenFinish never runs.
 */
using UnityEngine;
using System;

class SplashAnima
{
    private GameObject splashObj;
    private static SplashAnima _install;

    public void Init()
    {
        splashObj = GameObject.Find("uiRoot/UI_FlashLogo");
        if (splashObj == null)
        {
            return;
        }
  
        GameObject Logo = splashObj.transform.FindChild("CompanyLogoText").gameObject;
        Logo.SetActive(true);//没必要show，预制体里面是show的
        GameObject WhiteBlock = splashObj.transform.FindChild("WhiteBlock").gameObject;
        WhiteBlock.SetActive(true);
        TweenColor tweenColor = WhiteBlock.GetComponent<TweenColor>();
        // OnTweenFinish is the only path here that leads on to GameAllEx initialization.
        tweenColor.AddOnFinished(OnTweenFinish);
    }

    private void OnTweenFinish()
    {
        //initserver里面 为保证load sence -->login scene 顺序执行，将剧情放在之前 待frist sence 加载出来再执行其他的internalinit
        GameAllEx.Instance.Init();
        UnityEngine.Object.Destroy(splashObj);
    }

    public static SplashAnima Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new SplashAnima();
            }

            return _install;
        }
    }
}
