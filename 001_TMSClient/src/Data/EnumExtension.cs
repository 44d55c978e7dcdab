/*
 * Resolves a XAML markup value by creating an EnumProvider, passing it the Optional flag, and
 * reading the public property whose name equals the selected Type member. There is no try/catch
 * here, so an exception thrown while creating the provider or reading its property propagates to
 * the XAML loader; an unset Type or an unmatched name returns null.
 */
using System;
using System.Reflection;
using System.Windows.Markup;

namespace TMS.Client.Data
{
    public class EnumExtension : MarkupExtension
    {
        public enum TypeEnum
        {
            ApportionType,
            OrganizationType,
            Status,
            Gender,
            InvoiceType,
            ClientStatus,
            ClientSource,
            ClientType,
            BillingMode,
            VolumetricType,
            VolumetricMethod,
            UserStatus,
            PriceType,
            DateType,
            OrderStatus,
            TotalOrderStatus,
            PaymentMethod,
            InputType,
            TrackStatus,
            LabelType,
            GoodsType,
            InputDataType,
            PaymentType,
            PaymentStatus,
            BillStatus,
            MatchingMethod,
            BillType,
            TrackingSource,
            OrderCollectionStatus,
            ReceiveResult,
            ReceiveStatus,
            SendStatus,
            OrderEditField,
            Source,
            OrderCancelStatus,
            PickUpStatus,
            PayMethod,
            RefundState
        }

        public TypeEnum? Type
        {
            get;
            set;
        }
        /// <summary>
        /// Copied onto the provider before its property is read; what it changes is decided by
        /// EnumProvider.
        /// </summary>
        public bool Optional { get; set; } = false;

        public EnumExtension()
        {
        }

        public EnumExtension(TypeEnum type)
        {
            Type = type;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Type.HasValue)
            {
                EnumProvider provider = new EnumProvider();
                provider.Optional = Optional;
                // Lookup is by exact member name, so renaming an enum member without renaming the
                // matching provider property makes this return null.
                PropertyInfo property = provider.GetType().GetProperty(Type.ToString());
                if (property != null)
                {
                    return property.GetValue(provider);
                }
                else
                    return null;
            }
            return null;
        }
    }
}
