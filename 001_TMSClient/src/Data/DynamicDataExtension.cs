/*
 * Resolves a XAML markup value by creating a DynamicDataProvider, passing it the Cache and
 * Optional flags, and returning whichever of its public properties has the same name as the chosen
 * Type member. A missing Type, a provider with no property of that name, or any exception raised
 * while creating or reading it all yield null.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Windows.Markup;

namespace TMS.Client.Data
{
    public class DynamicDataExtension : MarkupExtension
    {
        public enum TypeEnum
        {
            ExpressModel,
            Role,
            Organization,
            Site,
            ServiceProvider,
            ServiceType,
            SortingRule,
            Price,
            TrackingNetwork,
            Currency,
            Schedule,
            ConnectedServiceProvider,
            ConnectedTrackNetwrok,
            User,
            Client,
            Action,
            Destination,
            OrderTracks,
            OrderTracksList
        }

        public TypeEnum? Type
        {
            get;
            set;
        }

        public bool Cache { get; set; } = false;
        public bool Optional { get; set; } = false;

        public DynamicDataExtension()
        {
        }

        public DynamicDataExtension(TypeEnum type)
        {
            Type = type;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            try
            {
                if (Type.HasValue)
                {
                    DynamicDataProvider provider = new DynamicDataProvider();
                    provider.Cache = Cache;
                    provider.Optional = Optional;
                    // Type.ToString() on a set nullable gives the member name, e.g. TypeEnum.Site
                    // gives "Site", so each enum member must match a provider property name
                    // exactly.
                    PropertyInfo property = provider.GetType().GetProperty(Type.ToString());
                    if (property != null)
                    {
                        return property.GetValue(provider);
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so a failing provider shows up in XAML only as
                // a null value.
                string message = ex.Message;
                return null;
            }
        }
    }
}
