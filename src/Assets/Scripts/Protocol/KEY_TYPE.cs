namespace RoomInfo
{
    /// <summary>
    /// The value type that a kv key stands for (kv.get_key_type picks it by the key's range).
    /// </summary>
    public enum KEY_TYPE
    {
        ERROR_TYPE = 0,
        BOOL,
        BYTE,
        SHORT,
        INT,
        LONG,
        STRING,
        BOOL_LIST,
        SBYTE_LIST,
        SHORT_LIST,
        INT_LIST,
        LONG_LIST,
        STRING_LIST,
        FLOAT,
        FLOAT_LIST,
    }
}
