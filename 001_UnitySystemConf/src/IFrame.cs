/*
 * Contract for UI frames: activation with an argument, update hooks, depth, priority and root
 * GameObject.
 */
using UnityEngine;

internal interface IFrame
{
    bool Actived{ get; }
    int depth { get; set; }
    void DeInitView();
    void Active(object arg);
    void DeActive();
    void Destory();
    void Update();
    void UpdateAll();
    void LateUpdate();
    eUIPrioType impower { get; set; }
    GameObject FrameObj { get; }
}
