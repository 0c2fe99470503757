/// <summary>
/// One message id: turns bytes into its Data and hands the Data to the listeners.
/// </summary>
public interface IProtocol
{
    void AddReciveListener(ProtocolDelegate p);
    void RemoveReciveListener(ProtocolDelegate p);
    void Process(object data);
    byte[] Marshal(object data);
    object Unmarshal(byte[] stream);
}
