/*
 * Holds one DigitalIO point per index up to Indicator.MaxDigitalIO, creates them once through a
 * static Create, and passes send, dirty-check and print calls down to each point. It also listens
 * to every point's DataChanged event: when a point's direction becomes Output, it clears that
 * point's bit from the input mask of every point in Multiple_Inputs_Trigger_Digital_Output mode.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube
{
    [Serializable]
    public class DigitalIOCollection : DataChildBase, IDisposable, IChildPrint, IEnumerable
    {
        const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

        private static DigitalIOCollection m_singletonInstance;
        private DigitalIO[] m_IOArray;
        const string DEFAULT_NAME = "Digital I/O ";

        /// <summary>
        /// Returns the one shared instance. Once it exists, later calls ignore their arguments and
        /// return it until Dispose clears it.
        /// </summary>
        public static DigitalIOCollection Create(XmlDocument xmlDoc, PlatformCollection platforms, QubeSystemCollection systems)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new DigitalIOCollection(xmlDoc, platforms, systems);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            // Only drops the static reference, so the next Create builds a new collection with new
            // points.
            m_singletonInstance = null;
        }

        //Accessors/Mutators
        public DigitalIO getDigitalIO(int index)
        {
            // Valid indexes run from 0 to MaxDigitalIO - 1. Anything else throws before the array
            // is read.
            if ((index < 0) || (index > Indicator.MaxDigitalIO - 1))
            {
                throw new IndexOutOfRangeException("Digital IO Index was out of range.");
            }
            return m_IOArray[index];
        }

        //IndexerProperty
        public DigitalIO this[int index]
        {
            get
            {
                if ((index < 0) || (index > Indicator.MaxDigitalIO - 1))
                {
                    throw new IndexOutOfRangeException("Digital IO Index was out of range.");
                }
                return m_IOArray[index];
            }
        }

        private DigitalIOCollection(XmlDocument xmlDoc, PlatformCollection platforms, QubeSystemCollection systems)
            : base(xmlDoc, DigitalIOCollection.XPATH)
        {
            // Each point gets its array index as its bit number, so index 0 is point #1.
            m_IOArray = new DigitalIO[Indicator.MaxDigitalIO];
            for (int i = 0, size = Indicator.MaxDigitalIO; i < size; i++)
            {
                m_IOArray[i] = new DigitalIO(xmlDoc, (byte)i, platforms, systems);
                m_IOArray[i].DataChanged += new DataChangedEventHandler(this.Child_DataChanged);
            }
        }

        //Interface Implementation
        protected internal override string GetConfigData()
        {
            return "";
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            ;
        }

        //Name of the object we're dealing with
        protected internal override string ObjectName()
        {
            return "Digital I/O Collection";
        }


        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
        }

        //Required abstract overrides
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            return true;
        }


        public override byte[] BuildInitPacket()
        {
            return null;
        }

        /// <summary>
        /// Sends the points in index order and stops at the first one that fails. Later points are
        /// not sent.
        /// </summary>
        public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            for (int i = 0, size = Indicator.MaxDigitalIO; i < size; i++)
            {
                if (false == (m_IOArray[i]).SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The collection counts as dirty when any point is dirty. It keeps no dirty state of its
        /// own.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool retIsDirty = false;
                for (int i = 0; i < Indicator.MaxDigitalIO; i++)
                {
                    retIsDirty = retIsDirty || m_IOArray[i].IsDirty;
                }
                return retIsDirty;
            }
        }

        /// <summary>
        /// The property name is matched ignoring case, so only changes reported as "Direction"
        /// start the mask cleanup.
        /// </summary>
        private void Child_DataChanged(object sender, DataChangedEventArgs e)
        {

            if (String.Compare(e.propertyName, "direction", true) == 0)
            {
                byte BitNumber = ((DigitalIO)sender).BitNumber;
                if (((DigitalIO)sender).getCurrentDirection() == DigitalIODirection.Output)
                {
                    for (int i = 0; i < Indicator.MaxDigitalIO; i++)
                    {
                        DigitalIO dio = this[i];
                        if (dio.getCurrentMode() == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
                        {
                            // Clears only the changed point's bit. For bit number 2, 0xFF - 2^2 =
                            // 251 = 0xFB, so a mask of 0x0F becomes 0x0B.
                            dio.TriggerDigitalInputMask &= (byte)(0xFF - Math.Pow(2, BitNumber));
                        }
                    }
                }
            }
        }

        //Interface Implementation
        public string GetPrintData(IPrintController pc)
        {
            // Section header first, then each point's block in index order.
            StringBuilder tmpString = new StringBuilder(DataChildBase.MaxPrintLength);
            tmpString.Append(pc.SectionToken);
            tmpString.Append("Digital I/O Configuration");
            tmpString.Append("\r\n");
            for (int i = 0; i < Indicator.MaxDigitalIO; i++)
            {
                tmpString.Append(((IChildPrint)m_IOArray[i]).GetPrintData(pc));
            }
            return tmpString.ToString();
        }

        public IEnumerator GetEnumerator()
        {
            return new DigitalIOEnumerator(m_IOArray);
        }
    }//end Digital I/O Collection Class
}
