/*
 * Contract for objects that read and write their state through a Photon stream on each
 * serialization pass.
 */
using UnityEngine;

internal interface IPhotonSerializationReceiver
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
