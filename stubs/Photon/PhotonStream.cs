// Stands in for Photon PUN's PhotonStream and PhotonMessageInfo: the types only (they appear in a callback signature).
public class PhotonStream { }

public struct PhotonMessageInfo { }
