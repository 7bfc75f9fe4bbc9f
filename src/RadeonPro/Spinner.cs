/*
 * Draws a busy indicator of twelve spokes around the control's center, each fainter than the one
 * before, while a timer turns the starting angle. Each tick moves rotationAngle one spoke step in
 * the chosen direction and invalidates the control. OnPaint then draws from that angle backwards
 * against the direction of travel, so the brightest spoke leads. Start runs the timer only while
 * the control is visible, and hiding the control stops it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace RadeonPro {

public sealed class Spinner : UserControl
{
    private readonly Color circleColor = Color.FromArgb(58, 58, 58);
    private Size circleSize = new Size(28, 28);
    private int interval;
    // Variables
    private int numberOfSpokes;
    private int angleStep;
    private PointF origin = new PointF();
    private Pen pen;

    // Variables for caching
    private int innerRadius;
    private int outerRadius;
    private int rotationAngle;
    private int maxAlpha;
    private int alphaStep;
    private Timer timer;
    private IContainer components;
    private Color color;
    private Direction direction;

    public Spinner()
    {
        DoubleBuffered = true;
        InitializeComponent();
        BackColor = Color.Transparent;
        SetColor(circleColor);
        MinimumSize = circleSize;
        // Interval and color are set before the timer and pen are built, since those read them
        // through the getters.
        SetInterval(60);
        SetDirection(Direction.Clockwise);
        SetAngle(270);

        numberOfSpokes = 12;
        maxAlpha = 255;
        // With 12 spokes, angleStep is 30 degrees and alphaStep is (255 - 15) / 12 = 20, so spoke
        // alphas run 255, 235, and so on down to 35 for the twelfth.
        angleStep = 360 / numberOfSpokes;
        alphaStep = (maxAlpha - 15) / numberOfSpokes;

        pen = new Pen(GetColor(), 2);
        pen.EndCap = LineCap.Round;
        pen.StartCap = LineCap.Round;

        timer = new Timer();
        timer.Interval = GetInterval();
        timer.Tick += new EventHandler(timer_Tick);
    }
    public int GetInterval()
    {
        return interval;
    }
    public void SetInterval(int value)
    {
        // Zero or negative values fall back to 60 ms; a new value reaches the timer only on the
        // next Start, which reapplies it.
        if (value > 0)
            interval = value;
        else
            interval = 60;
    }
    public Color GetColor()
    {
        return color;
    }
    public void SetColor(Color value)
    {
        color = value;
    }
    public Direction GetDirection()
    {
        return direction;
    }
    public void SetDirection(Direction value)
    {
        direction = value;
    }
    public int GetAngle()
    {
        return rotationAngle;
    }
    public void SetAngle(int value)
    {
        rotationAngle = value;
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        if(!Visible)
            Stop();

    }

    private void timer_Tick(object sender, EventArgs e)
    {
        if (!Visible)
            return;

        if (GetDirection() == Direction.Clockwise)
        {
            rotationAngle = rotationAngle + angleStep;
            // Clockwise from the initial 270, the angle goes 300, 330, then 360 wraps to 0;
            // anticlockwise wraps at -360 instead.
            if (rotationAngle >= 360)
                rotationAngle = 0;
        }
        else if (GetDirection() == Direction.AntiClockwise)
        {
            rotationAngle = rotationAngle - angleStep;
            if (rotationAngle <= -360)
                rotationAngle = 0;
        }
        this.Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (!Visible)
            return;

        e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

        int alpha = maxAlpha;
        int angle = rotationAngle;

        // caching height/width
        int h = Width;
        // h is the smaller side, so the spinner stays round in a non-square control.
        if (Width > Height) h = Height;
        origin = new PointF(this.Width / 2, this.Height / 2);
        // For a 28 by 28 control, the pen width 28 / 15 = 1 (integer division) is raised to 2, the
        // inner radius (int)4.9 = 4 and the outer radius 140 / 16 = 8.75 truncated to 8; the
        // minimums keep spokes visible on tiny controls.
        pen.Width = h / 15;
        if (pen.Width < 2)
            pen.Width = 2;
        innerRadius = (int)(h * 0.175f);
        if (innerRadius < 4)
            innerRadius = 4;
        outerRadius = (int)(h * 5 / 16f);
        if (outerRadius < 8)
            outerRadius = 8;

        for (int j = 0; j < numberOfSpokes; j++)
        {
            // Endpoints are polar coordinates around the origin; with screen Y pointing down, a
            // growing angle turns clockwise on screen.
            PointF innerPoint = new PointF(innerRadius * (float)Math.Cos(DegreesToRadians(angle)),
                innerRadius * (float)Math.Sin(DegreesToRadians(angle)));
            PointF outerPoint = new PointF(outerRadius * (float)Math.Cos(DegreesToRadians(angle)),
                outerRadius * (float)Math.Sin(DegreesToRadians(angle)));

            innerPoint.X = innerPoint.X + origin.X;
            innerPoint.Y = innerPoint.Y + origin.Y;
            outerPoint.X = outerPoint.X + origin.X;
            outerPoint.Y = outerPoint.Y + origin.Y;

            // The color is reapplied for each spoke, so SetColor takes effect on the next paint.
            pen.Color = Color.FromArgb(alpha, GetColor());
            e.Graphics.DrawLine(pen, innerPoint, outerPoint);

            if (GetDirection() == Direction.Clockwise)
            {
                angle = angle - angleStep;
            }
            else if (GetDirection() == Direction.AntiClockwise)
            {
                angle = angle + angleStep;
            }
            alpha = alpha - alphaStep;
        }
    }

    private double DegreesToRadians(int degree)
    {
        // The factor is pi / 180.
        return 0.017453292519943295 * degree;
    }

    public void Start()
    {
        if (timer != null && Visible)
        {
            timer.Interval = GetInterval();
            timer.Enabled = true;
        }
    }

    public void Stop()
    {
        if (timer != null)
        {
            timer.Enabled = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // The timer and pen are created in the constructor and are released only on a disposing
        // call.
        if (disposing)
        {
            timer.Dispose();
            pen.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        AutoScaleMode = AutoScaleMode.Font;
    }

    public enum Direction
    {
        Clockwise,
        AntiClockwise
    }
}
}
