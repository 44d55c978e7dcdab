using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using TMS.Core.DataService;

namespace TMS.Client.Driver
{
    /// <summary> Form to determine the super-cargo info.</summary>
    public partial class SuperCargoSelListFrm : ShapedForm
    {
        /// <summary>
        /// Filled from the chosen row just before the form closes with OK.
        /// </summary>
        public String VehicleNumber;
        public String DriverName;
        public String DriverMobile1;
        public String DriverMobile2;
        public String DriverId;

        /// <summary> SuperCargo Selection Form initializer </summary>
        /// <param name="vList">List of Suppercargo info</param>
        public SuperCargoSelListFrm(List<Drv_SuperCargoInfo> vList)
        {
            InitializeComponent();
            // The grid binds to the caller's list directly; the designer's columns fix the order
            // in which the handlers read the chosen row.
            radGridView1.DataSource = vList;
        }

        /// <summary> Grid key down to take the selected row's values when enter or space is pressed.</summary>
        /// <param name="sender">Grid </param>
        /// <param name="e">KeyCode pressed for enter or space </param>
        private void radGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys pass through to the grid's own navigation.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                if (radGridView1.CurrentRow != null)
                {
                    // Cells are read by position, so the grid's column order must stay vehicle
                    // number, name, mobile 1, mobile 2, identifier.
                    if (radGridView1.CurrentRow.Cells[0].Value != null)
                        VehicleNumber = radGridView1.CurrentRow.Cells[0].Value.ToString();
                    if (radGridView1.CurrentRow.Cells[1].Value != null)
                        DriverName = radGridView1.CurrentRow.Cells[1].Value.ToString();
                    if (radGridView1.CurrentRow.Cells[2].Value != null)
                        DriverMobile1 = radGridView1.CurrentRow.Cells[2].Value.ToString();
                    if (radGridView1.CurrentRow.Cells[3].Value != null)
                        DriverMobile2 = radGridView1.CurrentRow.Cells[3].Value.ToString();
                    if (radGridView1.CurrentRow.Cells[4].Value != null)
                        DriverId = radGridView1.CurrentRow.Cells[4].Value.ToString();
                    // Setting DialogResult on a modal form closes it; the caller reads the public
                    // fields only after an OK result.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary> Grid  double click to launch.</summary>
        /// <param name="sender">Grid </param>
        /// <param name="e">Event arguments </param>
        private void radGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no current row, such as on an empty grid, does nothing and the
            // form stays open.
            if (radGridView1.CurrentRow != null)
            {
                // Same column order and null rule as the key handler; both handlers must change
                // together.
                if (radGridView1.CurrentRow.Cells[0].Value != null)
                    VehicleNumber = radGridView1.CurrentRow.Cells[0].Value.ToString();
                if (radGridView1.CurrentRow.Cells[1].Value != null)
                    DriverName = radGridView1.CurrentRow.Cells[1].Value.ToString();
                if (radGridView1.CurrentRow.Cells[2].Value != null)
                    DriverMobile1 = radGridView1.CurrentRow.Cells[2].Value.ToString();
                if (radGridView1.CurrentRow.Cells[3].Value != null)
                    DriverMobile2 = radGridView1.CurrentRow.Cells[3].Value.ToString();
                if (radGridView1.CurrentRow.Cells[4].Value != null)
                    DriverId = radGridView1.CurrentRow.Cells[4].Value.ToString();
                DialogResult = DialogResult.OK;
            }
        }
    }
}
