using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace EVTADOR.Windows.Forms
{
	/// <summary>
	/// Summary description for FormPosManager.
	/// </summary>
	public class FormPosManager
	{
		#region Private Members
		static FormPosManager m_sharedInstance = null;
		static List<Form> m_forms = null;
		/// <summary>
		/// Held only while GetInstance checks for and creates the shared instance.
		/// </summary>
		static Mutex m_mutex = new Mutex();
		#endregion

		#region Construction
		private FormPosManager()
		{
			m_forms = new List<Form>();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns the singleton instance of this class
		/// </summary>
		/// <returns>FormPosManager singleton reference</returns>
		public static FormPosManager GetInstance()
		{
			m_mutex.WaitOne();
			if(m_sharedInstance == null)
			{
				m_sharedInstance = new FormPosManager();
			}
			m_mutex.ReleaseMutex();
			return m_sharedInstance;
		}

		/// <summary>
		/// Event handler for form close.  removes the form from the list of forms being managed
		/// </summary>
		/// <param name="sender">Reference to the sender (i.e. the form)</param>
		/// <param name="e">Cancel event argument object.  Set Cancel property to true to tell the framework
		/// not to close the form.</param>
		/// <remarks>Once the form is closed, it is removed from the managed forms list</remarks>
		private void form_Closing(object sender, CancelEventArgs e)
		{
			Form form = sender as Form;
			if(form != null)
			{
				// Written to the default per-user file that RegisterForm restores from, so the
				// position at close is the one used next time.
				FormPos.SaveForm(form);
				m_forms.Remove(form);
				form.Closing -= new CancelEventHandler(form_Closing);
			}
		}

		/// <summary>
		/// Registers a form to have it's position maintained.
		/// </summary>
		/// <param name="form">Form to register</param>
		public void RegisterForm(Form form)
		{
			// A Manual start position stops Windows from replacing the restored or centered
			// location when the form is shown.
			form.StartPosition = FormStartPosition.Manual;
			form.Closing += new CancelEventHandler(form_Closing);
			m_forms.Add(form);
			// When there is no saved entry or it fails to parse, the form is centered without
			// resizing.
			if(!FormPos.RestoreForm(form)){FormPos.CenterForm(form, true);}
		}
		#endregion
	}
}
