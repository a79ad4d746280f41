/*
 * Holds an indicator's parameter table and its collection of objects. The constructor creates both
 * empty, so neither starts out null, and Parameters is internal, so only this assembly can read or
 * replace it.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace NorraLio.Lib
{
    public class Indicator
    {

        private Hashtable _parameters;
        private Collection<NorraLio.Lib.Object> _objects;

        public Indicator()
        {
            Parameters = new Hashtable();
            Objects = new Collection<NorraLio.Lib.Object>();
        }

        internal Hashtable Parameters { get => _parameters; set => _parameters = value; }
        public Collection<NorraLio.Lib.Object> Objects { get => _objects; set => _objects = value; }
    }
}
