namespace ZENTANIX
{
    partial class WfmZoneSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WfmZoneSummary));
            this.pl1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtZoneName = new System.Windows.Forms.TextBox();
            this.label_ChAttr = new System.Windows.Forms.Label();
            this.comboBox_ChAttr = new System.Windows.Forms.ComboBox();
            this.button_AddCh = new System.Windows.Forms.Button();
            this.button_DeleteCh = new System.Windows.Forms.Button();
            this.button_ClearCh = new System.Windows.Forms.Button();
            this.button_ExportCh = new System.Windows.Forms.Button();
            this.button_ImportCh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pl1
            // 
            resources.ApplyResources(this.pl1, "pl1");
            this.pl1.Name = "pl1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtZoneName
            // 
            resources.ApplyResources(this.txtZoneName, "txtZoneName");
            this.txtZoneName.Name = "txtZoneName";
            this.txtZoneName.ReadOnly = true;
            // 
            // label_ChAttr
            // 
            resources.ApplyResources(this.label_ChAttr, "label_ChAttr");
            this.label_ChAttr.Name = "label_ChAttr";
            // 
            // comboBox_ChAttr
            // 
            resources.ApplyResources(this.comboBox_ChAttr, "comboBox_ChAttr");
            this.comboBox_ChAttr.FormattingEnabled = true;
            this.comboBox_ChAttr.Items.AddRange(new object[] {
            resources.GetString("comboBox_ChAttr.Items"),
            resources.GetString("comboBox_ChAttr.Items1")});
            this.comboBox_ChAttr.Name = "comboBox_ChAttr";
            // 
            // button_AddCh
            // 
            resources.ApplyResources(this.button_AddCh, "button_AddCh");
            this.button_AddCh.Name = "button_AddCh";
            this.button_AddCh.UseVisualStyleBackColor = true;
            this.button_AddCh.Click += new System.EventHandler(this.button_AddCh_Click);
            // 
            // button_DeleteCh
            // 
            resources.ApplyResources(this.button_DeleteCh, "button_DeleteCh");
            this.button_DeleteCh.Name = "button_DeleteCh";
            this.button_DeleteCh.UseVisualStyleBackColor = true;
            this.button_DeleteCh.Click += new System.EventHandler(this.button_DeleteCh_Click);
            // 
            // button_ClearCh
            // 
            resources.ApplyResources(this.button_ClearCh, "button_ClearCh");
            this.button_ClearCh.Name = "button_ClearCh";
            this.button_ClearCh.UseVisualStyleBackColor = true;
            this.button_ClearCh.Click += new System.EventHandler(this.button_ClearCh_Click);
            // 
            // button_ExportCh
            // 
            resources.ApplyResources(this.button_ExportCh, "button_ExportCh");
            this.button_ExportCh.Name = "button_ExportCh";
            this.button_ExportCh.UseVisualStyleBackColor = true;
            this.button_ExportCh.Click += new System.EventHandler(this.button_ExportCh_Click);
            // 
            // button_ImportCh
            // 
            resources.ApplyResources(this.button_ImportCh, "button_ImportCh");
            this.button_ImportCh.Name = "button_ImportCh";
            this.button_ImportCh.UseVisualStyleBackColor = true;
            this.button_ImportCh.Click += new System.EventHandler(this.button_ImportCh_Click);
            // 
            // WfmZoneSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_ChAttr);
            this.Controls.Add(this.comboBox_ChAttr);
            this.Controls.Add(this.button_AddCh);
            this.Controls.Add(this.button_DeleteCh);
            this.Controls.Add(this.button_ClearCh);
            this.Controls.Add(this.button_ExportCh);
            this.Controls.Add(this.button_ImportCh);
            this.Controls.Add(this.txtZoneName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pl1);
            this.Name = "WfmZoneSummary";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtZoneName;
        private System.Windows.Forms.Label label_ChAttr;
        private System.Windows.Forms.ComboBox comboBox_ChAttr;
        private System.Windows.Forms.Button button_AddCh;
        private System.Windows.Forms.Button button_DeleteCh;
        private System.Windows.Forms.Button button_ClearCh;
        private System.Windows.Forms.Button button_ExportCh;
        private System.Windows.Forms.Button button_ImportCh;
    }
}
