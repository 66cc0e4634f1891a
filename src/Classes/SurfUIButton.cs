using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BelroMex.Classes
{
    /// <summary>
    /// A flat toolbar button; RoundRadius rounds its corners (0: square).
    /// </summary>
    public class SurfUIButton : Button
    {
        private int _roundRadius;

        public SurfUIButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.FromArgb(80, 80, 90);
            ForeColor = Color.Gainsboro;
        }

        public int RoundRadius
        {
            get => _roundRadius;
            set
            {
                _roundRadius = value;
                UpdateRegion();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateRegion();
        }

        private void UpdateRegion()
        {
            if (_roundRadius <= 0)
            {
                Region = null;
                return;
            }
            int diameter = _roundRadius * 2;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, diameter, diameter, 180, 90);
            path.AddArc(Width - diameter, 0, diameter, diameter, 270, 90);
            path.AddArc(Width - diameter, Height - diameter, diameter, diameter, 0, 90);
            path.AddArc(0, Height - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            Region = new Region(path);
        }
    }
}
