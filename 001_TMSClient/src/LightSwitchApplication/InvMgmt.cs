using Microsoft.LightSwitch;

namespace LightSwitchApplication
{
    #region Screens
    #region InvMgmt
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class InvMgmt : Microsoft.LightSwitch.Framework.Client.ScreenObject<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>
    {
        /// <summary>
        /// Initialize screen
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        private InvMgmt() : 
                base("LightSwitchApplication:InvMgmt")
        {
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>.Initialize(this);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static LightSwitchApplication.InvMgmt CreateInstance()
        {
            return new LightSwitchApplication.InvMgmt();
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        private LightSwitchApplication.Application Application
        {
            get
            {
                return LightSwitchApplication.Application.Current;
            }
        }
        /// <summary>
        /// Access data workspace
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        private new LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                return ((LightSwitchApplication.DataWorkspace)(this.Details.DataWorkspace));
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public LightSwitchApplication.InvoiceHeader InvoiceHeaderProperty
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>.GetValue(this, LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.InvoiceHeaderProperty);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>.SetValue(this, LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.InvoiceHeaderProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.InvoiceDetail> InvoiceDetails
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>.GetValue(this, LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.InvoiceDetails);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.OrderHeader> OrderHeaders
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>.GetValue(this, LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.OrderHeaders);
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void InvMgmt_InitializeDataWorkspace(System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
        {
            this.InvoiceHeaderProperty = new LightSwitchApplication.InvoiceHeader();
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void InvMgmt_Saved()
        {
            this.Close(false);
            this.Application.ShowDefaultScreen(this.InvoiceHeaderProperty);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvMgmt.DetailsClass.PropertySet, LightSwitchApplication.InvMgmt.DetailsClass.CommandSet, LightSwitchApplication.InvMgmt.DetailsClass.MethodSet>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>.Entry __InvMgmtEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>.Entry(((System.Action<LightSwitchApplication.InvMgmt, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService>>)(__InvMgmt_InvokeInitializeDataWorkspace)), ((System.Func<LightSwitchApplication.InvMgmt, bool>)(__InvMgmt_InvokeSavingEvent)), ((System.Action<LightSwitchApplication.InvMgmt>)(__InvMgmt_InvokeSavedEvent)), ((System.Func<LightSwitchApplication.InvMgmt, bool>)(__InvMgmt_InvokeClosingEvent)), ((System.Action<LightSwitchApplication.InvMgmt>)(__InvMgmt_InvokeCreated)), ((System.Action<LightSwitchApplication.InvMgmt>)(__InvMgmt_InvokeActivated)), ((System.Func<LightSwitchApplication.InvMgmt, System.Exception, bool>)(__InvMgmt_InvokeSaveErrorEvent)));

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader>.Data _InvoiceHeaderProperty;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceDetail>.Data _InvoiceDetails;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.OrderHeader>.Data _OrderHeaders;

            static DetailsClass()
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader>.Entry dummy0 = LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.InvoiceHeaderProperty;
            }

            private static void __InvMgmt_InvokeInitializeDataWorkspace(LightSwitchApplication.InvMgmt s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
                s.InvMgmt_InitializeDataWorkspace(saveChangesTo);
            }

            private static bool __InvMgmt_InvokeSavingEvent(LightSwitchApplication.InvMgmt s)
            {
                bool result = false;
                return result;
            }

            private static void __InvMgmt_InvokeSavedEvent(LightSwitchApplication.InvMgmt s)
            {
                s.InvMgmt_Saved();
            }

            private static bool __InvMgmt_InvokeClosingEvent(LightSwitchApplication.InvMgmt s)
            {
                bool result = false;
                return result;
            }

            private static void __InvMgmt_InvokeCreated(LightSwitchApplication.InvMgmt s)
            {
            }

            private static void __InvMgmt_InvokeActivated(LightSwitchApplication.InvMgmt s)
            {
            }

            private static bool __InvMgmt_InvokeSaveErrorEvent(LightSwitchApplication.InvMgmt s, System.Exception ex)
            {
                bool result = false;
                return result;
            }

            public DetailsClass()
            {
            }
            /// <summary>
            /// Get access to screen's properties
            /// </summary>
            public new LightSwitchApplication.InvMgmt.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            /// <summary>
            /// Get access to screen's commands
            /// </summary>
            public new LightSwitchApplication.InvMgmt.DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            /// <summary>
            /// Get access to screen's methods
            /// </summary>
            public new LightSwitchApplication.InvMgmt.DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }

            private Microsoft.LightSwitch.IDataServiceQueryable InvoiceDetailsQuery()
            {
                if ((this.Screen.InvoiceHeaderProperty == null))
                {
                    return null;
                }
                Microsoft.LightSwitch.IDataServiceQueryable<LightSwitchApplication.InvoiceDetail> query = ((Microsoft.LightSwitch.IDataServiceQueryable<LightSwitchApplication.InvoiceDetail>)(this.Screen.InvoiceHeaderProperty.Details.Properties.InvoiceDetails.Loader));
                if ((query == null))
                {
                    return null;
                }
                return query;
            }

            private Microsoft.LightSwitch.IDataServiceQueryable OrderHeadersQuery(System.Nullable<System.DateTime> FromDate, System.Nullable<System.DateTime> ToDate, string RegistrationNumber)
            {
                QueryParameters parameters = new QueryParameters();
                parameters.ToDate = ToDate;
                parameters.FromDate = FromDate;
                parameters.RegistrationNumber = RegistrationNumber;
                if ((this.Screen.InvoiceHeaderProperty == null))
                {
                    return null;
                }
                Microsoft.LightSwitch.IDataServiceQueryable<LightSwitchApplication.OrderHeader> query = ((Microsoft.LightSwitch.IDataServiceQueryable<LightSwitchApplication.OrderHeader>)(this.Screen.InvoiceHeaderProperty.Details.Properties.OrderHeaders.Loader));
                if ((query == null))
                {
                    return null;
                }
                return query.Where(o => (((((parameters.FromDate.HasValue == false) || (parameters.ToDate.HasValue == false)) || ((o.OrderDate >= parameters.FromDate) && (o.OrderDate <= parameters.ToDate)))) && (((parameters.RegistrationNumber == null) || (o.Carrier.RegistrationNumber.CompareTo(parameters.RegistrationNumber) == 0)))))
                                .Include("Source")                                .Include("Destination")                                .Include("Carrier")                                .Include("TruckOwner")                                .Include("Product");
            }

            /// <summary>
            /// Properties for the DetailsClass class
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCode()]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                public PropertySet()
                {
                }
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader> InvoiceHeaderProperty
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader>)(this.GetItem(LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.InvoiceHeaderProperty)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceDetail> InvoiceDetails
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceDetail>)(this.GetItem(LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.InvoiceDetails)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.OrderHeader> OrderHeaders
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.OrderHeader>)(this.GetItem(LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties.OrderHeaders)));
                    }
                }
            }
            /// <summary>
            /// Commands for the DetailsClass class
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCode()]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                public CommandSet()
                {
                }
            }
            /// <summary>
            /// Methods for the DetailsClass class
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCode()]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                public MethodSet()
                {
                }
            }
            /// <summary>
            /// Entries for the properties in the PropertySet class
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class PropertySetProperties
            {
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader>.Entry InvoiceHeaderProperty = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader>.Entry("InvoiceHeaderProperty", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvMgmt.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader>.Data>(LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties._InvoiceHeaderProperty_Stub), ((System.Action<LightSwitchApplication.InvMgmt, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>)(_InvoiceHeaderProperty_Validate)), ((System.Action<LightSwitchApplication.InvMgmt>)(_InvoiceHeaderProperty_OnValueChanged)));

                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceDetail>.Entry InvoiceDetails = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceDetail>.Entry("InvoiceDetails", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvMgmt.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceDetail>.Data>(LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties._InvoiceDetails_Stub), ((System.Action<LightSwitchApplication.InvMgmt, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>)(_InvoiceDetails_Validate)), ((System.Func<LightSwitchApplication.InvMgmt.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>)(_InvoiceDetails_CreateQuery)), ((System.Action<LightSwitchApplication.InvMgmt>)(_InvoiceDetails_SelectionChanged)), ((System.Action<LightSwitchApplication.InvMgmt, System.Collections.Specialized.NotifyCollectionChangedEventArgs>)(_InvoiceDetails_OnCollectionChanged)), ((System.Action<LightSwitchApplication.InvMgmt, bool>)(_InvoiceDetails_OnLoaded)));

                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.OrderHeader>.Entry OrderHeaders = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.OrderHeader>.Entry("OrderHeaders", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvMgmt.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.OrderHeader>.Data>(LightSwitchApplication.InvMgmt.DetailsClass.PropertySetProperties._OrderHeaders_Stub), ((System.Action<LightSwitchApplication.InvMgmt, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>)(_OrderHeaders_Validate)), ((System.Func<LightSwitchApplication.InvMgmt.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>)(_OrderHeaders_CreateQuery)), ((System.Action<LightSwitchApplication.InvMgmt>)(_OrderHeaders_SelectionChanged)), ((System.Action<LightSwitchApplication.InvMgmt, System.Collections.Specialized.NotifyCollectionChangedEventArgs>)(_OrderHeaders_OnCollectionChanged)), ((System.Action<LightSwitchApplication.InvMgmt, bool>)(_OrderHeaders_OnLoaded)));

                [System.Diagnostics.DebuggerNonUserCode()]
                public PropertySetProperties()
                {
                }
                private static void _InvoiceHeaderProperty_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvMgmt.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceHeader>.Data> c, LightSwitchApplication.InvMgmt.DetailsClass d, object sf)
                {
                    c(d, ref d._InvoiceHeaderProperty, sf);
                }

                private static void _InvoiceHeaderProperty_Validate(LightSwitchApplication.InvMgmt s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static void _InvoiceHeaderProperty_OnValueChanged(LightSwitchApplication.InvMgmt s)
                {
                }

                private static void _InvoiceDetails_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvMgmt.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.InvoiceDetail>.Data> c, LightSwitchApplication.InvMgmt.DetailsClass d, object sf)
                {
                    c(d, ref d._InvoiceDetails, sf);
                }

                private static void _InvoiceDetails_Validate(LightSwitchApplication.InvMgmt s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _InvoiceDetails_CreateQuery(LightSwitchApplication.InvMgmt.DetailsClass d, System.Object[] args)
                {
                    return d.InvoiceDetailsQuery();
                }

                private static void _InvoiceDetails_SelectionChanged(LightSwitchApplication.InvMgmt s)
                {
                }

                private static void _InvoiceDetails_OnCollectionChanged(LightSwitchApplication.InvMgmt s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _InvoiceDetails_OnLoaded(LightSwitchApplication.InvMgmt s, bool succeeded)
                {
                }

                private static void _OrderHeaders_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvMgmt.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvMgmt, LightSwitchApplication.InvMgmt.DetailsClass, LightSwitchApplication.OrderHeader>.Data> c, LightSwitchApplication.InvMgmt.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeaders, sf);
                }

                private static void _OrderHeaders_Validate(LightSwitchApplication.InvMgmt s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _OrderHeaders_CreateQuery(LightSwitchApplication.InvMgmt.DetailsClass d, System.Object[] args)
                {
                    return d.OrderHeadersQuery(((System.Nullable<System.DateTime>)(args[0])), ((System.Nullable<System.DateTime>)(args[1])), ((System.String)(args[2])));
                }

                private static void _OrderHeaders_SelectionChanged(LightSwitchApplication.InvMgmt s)
                {
                }

                private static void _OrderHeaders_OnCollectionChanged(LightSwitchApplication.InvMgmt s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _OrderHeaders_OnLoaded(LightSwitchApplication.InvMgmt s, bool succeeded)
                {
                }
            }
            /// <summary>
            /// Entries for the commands in the CommandSet class
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class CommandSetProperties
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                public CommandSetProperties()
                {
                }
            }
            /// <summary>
            /// Entries for the methods in the MethodSet class
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class MethodSetProperties
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                public MethodSetProperties()
                {
                }
            }
            internal class QueryParameters
            {
                public System.Nullable<System.DateTime> FromDate;
                public string RegistrationNumber;
                public System.Nullable<System.DateTime> ToDate;
                [System.Diagnostics.DebuggerNonUserCode()]
                public QueryParameters()
                {
                }
                [System.Diagnostics.DebuggerNonUserCode()]
                public QueryParameters(LightSwitchApplication.InvMgmt.DetailsClass.QueryParameters other)
                {
                    if ((other != null))
                    {
                        this.ToDate = other.ToDate;
                        this.FromDate = other.FromDate;
                        this.RegistrationNumber = other.RegistrationNumber;
                    }
                }
            }
        }
    }
    #endregion

    #endregion
}
