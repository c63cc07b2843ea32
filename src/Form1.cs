/*
 * Reads ini.json into a JObject and builds one tab for each entry in its Items array. Each tab
 * holds a WebBrowser that opens the item's data file and is made editable through contentEditable.
 * The settings object, the Items array, the browser array and the file-path array all share one
 * index, so a tab's position is also its item's position. Closing the form saves every tab back to
 * its data file. The context menu writes timestamped backups, opens the restore dialog or the
 * settings editor, and turns editing off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Web.Script.Serialization;

namespace renreFen
{
    public partial class Form1 : Form
    {

        string ss;
        /// <summary>
        /// Fixed capacity of the per-item arrays below. Each Items entry takes the slot with its
        /// own index, so ini.json must not list more than this many items.
        /// </summary>
        const int intDefaultCount = 20;
        int ItemCount;       // config的項目數量
        string strCurrentDirectory;

        /// <summary>
        /// Full data-file path of each item, filled by PtabInitialize and used by DocSave as the
        /// target of a normal save.
        /// </summary>
        string[] strArryItemFile = new string[intDefaultCount];
        string[] strArryItemTabPageName = new string[intDefaultCount];
        string[] strArryContent = new string[intDefaultCount];
        public Form1()
        {
            InitializeComponent();
        }
            
        private void Form1_Load(object sender, EventArgs e)
        {
            AppInitialize();
        }
        /// <summary>
        /// Saves every loaded tab in tab order through DocSave with backup mode off, so each data
        /// file is overwritten with what its browser currently shows.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            for (int i = 0; i < ItemCount; i++)
            {
                DocSave(i,false);
            }
        }



        /// <summary>
        /// The working folder is captured first because the style, data and bk paths are all built
        /// from it. AppLoadSetting must then fill pJsonObj, pJItems and ItemCount before
        /// PtabInitialize reads them.
        /// </summary>
        void AppInitialize()
        {
            strCurrentDirectory = Environment.CurrentDirectory;
            // Any failure while parsing settings or building tabs lands here, shows one message
            // and closes the form without saving, as not every page may have a browser.
            try
            {
                AppLoadSetting();
                PtabInitialize();
            }
            catch (Exception e)
            {
                // A count of zero makes the save loop in Form1_FormClosed run no times.
                ItemCount = 0;
                System.Windows.Forms.MessageBox.Show("程式載入設定檔錯誤，請檢查「ini.json」是否錯誤。");
                this.Close();
            }


        }

        /// <summary>
        /// The parsed ini.json, kept for the whole run. Appini supplies AppName and DataPath, and
        /// each element of Items supplies TabName, File and Style.
        /// </summary>
        JObject pJsonObj;
        JArray pJItems;
        /// <summary>
        /// Loads the template style\&lt;Style&gt; and fills it in: {{title}} becomes the tab name,
        /// {{CurrentDirectory}} the working folder and {{body}} the browser's current body HTML.
        /// With booBKMode false it overwrites the item's data file; with true it writes a new UTF-8
        /// file to bk.
        /// </summary>
        void DocSave(int intObj,bool booBKMode)
        {
            string strWebEdit = File.ReadAllText(strCurrentDirectory + "\\style\\" + pJItems[intObj]["Style"])
                                    .Replace("{{title}}", pJItems[intObj]["TabName"].ToString())
                                    .Replace("{{CurrentDirectory}}", strCurrentDirectory)
                                    .Replace("{{body}}", webBrowsers[intObj].Document.Body.InnerHtml);

            if (booBKMode == true)
            {
                // The file name is index, dot, tab name, underscore and timestamp. For example,
                // tab 2 named Notes saved at 14:05:09 gives "2.Notes_<yyyy-MM-dd>_14_05_09.html".
                // The leading "2." is what FormRVer's "2.*.html" search matches.
                File.WriteAllText(strCurrentDirectory + @"\bk\" + intObj + "." + pJItems[intObj]["TabName"] + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss") + @".html", strWebEdit, System.Text.Encoding.UTF8);
            }
            else
            {
                File.WriteAllText(strArryItemFile[intObj], strWebEdit, System.Text.Encoding.UTF8);
            }
        }
        void PTabStyle()
        {
        }

        /// <summary>
        /// The path is relative to the process working folder. A missing file, or a missing Appini
        /// or Items key, throws here and ends up in AppInitialize's catch.
        /// </summary>
        void AppLoadSetting()
        {
            pJsonObj = JObject.Parse(System.IO.File.ReadAllText("ini.json"));  // load外部的Json文件ini.json
            this.Text = pJsonObj["Appini"]["AppName"].ToString();                  //普通读取
            pJItems = (JArray)pJsonObj["Items"];
            ItemCount = pJItems.Count;          //獲取項目數量，用來繪製 用
        }

        void PtabInitialize()
        {
            string strDataPath = pJsonObj["Appini"]["DataPath"].ToString();
            string strTabFile = "";

            // An empty DataPath falls back to a data folder under the working directory. Each
            // item's File value is appended to the folder after a backslash.
            if (strDataPath.Length == 0)
            {
                strDataPath = strCurrentDirectory + "\\data";
            }

            for (int i = 0; i < ItemCount; i++)
            {
                // 取回檔案路徑
                strTabFile = strDataPath + "\\" + pJItems[i]["File"].ToString();

                // 建立TabPage物件
                TabPage newTabPage = new TabPage(pJItems[i]["TabName"].ToString());


                strArryItemFile[i] = strTabFile;

                // 建立 WebBrowser物件
                webBrowsers[i] = new WebBrowser();
                webBrowsers[i].Name = "webBrowser" + i.ToString();
                webBrowsers[i].Dock = DockStyle.Fill;
                webBrowsers[i].ImeMode = System.Windows.Forms.ImeMode.OnHalf;
                // Navigate returns before the page has loaded, which is why the wait loop below is
                // needed.
                webBrowsers[i].Navigate(strTabFile);


                // The designer already created one page, so item 0 reuses it and only later items
                // add pages. This keeps page index equal to item index.
                if (i == 0)
                {
                    // 給第一個Tabpage使用
                    tabControl1.TabPages[0].Controls.Add(webBrowsers[0]);
                    tabControl1.TabPages[0].Text = pJItems[0]["TabName"].ToString();
                }
                else
                {
                    // 給第二個以後的Tabpage使用
                    tabControl1.TabPages.Add(newTabPage);
                    tabControl1.TabPages[i].Controls.Add(webBrowsers[i]);
                }

                // Pumps messages until the loaded document has a body; only then can
                // contentEditable be set on it.
                while (webBrowsers[i].Document.Body == null)
                    Application.DoEvents();
                webBrowsers[i].Document.Body.SetAttribute("contentEditable", "true");
            }
        }
        public class Item
        {
            public int TabCount { get; set; }
            public string TabContent { get; set; }
        }
        /// <summary>
        /// Puts a new browser on the first page, then adds a page titled "t1" through setTabPage
        /// type 0, which leaves that page empty.
        /// </summary>
        void WebBrowserInitialize()
        {
            WebBrowser webBrowser1 = new WebBrowser();
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Dock = DockStyle.Fill;
            tabControl1.TabPages[0].Controls.Add(webBrowser1);
            setTabPage(0, "t1","");
        }



        /// <summary>
        /// Opens a modeless FormTxt for the selected tab. It is handed that tab's browser, index,
        /// working folder and settings objects, and its text box starts with the tab's body HTML.
        /// </summary>
        private void tabControl1_DoubleClick(object sender, EventArgs e)
        {
            int intTabKey = tabControl1.SelectedIndex;
            FormTxt wform = new FormTxt();
            wform.intTabKey = intTabKey;
            wform.SetWebObj(ref webBrowsers[intTabKey]);
            wform.strCurrentDirectory = strCurrentDirectory;
            wform.pJsonObj = pJsonObj;
            wform.pJItems = pJItems;
            wform.Tbox1.Text = webBrowsers[intTabKey].Document.Body.InnerHtml;
            wform.Show();
        }

        /// <summary>
        /// One browser per item, indexed like pJItems. FormTxt and FormRVer receive these browsers
        /// through SetWebObj.
        /// </summary>
        internal WebBrowser[] webBrowsers = new WebBrowser[intDefaultCount];


        /// <summary>
        /// Inputs read by PsetWebText; both must be set before it is called.
        /// </summary>
        internal string strWebEdit = "";
        internal int intWebNo;
        /// <summary>
        /// Clicking a tab waits for its body and turns editing back on, which also undoes browse
        /// mode set from the menu.
        /// </summary>
        private void tabControl1_Click(object sender, EventArgs e)
        {
            int intTbPageIndex = tabControl1.SelectedIndex;
            while (webBrowsers[intTbPageIndex].Document.Body == null)
                Application.DoEvents();
            webBrowsers[intTbPageIndex].Document.Body.SetAttribute("contentEditable", "true");
            webBrowsers[intTbPageIndex].ImeMode = System.Windows.Forms.ImeMode.OnHalf;
        }


        private void 系統設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSet wset = new FormSet()
            {
                strCurrentDirectory = strCurrentDirectory
            };
            wset.Show();
        }

        /// <summary>
        /// Backs up only the selected tab, then confirms using that tab's name.
        /// </summary>
        private void 儲存目前版本ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int intSaveKey = tabControl1.SelectedIndex;
            DocSave(intSaveKey, true);

            System.Windows.Forms.MessageBox.Show("已完成「" + pJItems[intSaveKey]["TabName"] + "」 備份儲存。");        
        }
        /// <summary>
        /// The second argument opens the help page in a separate browser window; the control
        /// created here is never shown.
        /// </summary>
        private void 網路說明ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WebBrowser web1 = new WebBrowser();
            web1.Navigate("http://help.example/ID/08103.05632.03",true);
        }
        /// <summary>
        /// Turns off editing for the selected tab only. A later click on the tab turns it back on
        /// through tabControl1_Click.
        /// </summary>
        private void 瀏覽模式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int intBrPageIndex = tabControl1.SelectedIndex;
            webBrowsers[intBrPageIndex].Document.Body.SetAttribute("contentEditable", "false");            
        }
        /// <summary>
        /// Opens the restore dialog modally. The selected index decides which backups it lists, and
        /// the browser passed by reference is the one it overwrites.
        /// </summary>
        private void 還原歷史版本ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int intTabKey = tabControl1.SelectedIndex;
            FormRVer wverfrom = new FormRVer();
            wverfrom.intTabNo = intTabKey;
            wverfrom.SetWebObj(ref webBrowsers[intTabKey]);
            wverfrom.ShowDialog();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }
        private void t1()
        {
            TextBox Tbox1 = new TextBox();
            Tbox1.Dock = DockStyle.Fill;
            Tbox1.Multiline = true;
            Tbox1.ScrollBars = ScrollBars.Vertical;
            Tbox1.Text = ItemCount.ToString();
            tabControl1.TabPages[0].Controls.Add(Tbox1);
        }

        /// <summary>
        /// Uses the same template filling as DocSave, but the body comes from strWebEdit and the
        /// result is loaded into browser intWebNo instead of being written to disk.
        /// </summary>
        internal void PsetWebText()
        {
            webBrowsers[intWebNo].DocumentText = File.ReadAllText(strCurrentDirectory + "\\style\\" + pJItems[intWebNo]["Style"])
                                                    .Replace("{{title}}", pJItems[intWebNo]["TabName"].ToString())
                                                    .Replace("{{CurrentDirectory}}", strCurrentDirectory)
                                                    .Replace("{{body}}", strWebEdit);
        }

        /// <summary>
        /// Only iType 0 makes the page editable; any other value leaves it read-only.
        /// </summary>
        void setWebEdit2(int iType, string strPath,ref WebBrowser webBrowserObj)
        {
            webBrowserObj.Navigate(strPath);

            while (webBrowserObj.Document.Body == null)
                Application.DoEvents();

            if (iType == 0)
                webBrowserObj.Document.Body.SetAttribute("contentEditable", "true");

        }
        /// <summary>
        /// Wraps strDoc in a fixed HTML shell with stylesheet and script references and loads it
        /// through DocumentText. As in setWebEdit2, only iType 0 enables editing.
        /// </summary>
        void setWebEdit(string strDoc, int iType, ref WebBrowser webBrowserObj)
        {
            string strPreWeb = strDoc;
            strPreWeb = "<!DOCTYPE html><html lang=\"zh-tw\" xmlns=\"http://www.w3.org/1999/xhtml\"><head><meta charset=\"utf-8\" /><title></title><link href=\"D:\\ProgramFiles\\pTools\\pDeskTop.css\" rel=\"stylesheet\" /><script src=\"D:\\ProgramFiles\\pTools\\jquery-1.10.2.min.js\"></script><script src=\"D:\\ProgramFiles\\pTools\\pDeskTop.js\"></script><script type=\"text/javascript\">$(document).ready(function () {jsPageIni();});</script></head><body>" + strPreWeb + "</body></html>";
            webBrowserObj.DocumentText = strPreWeb;

            while (webBrowserObj.Document.Body == null)
                Application.DoEvents();

            if (iType == 0)
                webBrowserObj.Document.Body.SetAttribute("contentEditable", "true");

        }
        /// <summary>
        /// Strips all CR, LF and &amp;nbsp; first, so the later replacements alone decide where
        /// line breaks go. The replacements run in order. For example, "&lt;UL&gt;&lt;LI&gt;" first
        /// becomes "&lt;UL&gt;&lt;/LI&gt;&lt;LI&gt;", the "&lt;UL&gt;&lt;/LI&gt;" rule folds it
        /// back to "&lt;UL&gt;&lt;LI&gt;", and then a newline is added after "&lt;UL&gt;". Matching
        /// is case-sensitive, so only upper-case tags are reformatted.
        /// </summary>
        string GetWebBrowserTxt(ref WebBrowser WebBrowserObj)
        {
            return WebBrowserObj.Document.Body.InnerHtml.Replace("\n", "").Replace("\r", "")
                                .Replace("&nbsp;", "")
                                .Replace("<LI>", "</LI><LI>")
                                .Replace("<UL> </LI>", "<UL>")
                                .Replace("<UL></LI>", "<UL>")
                                .Replace("<P><UL>", "<UL>")
                                .Replace("</P>", "</P>\n")
                                .Replace("<UL>", "<UL>\n")
                                .Replace("</UL>", "</UL>\n\n")
                                .Replace("</LI>", "</LI>\n")
                                .Replace("</H2>", "</H2>\n\n")
                                .Replace("</H3>", "</H3>\n\n")
                                .Replace("</TR><TR>", "</TR>\n<TR>")
                                .Replace("</TD><TD>", "</TD>\n<TD>")
                                .Replace("</TD><TD ", "</TD>\n<TD ")
                                .Replace("<TABLE><THEAD><TR>", "<TABLE>\n<THEAD>\n<TR>\n")
                                .Replace("</TBODY></TABLE><STYLE>", "</TBODY>\n</TABLE>\n\n<STYLE>")
                                .Replace("</TD></TR></TBODY>", "</TD>\n</TR>\n</TBODY>")
                                .Replace("</TD></TR>", "</TD>\n</TR>")
                                .Replace("<STYLE>  ", "<STYLE>\n")
                                .Replace("</STYLE><UL>", "</STYLE>\n\n<UL>")
                                .Replace("<TR><TD ", "<TR>\n<TD ")
                                .Replace("</TH><TH ", "</TH>\n<TH ")
                                .Replace("</TH></TR></THEAD><TBODY><", "</TH>\n</TR>\n</THEAD>\n<TBODY>\n<")
                                .Replace("  </STYLE>", "\n</STYLE>")
                                .Replace("<STYLE>.", "<STYLE>\n.");
           
        }
        /// <summary>
        /// Type 0, or any value other than 1, adds an empty page. Type 1 adds a page filled by a
        /// multi-line text box that holds strContent.
        /// </summary>
        void setTabPage(int intType,string strTbName,string strContent)
        {
            // 建立TabPage物件
            TabPage newTabPage = new TabPage(strTbName);

            switch(intType)
            {
                case 0:

                    break;
                case 1:
                    TextBox Tbox1 = new TextBox();
                    Tbox1.Multiline = true;
                    Tbox1.Dock = DockStyle.Fill;
                    Tbox1.ScrollBars = ScrollBars.Vertical;
                    Tbox1.Text = strContent;
                    Tbox1.Font = new System.Drawing.Font("微軟正黑體", 24F);
                    newTabPage.Controls.Add(Tbox1);
                    break;
            }


            tabControl1.TabPages.Add(newTabPage);
        }

        /// <summary>
        /// Deserializes ini.json with JavaScriptSerializer rather than Newtonsoft and keeps only
        /// the ToString of the result, in ss.
        /// </summary>
        public void LoadJson()
        {
            using (StreamReader sr = new StreamReader("ini.json"))
            {
                string str = sr.ReadToEnd();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                var obj = serializer.DeserializeObject(str);
                ss = obj.ToString();
            }
        }
    }
}
