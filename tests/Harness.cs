using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The forms share one working directory and one message loop, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace renreFen.Tests
{
    /// <summary>
    /// Starts Form1 as the program does, from a temp copy of the folder the build ships, and
    /// drives the forms and message boxes it opens.
    /// </summary>
    static class Harness
    {
        internal static string CopyShippedFolder()
        {
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "renreFen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(shipped, "ini.json"), Path.Combine(dir, "ini.json"));
            foreach (string sub in new[] { "style", "data", "bk" })
            {
                Directory.CreateDirectory(Path.Combine(dir, sub));
                foreach (string file in Directory.GetFiles(Path.Combine(shipped, sub)))
                    File.Copy(file, Path.Combine(dir, sub, Path.GetFileName(file)));
            }
            Environment.CurrentDirectory = dir;
            return dir;
        }

        internal static Form1 Start()
        {
            CopyShippedFolder();
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        internal static TabControl Tabs(Form1 form) => (TabControl)form.Controls[0];

        internal static void ClickMenu(Form1 form, string text) =>
            Tabs(form).ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();

        /// <summary>Raises a control's event the way a user's action would, e.g. "OnDoubleClick".</summary>
        internal static void Raise(Control control, string onEvent) =>
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>The text of Mono's MessageBox form.</summary>
        internal static string MessageText(Form box) =>
            (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);

        /// <summary>
        /// Runs open, then hands each form that appears, in order, to the next step; modal
        /// forms and message boxes included. Fails if a step's form does not appear.
        /// </summary>
        internal static void Drive(Action open, params Action<Form>[] steps)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => !seen.Contains(f) && f.Visible);
                if (top == null || next >= steps.Length)
                    return;
                seen.Add(top);
                Action<Form> step = steps[next++];
                // Posted, not run in the tick: a step that opens a modal form needs the timer
                // free to tick again inside that form's loop.
                top.BeginInvoke(step, top);
            };
            timer.Start();
            try
            {
                open();
                DateTime deadline = DateTime.Now.AddSeconds(10);
                while (next < steps.Length && DateTime.Now < deadline)
                    Application.DoEvents();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
            if (next < steps.Length)
                throw new TimeoutException("form for step " + next + " did not appear");
        }
    }
}
