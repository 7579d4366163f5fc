/*
 * Joins every argument with no separator between them and logs the result as one line through the
 * engine's Debug.Log.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// 调试日志: AddLog 把各段拼成一行写入日志
/// </summary>
internal class XDebug
{
    public static readonly XDebug singleton = new XDebug();

    public void AddLog(params object[] args)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < args.Length; i++)
        {
            sb.Append(args[i]);
        }
        Debug.Log(sb.ToString());
    }
}
