using System;
using System.Windows.Forms;

namespace BelroMex
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.Run(new Software(args.Length > 0 ? args[0] : null));
        }
    }
}
