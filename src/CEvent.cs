/// <summary>
/// An event handed to a DataEventHandlerFunction; it carries no data yet.
/// </summary>
public class CEvent
{
}
