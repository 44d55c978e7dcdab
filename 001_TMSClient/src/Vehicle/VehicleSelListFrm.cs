/*
 * Shows a list of VehicleInfo records in a grid as a selection dialog and hands the chosen row
 * back through public string fields. Enter, Space or a double-click on the grid each run
 * SetReturnValue, which copies the current row's cells into those fields and sets DialogResult to
 * OK, closing a modally shown form. Callers should read the fields only after ShowDialog returns
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using TMS.Core.DataService;

namespace TMS.Client.Vehicle
{
    public partial class VehicleSelListFrm : ShapedForm
    {
        /// <summary>
        /// 选择车牌
        /// </summary>
        public string VehicleNumber;
        /// <summary>
        /// Each field keeps its previous value, null at first, when the matching cell is empty.
        /// </summary>
        public string CheZhuName;
        public string CheZhuMobile1;
        public string CheZhuMobile2;
        public string CheZhuAddress;
        public string VehicleId;
        private RadTitleBar radTitleBar1;
        private RadGridView radGridView1;
        private System.ComponentModel.IContainer components = null;

        public VehicleSelListFrm(List<VehicleInfo> vList)
        {
            InitializeComponent();
            // SetReturnValue looks up cells by the names VehicleNumber, Name, Phone, Tel, Address
            // and VehicleId, so the bound columns must use those names.
            radGridView1.DataSource = vList;
        }

        private void radGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                SetReturnValue();
            }
        }

        /// <summary>
        /// 返回选择值
        /// </summary>
        private void SetReturnValue()
        {
            // With an empty list there is no current row, so the dialog stays open and no field
            // changes.
            if (radGridView1.CurrentRow != null)
            {
                if (radGridView1.CurrentRow.Cells["VehicleNumber"].Value != null) VehicleNumber = radGridView1.CurrentRow.Cells["VehicleNumber"].Value.ToString();
                if (radGridView1.CurrentRow.Cells["Name"].Value != null) CheZhuName = radGridView1.CurrentRow.Cells["Name"].Value.ToString();
                if (radGridView1.CurrentRow.Cells["Phone"].Value != null) CheZhuMobile1 = radGridView1.CurrentRow.Cells["Phone"].Value.ToString();
                if (radGridView1.CurrentRow.Cells["Tel"].Value != null) CheZhuMobile2 = radGridView1.CurrentRow.Cells["Tel"].Value.ToString();
                if (radGridView1.CurrentRow.Cells["Address"].Value != null) CheZhuAddress = radGridView1.CurrentRow.Cells["Address"].Value.ToString();
                if (radGridView1.CurrentRow.Cells["VehicleId"].Value != null) VehicleId = Convert.ToString(radGridView1.CurrentRow.Cells["VehicleId"].Value);
               
                // Set last, so every field is filled before the dialog closes.
                DialogResult = DialogResult.OK;
            }
        }

        private void radGridView1_DoubleClick(object sender, EventArgs e)
        {
            SetReturnValue();
        }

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
