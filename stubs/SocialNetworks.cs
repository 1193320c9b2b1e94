// Stand-in for the phone's share sheet: prints "share: <title> <url>".
using System;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) => Console.WriteLine($"share: {title} {url}");
}
