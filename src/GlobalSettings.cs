/// <summary>
/// Global configuration: where the profile comes from.
/// </summary>
public static class GlobalSettings
{
    public static DatabaseMode DatabaseMode = DatabaseMode.STANDART;
}
