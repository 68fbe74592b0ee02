/// <summary>
/// Concrete location data that adds nothing to the abstract base fields.
/// </summary>
public class LocationData : AbstractLocationData
{
}
