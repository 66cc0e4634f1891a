using System.Windows.Forms;
using BelroMex.Classes;
using Xunit;
using static Tests.Client;

namespace Tests
{
    [Collection("client")]
    public class ControlTests
    {
        [Fact]
        public void TitleBarButtonsMinimiseAndCloseTheirForm()
        {
            Form form = new Form();
            SurfUIControlButton minimize = new SurfUIControlButton { ControlStyle = SurfUIControlButton.Style.Minimize };
            SurfUIControlButton close = new SurfUIControlButton { ControlStyle = SurfUIControlButton.Style.Close };
            form.Controls.Add(minimize);
            form.Controls.Add(close);
            bool closed = false;
            form.FormClosed += (sender, e) => closed = true;
            form.Show();

            Raise(minimize, "OnClick");
            Assert.True(WaitFor(() => form.WindowState == FormWindowState.Minimized));
            Raise(close, "OnClick");
            Assert.True(closed);
        }
    }
}
