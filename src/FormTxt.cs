/*
 * A dialog holding one tab's HTML source in Tbox1. OK passes intTabKey and the box text to the
 * open main window through its intWebNo and strWebEdit fields, then calls PsetWebText and closes.
 * Cancel only closes, so nothing reaches Form1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace renreFen
{
    /// <summary>
    /// Edits the body HTML of one tab. Applying hands the text to Form1.PsetWebText, which
    /// rebuilds that page from its style template.
    /// </summary>
    public class FormTxt : Form
    {
        /// <summary>
        /// Index of the tab being edited, handed over on OK as Form1.intWebNo; if left unset it is
        /// 0, the first tab.
        /// </summary>
        internal int intTabKey;
        internal string strCurrentDirectory;
        internal Newtonsoft.Json.Linq.JObject pJsonObj;
        internal Newtonsoft.Json.Linq.JArray pJItems;
        internal WebBrowser web1;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.TextBox Tbox1;
        public FormTxt()
        {
            InitializeComponent();
        }

        internal void SetWebObj(ref WebBrowser ObjWeb)
        {
            this.web1 = ObjWeb;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The main window is looked up by its Name "Form1" among the open forms; with none
            // open the cast gives null and the next line throws.
            Form1 wmain = (Form1)Application.OpenForms["Form1"];
            wmain.intWebNo = intTabKey;
            wmain.strWebEdit = Tbox1.Text;
            wmain.PsetWebText();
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
            this.Tbox1.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Tbox1.Location = new System.Drawing.Point(21, 12);
            this.Tbox1.MaxLength = 932767;
            this.Tbox1.Multiline = true;
            this.Tbox1.Name = "Tbox1";
            this.Tbox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Tbox1.Size = new System.Drawing.Size(516, 446);
            this.Tbox1.TabIndex = 3;
            // 
            // FormTxt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 542);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.Tbox1);
            this.Name = "FormTxt";
            this.Text = " HTML 原始碼";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
