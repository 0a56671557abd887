/*
 * A looping "busy" indicator control: it draws a row of circles or squares across its width and
 * steps one enlarged marker along the row, wrapping back to the first. StartProcess starts a
 * background thread. While a ManualResetEvent stays signaled, that thread raises a shared counter
 * under m_indexLock every 150 ms and posts AdvanceMarker to the UI thread. AdvanceMarker turns the
 * counter into the active index and invalidates only the old and new marker areas, which OnPaint
 * then redraws. StopProcess resets the event and joins the thread, and Dispose calls it.
 * RecalcCount derives the element count from width, size and spacing whenever these change or the
 * control is resized.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.Reflection;
using log4net;

namespace EVTADOR.Revolution {

/// <summary>
/// DrawShape fills an ellipse for Circle and a rectangle for Square, both in the control's
/// ForeColor.
/// </summary>
public enum ElementStyle : byte
{
    Square = 0,
    Circle = 1
}

public class PerpetualProgressBar : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Guards m_counter and currentActiveItem, which the background thread and the UI thread both
    /// touch.
    /// </summary>
    private object m_indexLock;
    /// <summary>
    /// Raised by the background thread on each tick; AdvanceMarker reads it and resets it to 0 when
    /// the marker wraps.
    /// </summary>
    private int m_counter;
    private System.Threading.Thread m_BackgroundThread;
    /// <summary>
    /// Stays signaled while the animation should run; the worker checks it without waiting on each
    /// pass, so Reset ends the loop within one sleep.
    /// </summary>
    private System.Threading.ManualResetEvent m_manRestartEvent;
    /// <summary>
    /// Set by StartProcess and cleared by StopProcess; while it is false, OnPaint draws nothing
    /// beyond the background.
    /// </summary>
    private bool isRunning;
    /// <summary>
    /// One-based index of the enlarged element; 0 highlights nothing, because the paint loop starts
    /// at 1.
    /// </summary>
    private int currentActiveItem;
    private static readonly log4net.ILog m_logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public PerpetualProgressBar() : base()
    {
        m_indexLock = new object();
        m_ShapeToDraw = ElementStyle.Circle;
        m_ShapeSize = 5;
        m_ShapeSpacing = 5;
        m_CycleSpeed = 800;
        // Starting count only; RecalcCount replaces it from the width on resize.
        m_ShapeCount = 10;
        m_BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
        // This call is required by the Windows Form Designer.
        InitializeComponent();
        // Double-buffered user painting inside WM_PAINT keeps the frequent repaints from
        // flickering, and ResizeRedraw repaints the whole control after a resize.
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(ControlStyles.UserPaint, true);
        this.SetStyle(ControlStyles.ResizeRedraw, true);
    }

    // UserControl overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Joins the background loop so that it has exited before the components are released.
            StopProcess();
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    // Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // PerpetualProgressBar
        // 
        this.Name = "PerpetualProgressBar";
        this.Size = new System.Drawing.Size(206, 46);
        this.BackColor = System.Drawing.Color.LightSkyBlue;
        this.ResumeLayout(false);
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        base.OnPaint(e);
        if (this.Visible)
        {
            if (isRunning)
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // The border is redrawn around the whole client area on every paint, including the
                // partial repaints caused by AdvanceMarker.
                ControlPaint.DrawBorder3D(g, this.ClientRectangle, BorderStyle);
                int j;
                var loopTo = m_ShapeCount;
                // One-based, to match CalculateItemPosition and currentActiveItem.
                for (j = 1; j <= loopTo; j++)
                {
                    var current = CalculateItemPosition(j);
                    int i = current.X;
                    int k = current.Y;
                    if (j == currentActiveItem)
                    {
                        checked
                        {
                            // The active element is 4 px larger and shifted 2 px up and left, so
                            // it stays centered: a 5 px shape at (5,21) becomes 9 px at (3,19).
                            DrawShape(g, m_ShapeToDraw, i - 2, k - 2, m_ShapeSize + 4);
                        }
                    }
                    else
                    {
                        DrawShape(g, m_ShapeToDraw, i, k, m_ShapeSize);
                    }
                }
            }
        }
    }

    protected override void OnResize(System.EventArgs e)
    {
        // Recounting before base.OnResize means that Resize handlers and the ResizeRedraw repaint
        // already see the new count.
        RecalcCount();
        base.OnResize(e);
    }

    /// <summary>
    /// Extra margin added to each invalidated marker area, beyond the 4 px enlargement.
    /// </summary>
    private const int SIZE_INCR = 2;

    [Category("Appearance")]
    public System.Windows.Forms.Border3DStyle BorderStyle
    {
        get
        {
            return m_BorderStyle;
        }

        set
        {
            if (value != m_BorderStyle)
            {
                m_BorderStyle = value;
                this.Invalidate();
            }
        }
    }

    private ElementStyle m_ShapeToDraw;

    [Category("Appearance")]
    public ElementStyle ShapeToDraw
    {
        get
        {
            return m_ShapeToDraw;
        }

        set
        {
            if (value != m_ShapeToDraw)
            {
                m_ShapeToDraw = value;
                // Clears the highlight until AdvanceMarker next sets it from m_counter.
                currentActiveItem = 0;
                this.Invalidate();
            }
        }
    }

    private int m_ShapeSize;

    [Category("Appearance")]
    public int ShapeSize
    {
        get
        {
            return m_ShapeSize;
        }

        set
        {
            // Zero or negative sizes are ignored, which keeps the divisor in RecalcCount positive.
            if (value != m_ShapeSize & value > 0)
            {
                m_ShapeSize = value;
                currentActiveItem = 0;
                RecalcCount();
                this.Invalidate();
            }
        }
    }

    private int m_ShapeSpacing;

    [Category("Appearance")]
    public int ShapeSpacing
    {
        get
        {
            return m_ShapeSpacing;
        }

        set
        {
            if (value != m_ShapeSpacing & value > 0)
            {
                m_ShapeSpacing = value;
                currentActiveItem = 0;
                RecalcCount();
                this.Invalidate();
            }
        }
    }

    private int m_CycleSpeed;
    /// <summary>
    /// Number of elements drawn; AdvanceMarker wraps once it is reached.
    /// </summary>
    private int m_ShapeCount;

    public int ShapeCount
    {
        get
        {
            return m_ShapeCount;
        }
    }

    [Category("Behavior")]
    public int CycleSpeed
    {
        get
        {
            return m_CycleSpeed;
        }

        set
        {
            // The count is zeroed first; if the width then yields no positive count, RecalcCount
            // leaves it at 0 and no elements are drawn.
            if (m_CycleSpeed != value)
            {
                m_CycleSpeed = value;
                m_ShapeCount = 0;
                RecalcCount();
            }
        }
    }

    private System.Windows.Forms.Border3DStyle m_BorderStyle;

    /// <summary>
    /// Runs on the UI thread through BeginInvoke. With counter 3 and count 10, the marker moves to
    /// 4 and areas 3 and 4 are repainted. With counter 10, the counter is reset to 0, the marker
    /// goes to 1, and areas 10 and 1 are repainted.
    /// </summary>
    private void AdvanceMarker()
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering AdvanceMarker");
        }

        try
        {
            // Holding the lock keeps the worker's increment from interleaving with this
            // read-and-reset.
            object tempLock = m_indexLock;
            lock (tempLock)
            {
                currentActiveItem = m_counter;
                int oldActiveItem = currentActiveItem;
                // Resetting m_counter here makes the next tick produce 1, which moves the marker
                // to 2.
                if (currentActiveItem >= m_ShapeCount)
                {
                    m_counter = 0;
                    currentActiveItem = 1;
                }
                else
                    checked { currentActiveItem += 1; }

                // Only the two marker areas are invalidated, not the whole control.
                Invalidate(CalcItemRectangle(oldActiveItem));
                Invalidate(CalcItemRectangle(currentActiveItem));
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting AdvanceMarker");
            }
        }
    }

    private void IncrementCounter()
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering IncrementCounter");
        }

        try
        {
            // The delegate is built once and reused on every tick.
            System.Windows.Forms.MethodInvoker advanceDelegate = AdvanceMarker;
            // WaitOne(0) returns the signaled state at once; the loop ends after StopProcess calls
            // Reset.
            while (m_manRestartEvent.WaitOne(0, false))
            {
                object tempLock = m_indexLock;
                lock (tempLock)
                {
                    checked { m_counter += 1; }
                }

                // BeginInvoke posts the call without waiting, so this thread never blocks on the
                // UI thread, and StopProcess's Join from the UI thread can finish.
                BeginInvoke(advanceDelegate);

                // Fixed step between marker moves.
                Thread.Sleep(150);
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting IncrementCounter");
            }
        }
    }

    public void StartProcess()
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering StartProcess");
        }

        try
        {
            // A second call while a thread exists does nothing.
            if (m_BackgroundThread == null)
            {
                {
                    m_BackgroundThread = new Thread(IncrementCounter);
                    // The event is created signaled before Start, so the loop's first check
                    // passes.
                    m_manRestartEvent = new ManualResetEvent(true);

                    m_BackgroundThread.Start();
                    isRunning = true;
                }
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting StartProcess");
            }
        }
    }

    public void StopProcess()
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering StopProcess");
        }

        try
        {
            if (isRunning)
            {
                // Reset first so the loop exits, then Join waits up to one 150 ms sleep. Nulling
                // both fields lets StartProcess create fresh ones.
                m_manRestartEvent.Reset();
                m_BackgroundThread.Join();

                m_manRestartEvent = null;
                m_BackgroundThread = null;

                isRunning = false;
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting StopProcess");
            }
        }
    }

    private void RecalcCount()
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering RecalcCount");
        }

        try
        {
            int width = this.Width;
            int items;

            // don't divide by zero
            if (m_ShapeSize > 0 & m_ShapeSpacing > 0)
            {
                // Each element takes spacing plus size, after one leading spacing. With width 206,
                // size 5 and spacing 5: floor(201 / 10) = 20 elements.
                items = Convert.ToInt32(Math.Floor(checked((double)(width - m_ShapeSpacing) / (double)(m_ShapeSize + m_ShapeSpacing))));
            }
            else // so it'll just blink out...
            {
                items = 1;
            }

            // Only positive counts are stored, so a control too narrow for one element keeps its
            // previous count.
            if (items != m_ShapeCount && items > 0)
            {
                m_ShapeCount = items;
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting RecalcCount");
            }
        }
    }

    private void DrawShape(Graphics g, ElementStyle shape, int x, int y, int size)
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering DrawShape");
        }

        try
        {
            // A new brush is made from ForeColor on each call and disposed afterwards.
            using (var b = new SolidBrush(this.ForeColor))
            {
                switch (shape)
                {
                    case ElementStyle.Circle:
                        {
                            g.FillEllipse(b, x, y, size, size);
                            break;
                        }

                    case ElementStyle.Square:
                        {
                            g.FillRectangle(b, x, y, size, size);
                            break;
                        }
                }
            }
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting DrawShape");
            }
        }
    }

    private Point CalculateItemPosition(int index)
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering CalculateItemPosition");
        }

        try
        {
            var p = new Point();

            // Index 1 gives spacing (5); index 2 gives 2·5 + 5 = 15, with defaults of 5 and 5.
            p.X = checked(m_ShapeSpacing * index + m_ShapeSize * (index - 1));
            // Centers the element vertically using integer division: height 46 and size 5 give 23
            // − 2 = 21.
            p.Y = checked(this.Height / 2 - m_ShapeSize / 2);
            return p;
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting CalculateItemPosition");
            }
        }
    }

    private Rectangle CalcItemRectangle(int i)
    {
        if (m_logger.IsInfoEnabled)
        {
            m_logger.Info("Entering CalcItemRectangle");
        }

        try
        {
            var r = new Rectangle();
            var p = CalculateItemPosition(i);
            // The area covers the enlarged marker plus SIZE_INCR: element 1 at (5,21) with size 5
            // gives an 11×11 square at (3,19).
            r.X = checked(p.X - 2);
            r.Y = checked(p.Y - 2);
            r.Width = checked(m_ShapeSize + 4 + SIZE_INCR);
            r.Height = r.Width;
            return r;
        }
        finally
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Exiting CalcItemRectangle");
            }
        }
    }
}
}
