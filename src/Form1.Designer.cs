namespace renreFen
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.系統設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.網路說明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.儲存目前版本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.還原歷史版本ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.瀏覽模式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tab1 = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.tabControl1.Controls.Add(this.tab1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(477, 522);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            this.tabControl1.DoubleClick += new System.EventHandler(this.tabControl1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.系統設定ToolStripMenuItem,
            this.網路說明ToolStripMenuItem,
            this.toolStripSeparator1,
            this.儲存目前版本ToolStripMenuItem,
            this.還原歷史版本ToolStripMenuItem,
            this.瀏覽模式ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(203, 198);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 系統設定ToolStripMenuItem
            // 
            this.系統設定ToolStripMenuItem.Name = "系統設定ToolStripMenuItem";
            this.系統設定ToolStripMenuItem.Size = new System.Drawing.Size(202, 32);
            this.系統設定ToolStripMenuItem.Text = "系統設定";
            this.系統設定ToolStripMenuItem.Click += new System.EventHandler(this.系統設定ToolStripMenuItem_Click);
            // 
            // 網路說明ToolStripMenuItem
            // 
            this.網路說明ToolStripMenuItem.Name = "網路說明ToolStripMenuItem";
            this.網路說明ToolStripMenuItem.Size = new System.Drawing.Size(202, 32);
            this.網路說明ToolStripMenuItem.Text = "網路說明";
            this.網路說明ToolStripMenuItem.Click += new System.EventHandler(this.網路說明ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // 儲存目前版本ToolStripMenuItem
            // 
            this.儲存目前版本ToolStripMenuItem.Name = "儲存目前版本ToolStripMenuItem";
            this.儲存目前版本ToolStripMenuItem.Size = new System.Drawing.Size(202, 32);
            this.儲存目前版本ToolStripMenuItem.Text = "儲存目前版本";
            this.儲存目前版本ToolStripMenuItem.Click += new System.EventHandler(this.儲存目前版本ToolStripMenuItem_Click);
            // 
            // 還原歷史版本ToolStripMenuItem
            // 
            this.還原歷史版本ToolStripMenuItem.Name = "還原歷史版本ToolStripMenuItem";
            this.還原歷史版本ToolStripMenuItem.Size = new System.Drawing.Size(202, 32);
            this.還原歷史版本ToolStripMenuItem.Text = "還原歷史版本";
            this.還原歷史版本ToolStripMenuItem.Click += new System.EventHandler(this.還原歷史版本ToolStripMenuItem_Click);
            // 
            // 瀏覽模式ToolStripMenuItem
            // 
            this.瀏覽模式ToolStripMenuItem.Name = "瀏覽模式ToolStripMenuItem";
            this.瀏覽模式ToolStripMenuItem.Size = new System.Drawing.Size(202, 32);
            this.瀏覽模式ToolStripMenuItem.Text = "瀏覽模式";
            this.瀏覽模式ToolStripMenuItem.Click += new System.EventHandler(this.瀏覽模式ToolStripMenuItem_Click);
            // 
            // tab1
            // 
            this.tab1.Location = new System.Drawing.Point(4, 4);
            this.tab1.Margin = new System.Windows.Forms.Padding(0);
            this.tab1.Name = "tab1";
            this.tab1.Size = new System.Drawing.Size(469, 475);
            this.tab1.TabIndex = 0;
            this.tab1.Text = "Tab1";
            this.tab1.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 522);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "桌面工作";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 系統設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 網路說明ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 儲存目前版本ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 還原歷史版本ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 瀏覽模式ToolStripMenuItem;
    }
}
