/*
 * Event handler signature with a sender and plain EventArgs that returns nothing.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube2
{
	public delegate void FactoryCalibrationControlMeasurePressEventHandler(object sender, EventArgs e);

}
