/*
 * Checks Form1's start from ini.json. There is one tab per Items entry, titled by TabName, and the
 * window caption comes from Appini.AppName. Each browser must hold its data file's body and be
 * editable. Broken settings must instead end in an error message box and a disposed form.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace renreFen.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_BuildsOneEditableTabPerItem()
        {
            Form1 form = Harness.Start();
            try
            {
                JObject ini = JObject.Parse(File.ReadAllText("ini.json"));
                JArray items = (JArray)ini["Items"];
                Assert.Equal(ini["Appini"]["AppName"].ToString(), form.Text);
                Assert.Equal(items.Select(i => i["TabName"].ToString()),
                             Harness.Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
                for (int i = 0; i < items.Count; i++)
                {
                    HtmlElement body = form.webBrowsers[i].Document.Body;
                    // The body must be non-empty and sit between a bare <body> and </body> in its
                    // data file, so the shipped data files use tags without attributes.
                    Assert.NotEqual("", body.InnerHtml);
                    Assert.Contains("<body>" + body.InnerHtml + "</body>", File.ReadAllText(Path.Combine("data", items[i]["File"].ToString())));
                    Assert.Equal("true", body.GetAttribute("contentEditable"));
                }
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// The first text is cut off mid-object, so parsing ini.json itself fails.
        /// </summary>
        [Theory]
        [InlineData("{ \"Appini\": ")]
        // Fails while building the second tab, after the first has its browser.
        [InlineData("{ \"Appini\": { \"AppName\": \"a\", \"DataPath\": \"\" }, \"Items\": [ { \"TabName\": \"a\", \"File\": \"note.html\", \"Style\": \"page.html\" }, { \"TabName\": \"b\", \"Style\": \"page.html\" } ] }")]
        public void Start_BrokenSettings_ShowsMessageAndCloses(string settings)
        {
            Harness.CopyShippedFolder();
            File.WriteAllText("ini.json", settings);
            Form1 form = new Form1();
            string message = null;
            // Showing the form runs its start-up, which meets the error and opens one message box;
            // Dismiss answers it, and the form must be disposed afterwards.
            Harness.Drive(form.Show, Harness.Dismiss(text => message = text));
            Assert.StartsWith("程式載入設定檔錯誤", message);
            Assert.True(form.IsDisposed);
            // Mono lists a form again that was closed during its Load; take it off, so that later
            // tests find their own Form1 in Application.OpenForms.
            typeof(Application).GetMethod("RemoveForm", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { form });
        }
    }
}
