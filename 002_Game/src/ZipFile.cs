/**
* @file     ZipFile.cs
* @brief    zip压缩包解压类
*/
using System;
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using MisaVia;
/// <summary>
/// Extracts zip archives through SharpZipLib's ZipInputStream, writing each file entry under a
/// destination folder and skipping entries that resolve outside it. The static UnZipFile extracts
/// beside the archive, while the instance UnZipFile extracts into a given folder and reports each
/// file to a callback.
/// </summary>
public class ZipFile
{
    /// <summary>
    /// Callback set by the instance UnZipFile; it receives each file name and, on an exception, the
    /// error message.
    /// </summary>
    System.Action<String> m_stActionCallBk;
    public ZipFile()
    {
    }
  
    /// <summary>
    /// 创建zip压缩包
    /// </summary>
    /// <param name="strFilePath">要压缩文件所在目录</param>
    /// <param name="strZipPath">生成zip的目录</param>
    public static void CreateZipFile(string strFilePath, string strZipPath)
    {
    }

    /// <summary>
    /// 解压缩文件（zip）
    /// </summary>
    /// <param name="zipFilePath">压缩文件</param>
    public static void UnZipFile(string zipFilePath, bool bRemove = true)
    {
        if (!File.Exists(zipFilePath))
        {
            Debug.Log("找不到资源包：" + zipFilePath);
            return;
        }
        // The target folder is the archive path without .zip, e.g. /data/pack.zip extracts into
        // /data/pack/.
        string strUnzipDir = zipFilePath.Replace(".zip", string.Empty);
        if (!Directory.Exists(strUnzipDir))
        {
            Directory.CreateDirectory(strUnzipDir);
        }
        strUnzipDir = strUnzipDir + "/";
        ZipInputStream inputStream = new ZipInputStream(File.OpenRead(zipFilePath));
        ZipEntry entry;

        while ((entry = inputStream.GetNextEntry()) != null)
        {
            string fileName = entry.Name;
            // Skips entries such as ../x whose full path falls outside the target folder.
            if (!IsUnderFolder(strUnzipDir, strUnzipDir + fileName))
            {
                Debug.Log("跳过目录外的条目：" + fileName);
                continue;
            }
            // Path.GetDirectoryName gives sub for sub/x.txt and an empty string for a bare name,
            // so only nested entries create folders.
            string filePath = Path.GetDirectoryName(fileName);
            string resName = Path.GetFileName(fileName);

            if (filePath.Length > 0)
            {
                Directory.CreateDirectory(strUnzipDir + filePath);
            }

            if (resName != string.Empty)
            {
                // File.Create overwrites an existing file; the entry is copied 2048 bytes at a
                // time until Read returns 0 at its end.
                FileStream stream = File.Create(strUnzipDir + fileName);
                int len = 2048;
                byte[] buf = new byte[2048];
                while (true)
                {
                    len = inputStream.Read(buf, 0, buf.Length);
                    if (len > 0)
                    {
                        stream.Write(buf, 0, len);
                    }
                    else
                    {
                        break;
                    }
                }
                stream.Close();
            }
        }
        inputStream.Close();
        // Deletion happens only after a full extraction; passing false for bRemove keeps the
        // archive.
        if (bRemove)
        {
            File.Delete(zipFilePath);
        }
    }


    //判断路径是否位于指定目录之内
    private static bool IsUnderFolder(string strBaseDir, string strTargetPath)
    {
        // Both paths are made absolute with forward slashes, and the trailing slash on the base
        // keeps /data/ab from counting as inside /data/a.
        string strBase = Path.GetFullPath(strBaseDir).Replace('\\', '/');
        if (!strBase.EndsWith("/"))
        {
            strBase += "/";
        }
        string strTarget = Path.GetFullPath(strTargetPath).Replace('\\', '/');
        return strTarget.StartsWith(strBase, StringComparison.Ordinal);
    }

    //获取文件所在目录
    public static string GetDirectoryName(string strPath)
    {
        // Looks for / first and falls back to \ only when no / occurs; the result keeps the
        // trailing separator, e.g. a/b/c.txt gives a/b/ and c.txt gives an empty string.
        int index = strPath.LastIndexOf('/');
        if (index < 0)
        {
             index = strPath.LastIndexOf('\\');
        }
        if (index < 0)
        {
            return string.Empty;
        }
        return strPath.Substring(0, index+1);
    }
    //获取文件名
    public static string GetFileName(string strPath)
    {
        // Returns the text after the last separator, e.g. a/b/c.txt gives c.txt, a/b/ gives an
        // empty string (a directory entry), and c.txt is returned whole.
        int index = strPath.LastIndexOf('/');
        if (index < 0)
        {
            index = strPath.LastIndexOf('\\');
        }
        if (index < 0)
        {
            return strPath;
        }
        int len = strPath.Length;
        return strPath.Substring(index+1, len - index-1);
    }


    //解压文件到指定目录
    public bool UnZipFile(string zipFilePath, string unZipDestPath, System.Action<String> callback, bool bRemove = true)
    {
        // Returns false without extracting when the archive is missing or the destination is
        // empty; the destination folder is created if needed.
        if (!File.Exists(zipFilePath))
        {
            Debug.Log("找不到资源包：" + zipFilePath);
            return false;
        }
        m_stActionCallBk = callback;

        int nPath1Len = unZipDestPath.Length;
        if (nPath1Len < 1)
        {
            Debug.Log("目标目录错误");
            return false;
        }
        if (!Directory.Exists(unZipDestPath))
        {
            Directory.CreateDirectory(unZipDestPath);
        }
        if (unZipDestPath[nPath1Len - 1] != '/')
        {
            unZipDestPath += '/';
        }
        try
        {
            ZipInputStream inputStream = new ZipInputStream(File.OpenRead(zipFilePath));
            ZipEntry entry;
            #region
            int count = 0;
            while ((entry = inputStream.GetNextEntry()) != null)
            {

                // Backslashes in entry names become / before the path check and the split below.
                string fileName = entry.Name.Replace('\\', '/');
                if (!IsUnderFolder(unZipDestPath, unZipDestPath + fileName))
                {
                    Debug.Log("跳过目录外的条目：" + fileName);
                    continue;
                }
                string filePath = GetDirectoryName(fileName);
                string resName = GetFileName(fileName);

                if (filePath.Length > 0)
                {
                    Directory.CreateDirectory(unZipDestPath + filePath);
                }

                if (resName != string.Empty)
                {
                    if (m_stActionCallBk != null)
                    {
                        // The callback receives the bare file name, without its folder.
                        m_stActionCallBk.Invoke(resName);
                    }
                    count++;
                    FileStream stream = File.Create(unZipDestPath + fileName);
                    int len = 2048;
                    byte[] buf = new byte[2048];
                    while (true)
                    {
                        len = inputStream.Read(buf, 0, buf.Length);
                        if (len > 0)
                        {
                            stream.Write(buf, 0, len);
                        }
                        else
                        {
                            break;
                        }
                    }
                    stream.Close();
                }
            }
            #endregion
            inputStream.Close();
            if (bRemove)
            {
                File.Delete(zipFilePath);
            }
        }
        catch (System.Exception e)
        {
            // Any exception ends extraction, is logged, is handed to the callback as text, and
            // makes the method return false; the archive is not deleted in that case.
            Debug.LogWarning(e.Message);
            LanraTra.SAY("UnZipFile_Exp:"+e.Message);
            if (m_stActionCallBk != null)
            {
                m_stActionCallBk.Invoke(e.Message);
            }
            return false;
        }
        return true;
    }
}
