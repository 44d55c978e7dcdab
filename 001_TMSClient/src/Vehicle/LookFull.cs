/*
 * A shaped dialog with a vehicle grid, two date pickers, a select button and several labels; its
 * constructor only builds that layout through InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using TMS.Core.Utility;

namespace TMS.Client.Vehicle
{
    public partial class LookFull : ShapedForm
    {
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private Telerik.WinControls.RoundRectShape roundRectShapeTitle;
        private Telerik.WinControls.UI.RadGridView gvVehicleInformation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelVehicle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Telerik.WinControls.UI.RadDateTimePicker radDateTimePicker1;
        private Telerik.WinControls.UI.RadDateTimePicker radDateTimePicker2;
        private System.Windows.Forms.Label label5;
        private Telerik.WinControls.UI.RadButton btnSelect;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the control tree only; no request is made here, so the grid starts with whatever
        /// the designer set.
        /// </summary>
        public LookFull()
        {
            InitializeComponent();
         
        }

        /// <summary>
        /// Disposes the components container only when disposing is true, since finalizer-time
        /// calls must not touch other managed objects, then defers to the base form.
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
