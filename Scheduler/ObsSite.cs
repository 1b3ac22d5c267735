/*
 * Keeps one observing site's latitude, longitude, elevation and sky condition as static state, so
 * every caller reads and writes the same values; the private constructor blocks instances.
 */
namespace ALRINO.Scheduler
{
	/// <summary>
	/// Summary description for ObsSite.
	/// </summary>
	public class ObsSite
	{
		/// <summary>
		/// These read zero until set, and the setters store any value unchecked.
		/// </summary>
		private static double	s_Latitude;
		private static double	s_Longitude;
		private static double	s_Elevation;
		private static SkyConditionValue	s_SkyCondition;

		private ObsSite()
		{
		}

		public static double Latitude
		{
			get
			{
				return s_Latitude;
			}
			set
			{
				s_Latitude = value;
			}
		}

		public static double Longitude
		{
			get
			{
				return s_Longitude;
			}
			set
			{
				s_Longitude = value;
			}
		}

		public static double Elevation
		{
			get
			{
				return s_Elevation;
			}
			set
			{
				s_Elevation = value;
			}
		}

		public static SkyConditionValue SkyCondition
		{
			get
			{
				return s_SkyCondition;
			}
			set
			{
				s_SkyCondition = value;
			}
		}
	}
}
