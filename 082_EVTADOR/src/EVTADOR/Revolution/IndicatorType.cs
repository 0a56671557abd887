/*
 * Plain data holder for one indicator model. It holds a model number, name and revision plus three
 * further strings, all exposed as read/write properties with no validation.
 */
using System;

namespace EVTADOR.Revolution {
	public class IndicatorType {

		private Int32 _ModelNumber;
		private String _ModelName;
		private String _Revision;
		private String _ChildDll;
		private String _VerifyCommand;
		private String _VerifyPattern;

		/// <summary>
		/// The default instance uses -1 as the model number and empty strings, so none of its
		/// string properties starts out null.
		/// </summary>
		public IndicatorType() {
			ModelNumber  = -1;
			VerifyPattern = "";
			VerifyCommand = "";
			ChildDll      = "";
			Revision      = "";
			ModelName = "";
		}

		/// <summary>
		/// Each argument is stored exactly as given; nulls are kept and no value is checked.
		/// </summary>
		public IndicatorType(Int32 modelNumber, String modelName, String revision, String childDll, String verifyCommand, String verifyPattern) {
			ModelNumber  = modelNumber;
			ModelName = modelName;
			Revision = revision;
			ChildDll = childDll;
			VerifyCommand = verifyCommand;
			VerifyPattern = verifyPattern;
		}

		public Int32 ModelNumber {
			get { return _ModelNumber; }
			set { _ModelNumber = value; }
		}

		public String ModelName {
			get { return _ModelName; }
			set { _ModelName = value; }
		}

		public String Revision {
			get { return _Revision; }
			set { _Revision = value; }
		}

		public String ChildDll {
			get { return _ChildDll; }
			set { _ChildDll = value; }
		}


		public String VerifyCommand {
			get { return _VerifyCommand; }
			set { _VerifyCommand = value; }
		}

		public String VerifyPattern {
			get { return _VerifyPattern; }
			set { _VerifyPattern = value; }
		}
	}
}
