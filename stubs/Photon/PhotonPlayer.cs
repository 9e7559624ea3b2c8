// Stands in for Photon PUN's PhotonPlayer: this process's player on the in-process game server.
using System.Linq;
using ExitGames.Client.Photon;

public class PhotonPlayer
{
	public string name = "";
	public Hashtable customProperties { get; } = new Hashtable();

	/// <summary>Merges the given properties into customProperties; a null value removes its key.</summary>
	public void SetCustomProperties(Hashtable propertiesToSet)
	{
		foreach (var p in propertiesToSet) customProperties[p.Key] = p.Value;
		foreach (var k in customProperties.Where(p => p.Value == null).Select(p => p.Key).ToList()) customProperties.Remove(k);
	}
}
