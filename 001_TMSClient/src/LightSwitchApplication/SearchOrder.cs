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
        /// Validation runs this, so any FromDate entered is replaced here; with ToDate the window
        /// is always the ten days before today through today.
        /// </summary>
        partial void FromDate_Validate(Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder results)
        {
            this.FromDate = DateTime.Today.AddDays(-10);
        }
        
        partial void ToDate_Validate(Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder results)
        {
            // ToDate is likewise reset to today's date at midnight on every validation.
            this.ToDate = DateTime.Today;
        }
    }
}
