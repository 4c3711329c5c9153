// Stand-in of the house-ad service: answers WWW requests for host adserver.example (no network is used).
using System;

public static class AdServer
{
	public const string Host = "adserver.example";
	static int served;
	/// <summary>Set by a test: the host answers nothing, as with no network.</summary>
	public static bool down;

	static string Param(Uri uri, string name)
	{
		foreach (string pair in uri.Query.TrimStart('?').Split('&'))
			if (pair.StartsWith(name + "=")) return Uri.UnescapeDataString(pair.Substring(name.Length + 1));
		return "";
	}

	/// <summary>A banner request gets "ok-vg-CLICKURL-vg-IMAGEURL"; the click URL with givelink=1 gets the landing URL; the image URL gets image bytes.</summary>
	public static string Answer(Uri uri, out byte[] bytes)
	{
		bytes = new byte[0];
		string ad = Param(uri, "ad");
		switch (uri.AbsolutePath)
		{
			case "/md.request.php":
				served++;
				string id = Param(uri, "s") + "." + served;
				return "ok-vg-http://" + Host + "/click.php?ad=" + id + "-vg-http://" + Host + "/banner.png?ad=" + id;
			case "/click.php":
				return Param(uri, "givelink") == "1" ? "http://www.example.com/house-ad/" + ad : "";
			case "/banner.png":
				bytes = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 44, 0, 0, 0, 250 };
				return "";
		}
		return "";
	}
}
