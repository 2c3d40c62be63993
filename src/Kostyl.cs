/// <summary>
/// The last answers of the server: the verified profile, the leaders and the fleet.
/// </summary>
public static class Kostyl
{
    public static ProfileFromServer profile_from_json;
    public static LeadsFromServer[] leads_from_json = new LeadsFromServer[50];
    public static FleetsFromServer fleets_from_json;
}
