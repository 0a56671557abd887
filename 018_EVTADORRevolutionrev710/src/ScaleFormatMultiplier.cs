/*
 * Converts a quantity between mass units, plus Newtons, by scaling it through grams with a table
 * of units-per-gram factors. GetFormattedMultiplier converts one primary unit into the secondary
 * unit this way and renders the result with a decimal count chosen for that unit pair. Show and
 * Calculate both pass the current multiplier text and the two unit names to
 * ScaleFormatMultiplierForm. Show displays the form as a modal dialog, and Calculate uses it
 * without displaying it. The class keeps no state, and ConvertWeight rebuilds its table on each
 * call.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev710
{
    public class ScaleFormatMultiplier
    {
        // Conversion factors for each weight we support
        public enum ConversionWeights
        {
            /// <summary>
            /// The numeric values double as indexes into ConvertWeight's 21-slot table, so they
            /// must stay contiguous from 0. A new member needs both a larger array and a factor.
            /// </summary>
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
            TroyPounds = 14,
            ShortTons = 15,
            LongTons = 16,
            Grains = 17, 
            /// <summary>
            /// Newtons gets a fixed per-gram factor in the same table, so conversions treat it like
            /// any mass unit.
            /// </summary>
            Newtons = 18,   // While not a weight, it's supported here
            MetricTons = 19,
            TroyOunces = 20,
        };

        // Convert one weight type to another
        public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
        {
            // Magic numbers
            double[] conversion = new double[21];
            
            // Each slot holds how many of that unit make one gram, indexed by the enum value, so
            // assignment order does not matter. A slot left unassigned stays 0.0. Converting from
            // such a slot divides by zero and gives infinity or NaN, and converting to it gives 0.
            conversion[(int)ConversionWeights.Picograms] =      1.0E12;      // 1 picogram = 1.0E-12 grams
            conversion[(int)ConversionWeights.Nanograms] =        1.0E9;      // 1 nanogram = 1.0E-9 grams
            conversion[(int)ConversionWeights.Micrograms] =       1.0E6;      // 1 microgram = 1.0E-6 grams
            conversion[(int)ConversionWeights.Milligrams] =       1000;       // 1 milligram = 1.0E-3 grams
            conversion[(int)ConversionWeights.Centigrams] =       100;        // 1 centigram = 1.0E-2 grams
            conversion[(int)ConversionWeights.Decigrams] =        10;         // 1 decigram = 1.0E-1 grams
            conversion[(int)ConversionWeights.Grams] =            1;          // 1 gram = 1.0E-3 kilograms
            conversion[(int)ConversionWeights.Decagrams] =        0.1;        // 1 decagram
            conversion[(int)ConversionWeights.Hectograms] =       0.01;       // 1 hectogram
            conversion[(int)ConversionWeights.Kilograms] =        0.001;      // kilogram
            conversion[(int)ConversionWeights.Megagrams] =        0.000001;   // 1 megagram
            // The non-metric factors carry about seven significant digits. For example, 1 pound
            // comes out as 1 / 0.002204621 ≈ 453.5927 grams.
            conversion[(int)ConversionWeights.Ounces] =           0.03527394; // 1 avoirdupois ounce
            conversion[(int)ConversionWeights.Pounds] =           0.002204621;// 1 avoirdupois pound
            conversion[(int)ConversionWeights.Stones] =           0.0001574729; // 1 stone
            conversion[(int)ConversionWeights.TroyOunces] =       0.03215075;  // 1 troy ounce = 1.097114286 avoirdupois ounce
            conversion[(int)ConversionWeights.ShortTons] =        1.102293E-06; // 1 short ton (US)
            conversion[(int)ConversionWeights.LongTons] =         9.841899E-07; // 1 long ton (UK) = 1016.0469088 kilograms
            conversion[(int)ConversionWeights.Grains] =           15.43236;   // 1 grain = 64.79891 milligram = 1/7000 pound avoirdupois
            conversion[(int)ConversionWeights.Newtons] =          0.009806482;// N = Kg * m/s2 ... 1kg = 9.806482 N
            // This copies the Megagrams factor, so it must stay after that assignment. If moved
            // earlier, it would copy the unassigned 0.0.
            conversion[(int)ConversionWeights.MetricTons] =       conversion[(int)ConversionWeights.Megagrams];
            conversion[(int)ConversionWeights.TroyPounds] =       0.002679276; // Troy pound

            // Dividing by the source factor gives grams, and multiplying by the target factor
            // gives the target unit. For example, 2 kilograms to grams is 2 / 0.001 = 2000, then ×
            // 1 = 2000. An enum value cast from outside 0–20 throws IndexOutOfRangeException here.
            return (Value / conversion[(int)valueFrom]) * conversion[(int)valueTo];
        }

        // Returns different formatting decimal lengths based on dual unit types
        public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
        {
            // Pairs not matched below keep six decimals. The "N" formats add group separators and
            // follow the current culture, so Grams to Milligrams renders as "1,000.000000" under
            // an English culture.
            string formatString = "N6";

            // In each block, the else-if chain binds to the inner secondary test, and only one
            // primary can match. So at most one block changes the format. For example, Pounds to
            // Kilograms is 1 / 0.002204621 × 0.001 ≈ 0.4535927, shown with N5 as "0.45359".
            if (primary == ConversionWeights.Pounds)
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N5";
                else if (secondary == ConversionWeights.ShortTons)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Ounces)
                    formatString = "N2";
                else if (secondary == ConversionWeights.Grams)
                    formatString = "N3";
                else if (secondary == ConversionWeights.LongTons)
                    formatString = "N5";
                else if (secondary == ConversionWeights.MetricTons)
                    formatString = "N5";
                else if (secondary == ConversionWeights.TroyPounds)
                    formatString = "N4";
                else if (secondary == ConversionWeights.TroyOunces)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N2";
            
            // Kilograms to Grams computes 1 / 0.001 × 1 = 1000, which N0 renders as "1,000".
            if (primary == ConversionWeights.Kilograms)
                if (secondary == ConversionWeights.Pounds)
                    formatString = "N5";
                else if (secondary == ConversionWeights.MetricTons)
                    formatString = "N3";
                else if (secondary == ConversionWeights.Grams)
                    formatString = "N0";
                else if (secondary == ConversionWeights.Ounces)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N1";
                else if (secondary == ConversionWeights.TroyPounds)
                    formatString = "N5";
                else if (secondary == ConversionWeights.TroyOunces)
                    formatString = "N5";
            
            if (primary == ConversionWeights.ShortTons)
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N3";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N1";
                else if (secondary == ConversionWeights.MetricTons)
                    formatString = "N5";
                else if (secondary == ConversionWeights.LongTons)
                    formatString = "N5";
            
            if (primary == ConversionWeights.MetricTons)
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N2";
                else if (secondary == ConversionWeights.ShortTons)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N2";
                else if (secondary == ConversionWeights.LongTons)
                    formatString = "N5";
            
            if (primary == ConversionWeights.Ounces)
                if (secondary == ConversionWeights.Grams)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Kilograms)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N3";
                else if (secondary == ConversionWeights.TroyOunces)
                    formatString = "N5";
            
            if (primary == ConversionWeights.Grams)
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N5";
                else if (secondary == ConversionWeights.TroyOunces)
                    formatString = "N5";

            if (primary == ConversionWeights.LongTons)
                if (secondary == ConversionWeights.Kilograms)
                    formatString = "N3";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N0";
                else if (secondary == ConversionWeights.ShortTons)
                    formatString = "N5";
                else if (secondary == ConversionWeights.MetricTons)
                    formatString = "N5";

            // One grain is a small fraction of a kilogram or pound, so eight decimals are used.
            // For example, 1 / 15.43236 × 0.001 ≈ 0.0000648, shown as "0.00006480".
            if (primary == ConversionWeights.Grains)
                if (secondary == ConversionWeights.Grams)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Ounces)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Kilograms)
                    formatString = "N8";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N8";

            if (primary == ConversionWeights.TroyOunces)
                if (secondary == ConversionWeights.TroyPounds)
                    formatString = "N5";
                else if (secondary == ConversionWeights.Ounces)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grams)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N0";

            // Troy pounds to Grains computes 15.43236 / 0.002679276 ≈ 5759.9, which N0 rounds to
            // "5,760".
            if (primary == ConversionWeights.TroyPounds)
                if (secondary == ConversionWeights.TroyOunces)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Pounds)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grams)
                    formatString = "N4";
                else if (secondary == ConversionWeights.Grains)
                    formatString = "N0";
                else if (secondary == ConversionWeights.TroyOunces)
                    formatString = "N0";

            // The multiplier is one primary unit expressed in secondary units, so argument order
            // sets its direction. Pounds then Kilograms gives "0.45359", while Kilograms then
            // Pounds gives 0.002204621 / 0.001, shown as "2.20462".
            return ConvertWeight(1, primary, secondary).ToString(formatString);
        }

        /// <summary>
        /// The form's Multiplier is returned only when the dialog closes with OK. Any other
        /// DialogResult returns an empty string.
        /// </summary>
        public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            // The constructor takes the two unit names first and the multiplier last, unlike this
            // method's parameter order.
            ScaleFormatMultiplierForm form = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
            if (form.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
            {
                return form.Multiplier;
            }
            else {
                return "";
            }
        }
        /// <summary>
        /// This builds the same form as Show but never displays it, so the result comes from
        /// GetMultiplier with no user input.
        /// </summary>
        public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm form = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
            return form.GetMultiplier();
        }
    }
}
