/// <summary>
/// The type of GunSelection.st; nothing reads it.
/// </summary>
public class Status
{
}
