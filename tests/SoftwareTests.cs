using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelroMex;
using BelroMex.Classes;
using CefSharp;
using CefSharp.WinForms;
using Xunit;
using static Tests.Client;

namespace Tests
{
    [Collection("client")]
    public class SoftwareTests
    {
        private const string BaseUrl = "http://localhost:8080/";

        [Fact]
        public void StartOpensTheClientPageWithTheProfilesOwnCache()
        {
            string cachePath = AppSettings.CachePath;
            try
            {
                Software software = Start("perfil");

                Assert.Equal(BaseUrl + "?isClient=true", Field<ChromiumWebBrowser>(software, "browser").Text);
                Assert.True(File.Exists(AppSettings.FlashConfigPath + "\\settings.sol"));
                Assert.True(Directory.Exists(cachePath + "\\perfil"));
            }
            finally
            {
                AppSettings.CachePath = cachePath;
            }
        }

        [Fact]
        public void QualityIsSavedAndRestoredAtTheNextStart()
        {
            File.Delete(AppSettings.QualityPath);
            Software software = Start();
            ComboBox quality = Field<ComboBox>(software, "ZCOMBOBOX");
            Assert.Equal(Environment.ProcessorCount >= 4 ? 1 : 2, quality.SelectedIndex);

            quality.SelectedIndex = 3;

            Assert.Equal("low", software.Quality);
            Assert.Equal("3", File.ReadAllText(AppSettings.QualityPath));
            Assert.Equal(3, Field<ComboBox>(Start(), "ZCOMBOBOX").SelectedIndex);
        }

        [Fact]
        public void GameSizeResizesTheWindowAndTellsThePage()
        {
            Software software = Start();

            string script = Output(() => Field<Button>(software, "ZINCREASE").PerformClick());
            Assert.Equal(new Size(1022, 654), software.Size);
            Assert.Equal(747, Field<Button>(software, "ZRECHARG").Left);
            Assert.Equal(1020, Field<PictureBox>(software, "pictureBox1").Width);
            Assert.Contains("updateSize(1020,572)", script);

            script = Output(() => Field<Button>(software, "ZRESTORE").PerformClick());
            Assert.Equal(new Size(1002, 642), software.MaximumSize);
            Assert.Contains("updateSize(1000,560)", script);
        }

        [Fact]
        public void HomeAndReloadLoadThePageAgainReloadOnlyOnYes()
        {
            Software software = Start();

            Assert.Equal("Load: " + BaseUrl, Output(() => Field<Button>(software, "ZHOME").PerformClick()).Trim());

            Answer(Press(DialogResult.No));
            Assert.Equal("", Output(() => Field<Button>(software, "ZRELOAD").PerformClick()));
            Answer(Press(DialogResult.Yes));
            Assert.Equal("Load: " + BaseUrl, Output(() => Field<Button>(software, "ZRELOAD").PerformClick()).Trim());
        }

        [Fact]
        public void ClearCacheFailureIsLoggedAndShown()
        {
            string cachePath = AppSettings.CachePath;
            Software software = Start();
            AppSettings.CachePath += "\\missing";
            bool shown = false;
            try
            {
                Answer(Press(DialogResult.Yes), dialog => { shown = true; dialog.DialogResult = DialogResult.OK; });
                Field<Button>(software, "ZCLEAR").PerformClick();
            }
            finally
            {
                AppSettings.CachePath = cachePath;
            }

            Assert.True(shown);
            Assert.Contains("DirectoryNotFoundException", File.ReadAllText(AppSettings.DirAppData + "\\Logs\\ClearCache.log"));
        }

        [Fact]
        public void PageCallsOnTheRegisteredLoggerWriteLogsAndSendTheMachinesFacts()
        {
            Software logger = (Software)Field<ChromiumWebBrowser>(Start(), "browser").JsObjects["logger"];

            logger.FlashLoadLog("http://localhost/game.swf");
            string output = Output(logger.SuccessLogin);

            Assert.Contains("http://localhost/game.swf", File.ReadAllText(AppSettings.DirAppData + "\\Logs\\FlashLoadLog.log"));
            Assert.StartsWith("Script: SendLoggerData('{", output);
            Assert.Contains($"\"Processors\":{Environment.ProcessorCount},", output);
        }

        [Fact]
        public void TitleDoubleClickWritesADesktopShortcutForANamedProfile()
        {
            Software software = Start();
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Action<Form> name(string text) => dialog =>
            {
                dialog.Controls.OfType<TextBox>().Single().Text = text;
                dialog.DialogResult = DialogResult.OK;
            };

            Answer(name("Perfil Dois"));
            Raise(Field<Control>(software, "ZTHEME"), "OnDoubleClick");
            Answer(name(""), Press(DialogResult.OK));
            Raise(Field<Control>(software, "ZTHEME"), "OnDoubleClick");

            string shortcut = Path.Combine(desktop, software.Text + " - Perfil Dois.lnk");
            Assert.Equal(new[] { shortcut }, Directory.GetFiles(desktop));
            Assert.Equal(new[] { Application.ExecutablePath, Application.StartupPath, "perfildois" }, File.ReadAllLines(shortcut));
        }

        [Fact]
        public void DeactivationIsIgnoredWhileNoDialogIsOpen()
        {
            Software software = Start();
            // Mono hands each message of a window to every NativeWindow assigned to its handle.
            MethodInfo dispatch = typeof(NativeWindow).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Static);
            object deactivate = Enum.ToObject(dispatch.GetParameters()[1].ParameterType, 0x0086);
            Action send = () => dispatch.Invoke(null, new object[] { software.Handle, deactivate, IntPtr.Zero, IntPtr.Zero });

            Assert.Equal("LParam: 0, WParam: 0, Msg: 134", Output(send).Trim());
            software.showDialog = true;
            Assert.Equal("", Output(send));
        }

        [Fact]
        public void BrowserHandlersHideTheMenuAskWhereToSaveAndContinueOnlyOnYes()
        {
            Software software = Start();
            ChromiumWebBrowser browser = Field<ChromiumWebBrowser>(software, "browser");
            Callback callback = new Callback();

            browser.MenuHandler.OnBeforeContextMenu(callback);
            Assert.Equal("cleared", callback.Result);
            browser.DownloadHandler.OnBeforeDownload("jogo.zip", callback);
            Assert.Equal("jogo.zip True", callback.Result);

            bool dialogWhileAsking = false;
            Answer(dialog => { dialogWhileAsking = software.showDialog; dialog.DialogResult = DialogResult.No; });
            browser.RequestHandler.OnCertificateError("https://localhost/", callback);
            Assert.Equal("False", callback.Result);
            Assert.True(dialogWhileAsking);
            Assert.False(software.showDialog);
            Answer(Press(DialogResult.Yes));
            browser.RequestHandler.OnCertificateError("https://localhost/", callback);
            Assert.Equal("True", callback.Result);
        }

        private class Callback : IMenuModel, IBeforeDownloadCallback, IRequestCallback
        {
            public string Result;

            public void Clear() => Result = "cleared";

            public void Continue(string downloadPath, bool showDialog) => Result = downloadPath + " " + showDialog;

            public void Continue(bool allow) => Result = allow.ToString();
        }
    }
}
