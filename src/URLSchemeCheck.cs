using System.Runtime.InteropServices;

/// <summary>
/// Because IsURLScheme always returns false here, InstallURLScheme always returns an empty array,
/// and a null input throws on urls.Length.
/// </summary>
public class URLSchemeCheck {
	[DllImport("__Internal")]
	private static extern bool _IsURLScheme(string url);

	public URLSchemeCheck() {
	}

	public static bool IsURLScheme(string url) {
		return false;
	}

	public static string[] InstallURLScheme(string[] urls) {
		bool[] array = new bool[urls.Length];
		int num = 0;
		int i;
		for (i = 0; i < urls.Length; i++)
		{
			array[i] = URLSchemeCheck.IsURLScheme(urls[i]);
			if (array[i])
			{
				num++;
			}
		}
		// The first pass counts matches so the result array is sized exactly and keeps the input
		// order.
		int num2 = 0;
		string[] array2 = new string[num];
		for (i = 0; i < urls.Length; i++)
		{
			if (array[i])
			{
				array2[num2] = urls[i];
				num2++;
			}
		}
		return array2;
	}
}
