using System.Windows.Forms;
using CefSharp;

namespace BelroMex.Classes
{
    /// <summary>
    /// Asks the user whether to go on to a page whose certificate is invalid.
    /// </summary>
    public class CustomRequestHandler : IRequestHandler
    {
        private readonly Software _software;

        public CustomRequestHandler(Software software)
        {
            _software = software;
        }

        public bool OnCertificateError(string requestUrl, IRequestCallback callback)
        {
            _software.showDialog = true;
            bool allow = MessageBox.Show($"O certificado de segurança de {requestUrl} é inválido. Deseja continuar?", _software.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            _software.showDialog = false;
            callback.Continue(allow);
            return true;
        }
    }
}
