using System;
using System.Globalization;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Knows the files of the older Revolution versions, which carry the indicator model number as
	/// their extension (e.g. "config.520"). These are read only through Open-Update, so Open asks
	/// for the file type filter of a numeric extension to tell such a file from a corrupt one.
	/// </summary>
	public class ConvertFile {

		/// <summary>
		/// The indicator models whose older files used the model number as extension (the models
		/// the model picker has pictures for).
		/// </summary>
		private static readonly int[] OLD_FILE_TYPES = { 120, 210, 320, 355, 390, 420, 510, 520, 590, 710, 810, 820 };

		/// <summary>
		/// The open-dialog filter for an older file type, e.g. 520 gives
		/// "Revolution 520 Files (*.520)|*.520"; an unknown type gives an empty string.
		/// </summary>
		public string GetFileTypeFilter(int fileType) {
			if (Array.IndexOf(OLD_FILE_TYPES, fileType) < 0)
				return string.Empty;
			string extension = fileType.ToString(CultureInfo.InvariantCulture);
			return string.Format("Revolution {0} Files (*.{0})|*.{0}", extension);
		}
	}
}
