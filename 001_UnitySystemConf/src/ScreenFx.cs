/*
 * Declares a shader-holding struct, a parameterless callback and a three-float camera timing
 * struct.
 */
using UnityEngine;

public struct stRenderObjInfo
{
    public Shader shader;
}

public delegate void OnStoryLineComplete();

public struct stStoryLineCamDelay
{
    public float durTime;
    public float scale;
    public float restoreTm;
}
