/*
 * Picks a WPF data template for each ReportVariable by looking up a resource keyed by its
 * InputType; any other item gets no template.
 */
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Models;

namespace TMS.Client.Selector
{
    public class ReportTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            ReportVariable data = item as ReportVariable;
            DataTemplate template = null;
            if (data != null && element != null)
            {
                // FindResource throws if no resource has that key, while a resource of another
                // type yields null through the cast.
                template = element.FindResource(data.InputType) as DataTemplate;
            }
            return template;
        }
    }
}
