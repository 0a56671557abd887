using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.Printing
{
    using EVTADOR.Revolution.Library;
    /// <summary>
    /// Handles all the printing activities
    /// </summary>
    public class Print
    {
        /// <summary>Temperary log object</summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Sends the current document to the printer
        /// </summary>
        /// <param name="Indicator">The host of this process</param>
        private delegate void PrintInvoker(IIndicator Indicator);
        /// <summary>
        /// Prints the whole document by treating the host itself as the printable child, so the
        /// cast throws InvalidCastException if the host does not implement IChildPrint.
        /// </summary>
        private void ShowPrintDialog(IIndicator Indicator)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering Print"); }
            try
            {
                // The document is disposed when the using block ends, which happens only after
                // Print has returned.
                using (CustomPrintDocument pd = new CustomPrintDocument((IChildPrint)Indicator, Indicator.CurrentFilename))
                {
                    //Set the default margins
                    using (AppSettings oSettings = AppSettings.Create())
                    {
                        // Saved margins and orientation are applied before the dialog opens, so
                        // the dialog and the printed output both start from the stored page setup.
                        pd.DefaultPageSettings.Margins.Left = oSettings.LeftPrintMargin;
                        pd.DefaultPageSettings.Margins.Top = oSettings.TopPrintMargin;
                        pd.DefaultPageSettings.Margins.Right = oSettings.RightPrintMargin;
                        pd.DefaultPageSettings.Margins.Bottom = oSettings.BottomPrintMargin;
                        pd.DefaultPageSettings.Landscape = oSettings.LandscapePrinting;
                    }

                    //Create the dialog, then print
                    using (PrintDialog dlg = new PrintDialog())
                    {
                        dlg.Document = pd;
                        // Printing happens only when the user confirms. Cancelling leaves the
                        // document unprinted and raises no error.
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            pd.Print();
                        }
                    }
                }
            }
            finally
            {
                // The exit message is logged in finally, so it still appears when the cast, the
                // settings load or the print throws.
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting Print"); }
            }
        }
        /// <summary>
        /// Sends the current document to the printer
        /// </summary>
        /// <param name="Indicator">The host of this process</param>
        /// <param name="Child">The form to print</param>
        private delegate void PrintSectionInvoker(IIndicator Indicator, IChildPrint Child);
        /// <summary>
        /// Overload that prints only the given child, while the file name still comes from the
        /// host. No cast is needed here, so the host does not have to implement IChildPrint.
        /// </summary>
        private void ShowPrintDialog(IIndicator Indicator, IChildPrint Child)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering Print"); }
            try
            {
                using (CustomPrintDocument pd = new CustomPrintDocument(Child, Indicator.CurrentFilename))
                {
                    //Set the default margins
                    using (AppSettings oSettings = AppSettings.Create())
                    {
                        pd.DefaultPageSettings.Margins.Left = oSettings.LeftPrintMargin;
                        pd.DefaultPageSettings.Margins.Top = oSettings.TopPrintMargin;
                        pd.DefaultPageSettings.Margins.Right = oSettings.RightPrintMargin;
                        pd.DefaultPageSettings.Margins.Bottom = oSettings.BottomPrintMargin;
                        pd.DefaultPageSettings.Landscape = oSettings.LandscapePrinting;
                    }

                    //Create the dialog, then print
                    using (PrintDialog dlg = new PrintDialog())
                    {
                        dlg.Document = pd;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            pd.Print();
                        }
                    }
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting Print"); }
            }
        }
        /// <summary>
        /// Shows a print preview of the current document
        /// </summary>
        /// <param name="Indicator">The host of this process</param>
        private delegate void PrintPreviewInvoker(IIndicator Indicator);
        /// <summary>
        /// Shows an on-screen preview of the whole document, and like ShowPrintDialog it casts the host to
        /// IChildPrint.
        /// </summary>
        private void ShowPrintPreview(IIndicator Indicator)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering ShowPrintPreview"); }
            try
            {
                using (CustomPrintDocument pd = new CustomPrintDocument((IChildPrint)Indicator, Indicator.CurrentFilename))
                {
                    //Set the default margins
                    using (AppSettings oSettings = AppSettings.Create())
                    {
                        pd.DefaultPageSettings.Margins.Left = oSettings.LeftPrintMargin;
                        pd.DefaultPageSettings.Margins.Top = oSettings.TopPrintMargin;
                        pd.DefaultPageSettings.Margins.Right = oSettings.RightPrintMargin;
                        pd.DefaultPageSettings.Margins.Bottom = oSettings.BottomPrintMargin;
                        pd.DefaultPageSettings.Landscape = oSettings.LandscapePrinting;
                    }

                    //Create the dialog, then preview document
                    using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                    {
                        // The window position is left to Windows and only its size is set here.
                        dlg.StartPosition = FormStartPosition.WindowsDefaultLocation;
                        // The preview fills two thirds of the primary screen in each direction, so
                        // a 1920 by 1080 screen gives a 1280 by 720 window.
                        dlg.Size = new Size((int)Math.Round((double)Screen.PrimaryScreen.Bounds.Width / 1.5), (int)Math.Round((double)Screen.PrimaryScreen.Bounds.Height / 1.5));
                        dlg.Document = pd;
                        dlg.ShowDialog();
                    }
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting ShowPrintPreview"); }
            }
        }

        /// <summary>
        /// Page setup dialog for printing
        /// </summary>
        /// <param name="Indicator">The host of this process</param>
        public void PageSetup(IIndicator Indicator)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering PageSetup"); }
            try
            {
                // The page setup dialog needs a document to attach to, even though nothing is
                // printed here.
                using (CustomPrintDocument pd = new CustomPrintDocument((IChildPrint)Indicator, Indicator.CurrentFilename))
                {
                    using (PageSetupDialog dlg = new PageSetupDialog())
                    {
                        // The document is assigned before the margins are set, so the values below
                        // land in the document's page settings that the dialog edits.
                        dlg.Document = pd;
                        using (AppSettings oSettings = AppSettings.Create())
                        {
                            dlg.PageSettings.Margins.Left = oSettings.LeftPrintMargin;
                            dlg.PageSettings.Margins.Top = oSettings.TopPrintMargin;
                            dlg.PageSettings.Margins.Right = oSettings.RightPrintMargin;
                            dlg.PageSettings.Margins.Bottom = oSettings.BottomPrintMargin;
                            dlg.PageSettings.Landscape = oSettings.LandscapePrinting;

                            //Disable the paper size and printer parts
                            dlg.AllowPaper = false;
                            dlg.ShowNetwork = false;
                            dlg.AllowPrinter = false;

                            //Show the dialog
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                //Save the new settings
                                oSettings.LeftPrintMargin = dlg.PageSettings.Margins.Left;
                                oSettings.TopPrintMargin = dlg.PageSettings.Margins.Top;
                                oSettings.BottomPrintMargin = dlg.PageSettings.Margins.Bottom;
                                oSettings.RightPrintMargin = dlg.PageSettings.Margins.Right;
                                oSettings.LandscapePrinting = dlg.PageSettings.Landscape;

                                //Save the settings to the config file
                                oSettings.SaveSettings();
                            }
                        }
                    }
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting PageSetup"); }
            }
        }
        /// <summary>
        /// Public form for printing a document
        /// </summary>
        /// <param name="Indicator">The host of this process</param>
        public void PrintDocument(IIndicator Indicator)
        {
            // The public entry points only add logging around the private workers, so exceptions
            // from the workers reach the caller unchanged.
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering PrintDocument"); }
            try
            {
                ShowPrintDialog(Indicator);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting PrintDocument"); }
            }
        }
        /// <summary>
        /// Public form for printing a section of a document
        /// </summary>
        /// <param name="Indicator">The host of this process</param>
        /// <param name="Child">The form to print</param>
        public void PrintSection(IIndicator Indicator, IChildPrint Child)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering PrintSection"); }
            try
            {
                ShowPrintDialog(Indicator, Child);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting PrintSection"); }
            }
        }
        /// <summary>
        /// Public form for print previewing a document
        /// </summary>
        /// <param name="Indicator">The host of this process</param>
        public void PrintPreview(IIndicator Indicator)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering PrintPreview"); }
            try
            {
                ShowPrintPreview(Indicator);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting PrintPreview"); }
            }
        }
    }
}
