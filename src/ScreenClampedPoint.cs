/*
 * Shifts a point left or up so that a rectangle of the given size ends within the right and bottom
 * edges of the screen that holds the point.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class ScreenClampedPoint
{
    private Point m_localPoint;

    public ScreenClampedPoint(Point p_showPoint, Size p_size)
    {
        Screen p_screen = Screen.FromPoint(p_showPoint);
        m_localPoint = p_showPoint;
        if (m_localPoint.X + p_size.Width > p_screen.Bounds.Right)
        {
            // For a right edge of 1920, an X of 1800 and a width of 300, X becomes 1620.
            m_localPoint.X = p_screen.Bounds.Right - p_size.Width;
        }
        if (m_localPoint.Y + p_size.Height > p_screen.Bounds.Bottom)
        {
            m_localPoint.Y = p_screen.Bounds.Bottom - p_size.Height;
        }
    }

    public Point GetPosition()
    {
        return m_localPoint;
    }
}
