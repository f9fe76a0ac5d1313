/// <summary>
/// The player's "other system" is the attribute system.
/// </summary>
public class OtherSystem : AttributeSystem
{
}
