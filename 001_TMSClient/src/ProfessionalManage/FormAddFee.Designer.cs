namespace TMS.Client.ProfessionalManage
{
    partial class FormAddFee
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roundRectShapeForm = new Telerik.WinControls.RoundRectShape(this.components);
            this.roundRectShapeTitle = new Telerik.WinControls.RoundRectShape(this.components);
            this.radTitleBar1 = new Telerik.WinControls.UI.RadTitleBar();
            this.label1 = new System.Windows.Forms.Label();
            this.radDropDownListType = new Telerik.WinControls.UI.RadDropDownList();
            this.label2 = new System.Windows.Forms.Label();
            this.radTextBoxShould = new Telerik.WinControls.UI.RadTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radTextBoxReal = new Telerik.WinControls.UI.RadTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radTextBoxArrears = new Telerik.WinControls.UI.RadTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.radDateTimePickerStart = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.radDateTimePickerEnd = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.radDateTimePickerWork = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.richTextBoxRemark = new System.Windows.Forms.RichTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.bthSave = new Telerik.WinControls.UI.RadButton();
            this.BtnClose = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxShould)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxReal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxArrears)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bthSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // radTitleBar1
            // 
            this.radTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.radTitleBar1.Name = "radTitleBar1";
            this.radTitleBar1.Size = new System.Drawing.Size(420, 28);
            this.radTitleBar1.TabIndex = 0;
            this.radTitleBar1.Text = "添加收费项目";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 48);
            this.label1.Name = "label1";
            this.label1.Text = "收费项目：";
            // 
            // radDropDownListType
            // 
            this.radDropDownListType.Location = new System.Drawing.Point(110, 44);
            this.radDropDownListType.Name = "radDropDownListType";
            this.radDropDownListType.Size = new System.Drawing.Size(280, 20);
            this.radDropDownListType.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 80);
            this.label2.Name = "label2";
            this.label2.Text = "应收金额：";
            // 
            // radTextBoxShould
            // 
            this.radTextBoxShould.Location = new System.Drawing.Point(110, 76);
            this.radTextBoxShould.Name = "radTextBoxShould";
            this.radTextBoxShould.Size = new System.Drawing.Size(280, 20);
            this.radTextBoxShould.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 112);
            this.label3.Name = "label3";
            this.label3.Text = "实收金额：";
            // 
            // radTextBoxReal
            // 
            this.radTextBoxReal.Location = new System.Drawing.Point(110, 108);
            this.radTextBoxReal.Name = "radTextBoxReal";
            this.radTextBoxReal.Size = new System.Drawing.Size(280, 20);
            this.radTextBoxReal.TabIndex = 3;
            this.radTextBoxReal.TextChanged += new System.EventHandler(this.radTextBoxReal_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 144);
            this.label4.Name = "label4";
            this.label4.Text = "欠款金额：";
            // 
            // radTextBoxArrears
            // 
            this.radTextBoxArrears.Location = new System.Drawing.Point(110, 140);
            this.radTextBoxArrears.Name = "radTextBoxArrears";
            this.radTextBoxArrears.Size = new System.Drawing.Size(280, 20);
            this.radTextBoxArrears.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 176);
            this.label5.Name = "label5";
            this.label5.Text = "开始日期：";
            // 
            // radDateTimePickerStart
            // 
            this.radDateTimePickerStart.Location = new System.Drawing.Point(110, 172);
            this.radDateTimePickerStart.Name = "radDateTimePickerStart";
            this.radDateTimePickerStart.Size = new System.Drawing.Size(280, 21);
            this.radDateTimePickerStart.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 208);
            this.label6.Name = "label6";
            this.label6.Text = "截止日期：";
            // 
            // radDateTimePickerEnd
            // 
            this.radDateTimePickerEnd.Location = new System.Drawing.Point(110, 204);
            this.radDateTimePickerEnd.Name = "radDateTimePickerEnd";
            this.radDateTimePickerEnd.Size = new System.Drawing.Size(280, 21);
            this.radDateTimePickerEnd.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 240);
            this.label7.Name = "label7";
            this.label7.Text = "缴费日期：";
            // 
            // radDateTimePickerWork
            // 
            this.radDateTimePickerWork.Location = new System.Drawing.Point(110, 236);
            this.radDateTimePickerWork.Name = "radDateTimePickerWork";
            this.radDateTimePickerWork.Size = new System.Drawing.Size(280, 21);
            this.radDateTimePickerWork.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 272);
            this.label8.Name = "label8";
            this.label8.Text = "备    注：";
            // 
            // richTextBoxRemark
            // 
            this.richTextBoxRemark.Location = new System.Drawing.Point(110, 268);
            this.richTextBoxRemark.Name = "richTextBoxRemark";
            this.richTextBoxRemark.Size = new System.Drawing.Size(280, 60);
            this.richTextBoxRemark.TabIndex = 8;
            this.richTextBoxRemark.Text = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(20, 340);
            this.label9.Name = "label9";
            this.label9.Text = "欠款金额 = 应收金额 - 实收金额";
            // 
            // bthSave
            // 
            this.bthSave.Location = new System.Drawing.Point(210, 366);
            this.bthSave.Name = "bthSave";
            this.bthSave.Size = new System.Drawing.Size(84, 27);
            this.bthSave.TabIndex = 9;
            this.bthSave.Text = "保  存";
            this.bthSave.Click += new System.EventHandler(this.bthSave_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(306, 366);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(84, 27);
            this.BtnClose.TabIndex = 10;
            this.BtnClose.Text = "关  闭";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // FormAddFee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 410);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.bthSave);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.richTextBoxRemark);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.radDateTimePickerWork);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.radDateTimePickerEnd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.radDateTimePickerStart);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.radTextBoxArrears);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.radTextBoxReal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.radTextBoxShould);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radDropDownListType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radTitleBar1);
            this.Name = "FormAddFee";
            this.Shape = this.roundRectShapeForm;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加收费项目";
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxShould)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxReal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBoxArrears)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bthSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
