/*
 * Lists the backups of one tab from the bk folder, previews the selected one, and loads it into
 * that tab's browser. Before showing the dialog, the caller sets intTabNo and passes the tab's
 * browser through SetWebObj. Restoring first saves the browser's current document as
 * "<intTabNo>.__<timestamp>.html", so the replaced content appears in the list next time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace renreFen
{
    public class FormRVer : Form
    {
        internal int intTabNo;
        internal WebBrowser web1;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox PList;
        private System.Windows.Forms.WebBrowser webBrowserRestore;
        private System.Windows.Forms.Button BtnRestore;

        /// <summary>
        /// Fixed when the form is created, from the process working folder.
        /// </summary>
        private string strBkPath = Environment.CurrentDirectory + @"\bk\";
        public FormRVer()
        {
            InitializeComponent();
        }

        private void FormRVer_Load(object sender, EventArgs e)
        {
            string[] files;
            // The "<index>.*.html" pattern matches both DocSave backups and the "__" files written
            // before a restore.
            files = Directory.GetFiles(strBkPath, intTabNo.ToString() + ".*.html");

            foreach (string s in files)
            {
                PList.Items.Add(Path.GetFileName(s));
            }
        }



        internal void SetWebObj(ref WebBrowser ObjWeb)
        {
            this.web1 = ObjWeb;
        }

        /// <summary>
        /// Previews the chosen file and enables the restore button. The button starts disabled, so
        /// a restore always has a selection.
        /// </summary>
        private void PList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string path = strBkPath + PList.SelectedItem.ToString();
            webBrowserRestore.Navigate(path);
            BtnRestore.Enabled = true;
            BtnRestore.Text = "資料還原";
        }

        private void BtnRestore_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("您要還原該內容嗎？", "請確認", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                File.WriteAllText(strBkPath + intTabNo.ToString() + @".__" + DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss") + @".html", web1.DocumentText, System.Text.Encoding.UTF8);
                // Loads the raw backup file, template and all, as the browser's new document.
                web1.DocumentText = File.ReadAllText(strBkPath + PList.SelectedItem.ToString());
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRVer));
            this.PList = new System.Windows.Forms.ListBox();
            this.webBrowserRestore = new System.Windows.Forms.WebBrowser();
            this.BtnRestore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PList
            // 
            this.PList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PList.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.PList.FormattingEnabled = true;
            this.PList.ItemHeight = 25;
            this.PList.Location = new System.Drawing.Point(12, 12);
            this.PList.Name = "PList";
            this.PList.Size = new System.Drawing.Size(563, 129);
            this.PList.TabIndex = 0;
            this.PList.SelectedIndexChanged += new System.EventHandler(this.PList_SelectedIndexChanged);
            // 
            // webBrowserRestore
            // 
            this.webBrowserRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowserRestore.Location = new System.Drawing.Point(12, 221);
            this.webBrowserRestore.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserRestore.Name = "webBrowserRestore";
            this.webBrowserRestore.Size = new System.Drawing.Size(563, 300);
            this.webBrowserRestore.TabIndex = 1;
            // 
            // BtnRestore
            // 
            this.BtnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRestore.Enabled = false;
            this.BtnRestore.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.BtnRestore.Location = new System.Drawing.Point(337, 163);
            this.BtnRestore.Name = "BtnRestore";
            this.BtnRestore.Size = new System.Drawing.Size(238, 43);
            this.BtnRestore.TabIndex = 2;
            this.BtnRestore.Text = "點選上面清單";
            this.BtnRestore.UseVisualStyleBackColor = true;
            this.BtnRestore.Click += new System.EventHandler(this.BtnRestore_Click);
            // 
            // FormRVer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 533);
            this.Controls.Add(this.BtnRestore);
            this.Controls.Add(this.webBrowserRestore);
            this.Controls.Add(this.PList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormRVer";
            this.Text = " 資料復原";
            this.Load += new System.EventHandler(this.FormRVer_Load);
            this.ResumeLayout(false);

        }
    }
}
