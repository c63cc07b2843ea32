/*
 * Edits ini.json as raw text. Load reads the file into Tbox1, OK writes the box back as UTF-8 and
 * says the change applies after a restart, and Cancel closes without writing. The text is saved
 * exactly as typed, without being parsed. A malformed file is only noticed by Form1's start-up
 * handler on the next launch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

namespace renreFen
{
    public class FormSet : Form
    {
        internal int intTabKey;
        internal string strCurrentDirectory;
        internal Newtonsoft.Json.Linq.JObject pJsonObj;
        internal Newtonsoft.Json.Linq.JArray pJItems;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.TextBox Tbox1;
        private string strIniJsonFile = "";
        public FormSet()
        {
            InitializeComponent();
        }

        private void FormSet_Load(object sender, EventArgs e)
        {
            // strCurrentDirectory must be set before the form is shown, since the path is built
            // here in Load.
            strIniJsonFile = strCurrentDirectory + "\\ini.json";
            LoadFile();
        }

        private void LoadFile()
        {
            StreamReader sr = new StreamReader(strIniJsonFile);
            Tbox1.Text = sr.ReadToEnd();
            sr.Close();
        }
        private void SaveFile()
        {
            // Overwrites the whole file with the box contents.
            File.WriteAllText(strIniJsonFile, Tbox1.Text, System.Text.Encoding.UTF8);
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveFile();
            MessageBox.Show("已設定完成。如要套用新設定，請重新啟動程式。", "訊息通知");
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSet));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.Tbox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnCancel.Location = new System.Drawing.Point(21, 476);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(183, 60);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消並離開";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnOK.Location = new System.Drawing.Point(354, 476);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(183, 60);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "修改並離開";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Tbox1
            // 
            this.Tbox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tbox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Tbox1.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Tbox1.Location = new System.Drawing.Point(21, 12);
            this.Tbox1.MaxLength = 932767;
            this.Tbox1.Multiline = true;
            this.Tbox1.Name = "Tbox1";
            this.Tbox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Tbox1.Size = new System.Drawing.Size(516, 446);
            this.Tbox1.TabIndex = 3;
            // 
            // FormSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 542);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.Tbox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSet";
            this.Text = " 系統設定 ini.json";
            this.Load += new System.EventHandler(this.FormSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
