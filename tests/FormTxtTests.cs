/*
 * Tests the HTML source dialog that a double-click on the tab control opens for the first tab. It
 * must show that tab's body HTML. Cancel leaves the page untouched, while OK replaces the body,
 * and closing Form1 then writes it into data/note.html.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace renreFen.Tests
{
    public class FormTxtTests
    {
        /// <summary>
        /// Opens the dialog and, inside its loop, records the box text, types html and clicks the
        /// named button. The record leaves through seen because a lambda cannot capture the ref
        /// parameter shown.
        /// </summary>
        static void EditSource(Form1 form, string button, string html, ref string shown)
        {
            string seen = null;
            Harness.Drive(() => Harness.Raise(Harness.Tabs(form), "OnDoubleClick"),
                          txt =>
                          {
                              TextBox box = ((FormTxt)txt).Tbox1;
                              seen = box.Text;
                              box.Text = html;
                              ((Button)txt.Controls[button]).PerformClick();
                          });
            shown = seen;
        }

        [Fact]
        public void DoubleClick_EditsThePageSource_AndCancelLeavesIt()
        {
            Form1 form = Harness.Start();
            string before = form.webBrowsers[0].Document.Body.InnerHtml;
            string shown = null;

            EditSource(form, "btnCancel", "<p>discarded</p>", ref shown);
            Assert.Equal(before, shown);
            Assert.Equal(before, form.webBrowsers[0].Document.Body.InnerHtml);

            EditSource(form, "btnOK", "<h2>edited</h2>", ref shown);
            Assert.Equal("<h2>edited</h2>", form.webBrowsers[0].Document.Body.InnerHtml);
            form.Close();
            Assert.Contains("<body><h2>edited</h2></body>", File.ReadAllText("data/note.html"));
        }
    }
}
