// From 033_EVTADORRevolutionrev820v314/src/Scale/ScaleFormatMultiplier.cs, namespace renamed.
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev720.Scale
{
	public class ScaleFormatMultiplier
	{
		/// <summary>
		/// The order of these members must match the order of multArray in ConvertWeight, because
		/// the enum value is used as the array index; each trailing figure is the amount of that
		/// unit in one gram.
		/// </summary>
		public enum ConversionWeights
		{
			Picograms,      // 1.0E+12
			Nanograms,      // 1.0E+09
			Micrograms,     // 1.0E+06
			Milligrams,     // 1.0E+03
			Centigrams,     // 100
			Decigrams,      // 10
			Grams,          // 1
			Decagrams,      // 0.1
			Hectograms,     // 0.01
			Kilograms,      // 0.001
			Megagrams,      // 1.0E-06
			Ounces,         // 0.03527394
			Pounds,         // 0.002204621
			Stones,         // 0.0001574729
			ShortTons,      // 1.102293E-06
			LongTons,       // 9.841899E-07
			Grains,         // 15.43236
			Newtons,        // 0.009806482
			MetricTons      // 1.0E-06
		}

		/// <summary>
		/// Shows the multiplier selection dialog and returns the selected multiplier
		/// </summary>
		public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
		{
            ScaleFormatMultiplierForm scaleFormat = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
            // Returns the form's Multiplier only when the dialog closes with OK; any other result
            // returns an empty string.
            if (scaleFormat.ShowDialog(owner) == DialogResult.OK)
            {
                return scaleFormat.Multiplier;
            }
            else
            {
                return "";
            }
		}

		public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
		{
            // Builds the same form as Show but never displays it, returning the value computed by
            // GetMultiplier from the given units and current multiplier.
            ScaleFormatMultiplierForm scaleFormat = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
            return scaleFormat.GetMultiplier();
        }

        public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
		{
			// Each entry is units per gram, so grams act as the common base; Megagrams and
			// MetricTons hold the same factor.
			double[] multArray = new double[19]{
													  1.0E+12,
													  1.0E+09,
													  1.0E+06, 
													  1.0E+03,
													  100,
													  10,
													  1,
													  0.1,
													  0.01,
													  0.001,
													  0.000001,
													  0.03527394,
													  0.002204621,
													  0.0001574729,
													  0.000001102293,
													  0.0000009841899,
													  15.43236,
													  0.009806482,
													  0.000001
												  };
			// Divides to reach grams, then multiplies into the target unit; for example 1
			// Kilograms to Pounds is 1 / 0.001 = 1000 g, then 1000 * 0.002204621 = 2.204621.
			return (Value / multArray[(int)valueFrom]) * multArray[(int)valueTo];
		}

		/// <summary>
		/// Returns formatting string for use with number multiplier
		/// </summary>
		/// <param name="primary"></param>
		/// <param name="secondary"></param>
		/// <returns></returns>
		public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
		{
			// N6 is the fallback for every unit pair not listed below, including every primary
			// unit without its own branch.
			string formattedString = "N6";

			if (primary == ConversionWeights.Grains)
			{
				if (secondary == ConversionWeights.Grams)
					formattedString = "N5";
				else if (secondary == ConversionWeights.Ounces)
					formattedString = "N5";
				else if (secondary == ConversionWeights.Kilograms)
					formattedString = "N8";
				else if (secondary == ConversionWeights.Pounds)
					formattedString = "N8";
			}
			else if (primary == ConversionWeights.Grams)
			{
				if (secondary == ConversionWeights.Kilograms)
					formattedString = "N4";
				else if (secondary == ConversionWeights.Grains)
					formattedString = "N5";
			}
			else if (primary == ConversionWeights.Kilograms)
			{
				if (secondary == ConversionWeights.Pounds)
					formattedString = "N5";
				else if (secondary == ConversionWeights.Grams)
					formattedString = "N0";
				else if (secondary == ConversionWeights.Ounces)
					formattedString = "N4";
				else if (secondary == ConversionWeights.Grains)
					formattedString = "N1";
			}
			else if (primary == ConversionWeights.Ounces)
			{
				if (secondary == ConversionWeights.Grams)
					formattedString = "N4";
				else if (secondary == ConversionWeights.Pounds)
					formattedString = "N5";
				else if (secondary == ConversionWeights.Kilograms)
					formattedString = "N5";
				else if (secondary == ConversionWeights.Grains)
					formattedString = "N3";
			}
			else if (primary == ConversionWeights.Pounds)
			{
				if (secondary == ConversionWeights.Kilograms)
					formattedString = "N5";
				else if (secondary == ConversionWeights.ShortTons)
					formattedString = "N5";
				else if (secondary == ConversionWeights.Ounces)
					formattedString = "N2";
				else if (secondary == ConversionWeights.Grams)
					formattedString = "N3";
				else if (secondary == ConversionWeights.Grains)
					formattedString = "N2";
			}
			else if (primary == ConversionWeights.ShortTons)
			{
				if (secondary == ConversionWeights.Kilograms)
					formattedString = "N3";
				else if (secondary == ConversionWeights.Pounds)
					formattedString = "N1";
			}
			else
				formattedString = "N6";

			// Formats the factor for one primary unit; for example Kilograms to Pounds picks N5,
			// and 2.204621 is shown as 2.20462 with current-culture separators.
			return ScaleFormatMultiplier.ConvertWeight(1, primary, secondary).ToString(formattedString);
		}
	}
}
