/*
 * Prints a block of text lines taken once from an IChildPrint source, split into pages with
 * System.Drawing.Printing. The constructor splits the data into m_Lines. OnBeginPrint loads fonts
 * and the header and footer choices from AppSettings and resets the page and line counters. Each
 * OnPrintPage call lays out one page and advances m_CurrentLine, which carries over between calls,
 * until every line has been used. OnEndPrint disposes the fonts. On each page the nested
 * HardMargins class finds the printer's unprintable edges, the page margins are clamped inside
 * them, and the page is split into header, body and footer bands, with lines that begin with a
 * section or element token drawn as bold underlined headings.
 */
using Microsoft.VisualBasic.CompilerServices;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Printing.My.Resources;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace EVTADOR.Revolution.Printing
{

    /// <summary>
    /// A PrintDocument whose page events draw m_Lines, and an IPrintController that reports the two
    /// line prefixes it recognises.
    /// </summary>
    internal class CustomPrintDocument : PrintDocument, IPrintController
    {

        #region "Constants"

        /// <summary>
        /// A line whose first character is this prefix is drawn as a section heading: a blank slot,
        /// then a bold heading at single indent with an underline. The prefix itself is not
        /// printed.
        /// </summary>
        private const string SECTION_TOKEN = "@";
        /// <summary>
        /// A line whose first character is this prefix is drawn as an element heading: bold, at
        /// double indent, with an underline and one blank slot after it. The prefix is not printed.
        /// </summary>
        private const string ELEMENT_TOKEN = "~";

        #endregion

        #region "Resource Methods"

        /// <summary>
        /// Runs once per print job, before any page. It must create the fonts that OnPrintPage and
        /// the header and footer helpers use, because OnEndPrint disposes them.
        /// </summary>
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs ev)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering OnBeginPrint");

            try
            {
                base.OnBeginPrint(ev);

                using (AppSettings oAppSettings = AppSettings.Create())
                {
                    m_bodyFontName = oAppSettings.BodyFontName;
                    m_bodyFontSize = oAppSettings.BodyFontSize;
                    m_bodyFont = new Font(m_bodyFontName, m_bodyFontSize);
                    m_headerFont = new Font(oAppSettings.HeaderFontName, oAppSettings.HeaderFontSize);
                    // These settings replace the values set in the constructor, so the
                    // constructor's true defaults never reach a printed page.
                    m_FullHeader = oAppSettings.PrintFullHeader;
                    m_PageFooter = oAppSettings.IncludePageFooter;
                }

                // m_Lines is filled only in the constructor, so resetting both counters lets the
                // same document be printed or previewed again from its first line.
                m_CurrentPage = 0;
                m_CurrentLine = 0;
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting OnBeginPrint");
            }

        }

        /// <summary>
        /// Disposes the fonts created in OnBeginPrint. A later print must go through OnBeginPrint
        /// again before any page is drawn.
        /// </summary>
        protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs ev)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering OnEndPrint");

            try
            {
                base.OnEndPrint(ev);

                m_bodyFont.Dispose();
                m_headerFont.Dispose();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting OnEndPrint");
            }
        }

        protected override void OnQueryPageSettings(System.Drawing.Printing.QueryPageSettingsEventArgs ev)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering OnQueryPageSettings");

            try
            {
                base.OnQueryPageSettings(ev);
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting OnQueryPageSettings");
            }
        }

        /// <summary>
        /// Draws one page and sets HasMorePages. All lengths are first taken in hundredths of an
        /// inch, the unit of MarginBounds and of HardMargins. They are then scaled by toUnits into
        /// the drawing unit, so on Mono a 25-hundredths margin becomes 18 points.
        /// </summary>
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering OnPrintPage");

            try
            {
                base.OnPrintPage(ev);

                // m_CurrentPage is 1 on the first page. That value selects the full header and the
                // taller header band, and the footer prints it as the page number.
                m_CurrentPage += 1;
                Graphics oGraphics = ev.Graphics;
                // HardMargins starts at all zeros. If the gdi32 call fails it is caught and the
                // zeros stay, so Right equals Left and the check below switches to the
                // PageSettings route.
                HardMargins oHardMargins = new HardMargins();
                // The device context must be released before the Graphics is used again, hence the
                // finally block.
                IntPtr hDc = oGraphics.GetHdc();
                try
                {
                    oHardMargins.CalcMarginInfo(hDc.ToInt32());
                }
                finally
                {
                    oGraphics.ReleaseHdc(hDc);
                }
                // gdi32 is absent under Mono, so nothing usable was measured: the printer's printable area
                // gives the same hard margins.
                if (!(oHardMargins.Right > oHardMargins.Left && oHardMargins.Bottom > oHardMargins.Top))
                    oHardMargins.CalcMarginInfo(ev.PageSettings);

                oGraphics.PageUnit = GraphicsUnit.Inch;
                oGraphics.PageScale = 0.01f;
                // Mono draws a printer's page in points whatever the page unit (its preview keeps the
                // unit), so there the page is laid out in points: 72 units to the inch, not 100.
                m_unitsPerInch = Type.GetType("Mono.Runtime") != null && !PrintController.IsPreview ? 72f : 100f;
                // Converts hundredths of an inch to drawing units: 1.0 when drawing in hundredths,
                // 0.72 when Mono draws in points.
                float toUnits = m_unitsPerInch / 100f;
                // Line heights are taken as Font.GetHeight(m_unitsPerInch), pixels at that many dpi,
                // which are these units (Mono's GetHeight(Graphics) leaves PageScale out).
                // The Graphics origin is the corner of the printable area, not the paper edge.
                // Shifting back by the hard margins lets MarginBounds, which is measured from the
                // paper edge, land in the right place. This must come after the unit is set so the
                // offset is read in hundredths of an inch.
                oGraphics.TranslateTransform(-oHardMargins.Left * toUnits, -oHardMargins.Top * toUnits);

                // Each edge is clamped inside the printable area while still in hundredths, then
                // scaled. For example, a MarginBounds left of 100 with a hard left of 25 gives
                // 100, which is 72 points on Mono.
                float left = Math.Max(ev.MarginBounds.Left, oHardMargins.Left) * toUnits;
                float right = Math.Min(ev.MarginBounds.Right, oHardMargins.Right) * toUnits;
                float top = Math.Max(ev.MarginBounds.Top, oHardMargins.Top) * toUnits;
                // height runs from the clamped top to the clamped bottom, so it covers the header,
                // body and footer bands together.
                float height = Math.Min(ev.MarginBounds.Bottom, oHardMargins.Bottom) * toUnits - top;
                float width = right - left;

                float headerHeight = GetHeaderHeight(oGraphics);
                float footerHeight = GetFooterHeight(oGraphics);

                RectangleF headerRect = new RectangleF(left, top, width, headerHeight);
                // The width of "aaa" in the body font is the single indent used for section
                // headings. The width of "aaaaaa" is the double indent used for element headings
                // and ordinary lines.
                SizeF xSize = oGraphics.MeasureString("aaa", m_bodyFont);
                SizeF doubleXSize = oGraphics.MeasureString("aaaaaa", m_bodyFont);
                // The body fills the space between the header band and the footer band. The footer
                // band (detailsRect) begins at the body's bottom and has zero height when there is
                // no footer.
                RectangleF bodyRect = new RectangleF(left, headerRect.Bottom, width, height - headerRect.Height - footerHeight);
                RectangleF singleIndentRect = new RectangleF(left + xSize.Width, headerRect.Bottom, width - xSize.Width, height - headerRect.Height - footerHeight);
                RectangleF doubleIndentRect = new RectangleF(left + doubleXSize.Width, headerRect.Bottom, width - doubleXSize.Width, height - headerRect.Height - footerHeight);
                RectangleF detailsRect = new RectangleF(left, bodyRect.Bottom, width, footerHeight);

                // The header band height from GetHeaderHeight follows this same test, so the full
                // header always gets its ten-line band.
                if (m_CurrentPage == 1 && m_FullHeader == true)
                    PrintFullHeader(oGraphics, headerRect);
                else
                    PrintSimpleHeader(oGraphics, headerRect);

                if (m_PageFooter == true)
                    PrintFooter(oGraphics, detailsRect);

                // Line slots on this page: the body height divided by one body-font line, rounded
                // by Convert.ToInt32, minus 2. For example, 800 / 16 = 50 gives 48 slots. i counts
                // slots used, not source lines, because headings use more than one slot.
                int maxLines = Convert.ToInt32(bodyRect.Height / m_bodyFont.GetHeight(m_unitsPerInch)) -2;
                for (int i = 0; i < maxLines; )
                {
                    // Slot i is drawn at line i + 1 from the body top. With a body top of 100, i =
                    // 2 and a line height of 15, y = 100 + 3 × 15 = 145.
                    float yCoordinate = GetCurrentY(i + 1, bodyRect.Top, m_bodyFont.GetHeight(m_unitsPerInch));

                    // An empty source line draws nothing but still uses one slot, as the else
                    // branch below shows.
                    if (m_Lines[m_CurrentLine].Length > 0)
                    {
                        // The first character is compared with the token by ordinal (binary)
                        // comparison.
                        if (Microsoft.VisualBasic.Strings.StrComp(m_Lines[m_CurrentLine].Substring(0, 1), SECTION_TOKEN, Microsoft.VisualBasic.CompareMethod.Binary) == 0)
                        {
                            // section break, so force a 3-line break and a bold heading with line - but only if we're near the end of the page, otherwise push it to the next page
                            if ((i + 3) > maxLines)
                                break;

                            // move down 1 line and detemine position
                            i += 1;
                            yCoordinate = GetCurrentY(i + 1, bodyRect.Top, m_bodyFont.GetHeight(m_unitsPerInch));
                            // m_bodyFont is replaced with a bold version here. The plain-line
                            // branch replaces it with a regular font again before drawing.
                            m_bodyFont = new Font(m_bodyFontName, m_bodyFontSize, FontStyle.Bold);
                            oGraphics.DrawString(m_Lines[m_CurrentLine].Substring(1), m_bodyFont, m_defaultBrush, singleIndentRect.Left, yCoordinate);

                            // move "down" 1 line and underline text that spans 50% of the line
                            i += 1;
                            // The underline is drawn at the top of the next slot, which is the
                            // lower edge of the heading text. The section uses three slots in all:
                            // blank, heading, and the slot holding the underline.
                            yCoordinate = GetCurrentY(i + 1, bodyRect.Top, m_bodyFont.GetHeight(m_unitsPerInch));
                            oGraphics.DrawLine(m_defaultPen, singleIndentRect.Left, yCoordinate, (bodyRect.Width / 2), yCoordinate);

                            // move "down" 1 line to leave a space between this line and the next
                            i += 1;
                        }
                        else if (Microsoft.VisualBasic.Strings.StrComp(m_Lines[m_CurrentLine].Substring(0, 1), ELEMENT_TOKEN, Microsoft.VisualBasic.CompareMethod.Binary) == 0)
                        {
                            // element break - 2 lines a bold heading with line - but only if we're near the end of the page
                            if ((i + 2) > maxLines)
                                break;

                            m_bodyFont = new Font(m_bodyFontName, m_bodyFontSize, FontStyle.Bold);
                            oGraphics.DrawString(m_Lines[m_CurrentLine].Substring(1), m_bodyFont, m_defaultBrush, doubleIndentRect.Left, yCoordinate);

                            // move "down" 1 line and underline text that spans 50% of the line
                            i += 1;
                            // As with sections, the underline sits on the heading's lower edge.
                            // The element uses two slots: the heading and the slot after it.
                            yCoordinate = GetCurrentY(i + 1, bodyRect.Top, m_bodyFont.GetHeight(m_unitsPerInch));
                            oGraphics.DrawLine(m_defaultPen, doubleIndentRect.Left, yCoordinate, (doubleIndentRect.Width / 2), yCoordinate);

                            // move "down" 1 line to leave a space between this line and the next
                            i += 1;
                        }
                        else
                        {
                            // Ordinary lines are drawn from a point, not into a rectangle, so they
                            // are not wrapped at the right margin.
                            m_bodyFont = new Font(m_bodyFontName, m_bodyFontSize);
                            oGraphics.DrawString(m_Lines[m_CurrentLine], m_bodyFont, m_defaultBrush, doubleIndentRect.Left, yCoordinate);
                            i += 1;
                        }
                    }
                    else
                        ++i;

                    // Moves to the next source line after every branch except the headings that
                    // were pushed to the next page. The loop stops once the last element of
                    // m_Lines has been used.
                    if (++m_CurrentLine > m_Lines.GetUpperBound(0))
                        break;
                }

                // More pages are requested exactly while unprinted lines remain. The printing
                // system then calls OnPrintPage again, and m_CurrentLine continues from where it
                // stopped.
                if (m_CurrentLine > m_Lines.GetUpperBound(0))
                    ev.HasMorePages = false;
                else
                    ev.HasMorePages = true;
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting OnPrintPage");
            }
        }

        #endregion

        #region "PrintServices"

        #region "Sizing and Positioning"

        private float GetCurrentY(int currentLine, float topMargin, float fontHeight)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering GetCurrentY");

            try
            {
                return topMargin + (currentLine * fontHeight);
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting GetCurrentY");
            }
        }

        #endregion

        #region "Drawing"

        private void PrintFullHeader(Graphics g, RectangleF headerRect)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering PrintFullHeader");

            try
            {
                int currentLine = 0;
                string strHeaderText = "";

                // Rules are drawn along the top and bottom edges of the header band.
                g.DrawLine(m_defaultPen, headerRect.Left, headerRect.Top, headerRect.Right, headerRect.Top);
                g.DrawLine(m_defaultPen, headerRect.Left, headerRect.Bottom, headerRect.Right, headerRect.Bottom);

                float yCoordinate;
                RectangleF headerLineRect = new RectangleF(headerRect.Left, headerRect.Top, headerRect.Width, m_headerFont.GetHeight(m_unitsPerInch));
                string strDateNow = Microsoft.VisualBasic.Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "Short Date");
                // NoClip: Mono's printer page clips a string drawn in a band to nothing.
                using (StringFormat sFormat = new StringFormat(StringFormatFlags.NoClip))
                {
                    sFormat.Alignment = StringAlignment.Far;
                    sFormat.LineAlignment = StringAlignment.Far;
                    // Far alignment on both axes puts the date in the band's lower right corner.
                    // Near alignment then puts the product text in the upper left of the same
                    // band.
                    g.DrawString(strDateNow, m_headerFont, m_defaultBrush, headerLineRect, sFormat);

                    sFormat.Alignment = StringAlignment.Near;
                    sFormat.LineAlignment = StringAlignment.Near;
                    g.DrawString(string.Format("{0} {1}", Support.Product, Support.AppVersion), m_headerFont, m_defaultBrush, headerLineRect, sFormat);
                }

                strHeaderText = "";
                try
                {
                    strHeaderText = Path.GetFileName(m_Filename);
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    strHeaderText = m_Filename;
                    ProjectData.ClearProjectError();
                }
                checked { currentLine += 2; }
                yCoordinate = GetCurrentY(currentLine, headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                g.DrawString(string.Format(Resources.FilenameX0, strHeaderText), m_headerFont, m_defaultBrush, headerRect.Left, yCoordinate);

                strHeaderText = "";
                try
                {
                    strHeaderText = Path.GetDirectoryName(m_Filename);
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    ProjectData.ClearProjectError();
                }
                checked { currentLine += 1; }
                yCoordinate = GetCurrentY(currentLine, headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                g.DrawString(string.Format(Resources.LocationX0, strHeaderText), m_headerFont, m_defaultBrush, headerRect.Left, yCoordinate);

                strHeaderText = "";
                try
                {
                    strHeaderText = File.GetCreationTime(m_Filename).ToString();
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    ProjectData.ClearProjectError();
                }
                checked { currentLine += 1; }
                yCoordinate = GetCurrentY(currentLine, headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                g.DrawString(string.Format(Resources.DateCreatedX0, strHeaderText), m_headerFont, m_defaultBrush, headerRect.Left, yCoordinate);

                strHeaderText = "";
                try
                {
                    strHeaderText = File.GetLastWriteTime(m_Filename).ToString();
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    ProjectData.ClearProjectError();
                }
                checked { currentLine += 1; }
                yCoordinate = GetCurrentY(currentLine, headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                g.DrawString(string.Format(Resources.DateModifiedX0, strHeaderText), m_headerFont, m_defaultBrush, headerRect.Left, yCoordinate);

                using (AppSettings oAppSettings = AppSettings.Create())
                {
                    // Each custom header is checked with .Length, so a setting returned as null
                    // would throw here rather than be skipped.
                    strHeaderText = oAppSettings.CustomHeaderOne;
                    if (strHeaderText.Length > 0)
                    {
                        checked { currentLine += 1; }
                        yCoordinate = GetCurrentY(currentLine, headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                        g.DrawString(strHeaderText + ": ", m_headerFont, m_defaultBrush, headerRect.Left, yCoordinate);
                        // The underline is drawn at the top of the following line, which is the
                        // lower edge of the label text. Its x end is an absolute 70% of the band
                        // width, not an offset from the label.
                        float underlineY = GetCurrentY(checked(currentLine + 1), headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                        SizeF strSize = g.MeasureString(strHeaderText + ": ", m_headerFont);
                        g.DrawLine(m_defaultPen, headerRect.Left + strSize.Width, underlineY, Convert.ToSingle(headerRect.Width * 0.7), underlineY);
                    }

                    strHeaderText = oAppSettings.CustomHeaderTwo;
                    if (strHeaderText.Length > 0)
                    {
                        checked { currentLine += 1; }
                        yCoordinate = GetCurrentY(currentLine, headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                        g.DrawString(strHeaderText + ": ", m_headerFont, m_defaultBrush, headerRect.Left, yCoordinate);
                        float underlineY = GetCurrentY(checked(currentLine + 1), headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                        SizeF strSize = g.MeasureString(strHeaderText + ": ", m_headerFont);
                        g.DrawLine(m_defaultPen, headerRect.Left + strSize.Width, underlineY, Convert.ToSingle(headerRect.Width * 0.7), underlineY);
                    }

                    strHeaderText = oAppSettings.CustomHeaderThree;
                    if (strHeaderText.Length > 0)
                    {
                        checked { currentLine += 1; }
                        yCoordinate = GetCurrentY(currentLine, headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                        g.DrawString(strHeaderText + ": ", m_headerFont, m_defaultBrush, headerRect.Left, yCoordinate);
                        float underlineY = GetCurrentY(checked(currentLine + 1), headerRect.Top, m_headerFont.GetHeight(m_unitsPerInch));
                        SizeF strSize = g.MeasureString(strHeaderText + ": ", m_headerFont);
                        g.DrawLine(m_defaultPen, headerRect.Left + strSize.Width, underlineY, Convert.ToSingle(headerRect.Width * 0.7), underlineY);
                    }
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting PrintFullHeader");
            }

        }

        /// <summary>
        /// Draws the one-line header used on every page except a first page that has the full
        /// header. The app name and version go on the left, the date on the right and the file name
        /// in the centre, all in the same band, with a rule above.
        /// </summary>
        private void PrintSimpleHeader(Graphics g, RectangleF headerRect)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering PrintSimpleHeader");

            try
            {
                string strHeaderText = "";

                g.DrawLine(m_defaultPen, headerRect.Left, headerRect.Top, headerRect.Right, headerRect.Top);

                RectangleF headerLineRect = new RectangleF(headerRect.Left, headerRect.Top, headerRect.Width, m_headerFont.GetHeight(m_unitsPerInch));
                string strDateNow = Microsoft.VisualBasic.Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "Short Date");
                using (StringFormat sFormat = new StringFormat(StringFormatFlags.NoClip))
                {
                    sFormat.Alignment = StringAlignment.Far;
                    sFormat.LineAlignment = StringAlignment.Far;
                    g.DrawString(strDateNow, m_headerFont, m_defaultBrush, headerLineRect, sFormat);

                    sFormat.Alignment = StringAlignment.Near;
                    sFormat.LineAlignment = StringAlignment.Near;
                    g.DrawString(string.Format("{0} {1}", Support.AppName, Support.AppVersion), m_headerFont, m_defaultBrush, headerLineRect, sFormat);

                    try
                    {
                        strHeaderText = Path.GetFileName(m_Filename);
                    }
                    catch (Exception exc)
                    {
                        ProjectData.SetProjectError(exc);
                        strHeaderText = m_Filename;
                        ProjectData.ClearProjectError();
                    }
                    // Centre alignment on both axes places the file name in the middle of the
                    // band. Its fallback on a parse error is the raw m_Filename, as in the full
                    // header.
                    sFormat.Alignment = StringAlignment.Center;
                    sFormat.LineAlignment = StringAlignment.Center;
                    g.DrawString(strHeaderText, m_headerFont, m_defaultBrush, headerLineRect, sFormat);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting PrintSimpleHeader");
            }

        }

        /// <summary>
        /// Draws a rule along the top of the footer band and the current page number at the band's
        /// lower right. The band is one header-font line high, matching GetFooterHeight.
        /// </summary>
        private void PrintFooter(Graphics g, RectangleF footerRect)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering PrintFooter");

            try
            {
                g.DrawLine(m_defaultPen, footerRect.Left, footerRect.Top, footerRect.Right, footerRect.Top);
                RectangleF footerLineRect = new RectangleF(footerRect.Left, footerRect.Top, footerRect.Width, m_headerFont.GetHeight(m_unitsPerInch));
                using (StringFormat sFormat = new StringFormat(StringFormatFlags.NoClip))
                {
                    sFormat.Alignment = StringAlignment.Far;
                    sFormat.LineAlignment = StringAlignment.Far;
                    g.DrawString(string.Format(Resources.PageX0, m_CurrentPage), m_headerFont, m_defaultBrush, footerLineRect, sFormat);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting PrintFooter");
            }
        }

        #endregion

        #region "Convenience Methods"

        /// <summary>
        /// Returns the header band height in drawing units: ten header-font lines on page 1 when
        /// the full header is on, otherwise one. The band must be at least as tall as what
        /// PrintFullHeader or PrintSimpleHeader draws, or the header overlaps the body. The
        /// Graphics argument is not read.
        /// </summary>
        private float GetHeaderHeight(Graphics g)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering GetHeaderHeight");

            try
            {
                if (m_CurrentPage == 1 && m_FullHeader == true)
                    return 10 * m_headerFont.GetHeight(m_unitsPerInch);
                else
                    return m_headerFont.GetHeight(m_unitsPerInch);
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting GetHeaderHeight");
            }
        }

        /// <summary>
        /// Returns one header-font line when the footer is on and zero when it is off. A zero
        /// height lets the body extend down to the bottom margin.
        /// </summary>
        private float GetFooterHeight(Graphics g)
        {
            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering GetFooterHeight");

            try
            {
                if (m_PageFooter == true)
                    return m_headerFont.GetHeight(m_unitsPerInch);
                else
                    return 0;
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting GetFooterHeight");
            }
        }

        #endregion

        #endregion

        #region "Constructors"

        /// <summary>
        /// Fetches all print data once. CRLF and LF become CR, and splitting on "\r" turns CRLF, LF
        /// and CR alike into line breaks.
        /// </summary>
        public CustomPrintDocument(IChildPrint Child, string Filename)
        {
            m_FullHeader = true;
            m_PageFooter = true;
            m_defaultBrush = Brushes.Black;
            m_defaultPen = new Pen(Brushes.Black, 0.25f);

            if (m_logger.IsInfoEnabled)
                m_logger.Info("Entering New");

            try
            {
                string strPrintData = Child.GetPrintData(this).Replace("\r\n", "\r").Replace("\n", "\r");
                m_Lines = strPrintData.Split(Convert.ToChar("\r"));
                m_CurrentLine = 0;
                m_Filename = Filename;
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                    m_logger.Info("Exiting New");
            }
        }

        #endregion

        #region "Logger"

        private readonly static log4net.ILog m_logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region "Class Variables"

        private string m_Filename;
        /// <summary>
        /// Every source line, with no line-break characters, filled once by the constructor.
        /// OnPrintPage reads it by index across pages.
        /// </summary>
        private string[] m_Lines;

        /// <summary>
        /// Index of the next line in m_Lines to print. It is kept between OnPrintPage calls and
        /// reset by OnBeginPrint.
        /// </summary>
        private int m_CurrentLine;

        private int m_CurrentPage;

        private string m_bodyFontName;
        /// <summary>
        /// Drawing units per inch for the current page: 100 for hundredths of an inch, or 72 for
        /// Mono's points. OnPrintPage sets it on each page before any height is measured.
        /// </summary>
        private float m_unitsPerInch = 100f;
        private float m_bodyFontSize;
        private Font m_bodyFont;
        private Font m_headerFont;

        private bool m_FullHeader;
        private bool m_PageFooter;

        private Brush m_defaultBrush;
        private Pen m_defaultPen;

        #endregion

        #region "Class HardMargins"

        /// <summary>
        /// Holds the printer's physical printable rectangle as edges measured from the paper
        /// corner, in hundredths of an inch. Right and Bottom are absolute positions, not widths.
        /// All four edges are zero until a CalcMarginInfo call succeeds.
        /// </summary>
        private class HardMargins
        {

            private float m_leftMargin;
            private float m_rightMargin;
            private float m_topMargin;
            private float m_bottomMargin;

            /// <summary>
            /// GetDeviceCaps capability indexes: physical size in millimetres, resolution in device
            /// pixels, and the offset of the printable area from the paper edge in pixels.
            /// </summary>
            private const short HORZSIZE = 4;
            private const short VERTSIZE = 6;
            private const short HORZRES = 8;
            private const short VERTRES = 10;
            private const short PHYSICALOFFSETX = 112;
            private const short PHYSICALOFFSETY = 113;

            [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            private static extern short GetDeviceCaps(int hDc, short funct);

            public HardMargins()
            {
                m_leftMargin = 0;
                m_rightMargin = 0;
                m_topMargin = 0;
                m_bottomMargin = 0;
            }

            /// <summary>
            /// Converts device pixels to hundredths of an inch. HORZSIZE in millimetres divided by
            /// 25.4 gives inches, and HORZRES divided by that gives pixels per inch. For example,
            /// an offset of 100 pixels on a 4800-pixel, 203.2 mm wide area gives 600 pixels per
            /// inch, a left edge of about 16.67 and a right edge of about 816.67.
            /// </summary>
            public void CalcMarginInfo(int hDc)
            {
                try
                {
                    float physicalOffsetX = Convert.ToSingle(GetDeviceCaps(hDc, PHYSICALOFFSETX));
                    float physicalOffsetY = Convert.ToSingle(GetDeviceCaps(hDc, PHYSICALOFFSETY));
                    float horzRes = Convert.ToSingle(GetDeviceCaps(hDc, HORZRES));
                    float vertRes = Convert.ToSingle(GetDeviceCaps(hDc, VERTRES));
                    float horzSize = Convert.ToSingle(GetDeviceCaps(hDc, HORZSIZE)) / 25.4f;
                    float vertSize = Convert.ToSingle(GetDeviceCaps(hDc, VERTSIZE)) / 25.4f;

                    float horzPixelsPerInch = horzRes / horzSize;
                    float vertPixelsPerInch = vertRes / vertSize;

                    m_leftMargin = physicalOffsetX / horzPixelsPerInch * 100f;
                    m_topMargin = physicalOffsetY / horzPixelsPerInch * 100f;
                    m_bottomMargin = m_topMargin + (vertSize * 100f);
                    m_rightMargin = m_leftMargin + (horzSize * 100f);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Trace.WriteLine(ex.ToString());
                    ProjectData.ClearProjectError();
                }

            }

            /// <summary>
            /// HardMarginX, HardMarginY and PrintableArea are in hundredths of an inch, matching
            /// the gdi32 route. The width and height are swapped in landscape, which treats
            /// PrintableArea as portrait-oriented.
            /// </summary>
            public void CalcMarginInfo(PageSettings pageSettings)
            {
                RectangleF area = pageSettings.PrintableArea;
                m_leftMargin = pageSettings.HardMarginX;
                m_topMargin = pageSettings.HardMarginY;
                m_rightMargin = m_leftMargin + (pageSettings.Landscape ? area.Height : area.Width);
                m_bottomMargin = m_topMargin + (pageSettings.Landscape ? area.Width : area.Height);
                // Mono reports no printable area: the whole page is printable.
                if (area.IsEmpty)
                {
                    m_rightMargin = m_leftMargin + pageSettings.Bounds.Width;
                    m_bottomMargin = m_topMargin + pageSettings.Bounds.Height;
                }
            }

            public float Left
            {
                get { return m_leftMargin; }
            }

            public float Right
            {
                get { return m_rightMargin; }
            }

            public float Top
            {
                get { return m_topMargin; }
            }

            public float Bottom
            {
                get { return m_bottomMargin; }
            }

        }

        #endregion

        #region "Interface Members"

        /// <summary>
        /// The token lines must start with for OnPrintPage to draw a section heading.
        /// </summary>
        public string SectionToken
        {
            get { return SECTION_TOKEN; }
        }

        /// <summary>
        /// The token lines must start with for OnPrintPage to draw an element heading.
        /// </summary>
        public string ElementToken
        {
            get { return ELEMENT_TOKEN; }
        }

        #endregion

    }

}
