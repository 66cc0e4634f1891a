using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelroMex.Classes
{
    /// <summary>
    /// A title-bar button that minimises or closes the form it is on.
    /// </summary>
    public class SurfUIControlButton : Control
    {
        public enum Style { Minimize, Close }

        public SurfUIControlButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ForeColor = Color.Gainsboro;
        }

        public Style ControlStyle { get; set; }

        protected override Size DefaultSize => new Size(18, 18);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(ForeColor, 2))
            {
                if (ControlStyle == Style.Close)
                {
                    e.Graphics.DrawLine(pen, 4, 4, Width - 5, Height - 5);
                    e.Graphics.DrawLine(pen, Width - 5, 4, 4, Height - 5);
                }
                else
                {
                    e.Graphics.DrawLine(pen, 4, Height - 5, Width - 5, Height - 5);
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Form form = FindForm();
            if (ControlStyle == Style.Close)
            {
                form.Close();
            }
            else
            {
                form.WindowState = FormWindowState.Minimized;
            }
        }
    }
}
