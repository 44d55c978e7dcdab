namespace LightSwitchApplication
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Framework.Client;
    using Microsoft.LightSwitch.Presentation;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed partial class SearchOrder
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private Application Application
        {
            get
            {
                return LightSwitchApplication.Application.Current;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private DataWorkspace DataWorkspace
        {
            get
            {
                return (DataWorkspace)(((Microsoft.LightSwitch.Details.Client.IScreenDetails)(this.Details)).DataWorkspace);
            }
        }
        
        /// <summary>
        /// Gets the SearchOrder1 collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.OrderHeader> SearchOrder1
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.GetValue<LightSwitchApplication.OrderHeader>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.SearchOrder1);
            }
        }
        
        /// <summary>
        /// [Screen Property]
        /// Gets or sets the FromDate property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public System.Nullable<System.DateTime> FromDate
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.GetValue<System.Nullable<System.DateTime>>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.FromDate);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.SetValue<System.Nullable<System.DateTime>>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.FromDate, value);
            }
        }
        
        /// <summary>
        /// [Screen Property]
        /// Gets or sets the ToDate property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public System.Nullable<System.DateTime> ToDate
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.GetValue<System.Nullable<System.DateTime>>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.ToDate);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.SetValue<System.Nullable<System.DateTime>>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.ToDate, value);
            }
        }
        
        /// <summary>
        /// [Screen Property]
        /// Gets or sets the Source property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public LightSwitchApplication.Source Source
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.GetValue<LightSwitchApplication.Source>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Source);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.SetValue<LightSwitchApplication.Source>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Source, value);
            }
        }
        
        /// <summary>
        /// [Screen Property]
        /// Gets or sets the Destination property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public LightSwitchApplication.Destination Destination
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.GetValue<LightSwitchApplication.Destination>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Destination);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.SetValue<LightSwitchApplication.Destination>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Destination, value);
            }
        }
        
        /// <summary>
        /// [Screen Property]
        /// Gets or sets the Carrier property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public LightSwitchApplication.Carrier Carrier
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.GetValue<LightSwitchApplication.Carrier>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Carrier);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.SetValue<LightSwitchApplication.Carrier>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Carrier, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Owner property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public LightSwitchApplication.TruckOwner Owner
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.GetValue<LightSwitchApplication.TruckOwner>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Owner);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass>.SetValue<LightSwitchApplication.TruckOwner>(this, LightSwitchApplication.SearchOrder.DetailsClass.PropertySetProperties.Owner, value);
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        partial void FromDate_Validate(Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder results);
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        partial void ToDate_Validate(Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder results);
        
        /// <summary>
        /// Creates a new instance of the <see cref="SearchOrder"/> screen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static LightSwitchApplication.SearchOrder CreateInstance()
        {
            return new LightSwitchApplication.SearchOrder();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchOrder"/> class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private SearchOrder() : 
            base("LightSwitchApplication:SearchOrder")
        {
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, DetailsClass>.Initialize(this);
        }
        
        /// <summary>
        /// The details class for the SearchOrder.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, DetailsClass, DetailsClass.PropertySet, DetailsClass.CommandSet, DetailsClass.MethodSet>
        {
            static DetailsClass()
            {
                __SearchOrderEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, DetailsClass>.Entry(__SearchOrder_InvokeInitializeDataWorkspace, __SearchOrder_InvokeSavingEvent, __SearchOrder_InvokeSavedEvent, __SearchOrder_InvokeClosingEvent, __SearchOrder_InvokeCreated, __SearchOrder_InvokeActivated, __SearchOrder_InvokeSaveErrorEvent);
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, DetailsClass, OrderHeader>.Entry _s1 = PropertySetProperties.SearchOrder1;
            }
            
            private static void __SearchOrder_InvokeInitializeDataWorkspace(SearchOrder s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
            }
            
            private static bool __SearchOrder_InvokeSavingEvent(SearchOrder s)
            {
                bool result = false;
                return result;
            }
            
            private static void __SearchOrder_InvokeSavedEvent(SearchOrder s)
            {
            }
            
            private static bool __SearchOrder_InvokeClosingEvent(SearchOrder s)
            {
                bool result = false;
                return result;
            }
            
            private static void __SearchOrder_InvokeCreated(SearchOrder s)
            {
            }
            
            private static void __SearchOrder_InvokeActivated(SearchOrder s)
            {
            }
            
            private static bool __SearchOrder_InvokeSaveErrorEvent(SearchOrder s, System.Exception ex)
            {
                bool result = false;
                return result;
            }
            
            /// <summary>
            /// The entry for the SearchOrder screen.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchOrder, DetailsClass>.Entry __SearchOrderEntry;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, DetailsClass, OrderHeader>.Data _SearchOrder1;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Data _FromDate;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Data _ToDate;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Source>.Data _Source;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Destination>.Data _Destination;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Carrier>.Data _Carrier;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.TruckOwner>.Data _Owner;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="DetailsClass"/> class.
            /// </summary>
            public DetailsClass()
            {
            }
            
            /// <summary>
            /// Gets the properties of the details.
            /// </summary>
            public PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            
            /// <summary>
            /// Gets the commands of the details.
            /// </summary>
            public CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            
            /// <summary>
            /// Gets the methods of the details.
            /// </summary>
            public MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            
            // The query backing the SearchOrder1 query.
            private Microsoft.LightSwitch.IDataServiceQueryable SearchOrder1Query(System.Nullable<System.DateTime> OrderDateFrom, System.Nullable<System.DateTime> OrderDateTo, string SourceCompany, string DestinationCompany, string RegistrationNumber, string FirstName, string LastName)
            {
                return Microsoft.LightSwitch.DataServiceQueryable.Include<OrderHeader>(Microsoft.LightSwitch.DataServiceQueryable.Include<OrderHeader>(Microsoft.LightSwitch.DataServiceQueryable.Include<OrderHeader>(Microsoft.LightSwitch.DataServiceQueryable.Include<OrderHeader>(Microsoft.LightSwitch.DataServiceQueryable.Include<OrderHeader>(this.Screen.DataWorkspace.ApplicationData.SearchOrder(OrderDateFrom, OrderDateTo, SourceCompany, DestinationCompany, RegistrationNumber, FirstName, LastName), "Source"), "Destination"), "Carrier"), "TruckOwner"), "Product");
            }
            
            /// <summary>
            /// The details class for the properties of the screen.
            /// </summary>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchOrder, DetailsClass>
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="PropertySet "/> class.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySet()
                {
                }
                
                /// <summary>
                /// Gets the SearchOrder1 collection.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.OrderHeader> SearchOrder1
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.OrderHeader>)(this.GetItem(PropertySetProperties.SearchOrder1)));
                    }
                }
                
                /// <summary>
                /// [Screen Property]
                /// Gets the FromDate property.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, System.Nullable<System.DateTime>> FromDate
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, System.Nullable<System.DateTime>>)(this.GetItem(PropertySetProperties.FromDate)));
                    }
                }
                
                /// <summary>
                /// [Screen Property]
                /// Gets the ToDate property.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, System.Nullable<System.DateTime>> ToDate
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, System.Nullable<System.DateTime>>)(this.GetItem(PropertySetProperties.ToDate)));
                    }
                }
                
                /// <summary>
                /// [Screen Property]
                /// Gets the Source property.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.Source> Source
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.Source>)(this.GetItem(PropertySetProperties.Source)));
                    }
                }
                
                /// <summary>
                /// [Screen Property]
                /// Gets the Destination property.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.Destination> Destination
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.Destination>)(this.GetItem(PropertySetProperties.Destination)));
                    }
                }
                
                /// <summary>
                /// [Screen Property]
                /// Gets the Carrier property.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.Carrier> Carrier
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.Carrier>)(this.GetItem(PropertySetProperties.Carrier)));
                    }
                }
                
                /// <summary>
                /// Gets the Owner property.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.TruckOwner> Owner
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, LightSwitchApplication.SearchOrder.DetailsClass, LightSwitchApplication.TruckOwner>)(this.GetItem(PropertySetProperties.Owner)));
                    }
                }
            }
            
            /// <summary>
            /// The entries for the properties of the screen.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class PropertySetProperties
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="PropertySetProperties"/> class.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySetProperties()
                {
                }
                
                // Access to the entry for SearchOrder1.
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, DetailsClass, LightSwitchApplication.OrderHeader>.Entry SearchOrder1 = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, DetailsClass, LightSwitchApplication.OrderHeader>.Entry("SearchOrder1", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, DetailsClass, OrderHeader>.Data>(_SearchOrder1_Stub), _SearchOrder1_Validate, _SearchOrder1_CreateQuery, _SearchOrder1_SelectionChanged, _SearchOrder1_OnCollectionChanged, _SearchOrder1_OnLoaded);
                
                // Delegate implementations for SearchOrder1.
                private static void _SearchOrder1_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchOrder, DetailsClass, OrderHeader>.Data> c, DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._SearchOrder1, sf);
                }
                
                private static void _SearchOrder1_Validate(SearchOrder s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                private static Microsoft.LightSwitch.IDataServiceQueryable _SearchOrder1_CreateQuery(DetailsClass d, object[] args)
                {
                    return d.SearchOrder1Query(((System.Nullable<System.DateTime>)(args[0])), ((System.Nullable<System.DateTime>)(args[1])), ((string)(args[2])), ((string)(args[3])), ((string)(args[4])), ((string)(args[5])), ((string)(args[6])));
                }
                
                private static void _SearchOrder1_SelectionChanged(SearchOrder s)
                {
                }
                
                private static void _SearchOrder1_OnCollectionChanged(SearchOrder s, NotifyCollectionChangedEventArgs e)
                {
                }
                
                private static void _SearchOrder1_OnLoaded(SearchOrder s, bool succeeded)
                {
                }
                
                // Access to the entry for FromDate.
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Entry FromDate = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Entry("FromDate", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Data>(_FromDate_Stub), _FromDate_Validate, _FromDate_OnValueChanged);
                
                // Delegate implementations for FromDate.
                private static void _FromDate_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Data> c, DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._FromDate, sf);
                }
                
                private static void _FromDate_Validate(SearchOrder s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    s.FromDate_Validate(r);
                }
                
                private static void _FromDate_OnValueChanged(SearchOrder s)
                {
                }
                
                // Access to the entry for ToDate.
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Entry ToDate = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Entry("ToDate", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Data>(_ToDate_Stub), _ToDate_Validate, _ToDate_OnValueChanged);
                
                // Delegate implementations for ToDate.
                private static void _ToDate_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, System.Nullable<System.DateTime>>.Data> c, DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._ToDate, sf);
                }
                
                private static void _ToDate_Validate(SearchOrder s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    s.ToDate_Validate(r);
                }
                
                private static void _ToDate_OnValueChanged(SearchOrder s)
                {
                }
                
                // Access to the entry for Source.
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Source>.Entry Source = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Source>.Entry("Source", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Source>.Data>(_Source_Stub), _Source_Validate, _Source_OnValueChanged);
                
                // Delegate implementations for Source.
                private static void _Source_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Source>.Data> c, DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._Source, sf);
                }
                
                private static void _Source_Validate(SearchOrder s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                private static void _Source_OnValueChanged(SearchOrder s)
                {
                }
                
                // Access to the entry for Destination.
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Destination>.Entry Destination = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Destination>.Entry("Destination", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Destination>.Data>(_Destination_Stub), _Destination_Validate, _Destination_OnValueChanged);
                
                // Delegate implementations for Destination.
                private static void _Destination_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Destination>.Data> c, DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._Destination, sf);
                }
                
                private static void _Destination_Validate(SearchOrder s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                private static void _Destination_OnValueChanged(SearchOrder s)
                {
                }
                
                // Access to the entry for Carrier.
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Carrier>.Entry Carrier = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Carrier>.Entry("Carrier", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Carrier>.Data>(_Carrier_Stub), _Carrier_Validate, _Carrier_OnValueChanged);
                
                // Delegate implementations for Carrier.
                private static void _Carrier_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.Carrier>.Data> c, DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._Carrier, sf);
                }
                
                private static void _Carrier_Validate(SearchOrder s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                private static void _Carrier_OnValueChanged(SearchOrder s)
                {
                }
                
                // Access to the entry for Owner.
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.TruckOwner>.Entry Owner = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.TruckOwner>.Entry("Owner", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.TruckOwner>.Data>(_Owner_Stub), _Owner_Validate, _Owner_OnValueChanged);
                
                // Delegate implementations for Owner.
                private static void _Owner_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchOrder, DetailsClass, LightSwitchApplication.TruckOwner>.Data> c, DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._Owner, sf);
                }
                
                private static void _Owner_Validate(SearchOrder s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                private static void _Owner_OnValueChanged(SearchOrder s)
                {
                }
            }
            
            /// <summary>
            /// The details class for the commands of the screen.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<SearchOrder, DetailsClass>
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="CommandSet "/> class.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSet()
                {
                }
            }
            
            /// <summary>
            /// The entries for the commands of the screen.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class CommandSetProperties
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="CommandSetProperties"/> class.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSetProperties()
                {
                }
            }
            
            /// <summary>
            /// The details class for the methods of the screen.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<SearchOrder, DetailsClass>
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="MethodSet "/> class.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSet()
                {
                }
            }
            
            /// <summary>
            /// The entries for the methods of the screen.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class MethodSetProperties
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="MethodSetProperties"/> class.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSetProperties()
                {
                }
            }
        }
    }
}
