using System;
using System.Linq;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revtracerav2.v1.Base;

namespace EVTADOR.Revolution.revtracerav2.v1.Scale
{
    #region ScaleFormatMultiplier
    /// <summary>
    /// Static weight conversion helpers. Every conversion passes through grams using one factor
    /// table, so each unit needs one entry rather than one per unit pair.
    /// </summary>
    public class ScaleFormatMultiplier
    {
        /// <summary>
        /// Convert a value from one format to another
        /// </summary>
        /// <param name="Value">The value to multiply</param>
        /// <param name="valueFrom">The format to convert from</param>
        /// <param name="valueTo">The format to convert to</param>
        /// <returns>The result of the conversion</returns>
        public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
        {
            // One entry per ConversionWeights member, in declaration order. Each entry is how many
            // of that unit equal one gram, so Grams at index 6 holds 1.
            double[] multi = new double[] { 1000000000000, 1000000000, 1000000, 1000, 100, 10, 1, 0.1, 0.01, 0.001, 0.000001, 0.03527394, 0.002204621, 0.0001574729, 0.000001102293, 0.0000009841899, 15.43236, 0.009806482, 0.000001, 0, 0 };

            // Dividing by the source factor gives grams, and multiplying by the target factor
            // gives the result. For example, 2 kilograms to grams is 2 / 0.001 * 1 = 2000. An enum
            // value cast from an integer past the table's end throws IndexOutOfRangeException.
            return (Value / multi[(int)valueFrom]) * multi[(int)valueTo];
        }

        /// <summary>
        /// Get the original format that was multiplied to the desired format
        /// </summary>
        /// <param name="primary">The format that was multiplied</param>
        /// <param name="secondary">The desired format after the multiplication</param>
        /// <returns>The multiplier needed for the conversion</returns>
        public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
        {
            // Any pair not listed below keeps six places, including a unit converted to itself.
            string Format = "N6"; // by default 6 places after decimal point

            if (primary == ConversionWeights.Grains)
            {
                if ((secondary == ConversionWeights.Grams) || (secondary == ConversionWeights.Ounces))
                {
                    Format = "N5"; // grains to grams should only have 5 places after decimal point
                }
            }
            else if (primary == ConversionWeights.Grams)
            {
                if (secondary == ConversionWeights.Kilograms)
                {
                    Format = "N4"; // grams to kilograms should only have 4 places after decimal point
                }
                else if (secondary == ConversionWeights.Grains)
                {
                    Format = "N5"; // grams to grains should only have 5 places after decimal point
                }
            }
            else if (primary == ConversionWeights.Kilograms)
            {
                if (secondary == ConversionWeights.Grams)
                {
                    Format = "N0"; // kilograms to grams should only have 0 places after decimal point
                }
                else if (secondary == ConversionWeights.Ounces)
                {
                    Format = "N4"; // kilograms to ounces should only have 4 places after decimal point
                }
                else if ((secondary == ConversionWeights.Pounds))
                {
                    Format = "N5"; // kilograms to pounds should only have 5 places after decimal point
                }
                else if (secondary == ConversionWeights.Grains)
                {
                    Format = "N1"; // kilograms to grains should only have 1 place after decimal point
                }
            }
            else if (primary == ConversionWeights.Ounces)
            {
                if ((secondary == ConversionWeights.Grams))
                {
                    Format = "N4"; // ounces to grams should only have 4 places after decimal point
                }
                else if ((secondary == ConversionWeights.Pounds) || (secondary == ConversionWeights.Kilograms))
                {
                    Format = "N5"; // ounces to pounds or kilograms should only have 5 places after decimal point
                }
                else if ((secondary == ConversionWeights.Grains))
                {
                    Format = "N3"; // ounces to grains should only have 3 places after decimal point
                }
            }
            else if (primary == ConversionWeights.Pounds)
            {
                if ((secondary == ConversionWeights.Kilograms) || (secondary == ConversionWeights.ShortTons))
                {
                    Format = "N5"; // pounds to kilograms or pounds to short tons should only have 5 places after decimal point
                }
                else if ((secondary == ConversionWeights.Ounces))
                {
                    Format = "N2"; // pounds to ounces should only have 2 places after decimal point
                }
                else if ((secondary == ConversionWeights.Grams))
                {
                    Format = "N3"; // pounds to grams should only have 3 places after decimal point
                }
                else if ((secondary == ConversionWeights.Grains))
                {
                    Format = "N2"; // pounds to grains should only have 2 places after decimal point
                }
            }
            else if (primary == ConversionWeights.ShortTons)
            {
                if ((secondary == ConversionWeights.Kilograms))
                {
                    Format = "N3"; // short tons to kilograms should only have 3 places after decimal point
                }
                else if ((secondary == ConversionWeights.Pounds))
                {
                    Format = "N1"; // short tons to pounds should only have 1 place after decimal point
                }
            }

            // This formats the factor for one source unit, not a converted value. The "N" format
            // adds group separators and follows the current culture, so kilograms to grams shows
            // as "1,000" under en-US.
            return ConvertWeight(1, primary, secondary).ToString(Format);
        }

        /// <summary>
        /// Defines a collection of weight conversions
        /// </summary>
        public enum ConversionWeights
        {
            /// <summary>
            /// Member order is the index into the factor table in ConvertWeight. Add or reorder
            /// members only together with that table.
            /// </summary>
            Picograms,
            Nanograms,
            Micrograms,
            Milligrams,
            Centigrams,
            Decigrams,
            Grams,
            Decagrams,
            Hectograms,
            Kilograms,
            Megagrams,
            Ounces,
            Pounds,
            Stones,
            ShortTons,
            LongTons,
            Grains,
            Newtons,
            MetricTons
        }
    }
    #endregion
}
