/// <summary>
/// The player's fleet as getfleet.php answers it.
/// </summary>
public class FleetsFromServer
{
    public string fleet_id;
    public string name;
}
