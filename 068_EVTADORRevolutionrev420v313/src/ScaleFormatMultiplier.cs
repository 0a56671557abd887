// From 047_EVTADORRevolutionrev320isplus/src/Scales/ScaleFormatMultiplier.cs, namespace renamed.
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev420.v313
{
    /// <summary>
    /// A static-only helper. ConvertWeight converts a value between units through a per-gram factor
    /// table, and GetFormattedMultiplier turns the conversion of one unit into text. Show and
    /// Calculate get a multiplier string through ScaleFormatMultiplierForm, which fills its list
    /// from GetFormattedMultiplier.
    /// </summary>
    public sealed class ScaleFormatMultiplier
    {
        /// <summary>
        /// ConvertWeight uses each member's integer value as an index into its factor array, so
        /// every member's value has to stay within that array's 21 slots.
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
            Ounces,
            Pounds,
            Stones,
            ShortTons,
            LongTons,
            Grains,
            Newtons,
            MetricTons
        }

        /// <summary>
        /// Private so that no instance can be created; every member is static.
        /// </summary>
        private ScaleFormatMultiplier()
        {

        }

        /// <summary>
        /// Shows the picker modally over owner, with the current units and multiplier preselected.
        /// It returns the chosen multiplier text when the dialog ends with OK, and an empty string
        /// when it ends any other way. The using block disposes the form in both cases.
        /// </summary>
        static public string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            using (ScaleFormatMultiplierForm dlg = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier))
            {
                if (DialogResult.OK == dlg.ShowDialog(owner))
                {
                    return dlg.Multiplier;
                }
            }
            return "";

        }

        /// <summary>
        /// Builds the form without showing it and returns its GetMultiplier result. The caller gets
        /// "1.0", the multiplier of the list row that matches the two units, or currMultiplier
        /// unchanged when no row matches.
        /// </summary>
        static public string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
        {
            ScaleFormatMultiplierForm dlg = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
            return dlg.GetMultiplier();

        }
        /// <summary>
        /// Each table entry is how many of that unit make one gram. Dividing by the source factor
        /// gives grams, and multiplying by the target factor gives the result. For example, 2
        /// pounds to kilograms is 2 / 0.002204621 * 0.001, about 0.90718.
        /// </summary>
        static public double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
        {
            double[] weightArray = new double[21];
            weightArray[(int)ConversionWeights.Picograms] = 1000000000000.00;			// picograms
            weightArray[(int)ConversionWeights.Nanograms] = 1000000000.00;			    // nanograms
            weightArray[(int)ConversionWeights.Micrograms] = 1000000.00;			    // micrograms
            weightArray[(int)ConversionWeights.Milligrams] = 1000.00;					// milligrams
            weightArray[(int)ConversionWeights.Centigrams] = 100.00;					// centigrams
            weightArray[(int)ConversionWeights.Decigrams] = 10.00;					    // decigrams
            weightArray[(int)ConversionWeights.Grams] = 1.00;							// grams
            weightArray[(int)ConversionWeights.Decagrams] = 0.10;						// decagrams
            weightArray[(int)ConversionWeights.Hectograms] = 0.01;					    // hectograms
            weightArray[(int)ConversionWeights.Kilograms] = 0.001; 					    // kilograms
            weightArray[(int)ConversionWeights.Megagrams] = 0.000001;					// megagrams

            weightArray[(int)ConversionWeights.Ounces] = 0.03527394;		
            weightArray[(int)ConversionWeights.Pounds] = 0.002204621;				
            weightArray[(int)ConversionWeights.Stones] = 0.0001574729;	
            weightArray[(int)ConversionWeights.ShortTons] = 1.102293e-06;	
            weightArray[(int)ConversionWeights.LongTons] = 9.841899e-07;	
            weightArray[(int)ConversionWeights.Grains] = 15.43236;		
            weightArray[(int)ConversionWeights.Newtons] = 0.009806482;			
            // Metric tons share the megagram factor, so a conversion between those two returns the
            // input unchanged.
            weightArray[(int)ConversionWeights.MetricTons] = weightArray[(int)ConversionWeights.Megagrams];			

            return (Value / weightArray[(int)valueFrom] * weightArray[(int)valueTo]);
        }
        /// <summary>
        /// Picks a decimal count for the unit pair, then formats the conversion of one primary unit
        /// with the "N" specifier, which adds the current culture's group separators. Pairs not
        /// listed keep "N6". Example: Kilograms to Pounds is 1 / 0.001 * 0.002204621 = 2.204621,
        /// which N5 shows as "2.20462". Kilograms to Grams is 1000 with N0, which shows as "1,000"
        /// under an English culture.
        /// </summary>
        static public string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
        {

            string formatString = "N6";
            if (primary == ConversionWeights.Pounds)
            {
                if (secondary == ConversionWeights.Kilograms ||
                    secondary == ConversionWeights.ShortTons)
                {
                    formatString = "N5";
                }
                else if (secondary == ConversionWeights.Ounces)
                {
                    formatString = "N2";
                }
                else if (secondary == ConversionWeights.Grams)
                {
                    formatString = "N3";
                }
            }
            else if (primary == ConversionWeights.Kilograms)
            {
                if (secondary == ConversionWeights.Pounds)
                {
                    formatString = "N5";
                }
                else if (secondary == ConversionWeights.MetricTons)
                {
                    formatString = "N3";
                }
                else if (secondary == ConversionWeights.Grams)
                {
                    formatString = "N0";
                }
                else if (secondary == ConversionWeights.Ounces)
                {
                    formatString = "N4";
                }
            }
            else if (primary == ConversionWeights.ShortTons)
            {
                if (secondary == ConversionWeights.Kilograms)
                {
                    formatString = "N3";
                }
                else if (secondary == ConversionWeights.Pounds)
                {
                    formatString = "N1";
                }
            }
            else if (primary == ConversionWeights.MetricTons)
            {
                if (secondary == ConversionWeights.Kilograms)
                {
                    formatString = "N2";
                }
                else if (secondary == ConversionWeights.ShortTons)
                {
                    formatString = "N5";
                }
                else if (secondary == ConversionWeights.Pounds)
                {
                    formatString = "N2";
                }
            }
            else if (primary == ConversionWeights.Ounces)
            {
                if (secondary == ConversionWeights.Grams)
                {
                    formatString = "N4";
                }
                else if (secondary == ConversionWeights.Pounds ||
                    secondary == ConversionWeights.Kilograms)
                {
                    formatString = "N5";
                }
            }
            else if (primary == ConversionWeights.Grams)
            {
                if (secondary == ConversionWeights.Kilograms)
                {
                    formatString = "N4";
                }
            }
            else
            {
                formatString = "N6";
            }
            return ConvertWeight(1.0, primary, secondary).ToString(formatString);

        }
    }
}
