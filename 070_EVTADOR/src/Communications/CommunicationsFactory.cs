using System;
using System.IO;
using log4net;

namespace Communications
{
	/// <summary>
	/// Builds either the serial or the TCP channel, whichever the stored settings select.
	/// </summary>
	public class CommunicationsFactory : ICommunicationsFactory
	{

		#region Fields

		/// <summary>
		/// logger object used to write debugging information.
		/// </summary>
		private readonly ILog _logger;

		/// <summary>
		/// Object that has of the settings used to open a communications channel.
		/// </summary>
		private readonly ICommunicationsSettings _settings;

		#endregion

		#region Constructors

		public CommunicationsFactory(ILog logger, ICommunicationsSettings settings)
		{
			if (logger == null)
			{
				throw new ArgumentNullException("logger", "logger is null.");
			}

			if (settings == null)
			{
				throw new ArgumentNullException("settings", "settings is null.");
			}

			_logger = logger;
			_settings = settings;
		}

		#endregion

		#region ICommunicationsFactory

		/// <summary>
		/// Builds an object which can be used to communicated with the indicator device.
		/// </summary>
		/// <param name="commLogStream"></param>
		/// <returns></returns>
		public IIndicatorCommunications GetCommunications(StreamWriter commLogStream)
		{
			// Settings are reloaded on every call, so each new channel reflects the values stored
			// at that moment.
			_settings.Load();
			switch (_settings.CommMethod)
			{
				case CommunicationMethods.RS232:
					return new IndicatorCommunications232(_settings.CommPort, _settings.BaudRate, _settings.Parity,
						_settings.DataBits, _settings.StopBits, commLogStream);

				case CommunicationMethods.TCPIP:
					return new IndicatorCommunicationsTCP(_settings.IpAddress, _settings.TcpPort, commLogStream);
			}

			// Any CommMethod other than RS232 or TCPIP yields null, so callers must check the
			// result.
			return null;
		}

		#endregion
	}
}
