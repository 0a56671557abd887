using System;
using System.Reflection;
using log4net;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Contains information about a revolution monitor macro key
	/// </summary>
	public class MonitorMacroKey
	{

		private const int MAX_KEYTEXT_LENGTH = 15;
		private const int MAX_KEYMACRO_LENGTH = 40;

		private int m_Key;
		private string m_KeyText;
		private string m_KeyMacro;

		//used for trace logging
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Turns caret notation into control characters, checked in either letter case: "^a" or
		/// "^A" becomes char 1, "^M" becomes char 13.
		/// </summary>
		private string CalculateOutput(string Text)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering CalculateOutput");
			try
			{
				string Result;
				int I;

				I = 0; Result = Text;
				do
				{
					Result = Result.Replace("^" + Conversions.ToString(Strings.Chr(I + 96)), Conversions.ToString(Strings.Chr(I))).Replace("^" + Conversions.ToString(Strings.Chr(I + 64)), Conversions.ToString(Strings.Chr(I)));
					I = checked(I + 1);
				} while (!(I > 31));

				return Result;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting CalculateOutput");
			}
		}

		/// <summary>
		/// Create a new instance using specified key index.
		/// </summary>
		/// <param name="Key">key index</param>
		/// <remarks>
		/// Does not specify key text or key macro
		/// </remarks>
		public MonitorMacroKey(int Key)
			: this(Key, "", "")
		{
		}

		/// <summary>
		/// Create a new instance using specified key index, key text and key macro.
		/// </summary>
		/// <param name="Key">key index</param>
		/// <param name="Text">key text</param>
		/// <param name="Macro">key macro</param>
		public MonitorMacroKey(int Key, string Text, string Macro)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				m_Key = Key;
				// Goes through the property setters so construction applies the same length
				// truncation as later assignments.
				KeyText = Text;
				KeyMacro = Macro;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		/// <summary>
		/// Specifies the key index used in revolution.
		/// Read only.
		/// </summary>
		public int Key
		{
			get { return m_Key; }
		}

		/// <summary>
		/// Specifies the text of the monitor macro key.
		/// </summary>
		public string KeyText
		{
			get { return m_KeyText; }
			set
			{
				// Longer text is silently cut to 15 characters rather than rejected; null input
				// throws.
				if (value.Length > MAX_KEYTEXT_LENGTH)
				{
					m_KeyText = value.Substring(0, MAX_KEYTEXT_LENGTH);
				}
				else
				{
					m_KeyText = value;
				}
			}
		}

		/// <summary>
		/// Specifies the macro performed when a Revolution monitor key is pressed.
		/// </summary>
		public string KeyMacro
		{
			get { return m_KeyMacro; }
			set
			{
				// Macros are silently cut to 40 characters; the limit applies to the raw text
				// before caret codes are expanded.
				if (value.Length > MAX_KEYMACRO_LENGTH)
				{
					m_KeyMacro = value.Substring(0, MAX_KEYMACRO_LENGTH);
				}
				else
				{
					m_KeyMacro = value;
				}
			}
		}

		/// <summary>
		/// Specifies the result macro generated from the macro and characters typed in the macro.
		/// Read only.
		/// </summary>
		public string OutputMacro
		{
			// Recomputed on every read; the stored macro keeps its caret notation.
			get { return CalculateOutput(m_KeyMacro); }
		}
	}
}
