namespace LightSwitchApplication
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Presentation;
    
    public sealed partial class SearchOrder : Microsoft.LightSwitch.Framework.Client.ScreenObject<SearchOrder, SearchOrder.DetailsClass>
    {
        /// <summary>
        /// Validation runs this, so an unset FromDate is filled in here; with ToDate the window
        /// defaults to the ten days before today through today.
        /// </summary>
        partial void FromDate_Validate(Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder results)
        {
            if (this.FromDate == null)
            {
                this.FromDate = DateTime.Today.AddDays(-10);
            }
        }
        
        partial void ToDate_Validate(Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder results)
        {
            // ToDate likewise defaults to today's date at midnight when unset.
            if (this.ToDate == null)
            {
                this.ToDate = DateTime.Today;
            }
        }
    }
}
