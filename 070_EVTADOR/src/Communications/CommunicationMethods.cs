namespace Communications
{
	/// <summary>
	/// The kinds of link to an indicator. Settings store the name, e.g. "Usb".
	/// </summary>
	public enum CommunicationMethods
	{
		RS232,
		TCPIP,
		Usb
	}
}
