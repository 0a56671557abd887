/*
 * Holds the indicator's general feature parameters read from the 'General' dataset of the
 * configuration XML, prints them as a report section and sends them to the indicator as serial
 * commands. The constructor builds an IndustrialModeData child on the same document and indicator.
 * Printing reaches that child through the Children loop, while sending calls it explicitly after
 * all general parameters have gone out. The string constants are the keys used with the Parameters
 * indexer, and the list in SendToIndicatorImpl fixes the order the commands are sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revtracerav2.v1.General
{
	public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
		/// <summary>
		/// Keys for the Parameters indexer; every print line and every command in
		/// SendToIndicatorImpl is looked up by one of these.
		/// </summary>
		public const string UNIT_ID = "UID";
        public const string REGULATORY_MODE = "REGULAT";
		public const string REGULATORY_WORDING = "REGWORD";
		public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
		public const string KEYBOARD_LOCK = "KYBDLK";
		public const string ZERO_KEYBOARD_LOCK = "ZERONLY";
		public const string KHOLDINTERVAL = "KHOLDINTERVAL";
		public const string KHOLDTIME = "KHOLDTIME";
		public const string MENUACCESSDELAY = "MENUACCESSDELAY";

		public const string GRAVITY_ADJUST = "LOCALE";
		public const string LAT_LOC = "LAT.LOC";
		public const string ELEV_LOC = "ELEV.LOC";

		public const string DEST_LAT_LOC = "DEST.LAT.LOC";
		public const string DEST_ELEV_LOC = "DEST.ELEV.LOC";
		public const string DEST_GRAV_LOC = "DEST.GRAV.LOC";
		public const string GRAV_LOC = "GRAV.LOC"; // technically, these are not "general parameters" but are part of the "bag weighing configuration"
		public const string BAG_OVERWEIGHT_ENABLED = "ALARM.ENABLE";
		public const string BAG_OVERWEIGHT_VALUE = "ALARM.VALUE";
		public const string BAG_OVERWEIGHT_MESSAGE = "ALARM.MESSAGE";

		/// <summary>
		/// XPath selecting the dataset this object reads; IndustrialModeData uses its own path
		/// under the same Indicator node.
		/// </summary>
		private const string XPATH = @"//Revolution/Indicator/Dataset[@type='General']";
		
		/// <summary>
		/// CreateChildren runs after the base constructor has taken xmlDoc and indicator. It must
		/// stay here because SendToIndicatorImpl dereferences IndustrialModeSettings with no null
		/// check.
		/// </summary>
		public GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
		{
            CreateChildren();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity; the builder grows if the report is
			// longer.
			var sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Features\r\n");
            // If the indexer yields null, ?.ToString() gives null and the concatenation prints
            // just the label with nothing after it.
            sb.Append("Regulatory Wording: " + Parameters[REGULATORY_WORDING]?.ToString() + "\r\n");
            sb.Append("Regulatory Mode: " + Parameters[REGULATORY_MODE]?.ToString() + "\r\n");
            sb.Append("Consecutive Number Start: " + Parameters[CONSECUTIVE_NUMBER_START]?.ToString() + "\r\n");
            sb.Append("Consecutive Number: " + Parameters[CONSECUTIVE_NUMBER]?.ToString() + "\r\n");

            sb.Append("Unit ID: " + Parameters[UNIT_ID]?.ToString() + "\r\n");            
			sb.Append("Gravity Adjustment: " + Parameters[GRAVITY_ADJUST]?.ToString() + "\r\n");
			sb.Append("Elevation: " + Parameters[ELEV_LOC]?.ToString() + "\r\n");
			sb.Append("Latitude: " + Parameters[LAT_LOC]?.ToString() + "\r\n");
			sb.Append("Destination Gravity Factor: " + Parameters[DEST_GRAV_LOC]?.ToString() + "\r\n");
			sb.Append("Origin Gravity Factor: " + Parameters[GRAV_LOC]?.ToString() + "\r\n");
			sb.Append("Key Press Interval: " + Parameters[KHOLDINTERVAL]?.ToString() + "\r\n");
			sb.Append("Key Press Time: " + Parameters[KHOLDTIME]?.ToString() + "\r\n");
			sb.Append("Menu Access Delay: " + Parameters[MENUACCESSDELAY]?.ToString() + "\r\n");

			sb.Append("Bag Overweight Alarm Enabled: " + Parameters[BAG_OVERWEIGHT_ENABLED]?.ToString() + "\r\n");
			sb.Append("Bag Overweight Alarm Value: " + Parameters[BAG_OVERWEIGHT_VALUE]?.ToString() + "\r\n");
			sb.Append("Bag Overweight Alarm Message: " + Parameters[BAG_OVERWEIGHT_MESSAGE]?.ToString() + "\r\n");
			sb.Append("\r\n");

			// AddChild in CreateChildren registers IndustrialModeSettings, so its section is
			// appended after this one; children that do not implement IChildPrint are skipped.
			if (Children != null)
			{
				foreach (IndicatorChildBase child in Children)
				{
					var childPrint = child as IChildPrint;
					if (childPrint != null) sb.Append(childPrint.GetPrintData(pc));
				}
			}
			
			return sb.ToString();
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
		{
			// The order of this list is the order the commands reach the indicator.
			var commandList = new List<SerialCommandBase>
			{
				Parameters[UNIT_ID],
                Parameters[REGULATORY_MODE],
				Parameters[REGULATORY_WORDING],
				Parameters[CONSECUTIVE_NUMBER_START],
                Parameters[CONSECUTIVE_NUMBER],
                
                Parameters[KEYBOARD_LOCK],
				Parameters[ZERO_KEYBOARD_LOCK],
				Parameters[KHOLDINTERVAL],
				Parameters[KHOLDTIME],
				Parameters[MENUACCESSDELAY],

				Parameters[GRAVITY_ADJUST],
				Parameters[LAT_LOC],
				Parameters[ELEV_LOC],

				Parameters[DEST_LAT_LOC],
				Parameters[DEST_ELEV_LOC],
				Parameters[DEST_GRAV_LOC],
				Parameters[GRAV_LOC],

				Parameters[BAG_OVERWEIGHT_ENABLED],
				Parameters[BAG_OVERWEIGHT_VALUE],
				Parameters[BAG_OVERWEIGHT_MESSAGE]
			};

            // All stops at the first parameter whose send returns false, so later parameters are
            // not sent. The && then skips the industrial settings too, which are sent only when
            // every general parameter succeeded.
            return commandList.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc)) && IndustrialModeSettings.SendToIndicator(indicatorComm, callbackFunc);
		}

        /// <summary>
        /// Builds the industrial child from the same document and indicator and registers it as a
        /// child, which is how GetPrintData finds it.
        /// </summary>
        void CreateChildren()
        {
            IndustrialModeSettings = new IndustrialModeData(ConfigDoc, Indicator);
            AddChild(IndustrialModeSettings);
        }
        /// <summary>
        /// Assigned only in CreateChildren; SendToIndicatorImpl and IndustrialModeDataForm both
        /// work on this one instance.
        /// </summary>
        public IndustrialModeData IndustrialModeSettings { get; private set; }
		
	}    	
}
