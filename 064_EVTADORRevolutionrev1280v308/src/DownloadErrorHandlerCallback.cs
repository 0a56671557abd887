/*
 * Receives a failed command's text and returns a Boolean; the send methods pass it down unchanged.
 */
using System;

namespace EVTADOR.Revolution.rev1280.v308
{
	public delegate Boolean DownloadErrorHandlerCallback(String failedCmd);
}
