/// <summary>
/// Time formatting helpers.
/// </summary>
public class U
{
	// 58000 -> "00:58:000"
	public static string GetStringTime(int _ms)
	{
		// Minutes are not wrapped at an hour, so 3723000 ms gives "62:03:000".
		return string.Format("{0:D2}:{1:D2}:{2:D3}", _ms / 60000, (_ms / 1000) % 60, _ms % 1000);
	}

	// 3723000 -> "01:02:03"
	public static string GetStringTimeHour(int _ms)
	{
		// Hours past 99 print more digits, since D2 sets only a minimum width.
		return string.Format("{0:D2}:{1:D2}:{2:D2}", _ms / 3600000, (_ms / 60000) % 60, (_ms / 1000) % 60);
	}
}
