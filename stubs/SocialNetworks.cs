// Stand-in for the phone's share sheet: prints what it would share.
using System;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) => Console.WriteLine($"share \"{title}\" {url}");
}
