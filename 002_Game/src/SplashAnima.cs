/*
 * Runs the startup splash: Init shows the logo text and white block under the UI root's logo
 * panel. When the block's TweenColor finishes, it initializes GameAllEx and destroys the panel. If
 * the panel is missing, Init returns and nothing follows.
 */
using UnityEngine;

internal class SplashAnima
{
    private static SplashAnima _install = null;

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

    private GameObject splashObj;
	
    public void Init()
    {
        splashObj = GameObject.Find("uiRoot/UI_FlashLogo");
        if (splashObj == null)
        {
            return;
        }
        GameObject CompanyObj = splashObj.transform.FindChild("CompanyLogoText").gameObject;
        CompanyObj.SetActive(true);
        GameObject go = splashObj.transform.FindChild("WhiteBlock").gameObject;
        go.SetActive(true);

        TweenColor tc = go.GetComponent<TweenColor>();
        tc.AddOnFinished(OnTweenFinish);
    }

    private void OnTweenFinish()
    {
        GameAllEx.Instance.Init();
        GameObject.Destroy(splashObj);
    }
}
