namespace TMS.Client.Driver
{
    partial class SuperCargoSelListFrm
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.UI.RadGridView radGridView1;
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private Telerik.WinControls.RootRadElement object_f2836eee_d371_4a8f_b271_a523435bc6f5;

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            this.object_f2836eee_d371_4a8f_b271_a523435bc6f5 = new Telerik.WinControls.RootRadElement();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // radTitleBar1
            // 
            this.radTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.radTitleBar1.Name = "radTitleBar1";
            this.radTitleBar1.Size = new System.Drawing.Size(640, 28);
            this.radTitleBar1.TabIndex = 1;
            this.radTitleBar1.Text = "选择押运员";
            // 
            // radGridView1
            // 
            // 列的顺序即 KeyDown/DoubleClick 按位置读取的顺序：车牌号、押运员、手机1、手机2、编号
            gridViewTextBoxColumn1.FieldName = "VehicleNumber";
            gridViewTextBoxColumn1.HeaderText = "车牌号";
            gridViewTextBoxColumn1.Name = "VehicleNumber";
            gridViewTextBoxColumn2.FieldName = "SuperCargoName";
            gridViewTextBoxColumn2.HeaderText = "押运员";
            gridViewTextBoxColumn2.Name = "SuperCargoName";
            gridViewTextBoxColumn3.FieldName = "SuperCargoPhone1";
            gridViewTextBoxColumn3.HeaderText = "手机1";
            gridViewTextBoxColumn3.Name = "SuperCargoPhone1";
            gridViewTextBoxColumn4.FieldName = "SuperCargoPhone2";
            gridViewTextBoxColumn4.HeaderText = "手机2";
            gridViewTextBoxColumn4.Name = "SuperCargoPhone2";
            gridViewTextBoxColumn5.FieldName = "Id";
            gridViewTextBoxColumn5.HeaderText = "编号";
            gridViewTextBoxColumn5.IsVisible = false;
            gridViewTextBoxColumn5.Name = "Id";
            this.radGridView1.Columns.Add(gridViewTextBoxColumn1);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn2);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn3);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn4);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn5);
            this.radGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radGridView1.MasterTemplate.AllowAddNewRow = false;
            this.radGridView1.MasterTemplate.AllowEditRow = false;
            this.radGridView1.MasterTemplate.AutoGenerateColumns = false;
            this.radGridView1.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.radGridView1.Name = "radGridView1";
            this.radGridView1.TabIndex = 0;
            this.radGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radGridView1_KeyDown);
            this.radGridView1.DoubleClick += new System.EventHandler(this.radGridView1_DoubleClick);
            // 
            // SuperCargoSelListFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Controls.Add(this.radGridView1);
            this.Controls.Add(this.radTitleBar1);
            this.Name = "SuperCargoSelListFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择押运员";
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
