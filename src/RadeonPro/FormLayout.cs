using System.Windows.Forms;

namespace RadeonPro
{
    /// <summary>
    /// Sizes of a sizable form's frame, taken from the system settings.
    /// </summary>
    public static class FormLayout
    {
        public sealed class LayoutMetrics
        {
            public int BorderSize;
            public int CaptionHeight;
        }

        public static LayoutMetrics GetMetrics()
        {
            LayoutMetrics metrics = new LayoutMetrics();
            metrics.BorderSize = SystemInformation.FrameBorderSize.Width;
            metrics.CaptionHeight = SystemInformation.CaptionHeight;
            return metrics;
        }
    }
}
