/// <summary>
/// Three aircraft navigation modes; Third has value zero, so it is the enum's default.
/// </summary>
public enum NavModeAircraftCustom
{
    Third,
    Cockpit,
    None
}
