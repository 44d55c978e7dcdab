namespace TMS.Client.Vehicle
{
    partial class HistoryDetail
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roundRectShapeForm = new Telerik.WinControls.RoundRectShape(this.components);
            this.roundRectShapeTitle = new Telerik.WinControls.RoundRectShape(this.components);
            this.visualStudio2012LightTheme1 = new Telerik.WinControls.Themes.VisualStudio2012LightTheme();
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelRemark = new System.Windows.Forms.Label();
            this.radGridViewDetail = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewDetail.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // radTitleBar1
            // 
            this.radTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.radTitleBar1.Name = "radTitleBar1";
            this.radTitleBar1.Size = new System.Drawing.Size(900, 28);
            this.radTitleBar1.TabIndex = 0;
            this.radTitleBar1.Text = "历史记录";
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(12, 38);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.TabIndex = 1;
            this.labelHeader.Text = "历史记录详细";
            // 
            // labelRemark
            // 
            this.labelRemark.AutoSize = true;
            this.labelRemark.Location = new System.Drawing.Point(14, 68);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.TabIndex = 2;
            // 
            // radGridViewDetail
            // 
            this.radGridViewDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGridViewDetail.Location = new System.Drawing.Point(0, 92);
            this.radGridViewDetail.MasterTemplate.AllowAddNewRow = false;
            this.radGridViewDetail.MasterTemplate.AllowEditRow = false;
            this.radGridViewDetail.Name = "radGridViewDetail";
            this.radGridViewDetail.Size = new System.Drawing.Size(900, 348);
            this.radGridViewDetail.TabIndex = 3;
            // 
            // HistoryDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 440);
            this.Controls.Add(this.radGridViewDetail);
            this.Controls.Add(this.labelRemark);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.radTitleBar1);
            this.Name = "HistoryDetail";
            this.Shape = this.roundRectShapeForm;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "历史记录";
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewDetail.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
