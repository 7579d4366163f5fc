/// <summary>
/// 分包下载的 OBB 信息: 原 OBB 文件名, 大小, MD5, 版本, 以及各分包的大小与 MD5.
/// 未配置分包时为空 (0 个分包).
/// </summary>
public static class CSplitObbInfo
{
    public static string m_strOrgObbFileName = string.Empty;    //原 OBB 文件名
    public static long m_lOrgObbFileSize = 0;                   //原 OBB 文件大小(字节)
    public static string m_strOrgObbMd5 = string.Empty;         //原 OBB 文件 MD5
    public static string m_strObbVersion = string.Empty;        //OBB 版本(下载目录)
    public static int m_nSplitedPkCount = 0;                    //分包个数
    public static long[] m_arySplitPkSize = new long[0];        //各分包大小
    public static string[] m_arySplitPkMd5 = new string[0];    //各分包 MD5
}
