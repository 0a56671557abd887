namespace Communications
{
	/// <summary>
	/// Outcome of one ReceiveProcessor.Receive call; Unknown only while it is receiving.
	/// </summary>
	public enum ReceiveProcessStatus
	{
		Unknown,
		Success,
		Cancelled,
		TimeoutElapsed
	}
}
