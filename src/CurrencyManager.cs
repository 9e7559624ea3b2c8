using UnityEngine;
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;

/// <summary>
/// Pays coins into the save and reads the time server for the hourly bonus.
/// </summary>
public class CurrencyManager : MonoBehaviour
{
    public static CurrencyManager Instance;

    /// <summary>
    /// The daytime (NIST format) time server this build asks.
    /// </summary>
    public static string TimeServerHost = "127.0.0.1";
    public static int TimeServerPort = 13;

    [SerializeField] private NotificationPannel notifications;

    void Awake()
    {
        Instance = this;
    }

    public void Deposit(int amount)
    {
        SaveGameHandler.instance.IncrementMoney(amount);
        SaveGameHandler.instance.SaveLocal(false);
    }

    /// <summary>
    /// Pays the hour bonus, shows it, and asks for a push when the next one is ready.
    /// </summary>
    public void hourBonus(int amount)
    {
        Deposit(amount);
        notifications.OpenHourLogin(amount);
        NotificationHandler.Instance.SendBounusNotice();
    }

    /// <summary>
    /// This build's store-id suffix: none.
    /// </summary>
    public static string getVestionAppend()
    {
        return string.Empty;
    }

    /// <summary>
    /// The time server's UTC time; DateTime.MinValue when it cannot be read.
    /// </summary>
    public static DateTime GetNistTime()
    {
        try
        {
            using (TcpClient client = new TcpClient())
            {
                client.ReceiveTimeout = 3000;
                client.Connect(TimeServerHost, TimeServerPort);
                // "JJJJJ YY-MM-DD HH:MM:SS TT L H msADV UTC(NIST) OTM"
                string[] answer = new StreamReader(client.GetStream()).ReadToEnd().Trim().Split(' ');
                return DateTime.ParseExact(answer[1] + " " + answer[2], "yy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Time server not read: " + e.Message);
            return DateTime.MinValue;
        }
    }
}
