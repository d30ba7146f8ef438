/*
 * Represents a temperature as a float tagged with one of four scales: Celsius, Fahrenheit, Kelvin
 * or Rankine. Each scale is a subclass that converts itself to the others. The static CurrentScale
 * is shared by all callers; it picks the scale for ToScale with no argument, for parsing text
 * without a suffix, and for NewTemperature without a scale. Parsing reads an optional trailing
 * scale letter, then the number, and falls back to a zero Celsius placeholder on failure. Equality
 * compares the scale and the value truncated to tenths, without converting between scales.
 */
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Globalization;


namespace ConnectionLibrary
{
    public abstract class Temperature : IEquatable<Temperature>
    {
        #region constants
        public enum Scale { C, F, K, R };
        public const float FiveNineths = 5f / 9f;
        public const float NineFifths = 9f / 5f; // 1.8f;
        private const float RoundOff = 10f;
        #endregion

        #region data fields

        public float Value;
        public abstract Scale ThisScale { get; }

        #endregion // data fields

        #region abstract methods that make a given type convert to the "other" ones
        public abstract Temperature ToCelsius();
        public abstract Temperature ToFahrenheit();
        public abstract Temperature ToKelvin();
        public abstract Temperature ToRankine();
        #endregion // abstract converters

        #region constructor
        public static readonly Regex LegalSuffix = new Regex("[CFKR]", RegexOptions.IgnoreCase);
        public static Scale CurrentScale = Scale.C;
        /// <summary>
        /// Indexed by the Scale value, so the order must match the enum: C is 0, F 1, K 2, R 3.
        /// </summary>
        public static readonly string[] ScalesAbbreviation = { "°C", "°F", "°K", "°R" };
        public static string CurrentScaleAbbreviation { get { return ScalesAbbreviation[((int)CurrentScale)]; } }

        protected Temperature(float value)
        {
            Value = value;
        }
        #endregion

        #region scale conversion methods
        public Temperature ToDefaultScale { get { return ToScale(); } }

        public Temperature ToScale() { return ToScale(null); }

        public Temperature ToScale(Nullable<Scale> optScale)
        {
            // A null argument means the shared CurrentScale; for example, with CurrentScale F,
            // ToScale() on 25 °C returns 77 °F.
            Scale scale = optScale.HasValue ? optScale.Value : CurrentScale;

            switch (scale)
            {
                case Scale.C: return ToCelsius();
                case Scale.F: return ToFahrenheit();
                case Scale.K: return ToKelvin();
                case Scale.R: return ToRankine();
                default: return ToCelsius();
            }
        }
        #endregion // scale converters

        #region object pers
        public override int GetHashCode()
        {
            // Hashes the truncated tenths that Equals compares, so equal temperatures hash alike.
            return ((int)(Value * RoundOff)).GetHashCode() ^ ThisScale.GetHashCode();
        }

        /// <summary>
        /// Values are multiplied by ten and truncated, so 25.03 and 25.07 °C both become 250 and
        /// compare equal. 25 °C and 77 °F differ because the scales differ.
        /// </summary>
        public bool Equals(Temperature other)
        {
            return other != null
                && ThisScale == other.ThisScale
                && (int)(Value * RoundOff) == (int)(other.Value * RoundOff);
        }

        public override bool Equals(object other)
        {
            return (other is Temperature) && Equals((Temperature)other);
        }

       #endregion

        public string ThisScaleAbbreviation { get { return ScalesAbbreviation[((int)ThisScale)]; } }

        /// <summary>
        /// Prints the scale's enum name rather than the degree abbreviation, e.g. "25.00 C";
        /// ToStringEx gives five decimals instead.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0:F2} {1}", Value, ThisScale);
        }

        public string ToStringEx()
        {
            return string.Format("{0:F5} {1}", Value, ThisScale);
        }

        #region static ways to make temperatures, convert from strings, and parse float strings

        /// <summary>
        /// Returns false for an empty string and for "ERR-100" in any case, which is the tag
        /// ErrorCodesAndMessages builds for code -100. On failure it yields BogusTemperature
        /// converted to CurrentScale, e.g. 32 °F when CurrentScale is F.
        /// </summary>
        public static bool TryParse(string s, out Temperature value)
        {
            s = s.Trim();
            var length = s.Length;

            // at least one digit (value), maybe (spaces and) a char for (C)elsius, (F)ahrenheit, (K)elvin, or (R)ankine
            // if there is no scale character, CurrentScale is used

            if (length > 0 && ( s.ToUpper() != "ERR-100"))
            {
                // Only the last character is checked, in either case, so "25c" is 25 °C.
                string suffix = s.Substring(s.Length - 1);
                Scale scale;

                // For "25 k" the suffix is "k" and the rest, "25 ", is trimmed to "25", giving 25
                // K.
                if (TryParseScale(suffix, out scale))
                    s = s.Substring(0, s.Length - 1).Trim(); // got all but last character, back to trimmed to remove added spaces
                else
                    scale = CurrentScale;

                float degs;
                // The number is read with the invariant culture, so a dot is the decimal
                // separator.
                if (WinCE_Glue.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out degs))
                {
                    value = NewTemperature(degs, scale);
                    return true;
                }
            }

