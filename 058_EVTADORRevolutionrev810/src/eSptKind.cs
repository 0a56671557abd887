namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// The kinds of an 810 setpoint. SetpointsData indexes its TypeNames table ("OFF", "GROSSSP",
	/// ..., "BATCHPR") by these values, so the order here is that table's order.
	/// </summary>
	public enum eSptKind
	{
		eOff,
		eGross,
		eNet,
		ePosRel,
		eNegRel,
		ePctRel,
		ePause,
		eDelay,
		eWaitSS,
		eTimer,
		eCOZ,
		eAutoJog,
		eConcur,
		eInMotion,
		eInRange,
		eCounter,
		eNegGross,
		eNegNet,
		eBatchIP
	}
}
