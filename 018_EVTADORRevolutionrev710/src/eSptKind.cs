namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The kinds of a 710 setpoint. SetpointsData sends each as its KIND name ("OFF", "GROSS",
	/// ...), so the order here is the order of its name table.
	/// </summary>
	public enum eSptKind
	{
		eOff,
		eGross,
		eNet,
		eNegRel,
		ePctRel,
		ePosRel,
		ePause,
		eDelay,
		eWaitSS,
		eCounter,
		eAutoJog,
		eCOZ,
		eInMotion,
		eInRange,
		eBatchPr,
		eTimer,
		eConcur
	}
}
