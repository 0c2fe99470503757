// 统计账号操作
public enum AccountOperate
{
    LOGIN = 0
}
