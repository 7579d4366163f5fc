/*
 * Declares three callback types, each taking one object argument and returning nothing.
 */
using System.Security.Policy;
using UnityEngine;
using Object = UnityEngine.Object;

public delegate void OnDownloadBack(object data);

public delegate void TimeOverCallBack(object arg);
public delegate void TimecallBack(object arg);
