// 一个资源文件的下载状态
public class ResDownState
{
    public string m_strFile;
    public string m_strMD5;
    public ulong m_nFileLength;
    public bool m_bNeedDown;
    public bool m_bHasDownEnd;
    public int m_nErrorCount;

    // 不需要下载, 或已下载结束
    public bool IsOk()
    {
        // True when the file needs no download or its download has finished; otherwise false.
        return !m_bNeedDown || m_bHasDownEnd;
    }
}
