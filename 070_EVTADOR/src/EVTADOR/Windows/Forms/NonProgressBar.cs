/*
 * Draws an activity indicator with no progress value: a row of small squares or dots across the
 * control, one of which is enlarged, recolored and outlined while a background thread moves it
 * along. Start creates a worker thread and a stop event. Each step, the worker moves
 * currentHighlightPosition left to right or back and forth, posts Invalidate to the UI thread and
 * sleeps ChangeDelay milliseconds. OnPaint reads the current and previous positions under
 * backgroundLock and draws every element, the previous one slightly enlarged as a trail. Stop,
 * also run by Dispose, signals the event and joins the thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Drawing.Drawing2D;

using EVTADOR.Threading;

namespace EVTADOR.Windows.Forms
{
    public class NonProgressBar : UserControl
    {        
        public enum HighlightMotionStyle
        {
            LeftToRight,
            Bouncy
        }

        public enum VisualStyle
        {
            Squares,
            Dots
        }

        /// <summary>
        /// 0 while the bouncy highlight moves right, 1 while it moves left; only the worker thread
        /// changes it.
        /// </summary>
        private int bouncyDirection = 0;
        private const int RECT_SIDE_SIZE = 8;
        /// <summary>
        /// Number of elements that fit in the current Width, recomputed on layout and resize; the
        /// worker reads it to know where to wrap or turn around.
        /// </summary>
        private int totalSquares = 0;
        private int stepSize = 0;
        private Color highlightColor = Color.Red;
        /// <summary>
        /// Milliseconds the worker sleeps between steps; the ChangeDelay setter keeps it within
        /// 0..1000.
        /// </summary>
        private int changeDelay = 150;
        private HighlightMotionStyle highlightMotionStyle = HighlightMotionStyle.LeftToRight;
        private VisualStyle visualStyle = VisualStyle.Squares;
        private BorderStyle borderStyle = BorderStyle.None;
        private Color borderColor = Color.Black;
        private bool useThemes = false;
        /// <summary>
        /// Created only if the application is themed when the control is constructed; otherwise it
        /// stays unset.
        /// </summary>
        private XPThemeManager themeManager;
        private bool isRunning = false;
        /// <summary>
        /// Set by Start and cleared by Stop together with backgroundThread; the worker polls it
        /// once per step.
        /// </summary>
        private ManualResetEvent stopEvent = null;
        private Thread backgroundThread = null;
        /// <summary>
        /// Element indices the worker writes and OnPaint reads, guarded by backgroundLock; -1 means
        /// no element is marked, as before Start and after the worker exits.
        /// </summary>
        private int previousHighlightPosition = -1;
        private int currentHighlightPosition = -1;
        /// <summary>
        /// Set by Dispose before stopping, so the exiting worker does not post a repaint to a
        /// control that is being torn down.
        /// </summary>
        private bool disposed = false;
        private object backgroundLock = new object();

        /// <summary>
        /// Guards highlightMotionStyle, which the UI thread writes through MotionStyle while the
        /// worker reads it on every step.
        /// </summary>
        private ReaderWriterLock propertyLock = new ReaderWriterLock();
        private Container components = null;

        public NonProgressBar()
        {
            // All drawing happens in OnPaint and is double-buffered, so the repaint on every step
            // does not flicker; a transparent BackColor is also allowed.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.SupportsTransparentBackColor |                      
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer,
                     true);

            InitializeComponent();
            
            // 14 pixels per element: the 8-pixel element plus a 6-pixel gap.
            stepSize = RECT_SIDE_SIZE + 6;
            UpdateTotalSquares();            
            if (XPThemeManager.IsAppThemed)
            {
                themeManager = new XPThemeManager(this);               
            }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "NonProgressBar";
            this.Size = new Size(24, 24);
        }
        #endregion        
        #region Clean up code

        protected override void Dispose(bool disposing)
        {
            // disposed is set first and Stop then joins the worker, so the worker thread has ended
            // before the base class releases the control.
            if (disposing)
            {
                disposed = true;
                Stop();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
        #region Drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);           
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            
            // The border is drawn first so the elements paint over it where they overlap.
            DrawBorder(e);
            DrawProgressElements(e.Graphics);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // The element count depends on Width, so both layout and resize recompute it and
            // repaint.
            UpdateTotalSquares();
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateTotalSquares();
            Invalidate();
        }

        private void UpdateTotalSquares()
        {
            // stepSize is still 0 while the constructor runs InitializeComponent, whose Size
            // assignment raises resize and layout first; this check keeps that early call from
            // dividing by zero.
            if (stepSize > 0)
            {
                // 6 pixels of left margin are reserved; e.g. Width 150 gives (150 - 6) / 14 = 10
                // elements, and the default width of 24 gives 1.
                totalSquares = (Width - 6) / stepSize;              
            }
        }

        private void DrawBorder(PaintEventArgs e)
        {
            // The themed frame is used only when UseThemes is on, a border style other than None
            // is set and the app is themed; the theme data is opened and closed on every paint.
            if (useThemes && borderStyle != BorderStyle.None && XPThemeManager.IsAppThemed)
            {
                themeManager.OpenThemeData("PROGRESS");
                themeManager.DrawThemeBackground(e.Graphics, (int)PROGRESS_PARTS.PP_BAR, 1, new Rectangle(new Point(0, 0), new Size(Width - 1, Height - 1)),
                                                 e.ClipRectangle);
                themeManager.CloseThemeData();
            }
            else if (borderStyle == BorderStyle.FixedSingle)
            {
                // Width - 1 and Height - 1 because DrawRectangle draws one pixel past the given
                // size.
                e.Graphics.DrawRectangle(new Pen(borderColor), new Rectangle(new Point(0, 0), new Size(Width - 1, Height - 1)));
            }
            else if (borderStyle == BorderStyle.Fixed3D)
            {
                // Dark top and left edges with light bottom and right edges give a sunken look.
                e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(Width - 1, 0));
                e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(0, Height - 2));
                e.Graphics.DrawLine(SystemPens.ControlLightLight, new Point(0, Height - 1), new Point(Width - 1, Height - 1));
                e.Graphics.DrawLine(SystemPens.ControlLightLight, new Point(Width - 1, 1), new Point(Width - 1, Height - 1));
            }
        }

        private void DrawProgressElements(Graphics g)
        {
            // These stay -1 in design mode, so the designer shows every element plain and without
            // an outline.
            int currentPosition = -1,
                previousPosition = -1;
            Size rectSize = new Size(RECT_SIDE_SIZE, RECT_SIDE_SIZE);
            // Centers the 8-pixel element vertically; e.g. Height 24 gives y = 12 - 4 = 8.
            int y = Height / 2 - RECT_SIDE_SIZE / 2;

            // Element i starts at x = 6 + 14 * i, matching the 6-pixel margin that
            // UpdateTotalSquares reserves.
            int x = 6;
            for (int i = 0; i < totalSquares; i++)
            {
                if (!DesignMode)
                {
                    // Both positions are copied under the lock so they are read as the pair the
                    // worker wrote together.
                    using (TimedLock lck = TimedLock.Lock(backgroundLock))
                    {
                        currentPosition = currentHighlightPosition;
                        previousPosition = previousHighlightPosition;                        
                    }
                }
                
                if (i != currentPosition && i != previousPosition)
                {
                    // The cast gives the conditional a delegate type, so the FillRectangle or
                    // FillEllipse overload taking a Brush and a Rectangle is bound, depending on
                    // Style.
                    DrawFilledElement((visualStyle == VisualStyle.Squares ? (DrawFilledElementFunctor)g.FillRectangle : g.FillEllipse),
                                      new SolidBrush(useThemes ? getThemedForeColor() : ForeColor),                                        
                                      new Rectangle(new Point(x, y), rectSize));                    
                }
                else if (i == previousPosition)
                {
                    // The previous position trails the highlight: 1 pixel larger on each side
                    // (10x10) in the normal fore color.
                    DrawFilledElement((visualStyle == VisualStyle.Squares ? (DrawFilledElementFunctor)g.FillRectangle : g.FillEllipse),
                                      new SolidBrush(useThemes ? getThemedForeColor() : ForeColor), 
                                      new Rectangle(new Point(x - 1, y - 1), new Size(RECT_SIDE_SIZE + 2, RECT_SIDE_SIZE + 2)));
                }
                else
                {
                    // The current position is 2 pixels larger on each side (12x12) and uses the
                    // highlight color.
                    DrawFilledElement((visualStyle == VisualStyle.Squares ? (DrawFilledElementFunctor)g.FillRectangle : g.FillEllipse),
                                      new SolidBrush(useThemes ? getThemedHighlightColor() : highlightColor),
                                      new Rectangle(new Point(x - 2, y - 2 ), new Size(RECT_SIDE_SIZE + 4, RECT_SIDE_SIZE + 4)));
                }

                if (!DesignMode)
                {
                    if (i == currentPosition)
                    {
                        // The current element also gets a 2-pixel WhiteSmoke outline 3 pixels
                        // outside its base square. It is drawn after the fill so it sits on top.
                        DrawOutlineElement((visualStyle == VisualStyle.Squares ? (DrawOutlineElementFunctor)g.DrawRectangle : g.DrawEllipse),
                                           new Pen(Color.WhiteSmoke, 2),
                                           new Rectangle(new Point(x - 3, y - 3), new Size(RECT_SIDE_SIZE + 6, RECT_SIDE_SIZE + 6)));
                    }
                }

                x += stepSize;
            }
        }

        /// <summary>
        /// Picks a fixed fill color from the current theme file name and, for the first file, its
        /// color scheme name. Any other theme uses the system highlight color, and an unthemed app
        /// falls back to ForeColor.
        /// </summary>
        private Color getThemedForeColor()
        {
            if (XPThemeManager.IsAppThemed)
            {
                string themeFileName = themeManager.GetThemeFileName();
                string themeColorName = themeManager.GetThemeColorName();

                if (themeFileName.IndexOf("Luna.msstyles") >= 0)
                {
                    if (themeColorName == "NormalColor")
                    {
                        return Color.FromArgb(40, 210, 43);
                    }
                    else if (themeColorName == "HomeStead")
                    {
                        return Color.FromArgb(228, 134, 74);
                    }
                    else
                    {
                        return Color.FromArgb(131, 174, 118);
                    }
                }
                else if (themeFileName.IndexOf("Royale.msstyles") >= 0)
                {
                    return Color.FromArgb(59, 208, 71);
                }
                else
                {
                    return SystemColors.Highlight;
                }
            }

            return ForeColor;
        }

        /// <summary>
        /// Uses the same theme matching as getThemedForeColor but returns the lighter highlight
        /// shades; an unthemed app falls back to HighlightColor.
        /// </summary>
        private Color getThemedHighlightColor()
        {
            if (XPThemeManager.IsAppThemed)
            {
                string themeFileName = themeManager.GetThemeFileName();
                string themeColorName = themeManager.GetThemeColorName();

                if (themeFileName.IndexOf("Luna.msstyles") >= 0)
                {
                    if (themeColorName == "NormalColor")
                    {
                        return Color.FromArgb(149, 233, 150);
                    }
                    else if (themeColorName == "HomeStead")
                    {
                        return Color.FromArgb(233, 168, 127);
                    }
                    else
                    {
                        return Color.FromArgb(195, 227, 186);
                    }
                }
                else if (themeFileName.IndexOf("Royale.msstyles") >= 0)
                {
                    return Color.FromArgb(29, 235, 44);
                }
                else
                {
                    return SystemColors.Highlight;
                }            
            }

            return highlightColor;
        }

        private delegate void DrawFilledElementFunctor(Brush brush, Rectangle rect);

        private void DrawFilledElement(DrawFilledElementFunctor functor, Brush brush, Rectangle rect)
        {
            functor(brush, rect);
        }

        private delegate void DrawOutlineElementFunctor(Pen pen, Rectangle rect);

        private void DrawOutlineElement(DrawOutlineElementFunctor functor, Pen pen, Rectangle rect)
        {            
            functor(pen, rect);            
        }
        #endregion
        #region Update Highlight Position

        /// <summary>
        /// Worker loop run on the thread that Start creates; it repeats until stopEvent is set.
        /// </summary>
        private void UpdateHighlightPosition()
        {
            // The zero timeout polls without blocking, so Stop is noticed only between steps and
            // may wait up to one ChangeDelay plus a step.
            while (!stopEvent.WaitOne(0, false))
            {
                // AcquireReaderLock throws if the lock is not granted within 10 seconds.
                propertyLock.AcquireReaderLock(10000);

                HighlightMotionStyle hms;

                try
                {
                    // The style is copied out so the lock is held only for this read.
                    hms = highlightMotionStyle;
                }
                finally
                {
                    propertyLock.ReleaseReaderLock();
                }

                if (hms == HighlightMotionStyle.LeftToRight)
                {
                    using (TimedLock lck = TimedLock.Lock(backgroundLock))
                    {
                        // previous takes the old value before the move, which produces the
                        // trailing element one step behind.
                        previousHighlightPosition = currentHighlightPosition;
                        currentHighlightPosition++;

                        // Values run from 0 through totalSquares inclusive before wrapping to 0;
                        // from the starting -1, the first step gives 0.
                        if (currentHighlightPosition > totalSquares)
                        {
                            currentHighlightPosition = 0;
                        }

                        try
                        {
                            // BeginInvoke only queues the repaint and does not wait, so the worker
                            // never blocks on the UI thread, which may be sitting in Stop's Join.
                            // A failure to post, such as when no window handle exists yet, is
                            // ignored.
                            BeginInvoke(new MethodInvoker(Invalidate));
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    using (TimedLock lck = TimedLock.Lock(backgroundLock))
                    {
                        previousHighlightPosition = currentHighlightPosition;

                        if (bouncyDirection == 0)
                        {
                            currentHighlightPosition++;

                            // Trace with 5 elements: 0,1,2,3,4, where the clamp at 4 flips the
                            // direction, then 3,2,1,0; the next -1 is turned into 1 and the
                            // direction flips back, so each end is shown once per pass.
                            if (currentHighlightPosition >= totalSquares - 1)
                            {
                                currentHighlightPosition = totalSquares - 1;
                                bouncyDirection = 1;
                            }
                        }
                        else
                        {
                            currentHighlightPosition--;

                            if (currentHighlightPosition < 0)
                            {
                                currentHighlightPosition = 1;
                                bouncyDirection = 0;
                            }
                        }

                        try
                        {
                            BeginInvoke(new MethodInvoker(Invalidate));
                        }
                        catch
                        {
                        }
                    }
                }

                // The sleep runs outside backgroundLock, so painting is not held up during the
                // delay.
                Thread.Sleep(changeDelay);
            }

            // After the loop ends, both positions return to -1 and one last repaint clears the
            // highlight. That repaint is skipped when Dispose started the stop.
            currentHighlightPosition = -1;
            previousHighlightPosition = -1;

            try
            {
                if (!disposed)
                {
                    BeginInvoke(new MethodInvoker(Invalidate));
                }
            }
            catch
            {
            }            
        }

        public void Start()
        {            
            // Does nothing while a worker thread exists, so repeated calls start only one.
            if (backgroundThread == null)
            {                
                backgroundThread = new Thread(new ThreadStart(UpdateHighlightPosition));
                // The event is created before the thread starts, because the worker reads
                // stopEvent at its first loop check.
                stopEvent = new ManualResetEvent(false);
                backgroundThread.Start();
                isRunning = true;                
            }
        }

        public void Stop()
        {
            // Blocks the caller until the worker exits and does nothing when not running.
            // Afterwards Start can create a fresh worker.
            if (isRunning)
            {
                stopEvent.Set();
                backgroundThread.Join();

                stopEvent = null;
                backgroundThread = null;
                isRunning = false;
            }
        }
        #endregion

        #region Properties
        [Category("Appearance"),
         Description("The color of the active indicator."),
         DefaultValue(typeof(Color), "Red")]
        public Color HighlightColor
        {
            get { return highlightColor; }
            set
            {
                // Used directly unless UseThemes is on in a themed app, in which case the theme's
                // highlight shade is drawn instead.
                highlightColor = value;
                Invalidate();
            }
        }

        [Category("Behavior"),
         Description("The delay time between steps."),
         DefaultValue(150)]
        public int ChangeDelay
        {
            get { return changeDelay; }
            set
            {
                // Changes are ignored while the worker runs. Otherwise the value is clamped, e.g.
                // 2500 becomes 1000 and -5 becomes 0.
                if (isRunning == false)
                {
                    if (value < 0)
                    {
                        value = 0;
                    }

                    if (value > 1000)
                    {
                        value = 1000;
                    }

                    changeDelay = value;
                }
            }
        }

        [Category("Behavior"),
         Description("The style of the highlight indicator."),
         DefaultValue(HighlightMotionStyle.LeftToRight)]
        public HighlightMotionStyle MotionStyle
        {
            get
            {
                // This is the only property behind propertyLock, because the worker reads the
                // style every step; a new value takes effect at the next step.
                propertyLock.AcquireReaderLock(10000);

                try
                {
                    return highlightMotionStyle;
                }
                finally
                {
                    propertyLock.ReleaseReaderLock();
                }
            }

            set
            {
                propertyLock.AcquireWriterLock(10000);

                try
                {
                    highlightMotionStyle = value;
                }
                finally
                {
                    propertyLock.ReleaseWriterLock();
                }
            }
        }

        [Category("Appearance"),
         Description("The visual style of the control."),
         DefaultValue(VisualStyle.Squares)]
        public VisualStyle Style
        {
            get
            {
                return visualStyle;
            }
            set
            {
                visualStyle = value;
                Invalidate();
            }
        }

        [Category("Appearance"),
         Description("The border style of the control."),
         DefaultValue(BorderStyle.None)]
        public BorderStyle BorderStyle
        {
            get
            {
                return borderStyle;
            }
            set
            {
                borderStyle = value;
                Invalidate();
            }
        }

        [Category("Appearance"),
         Description("The border color of the control."),
         DefaultValue(typeof(Color), "Black")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        [Category("Appearance"),
         Description("Get/Set if the control uses theme colors."),
         DefaultValue(false)]
        public bool UseThemes
        {
            get
            {
                return useThemes;
            }
            set
            {
                // Switches both the element colors and, when a border style is set, the border to
                // theme-derived drawing.
                useThemes = value;
                Invalidate();
            }
        }
        #endregion                
    }
}
