/*
 * Holds a chart window's own parameter table and the indicators placed in it; the constructor
 * creates both empty.
 */
using System.Collections;
using System.Collections.ObjectModel;

namespace NorraLio.Lib
{
	/// <summary>
	/// Description of Window.
	/// </summary>
	public class Window
	{
        public Window()
        {
            this.Parameters = new Hashtable();
            this.Indicators = new Collection<Indicator>();
        }
        
        // =============== properties
        
        internal Hashtable Parameters {get;set;}
        
		public Collection<Indicator> Indicators {get;set;}
	}
}
