/*
 * Converts weights between units through a table of how much of each unit makes one gram, and
 * produces the multiplier text for a pair of primary and secondary units. Show and Calculate both
 * build a ScaleFormatMultiplierForm from the current multiplier and unit names. Show opens the
 * form modally and returns the multiplier only when the user confirms. Calculate asks the form for
 * its multiplier without displaying it. GetFormattedMultiplier converts one primary unit with
 * ConvertWeight and applies a number of decimals chosen for that unit pair.
 */
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev680.v116.Scale
{
    /// <summary>
    /// Converts between weight units and builds secondary unit multipliers.
    /// </summary>
    public class ScaleFormatMultiplier
    {
        /// <summary>
        /// ConvertWeight casts these members to int to index its factor table, so every member
        /// needs a matching assignment there.
        /// </summary>
        public enum ConversionWeights
        {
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
            Ounces,         // avoirdupois
            Pounds,         // avoirdupois
            Stones,
            ShortTons,
            LongTons,
            Grains,
            Newtons,
            MetricTons
        }

        /// <summary>
        /// Returns the form's Multiplier after DialogResult.OK; any other result, such as a cancel
        /// or a close, yields an empty string.
        /// </summary>
        public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm fmtMultForm = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);

            if (fmtMultForm.ShowDialog(owner) == DialogResult.OK)
            {
                return fmtMultForm.Multiplier;
            }
            else
            {
                // Callers must treat "" as "no change", because no multiplier was confirmed.
                return "";
            }
        }

        /// <summary>
        /// The form is created only to compute a value with GetMultiplier; it is never shown to the
        /// user.
        /// </summary>
        public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm fmtMultForm = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);

            return fmtMultForm.GetMultiplier();
        }


        /// <summary>
        /// Converts a value by dividing by the source unit's amount per gram, which gives grams,
        /// and then multiplying by the target unit's amount per gram.
        /// </summary>
        public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
        {
            double[] weights = new double[21];  // amount of each unit per gram

            weights[(int)ConversionWeights.Picograms] = 1e12;
            weights[(int)ConversionWeights.Nanograms] = 1e9;
            weights[(int)ConversionWeights.Micrograms] = 1e6;
            weights[(int)ConversionWeights.Milligrams] = 1000.0;
            weights[(int)ConversionWeights.Centigrams] = 100.0;
            weights[(int)ConversionWeights.Decigrams] = 10.0;
            weights[(int)ConversionWeights.Grams] = 1.0;
            weights[(int)ConversionWeights.Decagrams] = 0.1;
            weights[(int)ConversionWeights.Hectograms] = 0.01;
            weights[(int)ConversionWeights.Kilograms] = 0.001;
            weights[(int)ConversionWeights.Megagrams] = 1e-6;
            weights[(int)ConversionWeights.Ounces] = 0.03527394;
            weights[(int)ConversionWeights.Pounds] = 0.002204621;
            weights[(int)ConversionWeights.Stones] = 0.0001574729;
            weights[(int)ConversionWeights.ShortTons] = 1.102293e-06;
            weights[(int)ConversionWeights.LongTons] = 9.841899e-07;
            weights[(int)ConversionWeights.Grains] = 15.43236;
            weights[(int)ConversionWeights.Newtons] = 0.009806482;
            // Metric tons use the same factor as megagrams, so converting between these two units
            // returns the same value.
            weights[(int)ConversionWeights.MetricTons] = weights[(int)ConversionWeights.Megagrams];

            // For example, 2 kilograms to pounds gives 2 / 0.001 = 2000 g, then 2000 × 0.002204621
            // = 4.409242.
            return (Value / weights[(int)valueFrom]) * weights[(int)valueTo];
        }
        
        /// <summary>
        /// Returns how many secondary units equal one primary unit, formatted as text. The number
        /// of decimals depends on the unit pair, and any pair not listed below keeps six decimals.
        /// </summary>
        public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
        {                  
            string strFormat = "N6";
            if (primary == ConversionWeights.Grains)
            {
                if (secondary == ConversionWeights.Grams)
                {
                    strFormat = "N5";
                }
                else if (secondary == ConversionWeights.Ounces)
                {
                    strFormat = "N5";
                }
            }
            else if (primary == ConversionWeights.Grams)
            {
                if (secondary == ConversionWeights.Kilograms)
                {
                    strFormat = "N4";
                }
                else if (secondary == ConversionWeights.Grains)
                {
                    strFormat = "N5";
                }
            }
            else if (primary == ConversionWeights.Kilograms)
            {
                if (secondary == ConversionWeights.Pounds)
                {
                    strFormat = "N5";
                }
                else if (secondary == ConversionWeights.Grams)
                {
                    // For example, 1 kilogram in grams is 1 / 0.001 × 1 = 1000, which "N0" turns
                    // into "1,000" under a culture that uses comma group separators.
                    strFormat = "N0";
                }
                else if (secondary == ConversionWeights.Ounces)
                {
                    strFormat = "N4";
                }
                else if (secondary == ConversionWeights.Grains)
                {
                    strFormat = "N1";
                }
            }
            else if (primary == ConversionWeights.Ounces)
            {
                if (secondary == ConversionWeights.Grams)
                {
                    strFormat = "N4";
                }
                else if (secondary == ConversionWeights.Pounds)
                {
                    strFormat = "N5";
                }
                else if (secondary == ConversionWeights.Kilograms)
                {
                    strFormat = "N5";
                }
                else if (secondary == ConversionWeights.Grains)
                {
                    strFormat = "N3";
                }
            }
            else if (primary == ConversionWeights.Pounds)
            {
                if (secondary == ConversionWeights.Kilograms)
                {
                    strFormat = "N5";
                }
                else if (secondary == ConversionWeights.ShortTons)
                {
                    strFormat = "N5";
                }
                else if (secondary == ConversionWeights.Ounces)
                {
                    // For example, 1 pound in ounces is 0.03527394 / 0.002204621 ≈ 16.0000018,
                    // which prints as "16.00".
                    strFormat = "N2";
                }
                else if (secondary == ConversionWeights.Grams)
                {
                    strFormat = "N3";
                }
                else if (secondary == ConversionWeights.Grains)
                {
                    strFormat = "N2";
                }
            }
            else if (primary == ConversionWeights.ShortTons)
            {
                if (secondary == ConversionWeights.Kilograms)
                {
                    strFormat = "N3";
                }
                else if (secondary == ConversionWeights.Pounds)
                {
                    strFormat = "N1";
                }
            }
            else
            {
                strFormat = "N6"; // general case.
            }

            // The "N" formats use the current culture's group and decimal separators, so the
            // returned text can differ between machines.
            return ConvertWeight(1.0, primary, secondary).ToString(strFormat);

        }
    }
}
