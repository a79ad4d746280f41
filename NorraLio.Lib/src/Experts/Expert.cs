/*
 * Wraps a parameter table and an input table and puts typed accessors over them. GetSpecificExpert
 * reads the "name" parameter to pick which subclass to build, and builds a plain Expert for any
 * name it does not list. Name, Flags and WindowNum are kept in the parameter table, while Info and
 * the typed helpers are kept in the input table. The numeric and boolean setters store a null
 * marker from Constants instead of removing the key. The getters read the stored value back as
 * text and parse it.
 */
using System;
using System.Collections;
using NorraLio.Lib.Exceptions;

namespace NorraLio.Lib.Experts
{
    public class Expert
    {
        private Hashtable _parameters;
        private Hashtable _inputs;

        /// <summary>
        /// Matching is an exact, case-sensitive string comparison on the "name" parameter. A null
        /// name falls through to the default case and yields a base Expert.
        /// </summary>
        public static Expert GetSpecificExpert(Hashtable expertParameters, Hashtable inputs)
        {
            string expertName = (string)Utils.GetParamValue(expertParameters, "name");

            switch (expertName)
            {
                case "SignalProvider":
                    return new SignalProvider(expertParameters, inputs);
                case "SignalProcessor":
                    return new SignalProcessor(expertParameters, inputs);
                case "SignalProviderMultilicense":
                    return new SignalProviderMultilicense(expertParameters, inputs);
                case "SignalProcessorMultilicense":
                    return new SignalProcessor(expertParameters, inputs);

                default:
                    return new Expert(expertParameters, inputs);
            }
        }

        /// <summary>
        /// Keeps references to the caller's tables rather than copies. Setting Flags then writes
        /// into expertParameters, so the caller's table is changed.
        /// </summary>
        protected Expert(Hashtable expertParameters, Hashtable inputs)
        {
            Parameters = expertParameters;
            Inputs = inputs;
            // This must come after Parameters is assigned, because the Flags setter writes
            // Parameters["flags"]. It overwrites any "flags" entry the caller passed in.
            Flags = NorraLio.Lib.Flags.GetFlags(true, true, true, true);
        }

        public Expert()
        {
            Parameters = new Hashtable();
            Inputs = new Hashtable();
            Flags = NorraLio.Lib.Flags.GetFlags(true, true, true, true);
        }

        public Hashtable Parameters { get => _parameters; set => _parameters = value; }

        public Hashtable Inputs { get => _inputs; set => _inputs = value; }

        public string Name
        {
            get
            {
                return (string)Utils.GetParamValue(Parameters, "name");

            }
            set
            {
                Parameters["name"] = value;
            }
        }
        public string Flags
        {
            get
            {
                return (string)Utils.GetParamValue(Parameters, "flags");

            }
            set
            {
                Parameters["flags"] = value;
            }
        }
        public string WindowNum
        {
            get
            {
                return (string)Utils.GetParamValue(Parameters, "window_num");

            }
            set
            {
                Parameters["window_num"] = value;
            }
        }

        public string Info
        {
            get
            {
                return (string)Utils.GetParamValue(Inputs, "Info");

            }
            set
            {
                Inputs["Info"] = value;
            }
        }

        /// <summary>
        /// A null value is stored as Constants.NullNumericValue, so the key stays present.
        /// GetDoubleInput then parses that marker instead of returning null.
        /// </summary>
        protected void SetDoubleInput(string propName, double? value)
        {
            if (value.HasValue)
            {
                Inputs[propName] = value.Value;
            }
            else
            {
                Inputs[propName] = Constants.NullNumericValue;
            }
        }


        /// <summary>
        /// Unlike SetDoubleInput, this trims the key, so " x" and "x" address the same entry here.
        /// </summary>
        protected void SetIntInput(string propName, int? value)
        {
            propName = propName.Trim();
            if (value.HasValue)
            {
                Inputs[propName] = value.Value;
            }
            else
            {
                Inputs[propName] = Constants.NullNumericValue;
            }
        }

        /// <summary>
        /// Returns null only when the key is absent. A present value that does not parse throws
        /// InvalidParameterValueException. The stored value is read as text and parsed with the
        /// current culture.
        /// </summary>
        protected double? GetDoubleInput(string propName)
        {
            if (Inputs.Contains(propName))
            {
                double result;
                if (double.TryParse(Convert.ToString(Inputs[propName]), out result))
                {
                    return result;
                }
                throw new InvalidParameterValueException(string.Format("Invalid {0} value = {1}", propName, Inputs[propName]));
            }
            return null;
        }

        /// <summary>
        /// Trims the key the same way SetIntInput does. int.TryParse works on the text form, so a
        /// stored 7 reads back as 7, while a stored 2.5 fails and throws
        /// InvalidParameterValueException.
        /// </summary>
        protected int? GetIntInput(string propName)
        {
            propName = propName.Trim();
            if (Inputs.Contains(propName))
            {
                int result;
                if (int.TryParse(Convert.ToString(Inputs[propName]), out result))
                {
                    return result;
                }
                throw new InvalidParameterValueException(string.Format("Invalid {0} value = {1}", propName, Inputs[propName]));
            }
            return null;
        }

        /// <summary>
        /// Booleans are stored as Int16: true becomes 1 and false becomes 0. Null stores
        /// Constants.NullBoolVal converted the same way, so the key is never left absent.
        /// </summary>
        protected void SetBoolInput(string propName, bool? value)
        {
            propName = propName.Trim();
            if (value.HasValue)
            {
                Inputs[propName] = Convert.ToInt16(value);
            }
            else
            {
                Inputs[propName] = Convert.ToInt16(Constants.NullBoolVal);
            }
        }

        /// <summary>
        /// Returns null only when the key is missing. Otherwise the stored Int16 is turned into
        /// text (for example "1") and handed to Utils.StringToBoolean.
        /// </summary>
        protected bool? GetBoolInput(string propName)
        {
            propName = propName.Trim();
            if (Inputs.Contains(propName))
            {
                return Utils.StringToBoolean(Convert.ToString(Inputs[propName]));
            }
            return null;
        }
    }

}
