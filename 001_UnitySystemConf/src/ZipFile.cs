/*
 * Extracts zip archives with SharpZipLib. The static UnZipFile extracts next to the archive into a
 * folder named after it. The instance UnZipFile extracts into a given folder, reports each file
 * name through a callback, and turns any exception into a false result. Both skip entries whose
 * resolved path leaves the destination and delete the archive by default. GetDirectoryName and
 * GetFileName split an entry on its last slash.
 */
using System;
using System.IO;

public class ZipFile
{
    /// <summary>
    /// Stored by the instance UnZipFile and used for both the per-file progress and the exception
    /// message.
    /// </summary>
    private System.Action<string> m_stActionCallBk = null;
    public static void CreateZipFile(string strFilePath, string strZipPath)
    {
    }

    /// <summary>
    /// The separator is appended so that a sibling folder whose name starts with the same text is
    /// not accepted as inside.
    /// </summary>
    private static bool IsPathInFolder(string strFolder, string strPath)
    {
        string strFullFolder = Path.GetFullPath(strFolder);
        if (!strFullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            strFullFolder += Path.DirectorySeparatorChar;
        string strFullPath = Path.GetFullPath(strPath);
        return strFullPath.StartsWith(strFullFolder, StringComparison.Ordinal);
    }

    public static void UnZipFile(string zipFilePath, bool bRemove = true)
    {
        if (!System.IO.File.Exists(zipFilePath))
        {
            UnityEngine.Debug.Log("找不到资源包：" + zipFilePath);
            return;
        }
        // Every occurrence of .zip is removed, so /p/patch.zip extracts into /p/patch/.
        string strZipFold = zipFilePath.Replace(".zip", "");
        if (!System.IO.Directory.Exists(strZipFold))
        {
            System.IO.Directory.CreateDirectory(strZipFold);
        }

        strZipFold += "/";
        using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream
            = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(zipFilePath)))
        {
            ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;

            while ((theEntry = zipStream.GetNextEntry()) != null)
            {
                // Uses System.IO.Path here, unlike the instance overload, which first normalizes
                // backslashes and then uses its own splitters.
                string directoryName = Path.GetDirectoryName(theEntry.Name);
                string fileName = Path.GetFileName(theEntry.Name);

                if (!IsPathInFolder(strZipFold, strZipFold + theEntry.Name))
                {
                    UnityEngine.Debug.LogWarning("资源包条目路径错误：" + theEntry.Name);
                    continue;
                }

                if (directoryName.Length > 0)
                {
                    Directory.CreateDirectory(strZipFold + directoryName);
                }

                if (fileName != String.Empty)
                {
                    using (FileStream streamWriter = File.Create(strZipFold + theEntry.Name))
                    {
                        int size = 2048;
                        byte[] data = new byte[2048];
                        // Copies the entry in 2048-byte chunks until Read returns 0.
                        while (true)
                        {
                            size = zipStream.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            zipStream.Close();// 及时关闭流
        }

        // The archive is deleted only after extraction has finished without an exception escaping.
        if (bRemove)
            System.IO.File.Delete(zipFilePath);

    }

	/// <summary>
	/// Keeps the trailing slash: a/b/c.bundle gives a/b/, and a name with no slash gives an empty
	/// string. Backslashes are used only when no forward slash exists.
	/// </summary>
	public static string GetDirectoryName(string strPath)
	{
		int nLastSlash = strPath.LastIndexOf('/');
		if(nLastSlash < 0)
		{
			nLastSlash = strPath.LastIndexOf('\\');
		}
		if(nLastSlash < 0)
		{
			return string.Empty;
		}
		return strPath.Substring(0, nLastSlash +1 );
	}
	/// <summary>
	/// a/b/c.bundle gives c.bundle. A directory entry such as a/b/ gives an empty string, and
	/// callers use that to skip writing.
	/// </summary>
	public static string GetFileName(string strPath)
	{
		int nLastSlash = strPath.LastIndexOf('/');
		if(nLastSlash < 0)
		{
			nLastSlash = strPath.LastIndexOf('\\');
		}
		if(nLastSlash < 0)
		{
			return strPath;
		}
		int nPathLen = strPath.Length;
		return strPath.Substring(nLastSlash+1, nPathLen - nLastSlash - 1);
	}
	
	/// <summary>
	/// Returns false for a missing archive, an empty destination or any exception. In the exception
	/// case the callback receives the exception message instead of a file name.
	/// </summary>
	public bool UnZipFile(string zipFilePath, string unZipDestPath, System.Action<string> callback, bool bRemove = true)
	{
		
        if (!System.IO.File.Exists(zipFilePath))
		{
			UnityEngine.Debug.Log("找不到资源包：" + zipFilePath);
			return false;
		}
        m_stActionCallBk = callback;
        int unZipDestPathLen = unZipDestPath.Length;

        if (unZipDestPathLen < 1)
        {
            UnityEngine.Debug.Log("目标目录错误");
            return false;
        }

        if (!System.IO.Directory.Exists(unZipDestPath))
		{
			System.IO.Directory.CreateDirectory(unZipDestPath);
		}
        // Appends a trailing slash so that destination plus entry name forms a valid path.
        if (unZipDestPath[unZipDestPathLen - 1] != '/')
			unZipDestPath += '/';
		
		try
		{
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream
				  = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(zipFilePath)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                while ((theEntry = zipStream.GetNextEntry()) != null)
                {
                    string strEntryName = theEntry.Name.Replace('\\', '/');
					string directoryName = GetDirectoryName(strEntryName);
                    string fileName = GetFileName(strEntryName);

                    if (!IsPathInFolder(unZipDestPath, unZipDestPath + strEntryName))
                    {
                        UnityEngine.Debug.LogWarning("资源包条目路径错误：" + strEntryName);
                        continue;
                    }

					if (directoryName.Length > 0)
					{
						System.IO.Directory.CreateDirectory(unZipDestPath + directoryName);
					}
                    if (fileName != String.Empty)
					{
                        if (null != m_stActionCallBk)
                        {
                            // The callback receives only the bare file name, not the entry's
                            // directory part.
                            m_stActionCallBk(fileName);
                        }
						using (System.IO.FileStream streamWriter = System.IO.File.Create(unZipDestPath + strEntryName))
						{
							int size = 2048;
							byte[] data = new byte[2048];
							while (true)
							{
								size = zipStream.Read(data, 0, data.Length);
								if (size > 0)
								{
									streamWriter.Write(data, 0, size);
								}
								else
								{
									break;
								}
							}
						}
					}
                }
                zipStream.Close();
            }

			//防止多次使用同一个zip资源包
			if (bRemove)
				System.IO.File.Delete(zipFilePath);
		}catch(Exception ex)
		{
			// When an exception occurs partway through, files already written stay on disk and the
			// archive is kept.
			UnityEngine.Debug.LogWarning(ex.Message);
			LanraTra.SAY("UnZipFile_Exp:" + ex.Message);
			if ( m_stActionCallBk != null ){
				m_stActionCallBk(ex.Message);
			}
			return false;
		}

		return true;
    }
}
