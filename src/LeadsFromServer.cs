/// <summary>
/// One row of the leaderboard leads50.php answers.
/// </summary>
public class LeadsFromServer
{
    public string uid;
    public string nick;
    public int frags;
}
