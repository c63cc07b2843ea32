/*
 * Each test starts Form1 from a fresh copy of the shipped folder, works through the tab control's
 * context menu by item text, and checks the DOM and the files in data and bk. Dialogs and message
 * boxes are answered in order through Harness.Drive. A test that leaves Form1 open closes it in
 * finally, so a failure does not leave the form to the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace renreFen.Tests
{
    /// <summary>
    /// The jobs on the pages of a started Form1: save on close, the context menu's backup,
    /// restore, read-only view, settings and help.
    /// </summary>
    public class PageJobTests
    {
        /// <summary>
        /// Takes the text between the first plain "&lt;body&gt;" and "&lt;/body&gt;". If
        /// "&lt;body&gt;" is missing, IndexOf gives -1 and start becomes 5; if "&lt;/body&gt;" is
        /// missing, the length is negative and Substring throws.
        /// </summary>
        static string Body(string file)
        {
            string text = File.ReadAllText(file);
            int start = text.IndexOf("<body>") + "<body>".Length;
            return text.Substring(start, text.IndexOf("</body>") - start);
        }

        [Fact]
        public void Close_WritesEachPageThroughItsStyle()
        {
            Form1 form = Harness.Start();
            string otherBody = Body(@"data/todo.html");
            // Only tab 0 changes, and its new body is <p>changed</p>.
            form.webBrowsers[0].DocumentText = "<html><body><p>changed</p></body></html>";
            form.Close();

            // The saved page is the style template with its three placeholders filled: tab title,
            // the working directory the harness set, and body. This assumes note.html uses
            // page.html and is titled 筆記.
            string expected = File.ReadAllText("style/page.html")
                .Replace("{{title}}", "筆記")
                .Replace("{{CurrentDirectory}}", Environment.CurrentDirectory)
                .Replace("{{body}}", "<p>changed</p>");
            Assert.Equal(expected, File.ReadAllText("data/note.html"));
            // Tab 1 was not touched, so its body comes through the save unchanged.
            Assert.Equal(otherBody, Body("data/todo.html"));
        }

        [Fact]
        public void SaveVersion_BacksUpTheSelectedTab()
        {
            Form1 form = Harness.Start();
            try
            {
                // Selects the second tab, so the backup name starts with index 1 and that tab's
                // name.
                Harness.Tabs(form).SelectedIndex = 1;
                string message = null;
                Harness.Drive(() => Harness.ClickMenu(form, "儲存目前版本"),
                              Harness.Dismiss(text => message = text));

                // Single requires the copied bk folder to hold no .html before the click. The name
                // follows index.tabname_yyyy-MM-dd_HH_mm_ss.html.
                string backup = Directory.GetFiles("bk", "*.html").Single();
                Assert.Matches(@"^1\.待辦_\d{4}-\d\d-\d\d_\d\d_\d\d_\d\d\.html$", Path.GetFileName(backup));
                Assert.Equal(form.webBrowsers[1].Document.Body.InnerHtml, Body(backup));
                Assert.Equal("已完成「待辦」 備份儲存。", message);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Opens the restore dialog and checks that it lists only tab 0's backup; the "1." file is
        /// left out. It then selects that backup and clicks restore, and the second step answers
        /// the confirmation box with answer. On Cancel the step closes the dialog itself.
        /// </summary>
        static void Restore(Form1 form, DialogResult answer)
        {
            Harness.Drive(() => Harness.ClickMenu(form, "還原歷史版本"),
                          rver =>
                          {
                              ListBox plist = (ListBox)rver.Controls["PList"];
                              Assert.Equal(new[] { "0.筆記_2026-01-01_00_00_00.html" }, plist.Items.Cast<string>());
                              plist.SelectedIndex = 0;
                              Button restore = (Button)rver.Controls["BtnRestore"];
                              Assert.True(restore.Enabled);
                              restore.PerformClick();
                              if (answer == DialogResult.Cancel)
                                  rver.Close();
                          },
                          box => box.DialogResult = answer);
        }

        [Fact]
        public void RestoreVersion_ListsTheTabsBackupsAndRestoresTheChosenOne()
        {
            Form1 form = Harness.Start();
            // One backup per tab, so the list shows whether the dialog filters by tab index.
            File.WriteAllText(@"bk/0.筆記_2026-01-01_00_00_00.html", "<html><body><p>old note</p></body></html>");
            File.WriteAllText(@"bk/1.待辦_2026-01-01_00_00_00.html", "<html><body><p>old todo</p></body></html>");
            string current = form.webBrowsers[0].DocumentText;

            Restore(form, DialogResult.Cancel);
            // Cancel leaves the page and both backups as they were.
            Assert.Equal(current, form.webBrowsers[0].DocumentText);
            Assert.Equal(2, Directory.GetFiles("bk", "*.html").Length);

            Restore(form, DialogResult.OK);
            // OK first snapshots the current page into bk, under a name matching 0.__*.html that
            // holds its full DocumentText.
            string snapshot = Directory.GetFiles("bk", "0.__*.html").Single();
            Assert.Equal(current, File.ReadAllText(snapshot));
            form.Close();
            // The restored body reaches data/note.html only when Form1 closes and saves.
            Assert.Equal("<p>old note</p>", Body("data/note.html"));
        }

        [Fact]
        public void BrowseMode_IsReadOnlyUntilTheTabIsClicked()
        {
            Form1 form = Harness.Start();
            try
            {
                Harness.ClickMenu(form, "瀏覽模式");
                // Browse mode sets contentEditable to "false" on the body, and a click on the tab
                // control sets it back to "true".
                Assert.Equal("false", form.webBrowsers[0].Document.Body.GetAttribute("contentEditable"));
                Harness.Raise(Harness.Tabs(form), "OnClick");
                Assert.Equal("true", form.webBrowsers[0].Document.Body.GetAttribute("contentEditable"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Settings_ShowsIniJsonAndWritesItOnlyOnOk()
        {
            Form1 form = Harness.Start();
            try
            {
                string ini = File.ReadAllText("ini.json");
                string shown = null;
                Harness.Drive(() => Harness.ClickMenu(form, "系統設定"),
                              set => { shown = set.Controls["Tbox1"].Text; set.Controls["Tbox1"].Text = "{}"; ((Button)set.Controls["btnCancel"]).PerformClick(); });
                // Cancel: the box showed ini.json verbatim, and the file is unchanged although the
                // box was set to {}.
                Assert.Equal(ini, shown);
                Assert.Equal(ini, File.ReadAllText("ini.json"));

                string message = null;
                Harness.Drive(() => Harness.ClickMenu(form, "系統設定"),
                              set => { set.Controls["Tbox1"].Text = "{ }"; ((Button)set.Controls["btnOK"]).PerformClick(); },
                              Harness.Dismiss(text => message = text));
                // OK writes the box text as it stands, then a message box follows and is answered
                // by Dismiss.
                Assert.Equal("{ }", File.ReadAllText("ini.json"));
                Assert.Equal("已設定完成。如要套用新設定，請重新啟動程式。", message);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Help_SendsTheHelpAddressToTheBrowser()
        {
            Form1 form = Harness.Start();
            TextWriter stderr = Console.Error;
            var captured = new StringWriter();
            try
            {
                // Standard error is redirected only around the click and restored in finally, even
                // if the click throws.
                Console.SetError(captured);
                Harness.ClickMenu(form, "網路說明");
            }
            finally
            {
                Console.SetError(stderr);
                form.Close();
            }
            // The browser engine the tests load names every non-file address it is sent on
            // standard error, so the captured text shows where Help navigated.
            Assert.Contains("http://help.example/ID/08103.05632.03", captured.ToString());
        }
    }
}
