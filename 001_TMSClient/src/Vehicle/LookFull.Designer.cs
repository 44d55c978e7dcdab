namespace TMS.Client.Vehicle
{
    partial class LookFull
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roundRectShapeForm = new Telerik.WinControls.RoundRectShape(this.components);
            this.roundRectShapeTitle = new Telerik.WinControls.RoundRectShape(this.components);
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.label1 = new System.Windows.Forms.Label();
            this.labelVehicle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radDateTimePicker1 = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.radDateTimePicker2 = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnSelect = new Telerik.WinControls.UI.RadButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gvVehicleInformation = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVehicleInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVehicleInformation.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // radTitleBar1
            // 
            this.radTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.radTitleBar1.Name = "radTitleBar1";
            this.radTitleBar1.Size = new System.Drawing.Size(900, 28);
            this.radTitleBar1.TabIndex = 0;
            this.radTitleBar1.Text = "车辆全部信息";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.Name = "label1";
            this.label1.Text = "车牌号：";
            // 
            // labelVehicle
            // 
            this.labelVehicle.AutoSize = true;
            this.labelVehicle.Location = new System.Drawing.Point(70, 44);
            this.labelVehicle.Name = "labelVehicle";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 44);
            this.label2.Name = "label2";
            this.label2.Text = "开始日期：";
            // 
            // radDateTimePicker1
            // 
            this.radDateTimePicker1.Location = new System.Drawing.Point(270, 40);
            this.radDateTimePicker1.Name = "radDateTimePicker1";
            this.radDateTimePicker1.Size = new System.Drawing.Size(140, 21);
            this.radDateTimePicker1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(420, 44);
            this.label3.Name = "label3";
            this.label3.Text = "截止日期：";
            // 
            // radDateTimePicker2
            // 
            this.radDateTimePicker2.Location = new System.Drawing.Point(490, 40);
            this.radDateTimePicker2.Name = "radDateTimePicker2";
            this.radDateTimePicker2.Size = new System.Drawing.Size(140, 21);
            this.radDateTimePicker2.TabIndex = 2;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(650, 38);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(84, 27);
            this.btnSelect.TabIndex = 3;
            this.btnSelect.Text = "查  询";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 76);
            this.label4.Name = "label4";
            this.label4.Text = "业务办理记录";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(110, 76);
            this.label5.Name = "label5";
            this.label5.Text = "按办理日期查询";
            // 
            // gvVehicleInformation
            // 
            this.gvVehicleInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gvVehicleInformation.Location = new System.Drawing.Point(0, 100);
            this.gvVehicleInformation.MasterTemplate.AllowAddNewRow = false;
            this.gvVehicleInformation.MasterTemplate.AllowEditRow = false;
            this.gvVehicleInformation.Name = "gvVehicleInformation";
            this.gvVehicleInformation.Size = new System.Drawing.Size(900, 340);
            this.gvVehicleInformation.TabIndex = 4;
            // 
            // LookFull
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 440);
            this.Controls.Add(this.gvVehicleInformation);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.radDateTimePicker2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.radDateTimePicker1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelVehicle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radTitleBar1);
            this.Name = "LookFull";
            this.Shape = this.roundRectShapeForm;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "车辆全部信息";
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVehicleInformation.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVehicleInformation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
