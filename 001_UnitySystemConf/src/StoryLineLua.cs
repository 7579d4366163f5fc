/*
 * Static wrappers, one per story-line action, each passing its arguments straight through to the
 * CLuaFightStoryLine singleton with no checks of its own; the only default is the optional aimPic.
 * Callers choose the action by method name, while the singleton does all scheduling and playback,
 * so any rule about times, IDs or ordering lives there. Wrapper and target names do not always
 * match: Create-prefixed wrappers call Set-prefixed methods, and CreateRot goes to SetRotation.
 */
using UnityEngine;

public class StoryLineLua
{
    public static void CreateCamera(string camerAnim, float x, float t)
    {
        CLuaFightStoryLine.GetInstance().SetCamera(camerAnim, x, t);
    }
    /// <summary>
    /// Same as CreateCamera but also forwards an aim picture value, 0 when omitted.
    /// </summary>
    public static void CreateCameraWithAimPic(string camerAnim, float x, float t, int aimPic = 0)
    {
        CLuaFightStoryLine.GetInstance().SetCamera(camerAnim, x, t, aimPic);
    }
    public static void CreateMonsterModel(int uniID, float t, int monsterID, float px, float py, float pz, float rx, float ry, float rz, float scale, string anim)
    {
        CLuaFightStoryLine.GetInstance().SetMonsterModel(uniID, t, monsterID, px, py, pz, rx, ry, rz, scale, anim);
    }
    public static void CreateEffect(int uniID, float t, string effectname)
    {
        CLuaFightStoryLine.GetInstance().SetEffect(uniID, t, effectname);
    }
    public static void CreateAnim(int uniID, float t, string anim, int num, int playDefaultAnim)
    {
        // The int is cast to the PlayType enum without a range check, so any number passes through
        // as an enum value.
        CLuaFightStoryLine.GetInstance().SetAnim(uniID, t, anim, num, (CLuaFightStoryLine.PlayType)playDefaultAnim);
    }
    /// <summary>
    /// Goes to the uniID overload of SetMusic; the static SetMusic below uses the overload taking
    /// loop, duration, stop flag and volume.
    /// </summary>
    public static void CreateMusic(int uniID, float t, string musicN)
    {
        CLuaFightStoryLine.GetInstance().SetMusic(uniID, t, musicN);
    }
    public static void CreateMVTg(int uniID, float t, float speed, float x, float y, float z)
    {
        CLuaFightStoryLine.GetInstance().SetMVTg(uniID, t, speed, x, y, z);
    }
    /// <summary>
    /// Unlike most wrappers this keeps the target's name and adds a rotation and an animation name
    /// to the move.
    /// </summary>
    public static void SetMVTgWithRot(int uniID, float t, float speed,float x, float y, float z,float rx,float ry,float rz,string anim)
    {
        CLuaFightStoryLine.GetInstance().SetMVTgWithRot(uniID, t, speed, x, y, z, rx, ry, rz, anim);
    }
    public static void CreateRot(int uniID, float t, float RotTime, float x, float y, float z)
    {
        CLuaFightStoryLine.GetInstance().SetRotation(uniID, t, RotTime, x, y, z);
    }
    public static void CreateMonsterShowUI(float t, float durTime, int monsterID,string eff1,string eff2)
    {
        CLuaFightStoryLine.GetInstance().SetMonsterShowUI(t, durTime, monsterID, eff1, eff2);
    }
    public static void CreateCameraDelay(float t, float scale,  float enterTm,  float durTm,  float restoreTm)
    {
        CLuaFightStoryLine.GetInstance().SetCameraDelay(t,  scale, enterTm,  durTm,  restoreTm);
    }
    public static void SetBlackLineAnimPlay(float t)
    {
        CLuaFightStoryLine.GetInstance().SetBlackLineAnimPlay(t);
    }
    public static void SetGlobalFogShow(float t, float durTm, float distance, float density, float scale, float height)
    {
        CLuaFightStoryLine.GetInstance().SetGlobalFogShow(t, durTm, distance, density, scale, height);
    }
    public static void SetCamAnim(float t, string anim)
    {
        CLuaFightStoryLine.GetInstance().SetCamAnim(t, anim);
    }
    public static void SetMusic(float t, string music, bool loop, float durTm, bool stopBgMusic, float volume)
    {
        CLuaFightStoryLine.GetInstance().SetMusic(t, music, loop, durTm, stopBgMusic, volume);
    }

    public static void SetNoParamScript(string name, float t, float durTm)
    {
        CLuaFightStoryLine.GetInstance().SetNoParamScript(name, t, durTm);
    }
    public static void SetGrayscaleEffect(float t, float durTm, float rampOffset)
    {
        CLuaFightStoryLine.GetInstance().SetGrayscaleEffect(t, durTm, rampOffset);
    }
    public static void SetSceneBgClose(float t, float r, float g, float b)
    {
        CLuaFightStoryLine.GetInstance().SetSceneBgClose(t, r, g, b);
    }
    public static void SetSceneBgOpen(float t)
    {
        CLuaFightStoryLine.GetInstance().SetSceneBgOpen(t);
    }
    public static void SetShake(float startTm, float valve, float durTm, float delay, float speed)
    {
        CLuaFightStoryLine.GetInstance().SetShake(startTm, valve, durTm, delay, speed);
    }
    /// <summary>
    /// The state is forwarded as a plain int, unlike playDefaultAnim in CreateAnim, which is cast
    /// to an enum.
    /// </summary>
    public static void SetCamPicCtl(float t, int state)
    {
        CLuaFightStoryLine.GetInstance().SetCamPicCtl(t, state);
    }
    public static void SetEffectWithRot(int uniID, float t, string effectname, float x, float y, float z, float px, float py, float pz)
    {
        CLuaFightStoryLine.GetInstance().SetEffectWithRot(uniID, t, effectname, x, y, z, px, py, pz);
    }
    /// <summary>
    /// These three move wrappers share the uniID, start, position and move time arguments and
    /// differ only in the extra value forwarded: none, defaultAnim or iLookAt.
    /// </summary>
    public static void SetMVTgByTime(int uniID, float t,  float x, float y, float z, float mvTm)
    {
        CLuaFightStoryLine.GetInstance().SetMVTgByTime(uniID, t, x, y, z, mvTm);
    }
    public static void SetMVTgWithSpecEnd(int uniID, float t, float x, float y, float z, float mvTm, int defaultAnim)
    {
        CLuaFightStoryLine.GetInstance().SetMVTgWithSpecEnd(uniID, t, x, y, z, mvTm, defaultAnim);
    }
    public static void SetMVTgWithNoRot(int uniID, float t, float x, float y, float z, float mvTm, int iLookAt)
    {
        CLuaFightStoryLine.GetInstance().SetMVTgWithNoRot(uniID, t, x, y, z, mvTm, iLookAt);
    }
    public static void Set2DTalk(float startTm, float durTm, int talkID)
    {
        CLuaFightStoryLine.GetInstance().Set2DTalk(startTm, durTm, talkID);
    }
    public static void SetStoryLinePause(float startTm)
    {
        CLuaFightStoryLine.GetInstance().SetStoryLinePause(startTm);
    }
}
