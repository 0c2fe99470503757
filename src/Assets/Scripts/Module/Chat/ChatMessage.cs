// 会话里的一条消息: 会话名 (对方角色ID_频道), 发送人昵称, 内容; 交给聊天 SDK 与 SDK 送回的都是它的 JSON
[System.Serializable]
public class ChatMessage
{
    public string channel;
    public string sender;
    public string text;
}
