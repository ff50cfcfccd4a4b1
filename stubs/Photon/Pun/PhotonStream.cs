// Stand-in for Photon.Pun.PhotonStream and PhotonMessageInfo (Photon PUN 2 is not available here; offline mode
// only). A stream carries the values that IPunObservable.OnPhotonSerializeView writes with SendNext, in order, and
// hands them back with ReceiveNext; the info says who sent a message, when, and through which view.
using System.Collections.Generic;
using Photon.Realtime;

namespace Photon.Pun
{
    public class PhotonStream
    {
        private readonly Queue<object> values = new Queue<object>();

        public bool IsWriting { get; private set; }

        public bool IsReading
        {
            get { return !IsWriting; }
        }

        public PhotonStream(bool write)
        {
            IsWriting = write;
        }

        public void SendNext(object obj)
        {
            values.Enqueue(obj);
        }

        public object ReceiveNext()
        {
            return values.Dequeue();
        }
    }

    public struct PhotonMessageInfo
    {
        public readonly Player Sender;

        public readonly PhotonView photonView;

        /// <summary>
        /// Game time in seconds when the message was sent (offline the local clock is the server's).
        /// </summary>
        public readonly double SentServerTime;

        public PhotonMessageInfo(Player sender, PhotonView view)
        {
            Sender = sender;
            photonView = view;
            SentServerTime = UnityEngine.Time.time;
        }
    }
}
