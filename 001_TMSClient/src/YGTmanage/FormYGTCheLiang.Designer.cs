namespace TMS.Client.YGTmanage
{
    partial class FormYGTCheLiang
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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.officeShape1 = new Telerik.WinControls.UI.OfficeShape();
            this.radButtonSelect = new Telerik.WinControls.UI.RadButton();
            this.radTextBoxyunshZH = new Telerik.WinControls.UI.RadTextBox();
            this.radGridViewData = new Telerik.WinControls.UI.RadGridView();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.radTextBoxChePaiYS = new Telerik.WinControls.UI.RadTextBox();
            this.radButtonSelect2 = new Telerik.WinControls.UI.RadButton();
            this.radTextBoxChePaiH = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radTextBoxYeWuBH = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxyunshZH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewData.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxChePaiYS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonSelect2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxChePaiH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxYeWuBH)).BeginInit();
            this.SuspendLayout();
            // 
            // radButtonSelect
            // 
            this.radButtonSelect.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.radButtonSelect.Location = new System.Drawing.Point(347, 40);
            this.radButtonSelect.Name = "radButtonSelect";
            this.radButtonSelect.Size = new System.Drawing.Size(84, 27);
            this.radButtonSelect.TabIndex = 1;
            this.radButtonSelect.Text = "查  询";
            this.radButtonSelect.Click += new System.EventHandler(this.radButtonSelect_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButtonSelect.GetChildAt(0))).Text = "查  询";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radButtonSelect.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(211, 226, 244);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radButtonSelect.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.FromArgb(211, 226, 244);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radButtonSelect.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(211, 226, 244);
            // 
            // radTextBoxyunshZH
            // 
            this.radTextBoxyunshZH.AutoSize = false;
            this.radTextBoxyunshZH.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.radTextBoxyunshZH.Location = new System.Drawing.Point(8, 40);
            this.radTextBoxyunshZH.Name = "radTextBoxyunshZH";
            this.radTextBoxyunshZH.NullText = "运输证号";
            this.radTextBoxyunshZH.Size = new System.Drawing.Size(150, 27);
            this.radTextBoxyunshZH.TabIndex = 0;
            // 
            // radGridViewData
            // 
            this.radGridViewData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGridViewData.Location = new System.Drawing.Point(1, 102);
            this.radGridViewData.MasterTemplate.AllowAddNewRow = false;
            this.radGridViewData.MasterTemplate.AllowCellContextMenu = false;
            this.radGridViewData.MasterTemplate.AllowDragToGroup = false;
            this.radGridViewData.MasterTemplate.AllowEditRow = false;
            this.radGridViewData.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.radGridViewData.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.radGridViewData.Name = "radGridViewData";
            this.radGridViewData.Size = new System.Drawing.Size(963, 360);
            this.radGridViewData.TabIndex = 4;
            this.radGridViewData.Text = "radGridView1";
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.radPanel1.Controls.Add(this.label2);
            this.radPanel1.Controls.Add(this.radPanel2);
            this.radPanel1.Controls.Add(this.radTextBoxChePaiYS);
            this.radPanel1.Controls.Add(this.radButtonSelect2);
            this.radPanel1.Controls.Add(this.radTextBoxChePaiH);
            this.radPanel1.Controls.Add(this.label1);
            this.radPanel1.Controls.Add(this.radTextBoxYeWuBH);
            this.radPanel1.Controls.Add(this.radButtonSelect);
            this.radPanel1.Controls.Add(this.radTextBoxyunshZH);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(965, 100);
            this.radPanel1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.6F);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(476, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(216, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "请输入车牌号和车牌颜色查询";
            // 
            // radPanel2
            // 
            this.radPanel2.Location = new System.Drawing.Point(451, 0);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new System.Drawing.Size(10, 101);
            this.radPanel2.TabIndex = 5;
            // 
            // radTextBoxChePaiYS
            // 
            this.radTextBoxChePaiYS.AutoSize = false;
            this.radTextBoxChePaiYS.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.radTextBoxChePaiYS.Location = new System.Drawing.Point(649, 40);
            this.radTextBoxChePaiYS.Name = "radTextBoxChePaiYS";
            this.radTextBoxChePaiYS.NullText = "车牌颜色";
            this.radTextBoxChePaiYS.Size = new System.Drawing.Size(150, 27);
            this.radTextBoxChePaiYS.TabIndex = 6;
            // 
            // radButtonSelect2
            // 
            this.radButtonSelect2.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.radButtonSelect2.Location = new System.Drawing.Point(818, 40);
            this.radButtonSelect2.Name = "radButtonSelect2";
            this.radButtonSelect2.Size = new System.Drawing.Size(84, 27);
            this.radButtonSelect2.TabIndex = 5;
            this.radButtonSelect2.Text = "查  询";
            this.radButtonSelect2.Click += new System.EventHandler(this.radButtonSelect2_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.radButtonSelect2.GetChildAt(0))).Text = "查  询";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radButtonSelect2.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(211, 226, 244);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radButtonSelect2.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.FromArgb(211, 226, 244);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radButtonSelect2.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(211, 226, 244);
            // 
            // radTextBoxChePaiH
            // 
            this.radTextBoxChePaiH.AutoSize = false;
            this.radTextBoxChePaiH.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.radTextBoxChePaiH.Location = new System.Drawing.Point(479, 40);
            this.radTextBoxChePaiH.Name = "radTextBoxChePaiH";
            this.radTextBoxChePaiH.NullText = "车牌号码";
            this.radTextBoxChePaiH.Size = new System.Drawing.Size(150, 27);
            this.radTextBoxChePaiH.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.6F);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(11, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "运输证号和业务编号至少有一个不能为空";
            // 
            // radTextBoxYeWuBH
            // 
            this.radTextBoxYeWuBH.AutoSize = false;
            this.radTextBoxYeWuBH.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.radTextBoxYeWuBH.Location = new System.Drawing.Point(178, 40);
            this.radTextBoxYeWuBH.Name = "radTextBoxYeWuBH";
            this.radTextBoxYeWuBH.NullText = "业务编号";
            this.radTextBoxYeWuBH.Size = new System.Drawing.Size(150, 27);
            this.radTextBoxYeWuBH.TabIndex = 2;
            // 
            // FormYGTCheLiang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(965, 464);
            this.Controls.Add(this.radGridViewData);
            this.Controls.Add(this.radPanel1);
            this.Name = "FormYGTCheLiang";
            this.Shape = this.officeShape1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "运管通车辆信息查询";
            ((System.ComponentModel.ISupportInitialize)(this.radButtonSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxyunshZH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewData.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridViewData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxChePaiYS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonSelect2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxChePaiH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxYeWuBH)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.OfficeShape officeShape1;
        private Telerik.WinControls.UI.RadButton radButtonSelect;
        private Telerik.WinControls.UI.RadTextBox radTextBoxyunshZH;
        private Telerik.WinControls.UI.RadGridView radGridViewData;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadTextBox radTextBoxYeWuBH;
        private System.Windows.Forms.Label label2;
        private Telerik.WinControls.UI.RadPanel radPanel2;
        private Telerik.WinControls.UI.RadTextBox radTextBoxChePaiYS;
        private Telerik.WinControls.UI.RadButton radButtonSelect2;
        private Telerik.WinControls.UI.RadTextBox radTextBoxChePaiH;
    }
}
