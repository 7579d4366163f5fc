/*
 * Shows a single-button system tip whose confirm restarts the app through ComFunc.PluginReStart
 * and whose other callback quits the game.
 */
using UnityEngine;
using MisaVia;


/// <summary>
/// 资源下载错误提示
/// </summary>

class ReUpdateVersion
{
    static ReUpdateVersion _install;

    public void ShowReUpdateDialog()
    {
        CSystemTip.Instance.ResetView();
        string strTips = DataHelper.LanguageFormat("Downloadinfo12");
        SystemTipData sd = SystemTipData.ParseData(
                                       eSystemTipType.SimpleTxt_Confirm,
                                       strTips,
                                       OnRestartApp,
                                       ExitGame
                                       );
        sd.strCmd = DataHelper.LanguageFormat("Downloadinfo6");
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, sd);

    }

    void OnRestartApp(object obj)
    {
        ComFunc.PluginReStart();
    }
    void ExitGame(object obj)
    {
        Application.Quit();
    }

    /// <summary>
    /// Created on first use and never replaced, so every caller shares one object.
    /// </summary>
    public static ReUpdateVersion Instance
    {
        get
        {
            if (_install == null)
                _install = new ReUpdateVersion();
            return _install;
        }
    }
}
