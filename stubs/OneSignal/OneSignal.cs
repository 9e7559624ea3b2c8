// Stands in for the OneSignal push SDK: tags, ids and posted notifications are kept in process; a push comes only from the host's Deliver.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public static class OneSignal
{
	public delegate void NotificationReceived(OSNotification notification);
	public delegate void IdsAvailableCallback(string playerID, string pushToken);

	public class UnityBuilder
	{
		NotificationReceived received;
		public UnityBuilder HandleNotificationReceived(NotificationReceived inNotificationReceivedDelegate) { received = inNotificationReceivedDelegate; return this; }
		public void EndInit() { handler = received; }
	}

	static NotificationReceived handler;
	static readonly Dictionary<string, string> tags = new Dictionary<string, string>();
	static readonly List<Dictionary<string, object>> posted = new List<Dictionary<string, object>>();

	/// <summary>Host: the tags this device has sent.</summary>
	public static IReadOnlyDictionary<string, string> Tags { get { return tags; } }
	/// <summary>Host: the notifications this device has posted, in order.</summary>
	public static IReadOnlyList<Dictionary<string, object>> PostedNotifications { get { return posted; } }

	/// <summary>This device's id: stable for this machine.</summary>
	public static string DeviceId { get { return new Guid(MD5.HashData(Encoding.UTF8.GetBytes("device:" + Environment.MachineName))).ToString(); } }

	public static UnityBuilder StartInit(string appID, string googleProjectNumber = null) { return new UnityBuilder(); }

	public static void SendTag(string tagName, string tagValue) { tags[tagName] = tagValue; }
	public static void DeleteTag(string key) { tags.Remove(key); }
	public static void PostNotification(Dictionary<string, object> data) { posted.Add(data); }

	public static void IdsAvailable(IdsAvailableCallback inIdsAvailableDelegate)
	{
		inIdsAvailableDelegate(DeviceId, Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("push:" + DeviceId))).ToLowerInvariant());
	}

	/// <summary>Host: delivers a push to the handler registered through StartInit...EndInit (none registered: dropped).</summary>
	public static void Deliver(OSNotification note) { if (handler != null) handler(note); }

	/// <summary>Host: forgets the handler, tags and posted notifications.</summary>
	public static void Reset() { handler = null; tags.Clear(); posted.Clear(); }
}

public class OSNotification
{
	public bool isAppInFocus;
	public OSNotificationPayload payload = new OSNotificationPayload();
}

public class OSNotificationPayload
{
	public string body;
	public Dictionary<string, object> additionalData;
}
