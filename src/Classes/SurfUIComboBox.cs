using System.Drawing;
using System.Windows.Forms;

namespace BelroMex.Classes
{
    /// <summary>
    /// A drop-down list that takes a transparent background, as the themed toolbar gives it.
    /// </summary>
    public class SurfUIComboBox : ComboBox
    {
        public SurfUIComboBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Flat;
            ForeColor = Color.Gainsboro;
        }
    }
}
