/// <summary>
/// Callback type for protocol handlers, taking the received data as an untyped object.
/// </summary>
public delegate void ProtocolDelegate(object data);
