/*
 * Converts weights between the units of ConversionWeights and builds multiplier text for a pair of
 * units, either through a modal ScaleFormatMultiplierForm or straight from it. ConvertWeight keeps
 * one factor per unit, each being that unit's amount in one gram. It divides by the source factor
 * and then multiplies by the target factor. GetFormattedMultiplier runs one primary unit through
 * ConvertWeight and formats the result with a precision picked per unit pair. Show and Calculate
 * both build the form from the current multiplier and unit strings, but only Show displays it.
 */
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev380.v1.Scale
{
    public class ScaleFormatMultiplier
    {
        /// <summary>
        /// ConvertWeight indexes its 21-slot factor table by each member's integer value, so a
        /// member whose value passes 20 would fall outside that table.
        /// </summary>
        public enum ConversionWeights
        {
            Picograms, // 0-
            Nanograms, // 1
            Micrograms, // 2
            Milligrams, // 3 
            Centigrams, // 4
            Decigrams,  // 5
            Grams, // 6
            Decagrams, // 7
            Hectograms, // 8
            Kilograms, // 9
            Megagrams, // 10
            Ounces, // 11
            Pounds, // 12
            Stones, // 13
            ShortTons, // 14
            LongTons, // 15
            Grains, // 16
            Newtons,//17
            MetricTons//18
        };

        /// <summary>
        /// Opens the form modally over owner, seeded with the current units and multiplier. It
        /// returns the form's Multiplier only when the dialog ends with OK, and an empty string for
        /// any other result, so an empty return means no new value was chosen.
        /// </summary>
        public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm multiForm = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);

            // if we were ok, then take the current value
            if (multiForm.ShowDialog(owner) == DialogResult.OK)
                return multiForm.Multiplier;

            return "";
        }

        /// <summary>
        /// Builds the same form but never shows it, and asks it for the multiplier directly from
        /// the passed units and current value, so no user input is involved.
        /// </summary>
        public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm multiForm = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
            return multiForm.GetMultiplier();
        }

        /// <summary>
        /// Because every factor is the unit's amount per gram, dividing by the source factor gives
        /// grams and multiplying by the target factor gives the target unit. Example: 2 kilograms
        /// to ounces is 2 / 1e-3 = 2000 grams, times 35.27394e-3 = 70.54788.
        /// </summary>
        public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
        {
            double[] converter = new double[21];
            converter[(int)ConversionWeights.Picograms] = (double)1e12; // 0
            converter[(int)ConversionWeights.Nanograms] = (double)1e9;  // 1
            converter[(int)ConversionWeights.Micrograms] = (double)1e6;  // 2
            converter[(int)ConversionWeights.Milligrams] = (double)1e3;  // 3
            converter[(int)ConversionWeights.Centigrams] = (double)1e2;  // 4
            converter[(int)ConversionWeights.Decigrams] = (double)1e1;  // 5
            converter[(int)ConversionWeights.Grams] = (double)1e0;  // 6
            converter[(int)ConversionWeights.Decagrams] = (double)1e-1; // 7
            converter[(int)ConversionWeights.Hectograms] = (double)1e-2; // 8
            converter[(int)ConversionWeights.Kilograms] = (double)1e-3; // 9
            converter[(int)ConversionWeights.Megagrams] = (double)1e-6; // 10

            converter[(int)ConversionWeights.Ounces] = 35.27394e-3; // 11
            converter[(int)ConversionWeights.Pounds] = 2204.621e-6; // 12
            converter[(int)ConversionWeights.Stones] = 157.4729e-6; // 13
            converter[(int)ConversionWeights.ShortTons] = 1.102293e-6; // 14
            converter[(int)ConversionWeights.LongTons] = 984.1899e-9; // 15
            converter[(int)ConversionWeights.Grains] = 15.43236; // 16
            converter[(int)ConversionWeights.Newtons] = 9.806482e-3; // 17
            // MetricTons reuses the Megagrams factor, so converting between those two gives back
            // the input apart from floating-point rounding.
            converter[(int)ConversionWeights.MetricTons] = converter[(int)ConversionWeights.Megagrams]; ;

            return Value / converter[(int)valueFrom] * converter[(int)valueTo];
        }


        /// <summary>
        /// Computes how many secondary units make one primary unit and formats the result as a
        /// grouped number. The listed pairs get fewer decimals, and every other pair or primary
        /// uses six. Example: Kilograms to Grams is 1 / 1e-3 * 1 = 1000, shown by N0 as 1,000 under
        /// comma grouping. Kilograms to Pounds is 2.204621, shown by N5 as 2.20462.
        /// </summary>
        public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
        {
            string formatString = "N6";
            if (primary == ConversionWeights.Grains)
            {
                if (secondary == ConversionWeights.Grams)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Ounces)
                    formatString = "N5";
            }
            else if (primary == ConversionWeights.Grams)
            {
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N5";
            }
            else if (primary == ConversionWeights.Kilograms)
            {
                if (secondary == ConversionWeights.Pounds)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Grams)
                    formatString = "N0";
                else if (secondary == ConversionWeights.Ounces)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N1";
            }
            else if (primary == ConversionWeights.Ounces)
            {
                if (secondary == ConversionWeights.Grams)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Kilograms)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N3";
            }
            else if (primary == ConversionWeights.Pounds)
            {
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N5";
                else if (secondary == ConversionWeights.ShortTons)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Ounces)
                    formatString = "N2";
                else if (secondary == ConversionWeights.Grams)
                    formatString = "N3";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N2";
            }
            else if (primary == ConversionWeights.ShortTons)
            {
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N3";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N1";
            }
            else
                formatString = "N6";

            // No format provider is passed, so the separators come from the current culture.
            return ConvertWeight(1, primary, secondary).ToString(formatString);
        }

    }
}
