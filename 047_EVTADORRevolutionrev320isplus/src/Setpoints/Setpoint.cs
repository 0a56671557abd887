// From 058_EVTADORRevolutionrev810/src/Setpoint.cs, namespace renamed; its members named and typed as SetpointsData uses them (Number, SetpointKind, DigitalOutput, BandValue, RelativeNumber, PreactValue), with the four preact settings 320IS Plus adds and without Name and Source, which nothing here uses.
namespace EVTADOR.Revolution.rev320isplus.Setpoints
{
	/// <summary>
	/// Holds one setpoint's settings; Number identifies it and is the only value the constructor
	/// takes, so Clone passes it through the constructor and copies the rest by property.
	/// </summary>
	public class Setpoint : System.ICloneable
	{
		private int m_Number;
		private SetpointKind m_Kind;
		private float m_Value;
		private string m_Trip;
		private string m_DigitalOutput;
		private float m_BandValue;
		private int m_RelativeNumber;
		private int m_StartSpt;
		private int m_EndSpt;
		private float m_Hysteresis;
		private string m_PushPrint;
		private string m_PushAccum;
		private string m_PushTare;
		private string m_Alarm;
		private string m_Access;
		private string m_Preact;
		private float m_PreactValue;
		private int m_PreactAdjust;
		private int m_PreactStability;
		private int m_PreactCount;
		private float m_PreactBand;
		private string m_Batch;
		private string m_setpointDetails;
		/// <summary>
		///  							Construct a Setpoint object
		///                     
		/// </summary>
		public Setpoint(int SetpointNumber)
		{
			// A new setpoint starts with Kind Off, Value 0 and Batch "OFF"; every string field
			// except Batch stays null until set.
			m_Number = SetpointNumber;
			m_Kind = SetpointKind.Off;
			m_Value = 0.0f;
			m_Batch = "OFF";
		}

		/// <summary>
		///  							Clone Interface
		///                     
		/// </summary>
		public object Clone()
		{
			// Strings are immutable and the other fields are value types, so copying each property
			// gives a copy that shares no mutable state with this one.
			Setpoint copy = 
				new Setpoint(this.Number);	    
			copy.Kind = this.Kind;
			copy.Value = this.Value;
			copy.Trip = this.Trip;
			copy.DigitalOutput = this.DigitalOutput;
			copy.BandValue = this.BandValue;
			copy.RelativeNumber = this.RelativeNumber;
			copy.Start = this.Start;
			copy.End = this.End;
			copy.Hysteresis = this.Hysteresis;
			copy.PushPrint = this.PushPrint;
			copy.PushAccum = this.PushAccum;
			copy.PushTare = this.PushTare;
			copy.Alarm = this.Alarm;
			copy.Access = this.Access;
			copy.Preact = this.Preact;
			copy.PreactValue = this.PreactValue;
			copy.PreactAdjust = this.PreactAdjust;
			copy.PreactStability = this.PreactStability;
			copy.PreactCount = this.PreactCount;
			copy.PreactBand = this.PreactBand;
			copy.Batch = this.Batch;
            // Any field added to this class must also be copied here, or clones will silently drop
            // it.
            copy.SetpointDetails = this.SetpointDetails;
			return copy;	    
		}

		/// <summary>
		///  							Property Accessors
		///                     
		/// </summary>
		public int Number
		{
			get	{ return m_Number; }
			set	{ m_Number = value; }
		}
		public SetpointKind Kind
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
		public string DigitalOutput
		{
			get	{ return m_DigitalOutput; }
			set	{ m_DigitalOutput = value; }
		}
		public float BandValue
		{
			get	{ return m_BandValue; }
			set	{ m_BandValue = value; }
		}
		public int RelativeNumber
		{
			get	{ return m_RelativeNumber; }
			set	{ m_RelativeNumber = value; }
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
		public float PreactValue
		{
			get	{ return m_PreactValue; }
			set	{ m_PreactValue = value; }
		}
		public int PreactAdjust
		{
			get	{ return m_PreactAdjust; }
			set	{ m_PreactAdjust = value; }
		}
		public int PreactStability
		{
			get	{ return m_PreactStability; }
			set	{ m_PreactStability = value; }
		}
		public int PreactCount
		{
			get	{ return m_PreactCount; }
			set	{ m_PreactCount = value; }
		}
		public float PreactBand
		{
			get	{ return m_PreactBand; }
			set	{ m_PreactBand = value; }
		}
		public string Batch
		{
			get	{ return m_Batch; }
			set	{ m_Batch = value; }
		}
        public string SetpointDetails
        {
            get { return m_setpointDetails; }
            set { m_setpointDetails = value; }
        }
    }
}
