/*
 * Filters a list of URL strings down to those that IsURLScheme accepts, keeping their input order.
 */
using System.Runtime.InteropServices;

public class URLSchemeCheck {
	[DllImport("__Internal")]
	private static extern bool _IsURLScheme(string url);

	public URLSchemeCheck() {
	}

	public static bool IsURLScheme(string url) {
		return false;
	}

	/// <summary>
	/// Works in two passes: the first counts matches so the result array is sized exactly, and the
	/// second copies them in. For example, {"a","b","c"} with only "b" accepted yields {"b"}. A
	/// null array throws on urls.Length.
	/// </summary>
	public static string[] InstallURLScheme(string[] urls) {
		bool[] installed = new bool[urls.Length];
		int installedNum = 0;
		int i;
		for (i = 0; i < urls.Length; i++)
		{
			installed[i] = URLSchemeCheck.IsURLScheme(urls[i]);
			if (installed[i])
			{
				installedNum++;
			}
		}
		int index = 0;
		string[] installedUrls = new string[installedNum];
		for (i = 0; i < urls.Length; i++)
		{
			if (installed[i])
			{
				installedUrls[index] = urls[i];
				index++;
			}
		}
		return installedUrls;
	}
}
