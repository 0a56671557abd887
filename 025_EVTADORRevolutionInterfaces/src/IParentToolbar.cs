/*
 * Lets a caller add images and toolbar buttons, each call returning an int, remove them again, and
 * subscribe to ToolBarButtonClicked. The clicked ToolBarButton reaches handlers through a public
 * field on the event arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Interfaces
{
	public class ToolBarButtonClickedEventArgs : System.EventArgs 
	{
		public ToolBarButton button;
	}

	public delegate void ToolBarButtonClickedEventHandler(object sender, ToolBarButtonClickedEventArgs e); 

	public interface IParentToolbar
	{
		/// <summary>
		/// The returned int is the kind of value RemoveImage takes.
		/// </summary>
		int AddImage(Image newImage, Color transparentColor);
		void RemoveImage(int imageIndex);

		int AddToolbarButton(ToolBarButton newButton);
		void RemoveToolbarButton(ToolBarButton theButton);

		event ToolBarButtonClickedEventHandler ToolBarButtonClicked;		
	}
}
