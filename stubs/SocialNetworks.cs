// Stand-in for the share plug-in (not the plug-in): the phone's share sheet is printed.
using System;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Console.WriteLine("share " + title + " " + url);
	}
}
