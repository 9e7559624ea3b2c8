public enum EncryptionMode
{
    /// <summary>PhotonPeer's default behaviour</summary>
    PayloadEncryption,
    /// <summary>
    /// The explicit 10 leaves 1 to 9 without members. PayloadEncryption is 0 and therefore the
    /// default.
    /// </summary>
    DatagramEncryption = 10,
    // DTLS with standard PKI (TLS cipher suite: DHE-RSA-AES128-GCM-SHA256). After the DTLS handshake the regular encryption comes into place (same as with PayloadEncryption).
}
