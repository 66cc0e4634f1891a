// Stand-in for CefSharp and CefSharp.WinForms (Chromium embedded in WinForms), which no package
// registry here serves and whose Chromium cannot run here. It is no browser: it renders no page and
// runs no JavaScript. The browser control shows the address it is on and writes each load and each
// script it is given to the console; only the members the client calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CefSharp
{
    public class CefSettings
    {
        public string CachePath { get; set; }
        public string UserAgent { get; set; }
        public bool PersistSessionCookies { get; set; }
        public string Locale { get; set; }
        public Dictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }

    public static class Cef
    {
        public static void Initialize(CefSettings settings) => Directory.CreateDirectory(settings.CachePath);

        public static void AddWebPluginPath(string path) { }

        public static void RefreshWebPlugins() { }

        public static void Shutdown() { }
    }

    public static class CefSharpSettings
    {
        public static TimeSpan WcfTimeout { get; set; }
    }

    public class ConsoleMessageEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Frame
    {
        public void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine) => Console.WriteLine("Script: " + code);
    }

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IMenuModel model);
    }

    public interface IMenuModel
    {
        void Clear();
    }

    public interface IDownloadHandler
    {
        void OnBeforeDownload(string suggestedFileName, IBeforeDownloadCallback callback);
    }

    public interface IBeforeDownloadCallback
    {
        void Continue(string downloadPath, bool showDialog);
    }

    public interface ILifeSpanHandler
    {
        bool DoClose();
    }

    public interface IRequestHandler
    {
        bool OnCertificateError(string requestUrl, IRequestCallback callback);
    }

    public interface IRequestCallback
    {
        void Continue(bool allow);
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public readonly Dictionary<string, object> JsObjects = new Dictionary<string, object>();

        public ChromiumWebBrowser(string address)
        {
            Dock = DockStyle.Fill;
            Load(address);
        }

        // No JavaScript runs here, so no page ever writes to its console.
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage { add { } remove { } }

        public IRequestHandler RequestHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }

        public void Load(string url)
        {
            Text = url;
            Console.WriteLine("Load: " + url);
            Invalidate();
        }

        public void Reload() => Load(Text);

        public void RegisterJsObject(string name, object objectToBind) => JsObjects[name] = objectToBind;

        public Frame GetMainFrame() => new Frame();

        public void ExecuteScriptAsync(string script) => GetMainFrame().ExecuteJavaScriptAsync(script, "about:blank", 0);

        protected override void OnPaint(PaintEventArgs e) => TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
    }
}
