/*
 * Lazily creates a single instance whose dialog reports a version update and offers a restart. The
 * confirm callback restarts through the platform plugin, and the second callback passed to
 * ParseData quits the application.
 */
using UnityEngine;

class ReUpdateVersion {
    static ReUpdateVersion _install;
    public static ReUpdateVersion Instance {
        get {
            if (_install == null)
                _install = new ReUpdateVersion();
            return _install;
        }
    }

    public void ShowReUpdateDialog()
    {
        CSystemTip.Instance.ResetView();
        string txt = DataHelper.LanguageFormat("Downloadinfo12",""); //游戏有版本更新，请重新启动游戏";
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, txt, OnRestartApp, ExitGame);
        data.strCmd = DataHelper.LanguageFormat("Downloadinfo6",""); //重启游戏";
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
    }

    private void OnRestartApp(object obj)
    {
        ComFunc.PluginReStart();
    }
    private void ExitGame(object obj)
    {
        Application.Quit();
    }
}
