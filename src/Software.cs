/*
 * Hosts a Chromium browser with a Flash plugin inside a borderless window, loads the game page,
 * and registers this form with page script as "logger" so the page can write log files, open a
 * local relay, and receive client details. The constructor extends the cache path and copies the
 * Flash settings file; Load then runs LoadALL, which must call Cef.Initialize before any browser
 * is created. Toolbar handlers reload, go home, clear the cache and restart, pick a quality level,
 * or rescale the game area while keeping its aspect ratio. The public showDialog flag is raised
 * around modal dialogs so that the nested window listener lets activation messages through.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using CefSharp;
using CefSharp.WinForms;
using BelroMex.Classes;
using IWshRuntimeLibrary;
using System.Threading;
using DialogResult = System.Windows.Forms.DialogResult;
using BelroMex.BelroMex.ProxyDDTank;
using System.Net;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using File = System.IO.File;

namespace BelroMex
{
    public class Software : Form
    {
        /// <summary>
        /// Created only in LoadALL and null until it succeeds; ChangeSizes, SuccessLogin, the
        /// reload and the home handlers all dereference it.
        /// </summary>
        private ChromiumWebBrowser browser;
        private IContainer components;
        private SurfUIForm ZTHEME;
        private SurfUIControlButton ZMIN;
        private SurfUIControlButton ZCLOSE;
        private System.Windows.Forms.Panel ZBACK;
        private PictureBox pictureBox1;
        private SurfUIButton ZCLEAR;
        private SurfUIButton ZHOME;
        private SurfUIButton ZRELOAD;
        private SurfUIButton ZRECHARG;
        private SurfUIComboBox ZCOMBOBOX;
        private SurfUIButton ZREDUCE;
        private SurfUIButton ZINCREASE;
        private SurfUIButton ZRESTORE;
        /// <summary>
        /// Set only by ZCOMBOBOX_CHANGE to one of "best", "high", "medium" or "low"; stays null
        /// until an index from 0 to 3 is selected.
        /// </summary>
        private string _quality;
        /// <summary>
        /// Public because MyNativeWindowListener reads it on every message; while true, activation
        /// messages reach default processing so modal dialogs behave normally.
        /// </summary>
        public bool showDialog = false;
        /// <summary>
        /// Current game area in pixels, 1000x600 at start; the window is always this plus 2 wide
        /// and 42 tall.
        /// </summary>
        private Size _sizeFlash;
        /// <summary>
        /// Replaced by each FlashProxy call, so the reload and home handlers stop only the latest
        /// relay.
        /// </summary>
        private DDTankProxyServer _proxyServer;

        public string Quality { get => _quality; private set => _quality = value; }

        public Software(string profile)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(profile))
            {
                // CachePath is static and is extended in place, so the profile subfolder also
                // applies to the cache deletion in ZCLEAR_Click; it must happen before LoadALL
                // reads it.
                AppSettings.CachePath += "\\" + profile;
            }
            // File.Copy overwrites any existing copy and throws out of the constructor if
            // settings.sol is missing from the startup folder.
            WriteFlashConfig();
        }

        private void Software_Load(object sender, EventArgs e)
        {
            //Custom Window Listener
            new MyNativeWindowListener(this).AssignHandle(Handle);

            CenterToScreen();
            // The listener has already been attached above; LoadALL builds the browser only after
            // the window handle exists.
            LoadALL();
            Focus();
        }

        private void WriteFlashConfig()
        {
            Directory.CreateDirectory(AppSettings.FlashConfigPath);
            File.Copy(Application.StartupPath + "\\settings.sol", AppSettings.FlashConfigPath + "\\settings.sol", true);
        }

        /// <summary>
        /// For a name of "Main Account" the link is "DDTankClient - Main Account.lnk" and its
        /// argument string is "mainaccount".
        /// </summary>
        private void CreateShortcut(String name)
        {
            string linkName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + Path.DirectorySeparatorChar + "DDTankClient - " + name + ".lnk";
            IWshShortcut shortcut = new WshShell().CreateShortcut(linkName) as IWshShortcut;

            shortcut.TargetPath = Application.ExecutablePath;
            shortcut.WorkingDirectory = Application.StartupPath;
            shortcut.Arguments = name.Replace(" ", "").ToLower();
            shortcut.Save();
        }

        private void LoadALL()
        {
            try
            {
                // A stored index outside 0 to 3 makes the SelectedIndex setter throw, which lands
                // in the catch below before Cef is initialized.
                if (File.Exists(AppSettings.QualityPath) && Int32.TryParse(File.ReadAllText(AppSettings.QualityPath).Trim(), out int selectedQualityIndex))
                {
                    // ZCOMBOBOX_CHANGE, wired to SelectedValueChanged, is what maps this index to
                    // Quality and writes it back to the file.
                    ZCOMBOBOX.SelectedIndex = selectedQualityIndex;
                }
                else
                {
                    // Default when nothing valid is stored: 8 cores gives index 1 ("high"), 2
                    // cores gives index 2 ("medium").
                    ZCOMBOBOX.SelectedIndex = Environment.ProcessorCount >= 4 ? 1 : 2;
                }

                // The switches go to Chromium as given; together with the removal of
                // enable-system-flash they stop Chromium from choosing a Flash build by itself, so
                // only the plugin registered below from FlashPath is loaded.
                CefSettings settings = new CefSettings
                {
                    CachePath = AppSettings.CachePath,
                    UserAgent = AppSettings.CustomAgent,
                    PersistSessionCookies = true,
                    Locale = "pt-BR",
                    CefCommandLineArgs =
                    {
                        {"disable-threaded-scrolling", "1" },
                        {"enable-npapi", "1" },
                        {"disable-plugins-discovery","1"},
                        {"disable-internal-flash","1"},
                        {"disable-plugins","1"},
                        {"disable-bundled-ppapi-flash","1"},
                        {"no-sandbox","1"},
                        {"plugin-policy","allow"}
                    }
                };

                settings.CefCommandLineArgs.Remove("enable-system-flash");
                // Fixes the device scale at 1 regardless of Windows DPI, so the pixel sizes used
                // in ChangeSizes match what the page draws.
                settings.CefCommandLineArgs.Add("force-device-scale-factor", "1");

                // Cef can be initialized only once per process and must be initialized before the
                // plugin path is added and before the browser below is created; this is why
                // ZCLEAR_Click restarts the executable instead of reinitializing.
                Cef.Initialize(settings);

                Cef.AddWebPluginPath(AppSettings.FlashPath);

                // The refresh makes the plugin list include the path just added before the first
                // page loads.
                Cef.RefreshWebPlugins();

                browser = new ChromiumWebBrowser(new UriBuilder(AppSettings.baseUrlGame ?? "")
                {
                    Query = "isClient=true"
                }.ToString())
                {
                    Visible = true,
                    AllowDrop = false,
                };

                browser.ConsoleMessage += (sender, args) =>
                {
                    Console.WriteLine(args.Message);
                };

                browser.RequestHandler = new CustomRequestHandler(this);
                browser.MenuHandler = new CustomMenuHandler();
                browser.LifeSpanHandler = new CustomLifeSpanHandler(this);
                browser.DownloadHandler = new CustomDownloadHandler();
                // Registered before the browser joins the panel and makes its first navigation;
                // this exposes the public methods of this form, including FlashProxy and
                // SuccessLogin, to page script.
                browser.RegisterJsObject("logger", this);

                ZBACK.Controls.Add(browser);
            }
            catch (Exception e)
            {
                // Any startup failure is logged to Init.log and shown, and the form stays open
                // without a browser.
                WriteLog(e.ToString(), "Init");
                Console.WriteLine(e);
                MessageBox.Show(e.Message);
            }
        }

        public void FlashLoadLog(string url)
        {
            // The Flash log methods are called from page script; each one appends a single
            // timestamped line to the file named by its second WriteLog argument.
            WriteLog(string.Format("Time: {0} - Url: {1}", DateTime.Now, url), "FlashLoadLog");
        }

        public void FlashOnProgressLog(string url, float progress)
        {
            WriteLog(string.Format("Time: {0} - Url: {1} - {2}", DateTime.Now, url, progress), "FlashOnProgressLog");
        }

        public void FlashOnIOErrorLog(string url, string error)
        {
            WriteLog(string.Format("Time: {0} - Url: {1} - Error: {2}", DateTime.Now, url, error), "FlashOnIOErrorLog");
        }

        public void FlashTimerHandlerLog(string url, float progress, float currentTime, float lastProgressTime, float maxTime)
        {
            WriteLog(string.Format("Time: {0} - Url: {1} - {2} - {3} - {4} -  {5}", DateTime.Now, url, progress, currentTime, lastProgressTime, maxTime), "FlashTimerHandlerLog");
        }

        public void FlashErrorLoad(string url, int tries, float progress)
        {
            WriteLog(string.Format("Time: {0} - Url: {1} - {2} - {3}", DateTime.Now, url, tries, progress), "FlashErrorLoad");
        }

        public bool IsLoggerProxy()
        {
            // Returns a fixed answer of true to page script.
            return true;
        }

        public int FlashProxy(string ip, int port)
        {
            _proxyServer = new DDTankProxyServer(IPAddress.Loopback, ip, port);
            _proxyServer.StartListeningClients();
            var localPort = ((IPEndPoint)_proxyServer.Server.LocalEndPoint).Port;
            Console.WriteLine($"Road Proxy 127.0.0.1:{localPort}->{ip}:{port}");
            return localPort;
        }

        public void SuccessLogin()
        {
            var loggerInfo = JsonConvert.SerializeObject(GetLoggerInfo());
            // The JSON text is placed inside a single-quoted script string and passed to the
            // page's SendLoggerData function.
            browser.ExecuteScriptAsync($"SendLoggerData('{loggerInfo}')");
        }

        private LoggerInfo GetLoggerInfo()
        {
            LoggerInfo info = new LoggerInfo();
            // Reflects the bitness of this process, not of the operating system, e.g. "32" for a
            // 32-bit process on 64-bit Windows.
            info.Arch = Environment.Is64BitProcess ? "64" : "32";
            info.Processors = Environment.ProcessorCount;
            Rectangle resolution = Screen.PrimaryScreen.Bounds;
            // A 1920 by 1080 primary screen gives "1920x1080".
            info.Resolution = $"{resolution.Width}x{resolution.Height}";
            info.Version = Application.ProductVersion;
            info.OsName = Environment.OSVersion.ToString();
            info.MacAddress = GetMacAddress();
            return info;
        }

        /// <summary>
        /// Picks the interface with the highest Speed whose address text is at least 12 hex
        /// characters; PhysicalAddress.ToString prints a 6-byte address as 12 characters without
        /// separators. Because the comparison is strict, the first of two equally fast interfaces
        /// wins, and the result is an empty string when none qualify.
        /// </summary>
        private string GetMacAddress()
        {
            string result = string.Empty;
            long maxSpeed = -1;

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                string tempMac = nic.GetPhysicalAddress().ToString();
                if (nic.Speed > maxSpeed &&
                    !string.IsNullOrEmpty(tempMac) &&
                    tempMac.Length >= 12)
                {
                    maxSpeed = nic.Speed;
                    result = tempMac;
                }
            }

            return result;
        }

        public bool IsDebugPackage()
        {
            // Returns a fixed answer of false to page script.
            return false;
        }

        public static void WriteLog(string text, string fileName)
        {
            // Static so other code can log without a form instance; the directory is created on
            // every call, which does nothing if it already exists, and AppendText creates the file
            // when missing.
            Directory.CreateDirectory($@"{AppSettings.DirAppData}\Logs\");
            using (StreamWriter w = File.AppendText($@"{AppSettings.DirAppData}\Logs\{fileName}.log"))
            {
                w.WriteLine(text);
            }
        }

        private void Software_FormClosed(object sender, FormClosedEventArgs e)
        {
            CefSharpSettings.WcfTimeout = TimeSpan.Zero;
            Cef.Shutdown();
            // Ends the process with exit code 0 even if other foreground threads are still
            // running.
            Environment.Exit(0);
        }
        private void ZRECHARG_Click(object sender, EventArgs e)
        {
            Process.Start(AppSettings.RecargaURL);
        }

        private void ZRELOAD_Click(object sender, EventArgs e)
        {
            // Raised first so the listener passes activation messages to the message box.
            showDialog = true;
            if (MessageBox.Show("Você tem certeza que deseja recarregar a página?", "DDtank", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The relay is stopped before the reload.
                _proxyServer?.StopListeningClients();
                browser.Reload();
            }
            showDialog = false;
        }

        private void ZCLEAR_Click(object sender, EventArgs e)
        {
            showDialog = true;
            if (MessageBox.Show("Deseja Limpar o Cache?", "DDTankClient", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Chromium is shut down before deleting so the cache directory is no longer in
                    // use; the new instance starts without arguments, so any profile argument is
                    // not carried over.
                    Cef.Shutdown();
                    Directory.Delete(AppSettings.CachePath, true);
                    Directory.Delete(AppSettings.CacheFlashPath, true);
                    Process.Start(Application.ExecutablePath);
                    Thread.Sleep(2000);
                    Environment.Exit(0);
                }
                catch (Exception er)
                {
                    // If either delete throws, for example on a missing directory, the error is
                    // logged and no restart happens.
                    WriteLog(er.ToString(), "ClearCache");
                    MessageBox.Show("Houve um erro ao limpar o cache.", "DDTankClient", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            showDialog = false;
        }

        private void ZhomeClick(object sender, EventArgs e)
        {
            _proxyServer?.StopListeningClients();
            // Unlike the first load, this URL has no "isClient=true" query added.
            browser.Load(AppSettings.baseUrlGame ?? "");
        }

        private void ZCOMBOBOX_CHANGE(object sender, EventArgs e)
        {
            // Indexes other than 0 to 3, such as -1 when nothing is selected, leave Quality
            // unchanged, but the index is still written to the file.
            switch (ZCOMBOBOX.SelectedIndex)
            {
                case 0:
                    Quality = "best";
                    break;
                case 1:
                    Quality = "high";
                    break;
                case 2:
                    Quality = "medium";
                    break;
                case 3:
                    Quality = "low";
                    break;
            }
            File.WriteAllText(AppSettings.QualityPath, $"{ZCOMBOBOX.SelectedIndex}");
        }

        private void ZTHEME_DoubleClick(object sender, EventArgs e)
        {
            showDialog = true;
            string textBoxValue = "";

            DialogResult result = ShowInputDialog(ref textBoxValue);
            // Lowered as soon as the input dialog closes, so the error boxes below are shown with
            // it false.
            showDialog = false;

            if (result != DialogResult.OK)
            {
                return;
            }

            if (string.IsNullOrEmpty(textBoxValue))
            {
                MessageBox.Show("Nome do atalho invalido.", "DDTankClient", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                CreateShortcut(textBoxValue);
            }
            catch (Exception)
            {
                MessageBox.Show("Houve um erro ao criar o atalho.", "DDTankClient", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ZREDUCE_CLICK(object sender, EventArgs e)
        {
            // Each click changes the game width by 20 pixels; the height follows the current
            // aspect ratio.
            ChangeSizes(-20);
        }

        private void ZINCREASE_CLICK(object sender, EventArgs e)
        {
            ChangeSizes(20);
        }

        private void ZRESTORE_CLICK(object sender, EventArgs e)
        {
            // Passes whatever step brings the width back to 1000, e.g. -40 from 1040; the height
            // is derived from the current ratio.
            ChangeSizes(1000 - _sizeFlash.Width);
        }

        /// <summary>
        /// Worked example from 1000x600 with +20: width 1020, height 600*1020/1000 = 612, hxFlash
        /// 12, maximum window 1022x654. Integer division truncates the height, and a width of zero
        /// or less is rejected before anything changes.
        /// </summary>
        private void ChangeSizes(int increment)
        {
            var flashWidth = _sizeFlash.Width + increment;
            if (flashWidth <= 0)
            {
                return;
            }
            var flashHeight = (_sizeFlash.Height * flashWidth) / _sizeFlash.Width;
            var hxFlash = flashHeight - _sizeFlash.Height;
            _sizeFlash.Height = flashHeight;
            _sizeFlash.Width = flashWidth;

            var maxSize = this.MaximumSize;

            maxSize.Width = flashWidth + 2;
            maxSize.Height = flashHeight + 42;

            // When shrinking, lowering MaximumSize is what makes WinForms shrink the form; the
            // explicit resize below runs only when growing.
            this.MaximumSize = maxSize;
            
            if (increment > 0)
            {
                ClientSize = new Size
                {
                    Width = maxSize.Width,
                    Height = maxSize.Height
                };

                Size = new Size
                {
                    Width = maxSize.Width,
                    Height = maxSize.Height
                };
            }
            var size = ZTHEME.Size;

            size.Width = maxSize.Width;

            ZTHEME.Size = size;

            // Other buttons and the combo box move right by the step to keep their distance from
            // the right edge, the three size buttons stay at the left, and the picture box moves
            // down by the height change and widens by the step.
            foreach (Control item in ZTHEME.Controls)
            {
                if (item is SurfUIButton || item is SurfUIComboBox)
                {
                    if (item != ZINCREASE && item != ZREDUCE && item != ZRESTORE)
                    {
                        var oldPoint = item.Location;
                        item.Location = new Point(oldPoint.X + increment, oldPoint.Y);
                    }
                }
                else if (item is PictureBox picture)
                {
                    item.Location = new Point(item.Location.X, item.Location.Y + hxFlash);
                    picture.Width += increment;
                }
            }

            ZTHEME.ResumeLayout(false);

            // Tells the page the new game size; from a 1022x654 maximum this calls
            // updateSize(1020,572).
            browser.GetMainFrame().ExecuteJavaScriptAsync($"updateSize({MaximumSize.Width - 2},{MaximumSize.Height - 82})", "about:blank", 0);
        }

        /// <summary>
        /// The text box starts with the given value and its text is copied back through the ref
        /// parameter whatever the result; Enter and Escape map to OK and Cancel through
        /// AcceptButton and CancelButton.
        /// </summary>
        private DialogResult ShowInputDialog(ref string input)
        {
            System.Drawing.Size size = new Size(400, 70);
            Form inputBox = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ClientSize = size,
                Text = "Criar Novo Atalho",
                StartPosition = FormStartPosition.CenterParent
            };

            TextBox textBox = new TextBox
            {
                Size = new Size(size.Width - 10, 23),
                Location = new Point(5, 5),
                Text = input
            };
            inputBox.Controls.Add(textBox);

            Button ok = new Button
            {
                DialogResult = DialogResult.OK,
                Name = "okButton",
                Size = new Size(75, 23),
                Text = "&OK",
                Location = new Point(size.Width - 80 - 80, 39)
            };
            inputBox.Controls.Add(ok);

            Button cancel = new Button
            {
                DialogResult = DialogResult.Cancel,
                Name = "cancelButton",
                Size = new Size(75, 23),
                Text = "&Cancel",
                Location = new Point(size.Width - 80, 39)
            };
            inputBox.Controls.Add(cancel);

            inputBox.AcceptButton = ok;
            inputBox.CancelButton = cancel;

            DialogResult result = inputBox.ShowDialog();
            input = textBox.Text;
            // Disposed here because a form shown with ShowDialog is not disposed when it closes.
            inputBox.Dispose();
            return result;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _sizeFlash = new Size(1000, 600);
            Directory.CreateDirectory(AppSettings.DirAppData);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Software));
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Software";
            this.Text = "DDTankClient";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            Size = new Size(_sizeFlash.Width + 2, _sizeFlash.Height + 42);
            ClientSize = new Size(Size.Width, Size.Height);
            this.MaximumSize = new Size(Size.Width, Size.Height);

            // create controls
            this.ZTHEME = new SurfUIForm();
            this.ZCOMBOBOX = new SurfUIComboBox();
            this.ZRECHARG = new SurfUIButton();
            this.ZRELOAD = new SurfUIButton();
            this.ZCLEAR = new SurfUIButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ZBACK = new System.Windows.Forms.Panel();
            this.ZMIN = new SurfUIControlButton();
            this.ZCLOSE = new SurfUIControlButton();
            this.ZHOME = new SurfUIButton();
            this.ZREDUCE = new SurfUIButton();
            this.ZINCREASE = new SurfUIButton();
            this.ZRESTORE = new SurfUIButton();
            this.ZTHEME.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            //
            // ZTHEME
            //
            ZTHEME.Controls.Add(this.ZREDUCE);
            ZTHEME.Controls.Add(this.ZINCREASE);
            ZTHEME.Controls.Add(this.ZRESTORE);
            this.ZTHEME.Controls.Add(this.ZRECHARG);
            this.ZTHEME.Controls.Add(this.ZRELOAD);
            this.ZTHEME.Controls.Add(this.ZCLEAR);
            this.ZTHEME.Controls.Add(this.ZHOME);
            this.ZTHEME.Controls.Add(this.ZCOMBOBOX);
            this.ZTHEME.Controls.Add(this.pictureBox1);
            this.ZTHEME.Controls.Add(this.ZBACK);
            this.ZTHEME.Controls.Add(this.ZMIN);
            this.ZTHEME.Controls.Add(this.ZCLOSE);
            this.ZTHEME.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZTHEME.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ZTHEME.Location = new System.Drawing.Point(0, 0);
            this.ZTHEME.Name = "ZTHEME";
            this.ZTHEME.Size = new System.Drawing.Size(Size.Width, Size.Height);
            this.ZTHEME.TabIndex = 0;
            this.ZTHEME.Text = "DDTankClient";
            this.ZTHEME.DoubleClick += new System.EventHandler(this.ZTHEME_DoubleClick);
            this.ZREDUCE.Font = new Font("Microsoft Sans Serif", 10F);
            this.ZREDUCE.Location = new Point(14, 9);
            this.ZREDUCE.Size = new Size(24, 25);
            this.ZREDUCE.TabIndex = 11;
            this.ZREDUCE.Text = "-";
            this.ZREDUCE.Click += new System.EventHandler(this.ZREDUCE_CLICK);
            this.ZINCREASE.Font = new Font("Microsoft Sans Serif", 10F);
            this.ZINCREASE.Location = new Point(40, 9);
            this.ZINCREASE.Size = new Size(24, 25);
            this.ZINCREASE.TabIndex = 10;
            this.ZINCREASE.Text = "+";
            this.ZINCREASE.Click += new System.EventHandler(this.ZINCREASE_CLICK);
            this.ZRESTORE.Font = new Font("Webdings", 13);
            this.ZRESTORE.Location = new Point(66, 9);
            this.ZRESTORE.Size = new Size(24, 25);
            this.ZRESTORE.TabIndex = 10;
            this.ZRESTORE.Text = "2";
            this.ZRESTORE.Click += new System.EventHandler(this.ZRESTORE_CLICK);
            // 
            // ZCOMBOBOX
            // 
            this.ZCOMBOBOX.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ZCOMBOBOX.Location = new System.Drawing.Point(590, 9);
            this.ZCOMBOBOX.Items.AddRange(new object[] {
            "Máxima",
            "Alta",
            "Média",
            "Baixa"});
            this.ZCOMBOBOX.Name = "ZCOMBOBOX";
            this.ZCOMBOBOX.Size = new System.Drawing.Size(127, 25);
            this.ZCOMBOBOX.BackColor = System.Drawing.Color.Transparent;
            this.ZCOMBOBOX.TabIndex = 8;
            this.ZCOMBOBOX.Text = "Qualidade";
            this.ZCOMBOBOX.SelectedValueChanged += new System.EventHandler(this.ZCOMBOBOX_CHANGE);
            // 
            // ZRECHARG
            // 
            this.ZRECHARG.BackColor = System.Drawing.Color.Transparent;
            this.ZRECHARG.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ZRECHARG.Location = new System.Drawing.Point(727, 9);
            this.ZRECHARG.Name = "ZRECHARG";
            this.ZRECHARG.RoundRadius = 0;
            this.ZRECHARG.Size = new System.Drawing.Size(127, 25);
            this.ZRECHARG.TabIndex = 7;
            this.ZRECHARG.Text = "Realizar recarga";
            this.ZRECHARG.Click += new System.EventHandler(this.ZRECHARG_Click);
            // 
            // ZRELOAD
            // 
            this.ZRELOAD.BackColor = System.Drawing.Color.Transparent;
            this.ZRELOAD.Font = new System.Drawing.Font("Webdings", 13);
            this.ZRELOAD.Location = new System.Drawing.Point(860, 9);
            this.ZRELOAD.Name = "ZRELOAD";
            this.ZRELOAD.RoundRadius = 0;
            this.ZRELOAD.Size = new System.Drawing.Size(24, 25);
            this.ZRELOAD.TabIndex = 6;
            this.ZRELOAD.Text = "q";
            this.ZRELOAD.Click += new System.EventHandler(this.ZRELOAD_Click);
            // 
            // ZCLEAR
            // 
            this.ZCLEAR.BackColor = System.Drawing.Color.Transparent;
            this.ZCLEAR.Font = new System.Drawing.Font("Webdings", 13F);
            this.ZCLEAR.Location = new System.Drawing.Point(890, 9);
            this.ZCLEAR.Name = "ZCLEAR";
            this.ZCLEAR.RoundRadius = 0;
            this.ZCLEAR.Size = new System.Drawing.Size(22, 25);
            this.ZCLEAR.TabIndex = 5;
            this.ZCLEAR.Text = "~";
            this.ZCLEAR.Click += new System.EventHandler(this.ZCLEAR_Click);
            // 
            // ZHOME
            // 
            this.ZHOME.BackColor = System.Drawing.Color.Transparent;
            this.ZHOME.Font = new System.Drawing.Font("Webdings", 13F);
            this.ZHOME.Location = new System.Drawing.Point(920, 9);
            this.ZHOME.Name = "ZHOME";
            this.ZHOME.RoundRadius = 0;
            this.ZHOME.Size = new System.Drawing.Size(24, 25);
            this.ZHOME.TabIndex = 4;
            this.ZHOME.Text = "9";
            this.ZHOME.Click += new EventHandler(this.ZhomeClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelroMex.BelroMex.Properties.Resources.Regua;
            this.pictureBox1.Location = new System.Drawing.Point(1, 641);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1000, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // ZBACK
            // 
            this.ZBACK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ZBACK.Location = new System.Drawing.Point(1, 41);
            this.ZBACK.Name = "ZBACK";
            this.ZBACK.Size = new System.Drawing.Size(1000, 600);
            this.ZBACK.TabIndex = 3;
            // 
            // ZMIN
            // 
            this.ZMIN.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ZMIN.BackColor = System.Drawing.Color.Transparent;
            this.ZMIN.ControlStyle = SurfUIControlButton.Style.Minimize;
            this.ZMIN.Location = new System.Drawing.Point(948, 12);
            this.ZMIN.Name = "ZMIN";
            this.ZMIN.Size = new System.Drawing.Size(18, 18);
            this.ZMIN.TabIndex = 2;
            this.ZMIN.Text = "surfUIControlButton3";
            // 
            // ZCLOSE
            // 
            this.ZCLOSE.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ZCLOSE.BackColor = System.Drawing.Color.Transparent;
            this.ZCLOSE.ControlStyle = SurfUIControlButton.Style.Close;
            this.ZCLOSE.Location = new System.Drawing.Point(972, 12);
            this.ZCLOSE.Name = "ZCLOSE";
            this.ZCLOSE.TabIndex = 0;
            // 
            // Software
            // 
            this.Controls.Add(this.ZTHEME);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Software_FormClosed);
            this.Load += new System.EventHandler(this.Software_Load);
            this.ZTHEME.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Subclasses the form's window procedure; Software_Load attaches it to the current handle,
        /// and the handle events below reattach it whenever the handle is recreated.
        /// </summary>
        internal class MyNativeWindowListener : NativeWindow
        {
            private const int WM_CLOSE = 0x0010;
            private const int WM_NCACTIVATE = 0x0086;
            private const int WM_SYSCOMMAND = 0x0112;
            private const int SC_MINIMIZE = 0xF020;
            private const int SC_RESTORE = 0xF120;
            private const int SC_MAXIMIZE = 0xF030;
            private const int WM_ACTIVATEAPP = 0x001C;

            private Software parent = null;
            public MyNativeWindowListener(Software parent)
            {
                parent.HandleCreated += this.OnHandleCreated;
                parent.HandleDestroyed += this.OnHandleDestroyed;
                this.parent = parent;
            }

            internal void OnHandleCreated(object sender, EventArgs e)
            {
                this.AssignHandle(((Software)sender).Handle);
            }

            internal void OnHandleDestroyed(object sender, EventArgs e)
            {
                this.ReleaseHandle();
            }

            /// <summary>
            /// Messages are dropped only when they are WM_NCACTIVATE or WM_ACTIVATEAPP with a
            /// wParam other than 1, i.e. deactivation notices. Switching to another application
            /// sends WM_ACTIVATEAPP with wParam 0, which is only printed. The debug.txt check runs
            /// on every message, so creating or deleting the file takes effect at once.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (File.Exists(AppSettings.DirAppData + "\\debug.txt") || parent.showDialog || (m.WParam.ToInt32() == 1 || ((m.Msg != WM_NCACTIVATE) && (m.Msg != WM_ACTIVATEAPP))))
                {
                    base.WndProc(ref m);
                    return;
                }
                Console.WriteLine($"LParam: {m.LParam}, WParam: {m.WParam}, Msg: {m.Msg}");
            }
        }
        #endregion
    }
}
