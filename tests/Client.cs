using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelroMex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Points the user's application data and desktop at a new temporary folder before any test runs.
    /// </summary>
    public class TemporaryUserFolders
    {
        public TemporaryUserFolders()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Directory.CreateDirectory(Path.Combine(root, "Desktop")).FullName);
        }
    }

    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<TemporaryUserFolders> { }

    public static class Client
    {
        public static Software Start(string profile = null)
        {
            Software software = new Software(profile);
            software.Show();
            return software;
        }

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static void Raise(Control control, string method) =>
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        public static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// Answers the next modal dialogs, one action each, as they open.
        /// </summary>
        public static void Answer(params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<Form> answered = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !answered.Contains(f));
                if (dialog == null)
                {
                    return;
                }
                answered.Add(dialog);
                queue.Dequeue()(dialog);
                if (queue.Count == 0)
                {
                    timer.Stop();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Handles the window's events until the condition holds, five seconds at most.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        public static Action<Form> Press(DialogResult result) => dialog => dialog.DialogResult = result;
    }
}
