/*
 * Models an image widget that holds a path or URL, a refresh time, a border and a visibility
 * setting. DrawWidget paints a light gray box with a bundled picture, and DrawSelection adds eight
 * black resize handles. Data writes the settings as one comma-separated record whose field order
 * matches the *_INDEX constants, and GetPrintData writes them as labelled lines.
 * LoadImageFromUrlAsync downloads an image on a background task and draws it, or the bundled
 * picture on any failure, on the scheduler captured from the caller's synchronization context.
 * Clone rebuilds the widget through the constructor and then copies its settings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Plasmoid.Extensions;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Display.Widgets.Converters;

namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    public class ImageWidget : ResizableWidget, IResizableWidget, ISelectableWidget, IWidget, ICloneable, IAlias
    {
        #region Constants

        /// <summary>
        /// Initial width and height passed to the base constructor for every new image widget.
        /// </summary>
        private const int DEFAULT_HEIGHT = 100;
        private const int DEFAULT_WIDTH = 100;

        /// <summary>
        /// Zero-based positions of these settings in the Data record: splitting
        /// "7,L,T,W,H,B,V,R,P,S" on commas puts the border at 5, visibility at 6, refresh time at
        /// 7, path at 8 and screen at 9.
        /// </summary>
        public const int BORDER_INDEX = 5;
        public const int VISIBLE_INDEX = 6;
        public const int REFRESHTIME_INDEX = 7;
        public const int PATH_INDEX = 8;
        public const int SCREEN_INDEX = 9;

        #endregion

        #region Private Members

        /// <summary>
        /// Backing field for Path; it stays null until the constructor assigns an empty string.
        /// </summary>
        private string m_path;
        /// <summary>
        /// Backing field for Alias, at most eight characters once set through the property.
        /// </summary>
        private string m_alias;

        #endregion

        #region ImageWidget()

        public ImageWidget(int index, int screen, Point position)
            : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // The default alias is "img" plus the index, so index 12 gives "img12"; longer results
            // are cut to eight characters by the Alias setter.
            Alias = String.Format("img{0}", index);
            RefreshTime = 0;
            Path = "";
            Border = (int)BorderStyleValue.Flat;
            Visible = (int)WidgetVisibility.Visible;
        }

        #endregion

        /// <summary>
        /// Paints a light gray fill and stretches the bundled picture over DrawBounds; the picture
        /// comes from the application resources, not from Path.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {
            graphics.FillRectangle(Brushes.LightGray, DrawBounds);
            graphics.DrawImage(Properties.Resources.picture, DrawBounds);

            // Only RaisedDown draws an outline, so a new widget, whose default border is Flat, has
            // none.
            if (Border == (int) BorderStyleValue.RaisedDown)
            {
                using (var borderPen = new Pen(Color.Black))
                {
                    // Draw border.
                    graphics.DrawRoundedRectangle(borderPen, DrawBounds.Left, DrawBounds.Top, DrawBounds.Width, DrawBounds.Height, 2);
                }
            }
        }

        /// <summary>
        /// Runs the download on a task and draws the result into graphics on the scheduler captured
        /// here; FromCurrentSynchronizationContext throws InvalidOperationException when the
        /// calling thread has no synchronization context, so this must be called from such a
        /// thread, for example the UI thread.
        /// </summary>
        private void LoadImageFromUrlAsync(string url, Graphics graphics)
        {
            var disPatch = TaskScheduler.FromCurrentSynchronizationContext();
            Task.Factory.StartNew(() =>
            {
                var webRequest = (HttpWebRequest)WebRequest.Create(url);
                var webResponse = (HttpWebResponse)webRequest.GetResponse();

                // Only 200, 301 and 302 responses are read; any other status returns null, and the
                // continuation then draws the bundled picture.
                if (webResponse.StatusCode == HttpStatusCode.OK || webResponse.StatusCode == HttpStatusCode.MovedPermanently || webResponse.StatusCode == HttpStatusCode.Found)
                {
                    // Content types such as "image/png" or "IMAGE/JPEG" pass, while "text/html"
                    // returns null.
                    if (webResponse.ContentType.StartsWith("image", StringComparison.OrdinalIgnoreCase))
                    {
                        using (Stream stream = webResponse.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                var img = Image.FromStream(stream);
                                using (var binaryStream = new MemoryStream())
                                {
                                    // The decoded image is re-encoded as PNG and returned as a
                                    // byte array, which the continuation decodes again with
                                    // ImageConverter.
                                    img.Save(binaryStream, System.Drawing.Imaging.ImageFormat.Png);
                                    return binaryStream.ToArray();
                                }
                            }
                        }
                    }
                }
                return null;
            }).ContinueWith(x =>
            {
                // The continuation runs whether the task succeeded or faulted, so the exception is
                // checked before Result, whose getter would rethrow it.
                if (x.Exception != null)
                {
                    Trace.WriteLine(x.Exception);
                    // Any failure, including a network error thrown by GetResponse, falls back to
                    // the bundled picture.
                    graphics.DrawImage(Properties.Resources.picture, DrawBounds);
                }
                else
                {
                    if (x.Result != null)
                    {
                        try
                        {
                            ImageConverter converter = new ImageConverter();
                            // ImageConverter turns the PNG bytes back into an Image; a null result
                            // or a conversion error also draws the bundled picture.
                            var img = (Image)converter.ConvertFrom(x.Result);

                            graphics.DrawImage(img ?? Properties.Resources.picture, DrawBounds);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex);
                            graphics.DrawImage(Properties.Resources.picture, DrawBounds);
                        }

                    }
                    else
                    {
                        graphics.DrawImage(Properties.Resources.picture, DrawBounds);
                    }
                }

            }, disPatch);
        }

        #region Widget Implementation

        /// <summary>
        /// Fills the eight resize-handle rectangles inherited from ResizableWidget, four corners
        /// and four edges, in black.
        /// </summary>
        public override void DrawSelection(Graphics graphics)
        {
            using (var sb = new SolidBrush(Color.Black))
            {
                graphics.FillRectangle(sb, ResizeLeftTop);
                graphics.FillRectangle(sb, ResizeRightTop);
                graphics.FillRectangle(sb, ResizeLeftBottom);
                graphics.FillRectangle(sb, ResizeRightBottom);
                graphics.FillRectangle(sb, ResizeLeft);
                graphics.FillRectangle(sb, ResizeTop);
                graphics.FillRectangle(sb, ResizeRight);
                graphics.FillRectangle(sb, ResizeBottom);
            }
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// The constructor gives the copy the same Index, Screen and Position along with default
        /// settings, and the initializer then overwrites every setting, Alias included.
        /// </summary>
        public object Clone()
        {
            return new ImageWidget(Index, Screen, Position)
            {
                Width = Width,
                Height = Height,
                Alias = Alias,
                Border = Border,
                Path = Path,
                RefreshTime = RefreshTime,
                Visible = Visible
            };
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// StringLength(255) here and Range(0, 300) on RefreshTime are metadata only; neither
        /// setter shown checks length or range.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Path/Url")]
        [StringLength(255)]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines the path or url of the image to display")]
        public string Path
        {
            get { return m_path; }
            set
            {
                if (m_path == value)
                {
                    return;
                }
                m_path = value;
            }
        }

        [Category("Appearance")]
        [DisplayName("RefreshTime")]
        [Range(0, 300)]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines how often to refresh the image from its path. This value is in seconds.")]
        public int RefreshTime { get; set; }

        /// <summary>
        /// Writes one line per setting, such as "Widget #3 Alias:  img3". Argument 3, the value,
        /// follows ": " and a space, and argument 2, the newline, comes last. A blank line ends the
        /// block.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            var printDataBuilder = new StringBuilder();
            printDataBuilder.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Image");
            printDataBuilder.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            printDataBuilder.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            printDataBuilder.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            printDataBuilder.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            printDataBuilder.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            printDataBuilder.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            printDataBuilder.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            printDataBuilder.AppendFormat("Widget #{0} Border{1} {3}{2}", Index, ": ", Environment.NewLine, Border);
            printDataBuilder.AppendFormat("Widget #{0} Path/Url{1} {3}{2}", Index, ": ", Environment.NewLine, Path);
            printDataBuilder.AppendFormat("Widget #{0} Refresh Time{1} {3}{2}", Index, ": ", Environment.NewLine, RefreshTime);
            printDataBuilder.Append(Environment.NewLine);
            return printDataBuilder.ToString();
        }

        #endregion

        #region IWidget Implementation

        public WidgetType Type
        {
            get { return WidgetType.ImageWidget; }
        }

        /// <summary>
        ///  Returns the Alias of the Widget
        /// </summary>
        public override string ToString()
        {
            // For Alias "img3" this returns "img3 : Image".
            return Alias + " : Image";
        }

        #endregion

        #region IAlias Implementation

        [Browsable(false)]
        [ReadOnly(true)]
        public string Data
        {
            // Ten comma-separated fields, starting with the constant 7 and ending with Screen;
            // Path is written unchanged, so the record keeps ten fields only while Path contains
            // no comma.
            get { return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}", 7, Left, Top, Width, Height, Border, Visible, RefreshTime, Path, Screen); }
        }

        /// <summary>
        /// Range(1, 2) describes the allowed values to tools; the auto property stores any integer.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Border Style")]
        [Description("Returns/sets value that determines if a border is displayed.")]
        [TypeConverter(typeof(BorderStyleConverter))]
        [Range(1, 2)]
        [Browsable(true)]
        [ReadOnly(false)]
        public int Border { get; set; }

        public string Alias
        {
            get { return m_alias; }
            set
            {
                // Truncates to eight characters, so "imgwidget1" becomes "imgwidge"; a null value
                // throws when Length is read.
                if (value.Length > 8)
                    value = value.Substring(0, 8);
                m_alias = value;
            }
        }

        /// <summary>
        /// Holds a WidgetVisibility value as an integer, and WidgetBoolConverter handles its
        /// conversion in the property grid.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Visible")]
        [Description("Returns/sets the value that determines whether a widget is visible or hidden.")]
        [TypeConverter(typeof(WidgetBoolConverter))]
        [Range(1, 2)]
        [Browsable(true)]
        [ReadOnly(false)]
        public int Visible { get; set; }

        #endregion
    }
}
