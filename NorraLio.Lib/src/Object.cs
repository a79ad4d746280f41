/*
 * Holds one chart object's parameters, starting as an empty Hashtable.
 */
using System.Collections;

namespace NorraLio.Lib
{
    public class Object
    {
        public Object()
        {
            Parameters = new Hashtable();
        }

        internal Hashtable Parameters { get; set; }
    }
}
