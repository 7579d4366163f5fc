/*
 * Defines MisaVia patch states, running from init through download and unzip to completed, and
 * numbered HTTP task results where 0 is success.
 */
using UnityEngine;

using LitJson;

namespace MisaVia
{
    internal enum ePatchState
    {
        ePatchSt_Init,
        ePatchSt_Downloading,
        ePatchSt_CompleteDownLoad,
        ePatchSt_UnZip,
        ePatchSt_Completed,
    }

    public enum eHttpTaskResult
    {
        eResult_Succ = 0,
        eResult_Exception = 1,
        eResult_GetRemoteInfoErr = 2,
        eResult_Timeout = 3,
        eResult_Unknow = 255,
    }
}
