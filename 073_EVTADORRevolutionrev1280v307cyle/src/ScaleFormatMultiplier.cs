/*
 * Converts between weight units and produces the multiplier strings shown in the scale format
 * dialog. ConvertWeight turns a value into grams and back out through a per-gram factor table
 * indexed by ConversionWeights. GetFormattedMultiplier formats the conversion of one unit with a
 * precision chosen per unit pair. Show and Calculate wrap ScaleFormatMultiplierForm, which builds
 * its list from GetFormattedMultiplier.
 */
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v308.cyleDex;



namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public class ScaleFormatMultiplier
    {
        /// <summary>
        /// The order of these members is the index into ConvertWeight's factor table, so adding,
        /// removing or reordering one needs the same change in that table.
        /// </summary>
        public enum ConversionWeights {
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
            MetricTons,
        }


        /// <summary>
        /// Showns the scale format screen that will help users determine the 
        /// multiplier for scale_formatting.  A valid multiplier string is returned.
        /// </summary>
        /// <param name="owner">Owning form</param>
        /// <param name="currMultiplier">Current multiplier value</param>
        /// <param name="currPriUnits">Current primary displaying units</param>
        /// <param name="currSecUnits">Current secondary displaying units</param>
        /// <returns>A valid final multiplier</returns>
        public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits) {
            ScaleFormatMultiplierForm sfmf = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
     
            // Only OK returns the chosen multiplier; any other dialog result gives an empty
            // string.
            if (sfmf.ShowDialog(owner) == DialogResult.OK) {
                return sfmf.Multiplier;
            }
            else 
                return "";
        }

        public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits) {
            // The form is never shown: GetMultiplier looks up the pair's multiplier from the list
            // built in the constructor, with no user input.
            ScaleFormatMultiplierForm sfmf = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);

            return sfmf.GetMultiplier();
        }

        /// <summary>
        /// This calculates the conversion between the two different weight units.
        /// </summary>
        /// <param name="Value">value to convert</param>
        /// <param name="valueFrom">Current unit</param>
        /// <param name="valueTo">Unit to convert to</param>
        /// <returns>valid double number</returns>
        public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo) {
            // Each entry is the amount of that unit in one gram, in enum order, so Grams is 1; the
            // table has one entry per enum member, 19 in all.
            double[] ConversionArray = new double[] { 1000000000000, 1000000000, 1000000, 1000, 100, 10, 1, 0.1, 0.01,
                                                      0.001, 0.000001, 0.03527394, 0.002204621, 0.0001574729, 0.000001102293, 0.0000009841899,
						    			  15.43236, 0.009806482, 0.000001};

            // Dividing by the source factor gives grams, and multiplying by the target factor
            // gives the result: 1 Kilograms to Pounds is (1 / 0.001) * 0.002204621 = 2.204621.
            return (( Value / ConversionArray[(int)valueFrom]) * ConversionArray[(int)valueTo]);
        }

        public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary) {
            // N6 is the fallback for every pair not listed below.
            string myReturnValue = "N6";

            // Precision is chosen by primary unit first and then by secondary unit; a primary with
            // no branch, or a secondary missing from its branch, keeps N6.
            if (primary == ConversionWeights.Grains) {
                if (secondary == ConversionWeights.Grams)
                    myReturnValue = "N5";
                else if (secondary == ConversionWeights.Ounces)
                    myReturnValue = "N5";
                else if (secondary == ConversionWeights.Kilograms)
                    myReturnValue = "N8";
                else if (secondary == ConversionWeights.Pounds)
                    myReturnValue = "N8";
            }
            else if (primary == ConversionWeights.Grams) {
                if (secondary == ConversionWeights.Kilograms)
                    myReturnValue = "N4";
                else if (secondary == ConversionWeights.Grains)
                    myReturnValue = "N5";
            }
            else if (primary == ConversionWeights.Kilograms) {
                if (secondary == ConversionWeights.Pounds)
                    myReturnValue = "N5";
                else if (secondary == ConversionWeights.Grams)
                    myReturnValue = "N0";
                else if (secondary == ConversionWeights.Ounces)
			        myReturnValue = "N4";
		        else if (secondary == ConversionWeights.Grains)
			        myReturnValue = "N1";
            }
            else if (primary == ConversionWeights.Ounces) {
                if (secondary == ConversionWeights.Grams)
                    myReturnValue = "N4";
                else if (secondary == ConversionWeights.Pounds)
                    myReturnValue = "N5";
                else if (secondary == ConversionWeights.Kilograms)
                    myReturnValue = "N5";
                else if (secondary == ConversionWeights.Grains)
			        myReturnValue = "N3";
	           }
            else if (primary == ConversionWeights.Pounds) {
                if (secondary == ConversionWeights.Kilograms)
			        myReturnValue = "N5";
		        else if (secondary == ConversionWeights.ShortTons)
			        myReturnValue = "N5";
		        else if (secondary == ConversionWeights.Ounces)
			        myReturnValue = "N2";
		        else if (secondary == ConversionWeights.Grams)
			        myReturnValue = "N3";
		        else if (secondary == ConversionWeights.Grains)
			        myReturnValue = "N2";
	        }
            else if (primary == ConversionWeights.ShortTons) {
                if (secondary == ConversionWeights.Kilograms)
			        myReturnValue = "N3";
		        else if (secondary == ConversionWeights.Pounds)
			        myReturnValue = "N1";
	        }
            else
		        myReturnValue = "N6";

            // The format is applied to one primary unit expressed in secondary units, with
            // culture-dependent separators: Kilograms to Pounds with N5 gives 2.20462, and
            // Kilograms to Grams with N0 gives 1,000 under a culture that groups with commas.
            return ConvertWeight(1, primary, secondary).ToString(myReturnValue);
        }
    }
}
