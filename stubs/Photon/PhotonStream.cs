// Stands in for Photon PUN's PhotonStream and PhotonMessageInfo: what an observed object writes is read back in the same order.
using System.Collections.Generic;

public class PhotonStream
{
	readonly Queue<object> data = new Queue<object>();

	public PhotonStream(bool write) { isWriting = write; }

	/// <summary>Settable so a host can write through OnPhotonSerializeView, then read it back.</summary>
	public bool isWriting { get; set; }

	public void SendNext(object obj) { data.Enqueue(obj); }
	public object ReceiveNext() { return data.Dequeue(); }
}

public struct PhotonMessageInfo { }
