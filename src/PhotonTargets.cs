/// <summary>
/// Photon RPC recipient groups: everyone, others or the master client, with buffered versions of
/// the first two.
/// </summary>
public enum PhotonTargets
{
    All,
    Others,
    MasterClient,
    AllBuffered,
    OthersBuffered
}
