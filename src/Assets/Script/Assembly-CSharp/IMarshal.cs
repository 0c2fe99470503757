/// <summary>
/// A message or message struct that writes itself to and reads itself from an OctetsStream.
/// </summary>
public interface IMarshal
{
    OctetsStream Marshal(OctetsStream os);
    OctetsStream Unmarshal(OctetsStream os);
}
