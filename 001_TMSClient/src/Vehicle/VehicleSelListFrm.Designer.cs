namespace TMS.Client.Vehicle
{
    partial class VehicleSelListFrm
    {
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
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
            this.radTitleBar1.Text = "选择车辆";
            // 
            // radGridView1
            // 
            // 列名即 SetReturnValue 读取的单元格名；VehicleId 列绑定 VehicleInfo.Id
            gridViewTextBoxColumn1.FieldName = "VehicleNumber";
            gridViewTextBoxColumn1.HeaderText = "车牌号";
            gridViewTextBoxColumn1.Name = "VehicleNumber";
            gridViewTextBoxColumn2.FieldName = "Name";
            gridViewTextBoxColumn2.HeaderText = "车主姓名";
            gridViewTextBoxColumn2.Name = "Name";
            gridViewTextBoxColumn3.FieldName = "Phone";
            gridViewTextBoxColumn3.HeaderText = "手机号码";
            gridViewTextBoxColumn3.Name = "Phone";
            gridViewTextBoxColumn4.FieldName = "Tel";
            gridViewTextBoxColumn4.HeaderText = "联系电话";
            gridViewTextBoxColumn4.Name = "Tel";
            gridViewTextBoxColumn5.FieldName = "Address";
            gridViewTextBoxColumn5.HeaderText = "地址";
            gridViewTextBoxColumn5.Name = "Address";
            gridViewTextBoxColumn6.FieldName = "Id";
            gridViewTextBoxColumn6.HeaderText = "车辆编号";
            gridViewTextBoxColumn6.IsVisible = false;
            gridViewTextBoxColumn6.Name = "VehicleId";
            this.radGridView1.Columns.Add(gridViewTextBoxColumn1);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn2);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn3);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn4);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn5);
            this.radGridView1.Columns.Add(gridViewTextBoxColumn6);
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
            // VehicleSelListFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Controls.Add(this.radGridView1);
            this.Controls.Add(this.radTitleBar1);
            this.Name = "VehicleSelListFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择车辆";
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
