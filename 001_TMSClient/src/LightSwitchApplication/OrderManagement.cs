/*
 * Screen that shows one order, either a stored one or a new one. CreateInstance passes the Id to
 * the private constructor, which sets Id first and then calls Initialize. The framework then runs
 * OrderManagement_InitializeDataWorkspace, which fills OrderHeaderProperty either from the
 * OrderHeader reference property (a query for the order whose key equals Id) or with a new
 * OrderHeader. After a save, OrderManagement_Saved closes this screen and opens the default screen
 * for the same order. DetailsClass keeps the backing data and the static entries that tie each
 * property name to its storage and, for OrderHeader, to its query.
 */
using System;
using System.Collections.Generic;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Details.Framework.Client;
using Microsoft.LightSwitch.Framework.Client;

namespace LightSwitchApplication
{
    /// <summary>
    /// Screen for viewing an existing order or entering a new one. A null Id means a new order; a value
    /// means the stored order with that key. The Management and Search screens open it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class OrderManagement : ScreenObject<OrderManagement, OrderManagement.DetailsClass>
    {
        private OrderManagement(Nullable<int> Id) : base("LightSwitchApplication:OrderManagement")
        {
            // Id is assigned before Initialize, so the data workspace setup sees the caller's value.
            this.Id = Id;
            ScreenDetails<OrderManagement, OrderManagement.DetailsClass>.Initialize(this);
        }

        /// <summary>
        /// The only way to build the screen from outside, since the constructor is private.
        /// </summary>
        public static OrderManagement CreateInstance(Nullable<int> Id)
        {
            return new OrderManagement(Id);
        }

        private Application Application
        {
            get { return LightSwitchApplication.Application.Current; }
        }

        /// <summary>
        /// The OrderHeader query entry below reaches ApplicationData through this typed view of the
        /// screen's workspace.
        /// </summary>
        private DataWorkspace DataWorkspace
        {
            get { return (DataWorkspace)this.Details.DataWorkspace; }
        }

        /// <summary>
        /// The order the screen works on and the one OrderManagement_Saved passes on. It is set
        /// only in OrderManagement_InitializeDataWorkspace.
        /// </summary>
        public OrderHeader OrderHeaderProperty
        {
            get { return ScreenDetails<OrderManagement, DetailsClass>.GetValue(this, DetailsClass.PropertySetProperties.OrderHeaderProperty); }
            set { ScreenDetails<OrderManagement, DetailsClass>.SetValue(this, DetailsClass.PropertySetProperties.OrderHeaderProperty, value); }
        }

        public Nullable<int> Id
        {
            get { return ScreenDetails<OrderManagement, DetailsClass>.GetValue(this, DetailsClass.PropertySetProperties.Id); }
            set { ScreenDetails<OrderManagement, DetailsClass>.SetValue(this, DetailsClass.PropertySetProperties.Id, value); }
        }

        /// <summary>
        /// Read-only. Its value comes from the OrderHeader entry's query, which keeps OrderHeaders
        /// whose Id equals the screen's Id; for example, Id 12 gives the order with key 12. It is
        /// only read when Id has a value.
        /// </summary>
        public OrderHeader OrderHeader
        {
            get { return ScreenDetails<OrderManagement, DetailsClass>.GetValue(this, DetailsClass.PropertySetProperties.OrderHeader); }
        }

        /// <summary>
        /// Reached through the first delegate of __OrderManagementEntry; the framework passes in
        /// the saveChangesTo list.
        /// </summary>
        private void OrderManagement_InitializeDataWorkspace(List<IDataService> saveChangesTo)
        {
            // With an Id the screen edits the stored order; without one a new order is started.
            if (this.Id.HasValue)
                this.OrderHeaderProperty = this.OrderHeader;
            else
                this.OrderHeaderProperty = new OrderHeader();
        }

        /// <summary>
        /// Closes this screen before opening the default screen for the same order object, which is
        /// still held in OrderHeaderProperty.
        /// </summary>
        private void OrderManagement_Saved()
        {
            this.Close(false);
            this.Application.ShowDefaultScreen(this.OrderHeaderProperty);
        }

        /// <summary>
        /// Holds the screen's backing data and its static entries. Of the seven lifecycle
        /// delegates, only initialize and saved call into the screen; the others return false or do
        /// nothing.
        /// </summary>
        public sealed class DetailsClass : ScreenDetails<OrderManagement, DetailsClass, DetailsClass.PropertySet, DetailsClass.CommandSet, DetailsClass.MethodSet>
        {
            // Lifecycle callbacks in order: initialize, saving, saved, closing, created, activated, save error.
            private static readonly ScreenDetails<OrderManagement, DetailsClass>.Entry __OrderManagementEntry = new ScreenDetails<OrderManagement, DetailsClass>.Entry(
                (s, saveChangesTo) => s.OrderManagement_InitializeDataWorkspace(saveChangesTo),
                s => false,
                s => s.OrderManagement_Saved(),
                s => false,
                s => { },
                s => { },
                (s, ex) => false);

            /// <summary>
            /// Backing storage for the three screen properties. The entry delegates hand each one
            /// to the framework by ref, so the framework reads and writes these fields directly.
            /// </summary>
            private ScreenLocalProperty<OrderManagement, DetailsClass, OrderHeader>.Data _OrderHeaderProperty;
            private ScreenLocalProperty<OrderManagement, DetailsClass, Nullable<int>>.Data _Id;
            private ScreenReferenceProperty<OrderManagement, DetailsClass, OrderHeader>.Data _OrderHeader;

            /// <summary>
            /// Each of these hides its base member with new so that callers get the screen's own
            /// typed set instead of the base type.
            /// </summary>
            public new PropertySet Properties
            {
                get { return base.Properties; }
            }

            public new CommandSet Commands
            {
                get { return base.Commands; }
            }

            public new MethodSet Methods
            {
                get { return base.Methods; }
            }

            /// <summary>
            /// Typed accessors that look up each property object by its static entry and cast it to
            /// its known kind.
            /// </summary>
            public sealed class PropertySet : ScreenPropertySet<OrderManagement, DetailsClass>
            {
                public ScreenLocalProperty<OrderManagement, DetailsClass, OrderHeader> OrderHeaderProperty
                {
                    get { return (ScreenLocalProperty<OrderManagement, DetailsClass, OrderHeader>)GetItem(PropertySetProperties.OrderHeaderProperty); }
                }

                public ScreenLocalProperty<OrderManagement, DetailsClass, Nullable<int>> Id
                {
                    get { return (ScreenLocalProperty<OrderManagement, DetailsClass, Nullable<int>>)GetItem(PropertySetProperties.Id); }
                }

                public ScreenReferenceProperty<OrderManagement, DetailsClass, OrderHeader> OrderHeader
                {
                    get { return (ScreenReferenceProperty<OrderManagement, DetailsClass, OrderHeader>)GetItem(PropertySetProperties.OrderHeader); }
                }
            }

            /// <summary>
            /// Empty, because the screen declares no commands of its own; MethodSet below is empty
            /// likewise.
            /// </summary>
            public sealed class CommandSet : ScreenCommandSet<OrderManagement, DetailsClass>
            {
            }

            public sealed class MethodSet : ScreenMethodSet<OrderManagement, DetailsClass>
            {
            }

            /// <summary>
            /// One static entry per screen property. The names "OrderHeaderProperty", "Id" and
            /// "OrderHeader" passed here must match the properties above.
            /// </summary>
            internal sealed class PropertySetProperties
            {
                public static readonly ScreenLocalProperty<OrderManagement, DetailsClass, OrderHeader>.Entry OrderHeaderProperty =
                    new ScreenLocalProperty<OrderManagement, DetailsClass, OrderHeader>.Entry("OrderHeaderProperty", false,
                        (c, d, sf) => c(d, ref d._OrderHeaderProperty, sf),
                        (s, r) => { }, s => { });

                /// <summary>
                /// Screen-local storage for the key chosen by the caller. The OrderHeader query
                /// below compares against it.
                /// </summary>
                public static readonly ScreenLocalProperty<OrderManagement, DetailsClass, Nullable<int>>.Entry Id =
                    new ScreenLocalProperty<OrderManagement, DetailsClass, Nullable<int>>.Entry("Id", false,
                        (c, d, sf) => c(d, ref d._Id, sf),
                        (s, r) => { }, s => { });

                // The stored order with the screen's Id.
                public static readonly ScreenReferenceProperty<OrderManagement, DetailsClass, OrderHeader>.Entry OrderHeader =
                    new ScreenReferenceProperty<OrderManagement, DetailsClass, OrderHeader>.Entry("OrderHeader",
                        (c, d, sf) => c(d, ref d._OrderHeader, sf),
                        (s, r) => { },
                        (d, args) => d.Screen.DataWorkspace.ApplicationData.OrderHeaders.Where(o => o.Id == d.Screen.Id),
                        s => { }, (s, succeeded) => { });
            }
        }
    }
}
