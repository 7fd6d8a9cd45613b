// The stand-ins' record of what the game asked of the engine and its services (ads, Facebook,
// notifications, the store): each request is kept here and printed, so a run shows it.
using System;
using System.Collections.Generic;

public static class ServiceLog
{
	public static List<string> entries = new List<string>();

	public static void Add(string request)
	{
		entries.Add(request);
		Console.WriteLine(request);
	}
}
