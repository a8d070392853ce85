/// <summary>
/// The hero's upgrade in the tap game; GameManager keeps one, and nothing reads it yet.
/// </summary>
public class updateInfo
{
}
