/*
 * Converts weights between the units in ConversionWeights and turns a pair of units into a
 * formatted multiplier string. ConvertWeight scales values through a per-unit table relative to
 * grams. GetFormattedMultiplier chooses a number of decimals for the pair and formats
 * ConvertWeight(1, primary, secondary) with it, and ScaleFormatMultiplierForm fills its list from
 * these strings. Show opens that form as a dialog for the user to pick a row. Calculate builds the
 * form without showing it and reads the multiplier for the given units.
 */
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
	public class ScaleFormatMultiplier
	{
		/// <summary>
		/// Each member's integer value indexes the table in ConvertWeight, so members must keep the
		/// same order as that table's entries, and a new unit needs a table entry at the same
		/// position.
		/// </summary>
		public enum ConversionWeights
		{
			Picograms = 0,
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

		/// <summary>
		/// Returns the multiplier from the row the user confirmed, or an empty string when the
		/// dialog ends with anything other than OK.
		/// </summary>
		public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
		{
			string Multiplier = ""; ;
			var frmUnitSelector = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
			if (frmUnitSelector.ShowDialog(owner) == DialogResult.OK)
				Multiplier = frmUnitSelector.Multiplier;
			return Multiplier;
		}

		/// <summary>
		/// Builds the form only to run its matching logic, so no window appears; the result is
		/// whatever GetMultiplier returns for these units.
		/// </summary>
		public static string Calculate(Control owner,
			string currMultiplier, string currPriUnits, string currSecUnits)
		{
			var frmUnitSelector = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
			return frmUnitSelector.GetMultiplier();
		}

		/// <summary>
		/// Converts value in a specified weight type to another<para/>
		/// e.g. convert 500 (pounds) to kilograms<para/>
		/// Usage: double result = ConvertWeight(500, ConversionWeights.Pounds, ConversionWeights.Kilograms)
		/// </summary>
		/// <param name="Value">Value to be converted</param>
		/// <param name="valueFrom">Value's weight type</param>
		/// <param name="valueTo">Weight type to convert to</param>
		/// <returns>Value as converted</returns>
		public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
		{
			//Values relate to conversion to grams
			//see http://www.metric-conversions.org/weight/weight-conversion.htm
			var arrWeights = new[] { 1000000000000d, 1000000000d, 1000000d, 1000.0, 100, 10, 1, 0.1, 0.01, 0.001, 0.000001, 0.03527394, 0.002204621, 0.0001574729, 1.102293E-06, 9.841899E-07, 15.43236, 0.009806482, 0.000001 };
			// Divides by the source entry to reach grams, then multiplies by the target entry. For
			// 500 Pounds to Kilograms: 500 / 0.002204621 ≈ 226796 grams, and times 0.001 that is ≈
			// 226.796.
			return Value / arrWeights[(int)valueFrom] * arrWeights[(int)valueTo];
		}

		/// <summary>
		/// Get indicators in required weight unit
		/// </summary>
		/// <param name="primary">Primary Weight</param>
		/// <param name="secondary">Secondary Weight</param>
		/// <returns>Weight as string</returns>
		public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
		{
			// N6 stays in effect for any pair not listed below, including a unit paired with
			// itself, such as Grams to Grams.
			string multiplier = "N6";
			if (primary == ConversionWeights.Grains)
			{
				if (secondary == ConversionWeights.Grams)
					multiplier = "N5";
				else if (secondary == ConversionWeights.Ounces)
					multiplier = "N5";
				else if (secondary == ConversionWeights.Kilograms)
					multiplier = "N8";
				else if (secondary == ConversionWeights.Pounds)
					multiplier = "N8";
			}
			else if (primary == ConversionWeights.Grams)
			{
				if (secondary == ConversionWeights.Kilograms)
					multiplier = "N4";
				else if (secondary == ConversionWeights.Grains)
					multiplier = "N5";
			}
			else if (primary == ConversionWeights.Kilograms)
			{
				if (secondary == ConversionWeights.Pounds)
					multiplier = "N5";
				else if (secondary == ConversionWeights.Grams)
					multiplier = "N0";
				else if (secondary == ConversionWeights.Ounces)
					multiplier = "N4";
				else if (secondary == ConversionWeights.Grains)
					multiplier = "N1";
			}
			else if (primary == ConversionWeights.Ounces)
			{
				if (secondary == ConversionWeights.Grams)
					multiplier = "N4";
				else if (secondary == ConversionWeights.Pounds)
					multiplier = "N5";
				else if (secondary == ConversionWeights.Kilograms)
					multiplier = "N5";
				else if (secondary == ConversionWeights.Grains)
					multiplier = "N3";
			}
			else if (primary == ConversionWeights.Pounds)
			{
				if (secondary == ConversionWeights.Kilograms)
					multiplier = "N5";
				else if (secondary == ConversionWeights.ShortTons)
					multiplier = "N5";
				else if (secondary == ConversionWeights.Ounces)
					multiplier = "N2";
				else if (secondary == ConversionWeights.Grams)
					multiplier = "N3";
				else if (secondary == ConversionWeights.Grains)
					multiplier = "N2";
			}
			else if (primary == ConversionWeights.ShortTons)
			{
				if (secondary == ConversionWeights.Kilograms)
					multiplier = "N3";
				else if (secondary == ConversionWeights.Pounds)
					multiplier = "N1";
			}
			else
				multiplier = "N6";

			// Formats the value of one primary unit in secondary units. For Kilograms to Pounds
			// this is 1 / 0.001 * 0.002204621 = 2.204621, which N5 renders as 2.20462 with the
			// current culture's separators.
			return ConvertWeight(1, primary, secondary).ToString(multiplier); //the multiplier is one one primary weight
		}
	}
}
