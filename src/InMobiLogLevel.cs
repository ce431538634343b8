/// <summary>
/// Log verbosity levels, rising from None at zero to Verbose.
/// </summary>
public enum InMobiLogLevel
{
	None  = 0,
	Debug = 1,
	Verbose = 2,
}
