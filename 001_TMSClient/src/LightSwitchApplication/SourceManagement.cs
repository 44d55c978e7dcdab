namespace LightSwitchApplication
{
    using System;
    using System.Collections.Generic;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Details;
    using Microsoft.LightSwitch.Details.Client;
    using Microsoft.LightSwitch.Details.Framework.Base;
    using Microsoft.LightSwitch.Framework.Base;
    using Microsoft.LightSwitch.Framework.Client;
    using Microsoft.LightSwitch.Details.Framework.Client;

    #region Details

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class SourceManagement : ScreenObject<SourceManagement, SourceManagement.DetailsClass>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private SourceManagement(Nullable<int> SourceID) : 
                base("LightSwitchApplication:SourceManagement")
        {
            this.SourceID = SourceID;
            ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.Initialize(this);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static SourceManagement CreateInstance(Nullable<int> SourceID)
        {
            return new SourceManagement(SourceID);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::LightSwitchApplication.Application Application
        {
            get
            {
                return global::LightSwitchApplication.Application.Current;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                return ((global::LightSwitchApplication.DataWorkspace)(((IScreenDetails)(this.Details)).DataWorkspace));
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LightSwitchApplication.Source SourceProperty
        {
            get
            {
                return ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.GetValue(this, SourceManagement.DetailsClass.PropertySetProperties.SourceProperty);
            }
            set
            {
                ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.SetValue(this, SourceManagement.DetailsClass.PropertySetProperties.SourceProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public VisualCollection<LightSwitchApplication.OrderHeader> OrderHeaders
        {
            get
            {
                return ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.GetValue(this, SourceManagement.DetailsClass.PropertySetProperties.OrderHeaders);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Nullable<int> SourceID
        {
            get
            {
                return ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.GetValue(this, SourceManagement.DetailsClass.PropertySetProperties.SourceID);
            }
            set
            {
                ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.SetValue(this, SourceManagement.DetailsClass.PropertySetProperties.SourceID, value);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public LightSwitchApplication.Source Source
        {
            get
            {
                return ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.GetValue(this, SourceManagement.DetailsClass.PropertySetProperties.Source);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public VisualCollection<LightSwitchApplication.CityList> CitybyState
        {
            get
            {
                return ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.GetValue(this, SourceManagement.DetailsClass.PropertySetProperties.CitybyState);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void OrderHeadersAddAndEditNew()
        {
            ((MethodInvocation<SourceManagement, SourceManagement.DetailsClass>)(this.Details.Methods.OrderHeadersAddAndEditNew.CreateInvocation())).Execute();
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void OrderHeadersEditSelected()
        {
            ((MethodInvocation<SourceManagement, SourceManagement.DetailsClass>)(this.Details.Methods.OrderHeadersEditSelected.CreateInvocation())).Execute();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void NewSource()
        {
            ((MethodInvocation<SourceManagement, SourceManagement.DetailsClass>)(this.Details.Methods.NewSource.CreateInvocation())).Execute();
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void SourceManagement_InitializeDataWorkspace(System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
        {
            if (this.SourceID.HasValue)
            {
                this.SourceProperty = this.Source;
            }
            else
            {
                this.SourceProperty = new LightSwitchApplication.Source();
            }
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void SourceManagement_Saved()
        {
            this.Close(false);
            this.Application.ShowDefaultScreen(this.SourceProperty);
        }
        
        private void OrderHeadersAddAndEditNew_CanExecute(ref bool result)
        {
        }
        
        private void OrderHeadersAddAndEditNew_Execute()
        {
            this.Application.ShowOrderManagement(null);
        }
        
        private void OrderHeadersEditSelected_CanExecute(ref bool result)
        {
        }
        
        private void OrderHeadersEditSelected_Execute()
        {
            if (this.OrderHeaders.SelectedItem == null)
            {
                return;
            }
            this.Application.ShowOrderManagement(this.OrderHeaders.SelectedItem.Id);
        }
        
        private void NewSource_Execute()
        {
            this.SourceProperty = new LightSwitchApplication.Source();
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class DetailsClass : ScreenDetails<SourceManagement, SourceManagement.DetailsClass, SourceManagement.DetailsClass.PropertySet, SourceManagement.DetailsClass.CommandSet, SourceManagement.DetailsClass.MethodSet>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.Entry __SourceManagementEntry = new ScreenDetails<SourceManagement, SourceManagement.DetailsClass>.Entry(__SourceManagement_InvokeInitializeDataWorkspace, __SourceManagement_InvokeSavingEvent, __SourceManagement_InvokeSavedEvent, __SourceManagement_InvokeClosingEvent, __SourceManagement_InvokeCreated, __SourceManagement_InvokeActivated, __SourceManagement_InvokeSaveErrorEvent);
    
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Data _SourceProperty;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Data _OrderHeaders;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, System.Nullable<int>>.Data _SourceID;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenReferenceProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Data _Source;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.CityList>.Data _CitybyState;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Data _OrderHeadersAddAndEditNewCommand;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Data _OrderHeadersEditSelectedCommand;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Data _NewSourceCommand;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Data _OrderHeadersAddAndEditNewMethod;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Data _OrderHeadersEditSelectedMethod;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Data _NewSourceMethod;
            
            static DetailsClass()
            {
                ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Entry initializePropertyEntries = SourceManagement.DetailsClass.PropertySetProperties.SourceProperty;
                ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Entry initializeCommandEntries = SourceManagement.DetailsClass.CommandSetProperties.OrderHeadersAddAndEditNew;
                ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Entry initializeMethodEntries = SourceManagement.DetailsClass.MethodSetProperties.OrderHeadersAddAndEditNew;
            }
            
            private static void __SourceManagement_InvokeInitializeDataWorkspace(SourceManagement s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
                s.SourceManagement_InitializeDataWorkspace(saveChangesTo);
            }
            
            private static bool __SourceManagement_InvokeSavingEvent(SourceManagement s)
            {
                bool result = default(bool);
                return result;
            }
            
            private static void __SourceManagement_InvokeSavedEvent(SourceManagement s)
            {
                s.SourceManagement_Saved();
            }
            
            private static bool __SourceManagement_InvokeClosingEvent(SourceManagement s)
            {
                bool result = default(bool);
                return result;
            }
            
            private static void __SourceManagement_InvokeCreated(SourceManagement s)
            {
            }
            
            private static void __SourceManagement_InvokeActivated(SourceManagement s)
            {
            }
            
            private static bool __SourceManagement_InvokeSaveErrorEvent(SourceManagement s, System.Exception ex)
            {
                bool result = default(bool);
                return result;
            }
            
            public DetailsClass()
            {
            }
            
            public new SourceManagement.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            
            public new SourceManagement.DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            
            public new SourceManagement.DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            
            private IDataServiceQueryable OrderHeadersQuery()
            {
                if (this.Screen.SourceProperty == null)
                {
                    return null;
                }
                IDataServiceQueryable<LightSwitchApplication.OrderHeader> query = ((IDataServiceQueryable<LightSwitchApplication.OrderHeader>)(((ILoadableProperty)(this.Screen.SourceProperty.Details.Properties.OrderHeaders)).Loader));
                if (query == null)
                {
                    return null;
                }
                return DataServiceQueryable.Include(DataServiceQueryable.Include(DataServiceQueryable.Include(DataServiceQueryable.Include(query, "Destination"), "Carrier"), "TruckOwner"), "Product");
            }
            
            private IDataServiceQueryable CitybyStateQuery(Nullable<int> StateListId)
            {
                return this.Screen.DataWorkspace.ApplicationData.CitybyState(StateListId);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sealed class PropertySet : ScreenPropertySet<SourceManagement, SourceManagement.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySet()
                {
                }
                
                public ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source> SourceProperty
                {
                    get
                    {
                        return ((ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.PropertySetProperties.SourceProperty)))));
                    }
                }
                
                public ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.OrderHeader> OrderHeaders
                {
                    get
                    {
                        return ((ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.OrderHeader>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.PropertySetProperties.OrderHeaders)))));
                    }
                }
                
                public ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, System.Nullable<int>> SourceID
                {
                    get
                    {
                        return ((ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, System.Nullable<int>>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.PropertySetProperties.SourceID)))));
                    }
                }
                
                public ScreenReferenceProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source> Source
                {
                    get
                    {
                        return ((ScreenReferenceProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.PropertySetProperties.Source)))));
                    }
                }
                
                public ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.CityList> CitybyState
                {
                    get
                    {
                        return ((ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.CityList>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.PropertySetProperties.CitybyState)))));
                    }
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public sealed class CommandSet : ScreenCommandSet<SourceManagement, SourceManagement.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSet()
                {
                }
                
                public ScreenCommand<SourceManagement, SourceManagement.DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return ((ScreenCommand<SourceManagement, SourceManagement.DetailsClass>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.CommandSetProperties.OrderHeadersAddAndEditNew)))));
                    }
                }
                
                public ScreenCommand<SourceManagement, SourceManagement.DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return ((ScreenCommand<SourceManagement, SourceManagement.DetailsClass>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.CommandSetProperties.OrderHeadersEditSelected)))));
                    }
                }
                
                public ScreenCommand<SourceManagement, SourceManagement.DetailsClass> NewSource
                {
                    get
                    {
                        return ((ScreenCommand<SourceManagement, SourceManagement.DetailsClass>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.CommandSetProperties.NewSource)))));
                    }
                }
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class MethodSet : ScreenMethodSet<SourceManagement, SourceManagement.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSet()
                {
                }
                
                public ScreenMethod<SourceManagement, SourceManagement.DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return ((ScreenMethod<SourceManagement, SourceManagement.DetailsClass>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.MethodSetProperties.OrderHeadersAddAndEditNew)))));
                    }
                }
                
                public ScreenMethod<SourceManagement, SourceManagement.DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return ((ScreenMethod<SourceManagement, SourceManagement.DetailsClass>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.MethodSetProperties.OrderHeadersEditSelected)))));
                    }
                }
                
                public ScreenMethod<SourceManagement, SourceManagement.DetailsClass> NewSource
                {
                    get
                    {
                        return ((ScreenMethod<SourceManagement, SourceManagement.DetailsClass>)(this.GetItem(((DetailsSetEntry<SourceManagement, SourceManagement.DetailsClass>)(SourceManagement.DetailsClass.MethodSetProperties.NewSource)))));
                    }
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class PropertySetProperties
            {
                public static readonly ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Entry SourceProperty = new ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Entry("SourceProperty", false, _SourceProperty_Stub, _SourceProperty_Validate, _SourceProperty_OnValueChanged);
                
                public static readonly ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Entry OrderHeaders = new ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Entry("OrderHeaders", _OrderHeaders_Stub, _OrderHeaders_Validate, _OrderHeaders_CreateQuery, _OrderHeaders_SelectionChanged, _OrderHeaders_OnCollectionChanged, _OrderHeaders_OnLoaded);
                
                public static readonly ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, System.Nullable<int>>.Entry SourceID = new ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, System.Nullable<int>>.Entry("SourceID", false, _SourceID_Stub, _SourceID_Validate, _SourceID_OnValueChanged);
                
                public static readonly ScreenReferenceProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Entry Source = new ScreenReferenceProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Entry("Source", _Source_Stub, _Source_Validate, _Source_CreateQuery, _Source_OnValueChanged, _Source_OnLoaded);
                
                public static readonly ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.CityList>.Entry CitybyState = new ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.CityList>.Entry("CitybyState", _CitybyState_Stub, _CitybyState_Validate, _CitybyState_CreateQuery, _CitybyState_SelectionChanged, _CitybyState_OnCollectionChanged, _CitybyState_OnLoaded);
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySetProperties()
                {
                }
                
                private static void _SourceProperty_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._SourceProperty, sf);
                }
                
                private static void _SourceProperty_Validate(SourceManagement s, ScreenValidationResultsBuilder r)
                {
                }
                
                private static void _SourceProperty_OnValueChanged(SourceManagement s)
                {
                }
                
                private static void _OrderHeaders_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeaders, sf);
                }
                
                private static void _OrderHeaders_Validate(SourceManagement s, ScreenValidationResultsBuilder r)
                {
                }
                
                private static IDataServiceQueryable _OrderHeaders_CreateQuery(SourceManagement.DetailsClass d, object[] args)
                {
                    return d.OrderHeadersQuery();
                }
                
                private static void _OrderHeaders_SelectionChanged(SourceManagement s)
                {
                }
                
                private static void _OrderHeaders_OnCollectionChanged(SourceManagement s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                
                private static void _OrderHeaders_OnLoaded(SourceManagement s, bool succeeded)
                {
                }
                
                private static void _SourceID_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenLocalProperty<SourceManagement, SourceManagement.DetailsClass, System.Nullable<int>>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._SourceID, sf);
                }
                
                private static void _SourceID_Validate(SourceManagement s, ScreenValidationResultsBuilder r)
                {
                }
                
                private static void _SourceID_OnValueChanged(SourceManagement s)
                {
                }
                
                private static void _Source_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenReferenceProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.Source>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._Source, sf);
                }
                
                private static void _Source_Validate(SourceManagement s, ScreenValidationResultsBuilder r)
                {
                }
                
                private static IDataServiceQueryable _Source_CreateQuery(SourceManagement.DetailsClass d, object[] args)
                {
                    return d.Screen.DataWorkspace.ApplicationData.Sources.Where(s => s.Id == d.Screen.SourceID);
                }
                
                private static void _Source_OnValueChanged(SourceManagement s)
                {
                }
                
                private static void _Source_OnLoaded(SourceManagement s, bool succeeded)
                {
                }
                
                private static void _CitybyState_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenCollectionProperty<SourceManagement, SourceManagement.DetailsClass, LightSwitchApplication.CityList>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._CitybyState, sf);
                }
                
                private static void _CitybyState_Validate(SourceManagement s, ScreenValidationResultsBuilder r)
                {
                }
                
                private static IDataServiceQueryable _CitybyState_CreateQuery(SourceManagement.DetailsClass d, object[] args)
                {
                    return d.CitybyStateQuery(((System.Nullable<int>)(args[0])));
                }
                
                private static void _CitybyState_SelectionChanged(SourceManagement s)
                {
                }
                
                private static void _CitybyState_OnCollectionChanged(SourceManagement s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                
                private static void _CitybyState_OnLoaded(SourceManagement s, bool succeeded)
                {
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class CommandSetProperties
            {
                public static readonly ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Entry OrderHeadersAddAndEditNew = new ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Entry("OrderHeadersAddAndEditNew", _OrderHeadersAddAndEditNew_Stub, _OrderHeadersAddAndEditNew_CreateExecutableObject);
                
                public static readonly ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Entry OrderHeadersEditSelected = new ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Entry("OrderHeadersEditSelected", _OrderHeadersEditSelected_Stub, _OrderHeadersEditSelected_CreateExecutableObject);
                
                public static readonly ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Entry NewSource = new ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Entry("NewSource", _NewSource_Stub, _NewSource_CreateExecutableObject);
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSetProperties()
                {
                }
                
                private static void _OrderHeadersAddAndEditNew_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersAddAndEditNewCommand, sf);
                }
                
                private static IExecutable _OrderHeadersAddAndEditNew_CreateExecutableObject(SourceManagement.DetailsClass d)
                {
                    return d.Methods.OrderHeadersAddAndEditNew.CreateInvocation();
                }
                
                private static void _OrderHeadersEditSelected_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersEditSelectedCommand, sf);
                }
                
                private static IExecutable _OrderHeadersEditSelected_CreateExecutableObject(SourceManagement.DetailsClass d)
                {
                    return d.Methods.OrderHeadersEditSelected.CreateInvocation();
                }
                
                private static void _NewSource_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenCommand<SourceManagement, SourceManagement.DetailsClass>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._NewSourceCommand, sf);
                }
                
                private static IExecutable _NewSource_CreateExecutableObject(SourceManagement.DetailsClass d)
                {
                    return d.Methods.NewSource.CreateInvocation();
                }
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal sealed class MethodSetProperties
            {
                public static readonly ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Entry OrderHeadersAddAndEditNew = new ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Entry("OrderHeadersAddAndEditNew", _OrderHeadersAddAndEditNew_Stub, _OrderHeadersAddAndEditNew_CanInvoke, _OrderHeadersAddAndEditNew_InvokeMethod);
                
                public static readonly ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Entry OrderHeadersEditSelected = new ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Entry("OrderHeadersEditSelected", _OrderHeadersEditSelected_Stub, _OrderHeadersEditSelected_CanInvoke, _OrderHeadersEditSelected_InvokeMethod);
                
                public static readonly ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Entry NewSource = new ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Entry("NewSource", _NewSource_Stub, _NewSource_CanInvoke, _NewSource_InvokeMethod);
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSetProperties()
                {
                }
                
                private static void _OrderHeadersAddAndEditNew_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersAddAndEditNewMethod, sf);
                }
                
                private static System.Exception _OrderHeadersAddAndEditNew_CanInvoke(SourceManagement.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    ((SourceManagement)(d.Screen)).OrderHeadersAddAndEditNew_CanExecute(ref result);
                    return result ? null : ex;
                }
                
                private static void _OrderHeadersAddAndEditNew_InvokeMethod(SourceManagement.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    ((SourceManagement)(d.Screen)).OrderHeadersAddAndEditNew_Execute();
                }
                
                private static void _OrderHeadersEditSelected_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersEditSelectedMethod, sf);
                }
                
                private static System.Exception _OrderHeadersEditSelected_CanInvoke(SourceManagement.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    ((SourceManagement)(d.Screen)).OrderHeadersEditSelected_CanExecute(ref result);
                    return result ? null : ex;
                }
                
                private static void _OrderHeadersEditSelected_InvokeMethod(SourceManagement.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    ((SourceManagement)(d.Screen)).OrderHeadersEditSelected_Execute();
                }
                
                private static void _NewSource_Stub(DetailsCallback<SourceManagement.DetailsClass, ScreenMethod<SourceManagement, SourceManagement.DetailsClass>.Data> c, SourceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._NewSourceMethod, sf);
                }
                
                private static System.Exception _NewSource_CanInvoke(SourceManagement.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    return result ? null : ex;
                }
                
                private static void _NewSource_InvokeMethod(SourceManagement.DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    ((SourceManagement)(d.Screen)).NewSource_Execute();
                }
            }
        }
    }

    #endregion
}
