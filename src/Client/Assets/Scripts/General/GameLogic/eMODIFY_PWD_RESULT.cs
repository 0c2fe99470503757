// 修改密码结果 (0 成功)
public enum eMODIFY_PWD_RESULT
{
    MODIFY_PWD_RESULT_SUCCESS = 0
}
