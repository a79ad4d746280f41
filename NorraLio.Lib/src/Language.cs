/*
 * Pairs a display name with a CultureInfo. The shared French and English instances are built once,
 * from culture identifiers 12 and 9.
 */
using System.Globalization;

namespace NorraLio.Lib
{
	public class Language
	{
		public string Name { get; set; }

		public CultureInfo Culture { get; set; }

		public Language(string name, CultureInfo culture)
		{
			Name = name;
			Culture = culture;
		}

		private static readonly Language french = new Language("Français", new CultureInfo(12));

	    public static Language French
	    {
	        get { return french; }
	    }

	    private static readonly Language english = new Language("English", new CultureInfo(9));

	    public static Language English
	    {
	        get { return english; }
	    }
	}
}
