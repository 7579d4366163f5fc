/*
 * Numbers UI priority kinds from Prio_Default 0 to Prio_TopLayer 7, and pairs a level with a
 * topmost flag.
 */
using UnityEngine;

/// <summary>
/// UI Prio
/// </summary>
public enum eUIPrioType
{
    Prio_Default = 0,
    Prio_MainUI,
    Prio_Window,
    Prio_Panel,
    Prio_Dialog,
    Prio_Prompt,
    Prio_Effect,
    Prio_TopLayer,      // system alert
}

internal struct stTopLevelInfo
{
    public int nLevel;
    public bool bTopMost;
}
