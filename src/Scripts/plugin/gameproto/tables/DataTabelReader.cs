using System.IO;
using LuaFramework;

/// <summary>
///  表格文件读取：整个读入 AppConst.PROTO_DATA_PATH 下的表格文件（tab 分隔的 .txt），再逐行读出
/// </summary>
public class DataTabelReader : StringReader
{
    public DataTabelReader(string FileName)
        : base(File.ReadAllText(AppConst.PROTO_DATA_PATH + FileName))
    {

    }
}
