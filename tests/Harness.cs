using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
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
        internal static void CopyShippedFolder()
        {
            // A test that failed may have left its forms open; later tests look theirs up in
            // Application.OpenForms.
            foreach (Form stale in Application.OpenForms.Cast<Form>().ToList())
                stale.Close();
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
        }

        /// <summary>Shows Form1, failing if the start opens any other form (its error message).</summary>
        internal static Form1 Start()
        {
            CopyShippedFolder();
            Form1 form = new Form1();
            Drive(form.Show);
            return form;
        }

        internal static TabControl Tabs(Form1 form) => (TabControl)form.Controls[0];

        internal static void ClickMenu(Form1 form, string text) =>
            Tabs(form).ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();

        /// <summary>Raises a control's event the way a user's action would, e.g. "OnDoubleClick".</summary>
        internal static void Raise(Control control, string onEvent) =>
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>The text of Mono's MessageBox form, or the caption of any other form.</summary>
        internal static string MessageText(Form form) =>
            (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) ?? form.Text;

        /// <summary>A step that hands a message box's text to seen and answers it with OK.</summary>
        internal static Action<Form> Dismiss(Action<string> seen) => box =>
        {
            seen(MessageText(box));
            box.DialogResult = DialogResult.OK;
        };

        /// <summary>
        /// Runs open, then hands each form that appears, in order, to the next step; modal
        /// forms and message boxes included. A form beyond the steps, a step that throws or a
        /// form that does not appear fails the call, after closing the form at hand.
        /// </summary>
        internal static void Drive(Action open, params Action<Form>[] steps)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0, done = 0;
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => !seen.Contains(f) && f.Visible);
                if (top == null)
                    return;
                seen.Add(top);
                Action<Form> step = next < steps.Length ? steps[next++]
                    : f => throw new InvalidOperationException("unexpected form: " + MessageText(f));
                // Posted, not run in the tick: a step that opens a modal form needs the timer
                // free to tick again inside that form's loop.
                top.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        step(top);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        top.Close();
                    }
                    done++;
                }));
            };
            timer.Start();
            try
            {
                open();
                DateTime deadline = DateTime.Now.AddSeconds(10);
                while (done < steps.Length && failure == null && DateTime.Now < deadline)
                    Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
            if (done < steps.Length)
                throw new TimeoutException("form for step " + done + " did not appear");
        }
    }
}
