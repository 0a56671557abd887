// From 085_EVTADORRevolutionrev120plus/src/ScaleFormatMultiplier.cs (rev120plus), namespace renamed: the Scale screen's secondary multiplier; no rev120 part holds it.
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120 {
	/// <summary>
	/// Static helpers that compute and show the multiplier that converts one weight unit into
	/// another.
	/// </summary>
	public class ScaleFormatMultiplier {

		#region Enum's
	
		/// <summary>
		/// Each member's numeric value indexes the Conversion table in ConvertWeight, so members
		/// and table entries must stay in the same order.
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
			MetricTons
		};

		#endregion // Enum's

		/// <summary>
		/// Shows the picker modally. It returns the chosen multiplier text on OK and an empty
		/// string otherwise.
		/// </summary>
		public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits) {

			ScaleFormatMultiplierForm frm = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);

			if (frm.ShowDialog(owner) == DialogResult.OK)
				return frm.Multiplier;
			else
				return "";
		}

		/// <summary>
		/// Builds the form without showing it, only to reuse its unit list and GetMultiplier
		/// lookup.
		/// </summary>
		public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits) {
			ScaleFormatMultiplierForm frm = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
			
			return frm.GetMultiplier();
		}

		public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo) {
			
			// Each entry is how many of that unit make one gram.
			double[]	Conversion = new double[]{    1000000000000.0//Picograms
													 ,1000000000.0//Nanograms
													 ,1000000.0//Micrograms
													 ,1000.0//Milligrams
													 ,100.0//Centigrams
													 ,10.0//Decigrams
													 ,1.0//Grams
													 ,0.1//Decagrams
													 ,0.01//Hectograms
													 ,0.001//Kilograms
													 ,0.000001//Megagrams
													 ,0.03527394//Ounces
													 ,0.002204621//Pounds
													 ,0.0001574729//Stones
													 ,0.000001102293//Short Tons
													 ,0.0000009841899//Long Tons
													 ,15.43236//Grains
													 ,0.009806482//Newtons
													 ,0.000001//Metric Tons
												             };

			// Divides to grams, then multiplies into the target unit. For 1 kilogram to pounds: 1
			// / 0.001 = 1000 g, and 1000 × 0.002204621 = 2.204621.
			return (Value / Conversion[(int)valueFrom]) * Conversion[(int)valueTo];
		}

		public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary) {
			
			// Unlisted pairs keep six decimals. "N" formats use the current culture's group and
			// decimal separators; for example, Kilograms to Grams with "N0" gives "1,000" in
			// en-US.
			string strFormat = "N6";

			if (primary == ConversionWeights.Pounds) {
				if (secondary == ConversionWeights.Kilograms)
					strFormat = "N5";
				else if (secondary == ConversionWeights.ShortTons)
					strFormat = "N5";
				else if (secondary == ConversionWeights.Ounces)
					strFormat = "N2";
				else if (secondary == ConversionWeights.Grams)
					strFormat = "N3";
			} else if (primary == ConversionWeights.Kilograms) {
				if (secondary == ConversionWeights.Pounds)
					strFormat = "N5";
				else if (secondary == ConversionWeights.MetricTons)
					strFormat = "N3";
				else if (secondary == ConversionWeights.Grams)
					strFormat = "N0";
				else if (secondary == ConversionWeights.Ounces)
					strFormat = "N4";
			} else if (primary == ConversionWeights.ShortTons) {
				if (secondary == ConversionWeights.Kilograms)
					strFormat = "N3";
				else if (secondary == ConversionWeights.Pounds)
					strFormat = "N1";
			} else if (primary == ConversionWeights.MetricTons) {
				if (secondary == ConversionWeights.Kilograms)
					strFormat = "N2";
				else if (secondary == ConversionWeights.ShortTons)
					strFormat = "N5";
				else if (secondary == ConversionWeights.Pounds)
					strFormat = "N2";
			} else if (primary == ConversionWeights.Ounces) {
				if (secondary == ConversionWeights.Grams)
					strFormat = "N4";
				else if (secondary == ConversionWeights.Pounds)
					strFormat = "N5";
				else if (secondary == ConversionWeights.Kilograms)
					strFormat = "N5";
			} else if (primary == ConversionWeights.Grams) {
				if (secondary == ConversionWeights.Kilograms)
					strFormat = "N4";
			} else if (primary == ConversionWeights.Grains) {
				if (secondary == ConversionWeights.Kilograms)
					strFormat = "N8";
				else if (secondary == ConversionWeights.Pounds)
					strFormat = "N8";
			} else {
				strFormat = "N6";
			}
			// Formats the factor for one primary unit. For Pounds to Ounces, 0.03527394 /
			// 0.002204621 ≈ 16.000, which "N2" shows as "16.00".
			return ConvertWeight(1, primary, secondary).ToString(strFormat);
		}
	}
}
