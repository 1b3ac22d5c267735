/*
 * Three logging levels, stored by the configuration as the integers 0, 1 and 2.
 */
namespace ALRINO.Scheduler
{
	public enum LogLevel
	{
		Brief = 0,
		Verbose = 1,
		Debug = 2
	}
}
