namespace LightSwitchApplication {
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Framework;
    using Microsoft.LightSwitch.Details.Framework.Client;
    using Microsoft.LightSwitch.Framework.Base;
    using Microsoft.LightSwitch.Details.Client;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class SearchDestination : Microsoft.LightSwitch.Framework.Client.ScreenObject<SearchDestination, SearchDestination.DetailsClass> {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private SearchDestination() : 
                base("LightSwitchApplication:SearchDestination") {
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.Initialize(this);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static SearchDestination CreateInstance() {
            return new SearchDestination();
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Application Application {
            get {
                return Application.Current;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private DataWorkspace DataWorkspace {
            get {
                return ((DataWorkspace)(this.Details.DataWorkspace));
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.Destination> SearchDestination1 {
            get {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.GetValue<LightSwitchApplication.Destination>(this, DetailsClass.PropertySetProperties.SearchDestination1);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LightSwitchApplication.Destination Destination {
            get {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.GetValue<LightSwitchApplication.Destination>(this, DetailsClass.PropertySetProperties.Destination);
            }
            set {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.SetValue<LightSwitchApplication.Destination>(this, DetailsClass.PropertySetProperties.Destination, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LightSwitchApplication.CityList City {
            get {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.GetValue<LightSwitchApplication.CityList>(this, DetailsClass.PropertySetProperties.City);
            }
            set {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.SetValue<LightSwitchApplication.CityList>(this, DetailsClass.PropertySetProperties.City, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LightSwitchApplication.StateList State {
            get {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.GetValue<LightSwitchApplication.StateList>(this, DetailsClass.PropertySetProperties.State);
            }
            set {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.SetValue<LightSwitchApplication.StateList>(this, DetailsClass.PropertySetProperties.State, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void gridAddAndEditNew() {
            this.Details.Methods.gridAddAndEditNew.CreateInvocation().Execute();
        }
        
        private void gridAddAndEditNew_CanExecute(ref bool result) {
        }
        
        private void gridAddAndEditNew_Execute() {
            this.Application.ShowDestinationManagement(null);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass, DetailsClass.PropertySet, DetailsClass.CommandSet, DetailsClass.MethodSet> {
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, SearchDestination.DetailsClass>.Entry __SearchDestinationEntry;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>.Data _SearchDestination1;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>.Data _Destination;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.CityList>.Data _City;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.StateList>.Data _State;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, DetailsClass>.Data _gridAddAndEditNewCommand;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, DetailsClass>.Data _gridAddAndEditNewMethod;
            
            static DetailsClass() {
                __SearchDestinationEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchDestination, DetailsClass>.Entry(new System.Action<SearchDestination, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService>>(__SearchDestination_InvokeInitializeDataWorkspace), new System.Func<SearchDestination, bool>(__SearchDestination_InvokeSavingEvent), new System.Action<SearchDestination>(__SearchDestination_InvokeSavedEvent), new System.Func<SearchDestination, bool>(__SearchDestination_InvokeClosingEvent), new System.Action<SearchDestination>(__SearchDestination_InvokeCreated), new System.Action<SearchDestination>(__SearchDestination_InvokeActivated), new System.Func<SearchDestination, System.Exception, bool>(__SearchDestination_InvokeSaveErrorEvent));
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>.Entry _tmp1 = PropertySetProperties.SearchDestination1;
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, DetailsClass>.Entry _tmp2 = CommandSetProperties.gridAddAndEditNew;
                Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, DetailsClass>.Entry _tmp3 = MethodSetProperties.gridAddAndEditNew;
            }

            private static void __SearchDestination_InvokeInitializeDataWorkspace(SearchDestination s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo) {
            }
            
            private static bool __SearchDestination_InvokeSavingEvent(SearchDestination s) {
                bool cancel = false;
                return cancel;
            }
            
            private static void __SearchDestination_InvokeSavedEvent(SearchDestination s) {
            }
            
            private static bool __SearchDestination_InvokeClosingEvent(SearchDestination s) {
                bool cancel = false;
                return cancel;
            }
            
            private static void __SearchDestination_InvokeCreated(SearchDestination s) {
            }
            
            private static void __SearchDestination_InvokeActivated(SearchDestination s) {
            }
            
            private static bool __SearchDestination_InvokeSaveErrorEvent(SearchDestination s, System.Exception ex) {
                bool cancel = false;
                return cancel;
            }
            
            public DetailsClass() {
            }
            
            public PropertySet Properties {
                get {
                    return base.Properties;
                }
            }
            
            public CommandSet Commands {
                get {
                    return base.Commands;
                }
            }
            
            public MethodSet Methods {
                get {
                    return base.Methods;
                }
            }
            
            private Microsoft.LightSwitch.IDataServiceQueryable SearchDestination1Query(string DestinationCompany, string City, string State) {
                return Screen.DataWorkspace.ApplicationData.SearchDestination(DestinationCompany, City, State).Include("CityList").Include("StateList");
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchDestination, DetailsClass> {
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySet() {
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination> SearchDestination1 {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>)(this.GetItem(PropertySetProperties.SearchDestination1)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination> Destination {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>)(this.GetItem(PropertySetProperties.Destination)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.CityList> City {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.CityList>)(this.GetItem(PropertySetProperties.City)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.StateList> State {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.StateList>)(this.GetItem(PropertySetProperties.State)));
                    }
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<SearchDestination, DetailsClass> {
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSet() {
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, DetailsClass> gridAddAndEditNew {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, DetailsClass>)(this.GetItem(CommandSetProperties.gridAddAndEditNew)));
                    }
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<SearchDestination, DetailsClass> {
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSet() {
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, DetailsClass> gridAddAndEditNew {
                    get {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, DetailsClass>)(this.GetItem(MethodSetProperties.gridAddAndEditNew)));
                    }
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class PropertySetProperties {
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>.Entry SearchDestination1 = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>.Entry("SearchDestination1", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.Destination>.Data>(_SearchDestination1_Stub), new System.Action<SearchDestination, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_SearchDestination1_Validate), new System.Func<SearchDestination.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_SearchDestination1_CreateQuery), new System.Action<SearchDestination>(_SearchDestination1_SelectionChanged), new System.Action<SearchDestination, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_SearchDestination1_OnCollectionChanged), new System.Action<SearchDestination, bool>(_SearchDestination1_OnLoaded));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>.Entry Destination = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.Destination>.Entry("Destination", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.Destination>.Data>(_Destination_Stub), new System.Action<SearchDestination, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_Destination_Validate), new System.Action<SearchDestination>(_Destination_OnValueChanged));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.CityList>.Entry City = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.CityList>.Entry("City", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.CityList>.Data>(_City_Stub), new System.Action<SearchDestination, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_City_Validate), new System.Action<SearchDestination>(_City_OnValueChanged));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.StateList>.Entry State = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, DetailsClass, LightSwitchApplication.StateList>.Entry("State", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.StateList>.Data>(_State_Stub), new System.Action<SearchDestination, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_State_Validate), new System.Action<SearchDestination>(_State_OnValueChanged));
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySetProperties() {
                }
                
                private static void _SearchDestination1_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.Destination>.Data> c, SearchDestination.DetailsClass d, object sf) {
                    c(d, ref d._SearchDestination1, ((object)(sf)));
                }
                
                private static void _SearchDestination1_Validate(LightSwitchApplication.SearchDestination s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r) {
                }
                
                private static Microsoft.LightSwitch.IDataServiceQueryable _SearchDestination1_CreateQuery(SearchDestination.DetailsClass d, object[] args) {
                    return d.SearchDestination1Query(((string)(args[0])), ((string)(args[1])), ((string)(args[2])));
                }
                
                private static void _SearchDestination1_SelectionChanged(LightSwitchApplication.SearchDestination s) {
                }
                
                private static void _SearchDestination1_OnCollectionChanged(LightSwitchApplication.SearchDestination s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
                }
                
                private static void _SearchDestination1_OnLoaded(LightSwitchApplication.SearchDestination s, bool succeeded) {
                }
                
                private static void _Destination_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.Destination>.Data> c, SearchDestination.DetailsClass d, object sf) {
                    c(d, ref d._Destination, ((object)(sf)));
                }
                
                private static void _Destination_Validate(LightSwitchApplication.SearchDestination s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r) {
                }
                
                private static void _Destination_OnValueChanged(LightSwitchApplication.SearchDestination s) {
                }
                
                private static void _City_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.CityList>.Data> c, SearchDestination.DetailsClass d, object sf) {
                    c(d, ref d._City, ((object)(sf)));
                }
                
                private static void _City_Validate(LightSwitchApplication.SearchDestination s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r) {
                }
                
                private static void _City_OnValueChanged(LightSwitchApplication.SearchDestination s) {
                }
                
                private static void _State_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchDestination, SearchDestination.DetailsClass, LightSwitchApplication.StateList>.Data> c, SearchDestination.DetailsClass d, object sf) {
                    c(d, ref d._State, ((object)(sf)));
                }
                
                private static void _State_Validate(LightSwitchApplication.SearchDestination s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r) {
                }
                
                private static void _State_OnValueChanged(LightSwitchApplication.SearchDestination s) {
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class CommandSetProperties {
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, DetailsClass>.Entry gridAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, DetailsClass>.Entry("gridAddAndEditNew", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, SearchDestination.DetailsClass>.Data>(_gridAddAndEditNew_Stub), new System.Func<SearchDestination.DetailsClass, Microsoft.LightSwitch.IExecutable>(_gridAddAndEditNew_CreateExecutableObject));
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSetProperties() {
                }
                
                private static void _gridAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchDestination, SearchDestination.DetailsClass>.Data> c, SearchDestination.DetailsClass d, object sf) {
                    c(d, ref d._gridAddAndEditNewCommand, ((object)(sf)));
                }
                
                private static Microsoft.LightSwitch.IExecutable _gridAddAndEditNew_CreateExecutableObject(SearchDestination.DetailsClass d) {
                    return d.Methods.gridAddAndEditNew.CreateInvocation();
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class MethodSetProperties {
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, DetailsClass>.Entry gridAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, DetailsClass>.Entry("gridAddAndEditNew", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, SearchDestination.DetailsClass>.Data>(_gridAddAndEditNew_Stub), new System.Func<SearchDestination.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>, System.Exception, System.Exception>(_gridAddAndEditNew_CanInvoke), new System.Action<SearchDestination.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>>(_gridAddAndEditNew_InvokeMethod));
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSetProperties() {
                }
                
                private static void _gridAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchDestination.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchDestination, SearchDestination.DetailsClass>.Data> c, SearchDestination.DetailsClass d, object sf) {
                    c(d, ref d._gridAddAndEditNewMethod, ((object)(sf)));
                }
                
                private static System.Exception _gridAddAndEditNew_CanInvoke(SearchDestination.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex) {
                    bool result = true;
                    d.Screen.gridAddAndEditNew_CanExecute(ref result);
                    return (result ? null : ex);
                }
                
                private static void _gridAddAndEditNew_InvokeMethod(SearchDestination.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args) {
                    d.Screen.gridAddAndEditNew_Execute();
                }
            }
        }
    }
}
