namespace LightSwitchApplication {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Framework.Client;
    using Microsoft.LightSwitch.Presentation;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class Application : Microsoft.LightSwitch.Framework.Client.ClientApplication<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass, global::LightSwitchApplication.DataWorkspace> {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Application(Microsoft.LightSwitch.Model.IApplicationDefinition applicationDefinition) : 
                base(applicationDefinition) {
            Microsoft.LightSwitch.Details.Framework.Base.ApplicationDetails<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Initialize(this);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public static new LightSwitchApplication.Application Current {
            get {
                return ((LightSwitchApplication.Application)(Microsoft.LightSwitch.Framework.Client.ClientApplication<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Current));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowManageState() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowManageState);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowOrderManagement(System.Nullable<int> SourceId) {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowOrderManagement, SourceId);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowSearchSource() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowSearchSource);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowSourceManagement(System.Nullable<int> SourceID) {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowSourceManagement, SourceID);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowSearchDestination() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowSearchDestination);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowDestinationManagement(System.Nullable<int> Id) {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowDestinationManagement, Id);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowSearchCarrier() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowSearchCarrier);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowCarrierManagement(System.Nullable<int> Id) {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowCarrierManagement, Id);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowSearchTruckOwner() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowSearchTruckOwner);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowTruckOwnerManagement(System.Nullable<int> Id) {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowTruckOwnerManagement, Id);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowSearchOrder() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowSearchOrder);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowManageCity() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowManageCity);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowInvoiceManagement() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowInvoiceManagement);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void ShowInvMgmt() {
            ((Microsoft.LightSwitch.Details.Client.IClientApplicationDetails)(this.Details)).InvokeMethod(this.Details.Methods.ShowInvMgmt);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ClientApplicationDetails<
                    LightSwitchApplication.Application, 
                    LightSwitchApplication.Application.DetailsClass, 
                    LightSwitchApplication.Application.DetailsClass.PropertySet,
                    LightSwitchApplication.Application.DetailsClass.CommandSet,
                    LightSwitchApplication.Application.DetailsClass.MethodSet>
        {
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly new Microsoft.LightSwitch.Details.Framework.Base.ApplicationDetails<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry __ApplicationEntry = 
                    new Microsoft.LightSwitch.Details.Framework.Client.ClientApplicationDetails<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(__Application_Initialized, __Application_LoggedIn);
            
            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowManageStateMethod;
            
            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowOrderManagementMethod;
            
            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchSourceMethod;
            
            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSourceManagementMethod;
            
            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchDestinationMethod;
            
            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowDestinationManagementMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchCarrierMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowCarrierManagementMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchTruckOwnerMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowTruckOwnerManagementMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchOrderMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowManageCityMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowInvoiceManagementMethod;

            private Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowInvMgmtMethod;
            
            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowManageStateCommand;
            
            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowOrderManagementCommand;
            
            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchSourceCommand;
            
            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSourceManagementCommand;
            
            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchDestinationCommand;
            
            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowDestinationManagementCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchCarrierCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowCarrierManagementCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchTruckOwnerCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowTruckOwnerManagementCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowSearchOrderCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowManageCityCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowInvoiceManagementCommand;

            private Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data _ShowInvMgmtCommand;

            static DetailsClass() {
                Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry commandEntry = Application.DetailsClass.CommandSetProperties.ShowManageState;
                Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry methodEntry = Application.DetailsClass.MethodSetProperties.ShowManageState;
            }

            private static void __Application_Initialized(LightSwitchApplication.Application a) {
            }

            private static void __Application_LoggedIn(LightSwitchApplication.Application a) {
            }

            public DetailsClass() {
            }

            public new LightSwitchApplication.Application.DetailsClass.PropertySet Properties {
                get {
                    return base.Properties;
                }
            }

            public new LightSwitchApplication.Application.DetailsClass.CommandSet Commands {
                get {
                    return base.Commands;
                }
            }

            public new LightSwitchApplication.Application.DetailsClass.MethodSet Methods {
                get {
                    return base.Methods;
                }
            }

            protected override Microsoft.LightSwitch.Client.IScreenObject CreateScreen(string screenName, params object[] args) {
                switch (screenName) {
                    case "ManageState":
                        return ManageState.CreateInstance();
                    case "OrderManagement":
                        return OrderManagement.CreateInstance(((System.Nullable<int>)(args[0])));
                    case "SearchSource":
                        return SearchSource.CreateInstance();
                    case "SourceManagement":
                        return SourceManagement.CreateInstance(((System.Nullable<int>)(args[0])));
                    case "SearchDestination":
                        return SearchDestination.CreateInstance();
                    case "DestinationManagement":
                        return DestinationManagement.CreateInstance(((System.Nullable<int>)(args[0])));
                    case "SearchCarrier":
                        return SearchCarrier.CreateInstance();
                    case "CarrierManagement":
                        return CarrierManagement.CreateInstance(((System.Nullable<int>)(args[0])));
                    case "SearchTruckOwner":
                        return SearchTruckOwner.CreateInstance();
                    case "TruckOwnerManagement":
                        return TruckOwnerManagement.CreateInstance(((System.Nullable<int>)(args[0])));
                    case "SearchOrder":
                        return SearchOrder.CreateInstance();
                    case "ManageCity":
                        return ManageCity.CreateInstance();
                    case "InvoiceManagement":
                        return InvoiceManagement.CreateInstance();
                    case "InvMgmt":
                        return InvMgmt.CreateInstance();
                    default:
                        return base.CreateScreen(screenName, args);
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ClientApplicationPropertySet<
                        LightSwitchApplication.Application, 
                        LightSwitchApplication.Application.DetailsClass>
            {

                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySet() {
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class PropertySetProperties
            {

                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySetProperties() {
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ClientApplicationCommandSet<
                        LightSwitchApplication.Application, 
                        LightSwitchApplication.Application.DetailsClass>
            {

                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSet() {
                }
        
                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowManageState {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowManageState)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowOrderManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowOrderManagement)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchSource {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowSearchSource)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSourceManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowSourceManagement)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchDestination {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowSearchDestination)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowDestinationManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowDestinationManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchCarrier {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowSearchCarrier)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowCarrierManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowCarrierManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchTruckOwner {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowSearchTruckOwner)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowTruckOwnerManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowTruckOwnerManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchOrder {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowSearchOrder)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowManageCity {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowManageCity)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowInvoiceManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowInvoiceManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowInvMgmt {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.CommandSetProperties.ShowInvMgmt)));
                    }
                }
            }
            
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class CommandSetProperties
            {
            
                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowManageState = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowManageState",
                                _ShowManageState_Stub,
                                _ShowManageState_CreateExecutableObject);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowOrderManagement = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowOrderManagement",
                                _ShowOrderManagement_Stub,
                                _ShowOrderManagement_CreateExecutableObject);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchSource = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchSource",
                                _ShowSearchSource_Stub,
                                _ShowSearchSource_CreateExecutableObject);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSourceManagement = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSourceManagement",
                                _ShowSourceManagement_Stub,
                                _ShowSourceManagement_CreateExecutableObject);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchDestination = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchDestination",
                                _ShowSearchDestination_Stub,
                                _ShowSearchDestination_CreateExecutableObject);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowDestinationManagement = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowDestinationManagement",
                                _ShowDestinationManagement_Stub,
                                _ShowDestinationManagement_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchCarrier = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchCarrier",
                                _ShowSearchCarrier_Stub,
                                _ShowSearchCarrier_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowCarrierManagement = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowCarrierManagement",
                                _ShowCarrierManagement_Stub,
                                _ShowCarrierManagement_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchTruckOwner = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchTruckOwner",
                                _ShowSearchTruckOwner_Stub,
                                _ShowSearchTruckOwner_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowTruckOwnerManagement = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowTruckOwnerManagement",
                                _ShowTruckOwnerManagement_Stub,
                                _ShowTruckOwnerManagement_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchOrder = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchOrder",
                                _ShowSearchOrder_Stub,
                                _ShowSearchOrder_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowManageCity = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowManageCity",
                                _ShowManageCity_Stub,
                                _ShowManageCity_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowInvoiceManagement = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowInvoiceManagement",
                                _ShowInvoiceManagement_Stub,
                                _ShowInvoiceManagement_CreateExecutableObject);

                public static readonly Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowInvMgmt = 
                        new Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowInvMgmt",
                                _ShowInvMgmt_Stub,
                                _ShowInvMgmt_CreateExecutableObject);
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSetProperties() {
                }
                
                private static void _ShowManageState_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowManageStateCommand, sf);
                }
                
                private static Microsoft.LightSwitch.IExecutable _ShowManageState_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowManageState.CreateInvocation();
                }
                
                private static void _ShowOrderManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowOrderManagementCommand, sf);
                }
                
                private static Microsoft.LightSwitch.IExecutable _ShowOrderManagement_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowOrderManagement.CreateInvocation(new object [1]);
                }
                
                private static void _ShowSearchSource_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchSourceCommand, sf);
                }
                
                private static Microsoft.LightSwitch.IExecutable _ShowSearchSource_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowSearchSource.CreateInvocation();
                }
                
                private static void _ShowSourceManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSourceManagementCommand, sf);
                }
                
                private static Microsoft.LightSwitch.IExecutable _ShowSourceManagement_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowSourceManagement.CreateInvocation(new object [1]);
                }
                
                private static void _ShowSearchDestination_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchDestinationCommand, sf);
                }
                
                private static Microsoft.LightSwitch.IExecutable _ShowSearchDestination_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowSearchDestination.CreateInvocation();
                }
                
                private static void _ShowDestinationManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowDestinationManagementCommand, sf);
                }
                
                private static Microsoft.LightSwitch.IExecutable _ShowDestinationManagement_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowDestinationManagement.CreateInvocation(new object [1]);
                }

                private static void _ShowSearchCarrier_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchCarrierCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowSearchCarrier_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowSearchCarrier.CreateInvocation();
                }

                private static void _ShowCarrierManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowCarrierManagementCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowCarrierManagement_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowCarrierManagement.CreateInvocation(new object [1]);
                }

                private static void _ShowSearchTruckOwner_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchTruckOwnerCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowSearchTruckOwner_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowSearchTruckOwner.CreateInvocation();
                }

                private static void _ShowTruckOwnerManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowTruckOwnerManagementCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowTruckOwnerManagement_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowTruckOwnerManagement.CreateInvocation(new object [1]);
                }

                private static void _ShowSearchOrder_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchOrderCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowSearchOrder_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowSearchOrder.CreateInvocation();
                }

                private static void _ShowManageCity_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowManageCityCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowManageCity_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowManageCity.CreateInvocation();
                }

                private static void _ShowInvoiceManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowInvoiceManagementCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowInvoiceManagement_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowInvoiceManagement.CreateInvocation();
                }

                private static void _ShowInvMgmt_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.Base.ApplicationCommand<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowInvMgmtCommand, sf);
                }

                private static Microsoft.LightSwitch.IExecutable _ShowInvMgmt_CreateExecutableObject(LightSwitchApplication.Application.DetailsClass d) {
                    return d.Methods.ShowInvMgmt.CreateInvocation();
                }

            }
            
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ClientApplicationMethodSet<
                        LightSwitchApplication.Application, 
                        LightSwitchApplication.Application.DetailsClass>
            {

                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSet() {
                }
        
                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowManageState {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowManageState)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowOrderManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowOrderManagement)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchSource {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowSearchSource)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSourceManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowSourceManagement)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchDestination {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowSearchDestination)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowDestinationManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowDestinationManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchCarrier {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowSearchCarrier)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowCarrierManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowCarrierManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchTruckOwner {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowSearchTruckOwner)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowTruckOwnerManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowTruckOwnerManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowSearchOrder {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowSearchOrder)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowManageCity {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowManageCity)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowInvoiceManagement {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowInvoiceManagement)));
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass> ShowInvMgmt {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>)(this.GetItem(Application.DetailsClass.MethodSetProperties.ShowInvMgmt)));
                    }
                }
            }
            
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class MethodSetProperties
            {
            
                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowManageState = 
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowManageState",
                                _ShowManageState_Stub,
                                _ShowManageState_CanInvoke,
                                _ShowManageState_InvokeMethod);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowOrderManagement = 
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowOrderManagement",
                                _ShowOrderManagement_Stub,
                                _ShowOrderManagement_CanInvoke,
                                _ShowOrderManagement_InvokeMethod);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchSource = 
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchSource",
                                _ShowSearchSource_Stub,
                                _ShowSearchSource_CanInvoke,
                                _ShowSearchSource_InvokeMethod);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSourceManagement = 
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSourceManagement",
                                _ShowSourceManagement_Stub,
                                _ShowSourceManagement_CanInvoke,
                                _ShowSourceManagement_InvokeMethod);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchDestination = 
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchDestination",
                                _ShowSearchDestination_Stub,
                                _ShowSearchDestination_CanInvoke,
                                _ShowSearchDestination_InvokeMethod);
                
                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowDestinationManagement = 
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowDestinationManagement",
                                _ShowDestinationManagement_Stub,
                                _ShowDestinationManagement_CanInvoke,
                                _ShowDestinationManagement_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchCarrier =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchCarrier",
                                _ShowSearchCarrier_Stub,
                                _ShowSearchCarrier_CanInvoke,
                                _ShowSearchCarrier_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowCarrierManagement =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowCarrierManagement",
                                _ShowCarrierManagement_Stub,
                                _ShowCarrierManagement_CanInvoke,
                                _ShowCarrierManagement_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchTruckOwner =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchTruckOwner",
                                _ShowSearchTruckOwner_Stub,
                                _ShowSearchTruckOwner_CanInvoke,
                                _ShowSearchTruckOwner_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowTruckOwnerManagement =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowTruckOwnerManagement",
                                _ShowTruckOwnerManagement_Stub,
                                _ShowTruckOwnerManagement_CanInvoke,
                                _ShowTruckOwnerManagement_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowSearchOrder =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowSearchOrder",
                                _ShowSearchOrder_Stub,
                                _ShowSearchOrder_CanInvoke,
                                _ShowSearchOrder_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowManageCity =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowManageCity",
                                _ShowManageCity_Stub,
                                _ShowManageCity_CanInvoke,
                                _ShowManageCity_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowInvoiceManagement =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowInvoiceManagement",
                                _ShowInvoiceManagement_Stub,
                                _ShowInvoiceManagement_CanInvoke,
                                _ShowInvoiceManagement_InvokeMethod);

                public static readonly Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry ShowInvMgmt =
                        new Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Entry(
                                "ShowInvMgmt",
                                _ShowInvMgmt_Stub,
                                _ShowInvMgmt_CanInvoke,
                                _ShowInvMgmt_InvokeMethod);
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSetProperties() {
                }
                
                private static void _ShowManageState_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowManageStateMethod, sf);
                }
                
                private static System.Exception _ShowManageState_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }
                
                private static void _ShowManageState_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:ManageState", () => ManageState.CreateInstance(), args);
                }
                
                private static void _ShowOrderManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowOrderManagementMethod, sf);
                }
                
                private static System.Exception _ShowOrderManagement_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }
                
                private static void _ShowOrderManagement_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:OrderManagement", () => OrderManagement.CreateInstance(((System.Nullable<int>)(args[0]))), args);
                }
                
                private static void _ShowSearchSource_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchSourceMethod, sf);
                }
                
                private static System.Exception _ShowSearchSource_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }
                
                private static void _ShowSearchSource_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:SearchSource", () => SearchSource.CreateInstance(), args);
                }
                
                private static void _ShowSourceManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSourceManagementMethod, sf);
                }
                
                private static System.Exception _ShowSourceManagement_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }
                
                private static void _ShowSourceManagement_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:SourceManagement", () => SourceManagement.CreateInstance(((System.Nullable<int>)(args[0]))), args);
                }
                
                private static void _ShowSearchDestination_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchDestinationMethod, sf);
                }
                
                private static System.Exception _ShowSearchDestination_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }
                
                private static void _ShowSearchDestination_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:SearchDestination", () => SearchDestination.CreateInstance(), args);
                }
                
                private static void _ShowDestinationManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowDestinationManagementMethod, sf);
                }
                
                private static System.Exception _ShowDestinationManagement_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }
                
                private static void _ShowDestinationManagement_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:DestinationManagement", () => DestinationManagement.CreateInstance(((System.Nullable<int>)(args[0]))), args);
                }

                private static void _ShowSearchCarrier_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchCarrierMethod, sf);
                }

                private static System.Exception _ShowSearchCarrier_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowSearchCarrier_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:SearchCarrier", () => SearchCarrier.CreateInstance(), args);
                }

                private static void _ShowCarrierManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowCarrierManagementMethod, sf);
                }

                private static System.Exception _ShowCarrierManagement_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowCarrierManagement_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:CarrierManagement", () => CarrierManagement.CreateInstance(((System.Nullable<int>)(args[0]))), args);
                }

                private static void _ShowSearchTruckOwner_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchTruckOwnerMethod, sf);
                }

                private static System.Exception _ShowSearchTruckOwner_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowSearchTruckOwner_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:SearchTruckOwner", () => SearchTruckOwner.CreateInstance(), args);
                }

                private static void _ShowTruckOwnerManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowTruckOwnerManagementMethod, sf);
                }

                private static System.Exception _ShowTruckOwnerManagement_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowTruckOwnerManagement_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:TruckOwnerManagement", () => TruckOwnerManagement.CreateInstance(((System.Nullable<int>)(args[0]))), args);
                }

                private static void _ShowSearchOrder_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowSearchOrderMethod, sf);
                }

                private static System.Exception _ShowSearchOrder_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowSearchOrder_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:SearchOrder", () => SearchOrder.CreateInstance(), args);
                }

                private static void _ShowManageCity_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowManageCityMethod, sf);
                }

                private static System.Exception _ShowManageCity_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowManageCity_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:ManageCity", () => ManageCity.CreateInstance(), args);
                }

                private static void _ShowInvoiceManagement_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowInvoiceManagementMethod, sf);
                }

                private static System.Exception _ShowInvoiceManagement_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowInvoiceManagement_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:InvoiceManagement", () => InvoiceManagement.CreateInstance(), args);
                }

                private static void _ShowInvMgmt_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.Application.DetailsClass, Microsoft.LightSwitch.Details.Framework.ApplicationMethod<LightSwitchApplication.Application, LightSwitchApplication.Application.DetailsClass>.Data> c, LightSwitchApplication.Application.DetailsClass d, object sf) {
                    c.Invoke(d, ref d._ShowInvMgmtMethod, sf);
                }

                private static System.Exception _ShowInvMgmt_CanInvoke(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    return ((System.Exception)(null));
                }

                private static void _ShowInvMgmt_InvokeMethod(LightSwitchApplication.Application.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.ShowScreen("LightSwitchApplication:InvMgmt", () => InvMgmt.CreateInstance(), args);
                }

            }
        }
    }
}
