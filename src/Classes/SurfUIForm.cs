using System.Drawing;
using System.Windows.Forms;

namespace BelroMex.Classes
{
    /// <summary>
    /// The themed body of a borderless window: a dark background with the title on its toolbar,
    /// dragged by its free area to move the window.
    /// </summary>
    public class SurfUIForm : Panel
    {
        private Point _dragStart;

        public SurfUIForm()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.FromArgb(32, 32, 36);
            ForeColor = Color.Gainsboro;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, 0, Width, 41), ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _dragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                Form form = FindForm();
                form.Location = new Point(form.Left + e.X - _dragStart.X, form.Top + e.Y - _dragStart.Y);
            }
        }
    }
}