            value = BogusTemperature.ToDefaultScale;
            return false;
        }

        /// <summary>
        /// Same rules as TryParse, but a FormatException carrying the input text replaces the false
        /// result.
        /// </summary>
        public static Temperature Parse(string s)
        {
            Temperature temp;
            if (TryParse(s, out temp))
            {
                return temp;
            }

            throw new FormatException("Cannot convert to a temperature: " + s);
        }

        /// <summary>
        /// Looks only at the first character of suffix, in either case. On any failure scale is
        /// left at C, which TryParse then replaces with CurrentScale.
        /// </summary>
        public static bool TryParseScale(string suffix, out Temperature.Scale scale)
        {
            scale = Scale.C;

            if (suffix.Length > 0)
            {
                switch (char.ToUpperInvariant(suffix[0]))
                {
                    case 'C': scale = Scale.C; break;
                    case 'F': scale = Scale.F; break;
                    case 'K': scale = Scale.K; break;
                    case 'R': scale = Scale.R; break;
                    default: return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// The scale picks the subclass, which stores the value unchanged; the default branch
        /// writes a debug message and returns null.
        /// </summary>
        public static Temperature NewTemperature(float value, Scale scale)
        {
            switch (scale)
            {
                case Scale.K: return new KelvinTemperature(value);
                case Scale.C: return new CelsiusTemperature(value);
                case Scale.F: return new FahrenheitTemperature(value);
                case Scale.R: return new RankineTemperature(value);
                default:
                    {
                        Debug.WriteLine("Failing default in better parse...");
                        return null;
                    }
            }
        }

        public static Temperature NewTemperature(float value) { return NewTemperature(value, CurrentScale); }

        /// <summary>
        /// Zero degrees Celsius, shared by all callers, used as the result of a failed TryParse.
        /// </summary>
        public static readonly Temperature BogusTemperature = new CelsiusTemperature(0.0f);

        /// <summary>
        /// Ignores whether parsing succeeded and returns whatever the parse left in fv.
        /// </summary>
        public static float AsFloat(string s)
        {
            float fv;
            WinCE_Glue.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out fv);
            return fv;
        }
        #endregion // conversion from strings 
    }
    #region inheriting classes

    public class CelsiusTemperature : Temperature
    {
        public override Scale ThisScale { get { return Scale.C; } }

        public CelsiusTemperature(float value) : base(value) { }

        public override Temperature ToCelsius() { return this; }
        /// <summary>
        /// For 25 °C: 25 × 1.8 + 32 = 77 °F, 298.15 K and 25 × 1.8 + 491.67 = 536.67 °R.
        /// </summary>
        public override Temperature ToFahrenheit() { return new FahrenheitTemperature(Value * NineFifths + 32.0f);  }
        public override Temperature ToKelvin()     { return new KelvinTemperature(Value + 273.15f);      }
        public override Temperature ToRankine()    { return new RankineTemperature(Value * NineFifths + 491.67f); }
    }

    public class FahrenheitTemperature : Temperature
    {
        public override Scale ThisScale { get { return Scale.F; } }

        public FahrenheitTemperature(float value) : base(value) { }
        
        /// <summary>
        /// For 77 °F: (77 − 32) × 5/9 = 25 °C, (77 + 459.67) × 5/9 = 298.15 K and 536.67 °R.
        /// </summary>
        public override Temperature ToCelsius()    { return new CelsiusTemperature((Value - 32.0f) * (FiveNineths)); }
        public override Temperature ToFahrenheit() { return this;                                            }
        public override Temperature ToKelvin()     { return new KelvinTemperature((Value + 459.67f) * (FiveNineths)); }
        public override Temperature ToRankine()    { return new RankineTemperature(Value + 459.67f);         }
    }

    public class KelvinTemperature : Temperature
    {
        public override Scale ThisScale { get { return Scale.K; } }

        public KelvinTemperature(float value) : base(value) { Value = value; }

        /// <summary>
        /// For 298.15 K: 25 °C, 298.15 × 1.8 − 459.67 = 77 °F and 536.67 °R.
        /// </summary>
        public override Temperature ToCelsius()    { return new CelsiusTemperature(Value - 273.15f);   }
        public override Temperature ToFahrenheit() { return new FahrenheitTemperature(Value * NineFifths - 459.67f);  } 
        public override Temperature ToKelvin()     { return this;                                      }
        public override Temperature ToRankine()    { return new RankineTemperature(Value * NineFifths);  }
    }
    
    public class RankineTemperature : Temperature
	{
        public override Scale ThisScale { get { return Scale.R; } }

        public RankineTemperature(float value) : base(value) { Value = value; }

        /// <summary>
        /// For 536.67 °R: (536.67 − 491.67) × 5/9 = 25 °C, 77 °F and 536.67 × 5/9 = 298.15 K.
        /// </summary>
        public override Temperature ToCelsius()    { return new CelsiusTemperature((Value - 491.67f) * FiveNineths); }
        public override Temperature ToFahrenheit() { return new FahrenheitTemperature(Value - 459.67f);       }
        public override Temperature ToKelvin()     { return new KelvinTemperature(Value * FiveNineths);   }
        public override Temperature ToRankine()    { return this;                                    }
	}
    #endregion

    /// <summary>
    /// Holds three functions that read the actual, minimum and maximum temperature from a Laser, so
    /// one object describes a reading and its limits.
    /// </summary>
    public class TemperatureTriple
    {
        public delegate Temperature TemperatureGetter(Laser l);
        public TemperatureGetter Min;
        public TemperatureGetter Max;
        public TemperatureGetter Actual;

        /// <summary>
        /// Parameters come as Actual, Min, Max, an order different from the fields, so callers pass
        /// the actual getter first.
        /// </summary>
        public TemperatureTriple(TemperatureGetter Actual, TemperatureGetter Min, TemperatureGetter Max)
        {
            this.Min = Min;
            this.Max = Max;
            this.Actual = Actual;
        }
    }
} // namespace ConnectionLibrary
