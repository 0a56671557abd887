/*
 * AnalogOutCollection.cs
 * 
 * Analog Output collection class
 * Represents the grouping of related commands for one or more Analog Output instances
 */

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;
using EVTADOR.Revolution.rev882is.v2.Navigation;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;

namespace EVTADOR.Revolution.rev882is.v2.Analog
{
	/// <summary>
	/// Groups the analog output settings into one unit. It holds AnalogOut children keyed by
	/// command suffix and passes each operation to every child in turn: building config text,
	/// uploading from the indicator, loading from a dictionary, sending, clearing the dirty flag,
	/// reloading defaults and printing. The constructor builds the children once, so every method
	/// relies on _children already being filled. Only one child, keyed "#1", is created.
	/// </summary>
	public class AnalogOutCollection : IndicatorChildBase, IChildPrint, IEnumerable<AnalogOut>, EVTADOR.Revolution.Interfaces.IReloadDefaults
	{
		#region Constants

		/// <summary>
		/// Serves both as the dictionary key and as the command suffix given to the single
		/// AnalogOut's constructor.
		/// </summary>
		public const String ANALOG_OUT_1_SUFFIX = "#1";

		public const int MAX_ANALOG_OUTPUTS = 1;
		
		#endregion		

		#region Class Variables

		private Dictionary<string, AnalogOut> _children;

		#endregion

		public AnalogOutCollection(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, String.Empty, indicator, (int)IndicatorFeature.AnalogOutput)
		{
			this.CreateChildren(xmlDoc, indicator);
		}

		/// <summary>
		/// Concatenates each child's config text with no separator; MaxDataLength only sets the
		/// builder's starting capacity, not a limit.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder builder = new StringBuilder(MaxDataLength);
			foreach (AnalogOut child in _children.Values)
			{
				builder.Append(child.GetConfigData());
			}
			return builder.ToString();
		}

		/// <summary>
		/// Retrieves the command set from the indicator
		/// </summary>
		/// <param name="IndicatorComm">Interface to the indicator communication wrapper class</param>
		/// <returns>True if successful, False otherwise</returns>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			foreach (AnalogOut child in _children.Values)
			{
				// In strict mode the first failed child upload returns false and later children
				// are not read. With ignoreUploadErrors, each child gets the flag and its result
				// is discarded, so the method returns true.
				if (!ignoreUploadErrors)
				{
					if (!child.GetFromIndicator(IndicatorComm))
					{
						return false;
					}
				}
				else
				{
					child.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
				}
			}
			return true;
		}

		protected override void LoadImpl(Dictionary<string, string> dicConfig)
		{
			foreach (AnalogOut child in _children.Values)
			{
				child.Load(dicConfig);
			}
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach (AnalogOut child in _children.Values)
			{
				child.MarkAsNotDirty();
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
		{
			foreach (AnalogOut child in _children.Values)
			{
				// Stops at the first child that fails to send; children before it have already
				// been sent.
				if (!child.SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}

			return true;
		}


		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			_children = new Dictionary<string, AnalogOut>();

			// Dictionary.Add throws on a duplicate key, so every suffix added here must be
			// distinct.
			_children.Add(ANALOG_OUT_1_SUFFIX, new AnalogOut(xmlDoc, indicator, ANALOG_OUT_1_SUFFIX));
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder builder = new StringBuilder(MaxPrintLength);

			// Heading is prefixed with the controller's SectionToken and ended with CRLF, then
			// followed by each child's own print text.
			builder.Append(pc.SectionToken + "Analog Output Configuration" + "\r\n");

			foreach (AnalogOut child in _children.Values)
			{
				builder.Append(((IChildPrint)child).GetPrintData(pc));
			}

			return builder.ToString();
		}

		public AnalogOut GetChild(string commandSuffix)
		{
			// An unknown suffix gives null rather than an exception; for example, GetChild("#2")
			// returns null because only "#1" exists.
			if (_children.ContainsKey(commandSuffix))
			{
				return _children[commandSuffix];
			}

			return null;
		}

		#region IEnumerable<AnalogOut> Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _children.Values.GetEnumerator();
		}

		IEnumerator<AnalogOut> IEnumerable<AnalogOut>.GetEnumerator()
		{
			return _children.Values.GetEnumerator();
		}

		#endregion

		#region IReloadDefaults Members

		public void ReloadDefaults()
		{
			// The cast through IReloadDefaults also reaches an explicit interface implementation
			// on AnalogOut.
			foreach (AnalogOut child in _children.Values)
			{
				((IReloadDefaults)child).ReloadDefaults();
			}
		}

		#endregion

		#region Properties

		public override bool IsDirty
		{
			get
			{
				bool isDirty = false;

				foreach (AnalogOut child in _children.Values)
				{
					// Dirty if any child is dirty; once isDirty is true, the || short-circuits and
					// later children's IsDirty is not read.
					isDirty = isDirty || child.IsDirty;
				}

				return isDirty;
			}
		}
		#endregion	// Properties
	}
}
