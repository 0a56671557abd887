/*
 * Converts weights between units and works out the multiplier that turns one primary unit into the
 * secondary unit. ConvertWeight goes through grams, using a table of how much of each unit equals
 * one gram. GetFormattedMultiplier converts one primary unit and formats the result with a number
 * of decimals chosen for the unit pair. Show and Calculate both build a ScaleFormatMultiplierForm
 * from the current units and multiplier. Show asks the user in a dialog, while Calculate reads the
 * form's result without displaying it.
 */
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;

namespace EVTADOR.Revolution.rev680.v1.Scale
{
    public class ScaleFormatMultiplier
    {
        /// <summary>
        /// Each member's numeric value is used directly as an index into the factor table in
        /// ConvertWeight. Any member therefore needs a value below that table's size of 21 and a
        /// matching factor entry.
        /// </summary>
        public enum ConversionWeights 
        { 
            Picograms = 0, 
            Nanograms = 1, 
            Micrograms = 2, 
            Milligrams = 3,
            Centigrams = 4,
            Decigrams = 5,
            Grams = 6,
            Decagrams = 7,
            Hectograms = 8,
            Kilograms = 9,
            Megagrams = 10,
            Ounces = 11,
            Pounds = 12,
            Stones = 13,
            ShortTons = 14,
            LongTons = 15,
            Grains = 16,
            Newtons = 17,
            MetricTons = 18
        }

        /// <summary>
        /// Returns the multiplier the user accepted. The form's constructor takes the primary units
        /// first, then the secondary units, then the current multiplier, which is a different order
        /// from this method's parameters.
        /// </summary>
        public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm sfmm = new ScaleFormatMultiplierForm(currPriUnits,
                                                                            currSecUnits,
                                                                            currMultiplier);
            // Any result other than OK, such as Cancel or closing the window, returns an empty
            // string instead of keeping the current multiplier.
            if (sfmm.ShowDialog(owner) == DialogResult.OK)
                return sfmm.Multiplier;
            return "";
        }

        /// <summary>
        /// Builds the same form as Show but never displays it. GetMultiplier's result is returned
        /// directly, with no dialog result to check.
        /// </summary>
        public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm sfmm = new ScaleFormatMultiplierForm(currPriUnits,
                                                                            currSecUnits,
                                                                            currMultiplier);
            return sfmm.GetMultiplier();
        }

        /// <summary>
        /// The value is first divided by the source unit's per-gram factor, which gives grams. That
        /// amount is then multiplied by the target unit's per-gram factor.
        /// </summary>
        public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
        {
            // The table has 21 slots. Only the indices of ConversionWeights members receive
            // factors, and any other slot stays 0.
            const int WEIGHT_TYPES = 21;
            double[] values = new double[WEIGHT_TYPES];
            // Each entry is the quantity of that unit that equals one gram. For example, 1E3 for
            // milligrams means 1 g = 1000 mg.
            values[(int)ConversionWeights.Picograms] = 1E12;
            values[(int)ConversionWeights.Nanograms] = 1E9;
            values[(int)ConversionWeights.Micrograms] = 1E6;
            values[(int)ConversionWeights.Milligrams] = 1E3;
            values[(int)ConversionWeights.Centigrams] = 1E2;
            values[(int)ConversionWeights.Decigrams] = 1E1;
            values[(int)ConversionWeights.Grams] = 1;
            values[(int)ConversionWeights.Decagrams] = 1E-1;
            values[(int)ConversionWeights.Hectograms] = 1E-2;
            values[(int)ConversionWeights.Kilograms] = 1E-3;
            values[(int)ConversionWeights.Megagrams] = 1E-6;
            values[(int)ConversionWeights.Ounces] = 3.527394E-2;
            values[(int)ConversionWeights.Pounds] = 2.204621E-3;
            values[(int)ConversionWeights.Stones] = 1.574729E-4;
            values[(int)ConversionWeights.ShortTons] = 1.102293E-6;
            values[(int)ConversionWeights.LongTons] = 9.841899E-7;
            values[(int)ConversionWeights.Grains] = 1.543236E1;
            values[(int)ConversionWeights.Newtons] = 9.806482E-3;
            // Metric tons reuse the megagram factor, so the two units give identical conversions.
            values[(int)ConversionWeights.MetricTons] = values[(int)ConversionWeights.Megagrams];
            // For 1 pound to kilograms: 1 / 2.204621E-3 ≈ 453.5924 g, and multiplying by 1E-3
            // gives ≈ 0.4535924 kg.
            return (Value / values[(int)valueFrom]) * values[(int)valueTo];
        }

        /// <summary>
        /// The returned string is the amount of the secondary unit in one primary unit, formatted
        /// with the "N" format and the current culture's separators.
        /// </summary>
        public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
        {
            string strFormat = "N6";
            // Any pair not listed falls back on six decimals, including an unlisted secondary unit
            // under a listed primary unit.
            switch (primary)
            {
                case ConversionWeights.Grains:
                    switch (secondary)
                    {
                        case ConversionWeights.Grams: strFormat = "N5"; break;
                        case ConversionWeights.Ounces: strFormat = "N5"; break;
                        case ConversionWeights.Kilograms: strFormat = "N8"; break;
                        case ConversionWeights.Pounds: strFormat = "N8"; break;
                    }
                    break;
                case ConversionWeights.Grams:
                    switch (secondary)
                    {
                        case ConversionWeights.Kilograms: strFormat = "N4"; break;
                        case ConversionWeights.Grains: strFormat = "N5"; break;
                    }
                    break;
                case ConversionWeights.Kilograms:
                    switch (secondary)
                    {
                        case ConversionWeights.Pounds: strFormat = "N5"; break;
                        case ConversionWeights.Grams: strFormat = "N0"; break;
                        case ConversionWeights.Ounces: strFormat = "N4"; break;
                        case ConversionWeights.Grains: strFormat = "N1"; break;
                    }
                    break;
                case ConversionWeights.Ounces:
                    switch (secondary)
                    {
                        case ConversionWeights.Grams: strFormat = "N4"; break;
                        case ConversionWeights.Pounds: strFormat = "N5"; break;
                        case ConversionWeights.Kilograms: strFormat = "N5"; break;
                        case ConversionWeights.Grains: strFormat = "N3"; break;
                    }
                    break;
                case ConversionWeights.Pounds:
                    switch (secondary)
                    {
                        case ConversionWeights.Kilograms: strFormat = "N5"; break;
                        case ConversionWeights.ShortTons: strFormat = "N5"; break;
                        case ConversionWeights.Ounces: strFormat = "N2"; break;
                        case ConversionWeights.Grams: strFormat = "N3"; break;
                        case ConversionWeights.Grains: strFormat = "N2"; break;
                    }
                    break;
                case ConversionWeights.ShortTons:
                    switch (secondary)
                    {
                        case ConversionWeights.Kilograms: strFormat = "N3"; break;
                        case ConversionWeights.Pounds: strFormat = "N1"; break;
                    }
                    break;
                default:
                    strFormat = "N6";
                    break;
            }




            // For Kilograms to Pounds: ConvertWeight gives (1 / 1E-3) × 2.204621E-3 = 2.204621,
            // and "N5" formats it as "2.20462". For Kilograms to Grams, "N0" gives 1000 with a
            // group separator, for example "1,000" under en-US.
            return ConvertWeight(1, primary, secondary).ToString(strFormat);
        }
    }
}
