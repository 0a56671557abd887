/*
 * Holds the settings of one numbered setpoint as a plain mutable record. Every field is exposed
 * through a matching get/set property with no checks, and Clone produces a separate Setpoint by
 * copying each property onto a new instance. The constructor fixes the number, starts the setpoint
 * off at a value of zero, and sets Batch to "OFF"; the other strings stay null and the other
 * numbers stay zero until set.
 */
namespace EVTADOR.Revolution.rev810
{
	public class Setpoint : System.ICloneable
	{
		private int m_SptNumber;
		private eSptKind m_Kind;
		private float m_Value;
		private string m_Trip;
		private string	 m_DigOut;
		private string m_SptName;
		private float m_BandVal;
		private int m_RelNbr;
		private int m_StartSpt;
		private int m_EndSpt;
		private float m_Hysteresis;
		private string m_PushPrint;
		private string m_PushAccum;
		private string m_PushTare;
		private string m_Alarm;
		private string m_Access;
		private string m_Preact;
		private float m_PreactVal;
		private string m_Batch;
		private string m_source;
		private string m_setpointDetails;
		/// <summary>
		///  							Construct a Setpoint object
		///                     
		/// </summary>
		public Setpoint(int SetpointNumber)
		{
			// Only these four fields get explicit starting values. Trip, DigOut, Name and the
			// other strings remain null, and the remaining int and float fields keep their zero
			// defaults.
			m_SptNumber = SetpointNumber;
			m_Kind = eSptKind.eOff;
			m_Value = 0.0f;
			m_Batch = "OFF";
		}

		/// <summary>
		///  							Clone Interface
		///                     
		/// </summary>
		public object Clone()
		{
			// The copy is built through the constructor, so the lines below overwrite its defaults
			// one at a time. A field added to this class must also be copied here, or clones will
			// carry the constructor default for it instead. The result is typed object, so callers
			// cast it back to Setpoint.
			Setpoint copy = 
				new Setpoint(this.SptNumber);	    
			copy.Kind = this.Kind;
			copy.Value = this.Value;
			copy.Trip = this.Trip;
			copy.DigOut = this.DigOut;
			copy.Name = this.Name;
			copy.BandVal = this.BandVal;
			copy.RelNbr = this.RelNbr;
			copy.Start = this.Start;
			copy.End = this.End;
			copy.Hysteresis = this.Hysteresis;
			copy.PushPrint = this.PushPrint;
			copy.PushAccum = this.PushAccum;
			copy.PushTare = this.PushTare;
			copy.Alarm = this.Alarm;
			copy.Access = this.Access;
			copy.Preact = this.Preact;
			copy.PreactVal = this.PreactVal;
			copy.Batch = this.Batch;
            copy.Source = this.Source;
            copy.SetpointDetails = this.SetpointDetails;
			return copy;	    
		}

		/// <summary>
		///  							Property Accessors
		///                     
		/// </summary>
		public int SptNumber
		{
			get	{ return m_SptNumber; }
			set	{ m_SptNumber = value; }
		}
		public eSptKind Kind
		{
			get	{ return m_Kind; }
			set	{ m_Kind = value; }
		}
		public float Value
		{
			get	{ return m_Value; }
			set	{ m_Value = value; }
		}
		public string Trip
		{
			get	{ return m_Trip; }
			set	{ m_Trip = value; }
		}
		public string DigOut
		{
			get	{ return m_DigOut; }
			set	{ m_DigOut = value; }
		}
		/// <summary>
		/// Name reads and writes m_SptName, and Start and End below map to m_StartSpt and m_EndSpt.
		/// </summary>
		public string Name
		{
			get	{ return m_SptName; }
			set	{ m_SptName = value; }
		}
		public float BandVal
		{
			get	{ return m_BandVal; }
			set	{ m_BandVal = value; }
		}
		public int RelNbr
		{
			get	{ return m_RelNbr; }
			set	{ m_RelNbr = value; }
		}
		public int Start
		{
			get	{ return m_StartSpt; }
			set	{ m_StartSpt = value; }
		}
		public int End
		{
			get	{ return m_EndSpt; }
			set	{ m_EndSpt = value; }
		}
		public float Hysteresis
		{
			get	{ return m_Hysteresis; }
			set	{ m_Hysteresis = value; }
		}
		public string PushPrint
		{
			get	{ return m_PushPrint; }
			set	{ m_PushPrint = value; }
		}
		public string PushAccum
		{
			get	{ return m_PushAccum; }
			set	{ m_PushAccum = value; }
		}
		public string PushTare
		{
			get	{ return m_PushTare; }
			set	{ m_PushTare = value; }
		}
		public string Alarm
		{
			get	{ return m_Alarm; }
			set	{ m_Alarm = value; }
		}
		public string Access
		{
			get	{ return m_Access; }
			set	{ m_Access = value; }
		}
		public string Preact
		{
			get	{ return m_Preact; }
			set	{ m_Preact = value; }
		}
		public float PreactVal
		{
			get	{ return m_PreactVal; }
			set	{ m_PreactVal = value; }
		}
		public string Batch
		{
			get	{ return m_Batch; }
			set	{ m_Batch = value; }
		}
        /// <summary>
        /// Source and SetpointDetails are copied in Clone like the other properties.
        /// </summary>
        public string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }
        public string SetpointDetails
        {
            get { return m_setpointDetails; }
            set { m_setpointDetails = value; }
        }
    }
}
