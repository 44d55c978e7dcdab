/*
 * Collects one vehicle income-fee entry from a dialog and hands it to the caller, without storing
 * it itself. The constructor sets all three date pickers to now and fills the type list. When Save
 * is clicked, getData turns the controls into a Veh_IncomeFee stamped with the logged-in user, and
 * the record is passed to the SaveSuccessed callback. Editing the real amount recomputes the
 * arrears box, which getData then reads.
 */
using System;

namespace TMS.Client.ProfessionalManage
{
    public partial class FormAddFee : Telerik.WinControls.UI.ShapedForm
    {
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private Telerik.WinControls.RoundRectShape roundRectShapeTitle;
        private Telerik.WinControls.UI.RadButton BtnClose;
        private Telerik.WinControls.UI.RadButton bthSave;
        private System.Windows.Forms.RichTextBox richTextBoxRemark;
        private Telerik.WinControls.UI.RadDropDownList radDropDownListType;
        private Telerik.WinControls.UI.RadTextBox radTextBoxShould;
        private Telerik.WinControls.UI.RadTextBox radTextBoxReal;
        private Telerik.WinControls.UI.RadTextBox radTextBoxArrears;
        private Telerik.WinControls.UI.RadDateTimePicker radDateTimePickerWork;
        private Telerik.WinControls.UI.RadDateTimePicker radDateTimePickerEnd;
        private Telerik.WinControls.UI.RadDateTimePicker radDateTimePickerStart;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public FormAddFee()
        {
            InitializeComponent();
            radDateTimePickerStart.Value = DateTime.Now;
            radDateTimePickerEnd.Value = DateTime.Now;
            radDateTimePickerWork.Value = DateTime.Now;
            try
            {

                // Any failure while filling the type list is swallowed so the dialog still opens;
                // the list then stays empty and getData leaves ItemCode and ItemName unset.
                ClientHelp.Common.InitDropDownListState("VehicleIncomeType", radDropDownListType,false);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// The caller subscribes here to receive the built record; nothing is raised if no handler
        /// is attached, and the form stays open after raising it.
        /// </summary>
        public Action<TMS.Core.DataService.Veh_IncomeFee> SaveSuccessed;

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private TMS.Core.DataService.Veh_IncomeFee getData()
        {

            TMS.Core.DataService.Veh_IncomeFee value = new TMS.Core.DataService.Veh_IncomeFee();
            if (this.radDropDownListType.SelectedItem!=null)
            {
                value.ItemCode = this.radDropDownListType.SelectedItem.Value.ToString();
                value.ItemName = this.radDropDownListType.SelectedItem.Text;
            }
            // An empty or non-numeric should amount makes Convert.ToDecimal throw; bthSave_Click
            // catches that and shows a message box, so no record reaches SaveSuccessed.
            value.ShouldAmounts = Convert.ToDecimal( this.radTextBoxShould.Text);
            // Real and arrears are optional: blank boxes leave those properties at their default
            // instead of throwing.
            if (!string.IsNullOrEmpty( this.radTextBoxReal.Text))
	        {
                value.RealAmounts = Convert.ToDecimal( this.radTextBoxReal.Text);
	        }
            if (!string.IsNullOrEmpty(this.radTextBoxArrears.Text))
            {
                value.ArrearsAmounts = Convert.ToDecimal(this.radTextBoxArrears.Text);
            }
            value.StartDate = this.radDateTimePickerStart.Value;
            value.EndDate = this.radDateTimePickerEnd.Value;
            value.PaymentDate = this.radDateTimePickerWork.Value;
            value.Remark = this.richTextBoxRemark.Text;
            // Owner and creator/updater come from the current login, and both timestamps use the
            // same build time.
            value.Owner = Program.LoginUser.Owner;
            value.CreatedBy = Program.LoginUser.UserId;
            value.CreatedDate = DateTime.Now;
            value.UpdatedBy = Program.LoginUser.UserId;
            value.UpdatedDate = DateTime.Now;
            return value;
        }

        private void bthSave_Click(object sender, EventArgs e)
        {
            try
            {

                TMS.Core.DataService.Veh_IncomeFee value = getData();
                if (value!=null)
                {
                    if (this.SaveSuccessed!=null)
                    {
                        this.SaveSuccessed(value);
                    }
                }
            }
            catch (Exception ex)
            {
	            // The message shows the whole exception text, including its type and stack trace.
	            System.Windows.Forms.MessageBox.Show("系统遇到一个错误，请重试，感谢您一路陪伴！错误信息："+ex);
            }
        }

        private void radTextBoxReal_TextChanged(object sender, EventArgs e)
        {

            decimal should, real;
            // Only runs when the real amount changes, and only when both boxes parse. For example,
            // should 500 and real 320 set arrears to 180. If either box fails to parse, the
            // arrears box keeps its old text. A later edit to the should amount does not recompute
            // it.
            if (decimal.TryParse(this.radTextBoxShould.Text, out should) && decimal.TryParse(this.radTextBoxReal.Text, out real))
            {
                this.radTextBoxArrears.Text = (should - real).ToString();
            }

        }

        /// <summary>
        /// Releases designer-created components before the base form cleans up its own resources.
        /// </summary>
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
