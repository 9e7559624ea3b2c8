// Stands in for the NIST daytime time service (RFC 867): a local TCP server that sends the current UTC time in NIST's format, then closes.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class DaytimeServer
{
	/// <summary>Listens on 127.0.0.1 (port 0: any free port) and returns the bound port.</summary>
	public int Start(int port = 0)
	{
		var l = new TcpListener(IPAddress.Loopback, port);
		l.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client;
				try { client = await l.AcceptTcpClientAsync(); } catch (Exception) { return; } // stopped
				using (client)
					try { byte[] b = Encoding.ASCII.GetBytes(Format(DateTime.UtcNow)); await client.GetStream().WriteAsync(b, 0, b.Length); }
					catch (Exception) { } // the client went away
			}
		});
		return ((IPEndPoint)l.LocalEndpoint).Port;
	}

	/// <summary>"\nJJJJJ YY-MM-DD HH:MM:SS TT L H msADV UTC(NIST) * \n": JJJJJ the Modified Julian Date, TT 50 in US daylight time else 00.</summary>
	public static string Format(DateTime utc)
	{
		int mjd = (utc.Date - new DateTime(1858, 11, 17)).Days;
		string tt = IsUsDaylightTime(utc.Date) ? "50" : "00";
		return "\n" + mjd.ToString("D5") + " " + utc.ToString("yy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + tt + " 0 0 0.0 UTC(NIST) * \n";
	}

	// From the second Sunday of March to the first Sunday of November.
	static bool IsUsDaylightTime(DateTime day)
	{
		var start = new DateTime(day.Year, 3, 8); start = start.AddDays((7 - (int)start.DayOfWeek) % 7);
		var end = new DateTime(day.Year, 11, 1); end = end.AddDays((7 - (int)end.DayOfWeek) % 7);
		return day >= start && day < end;
	}
}
