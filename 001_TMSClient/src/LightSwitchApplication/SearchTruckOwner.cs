using System;
using System.Collections.Generic;
using System.ComponentModel;

using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Framework.Client;
using Microsoft.LightSwitch.Presentation;


namespace LightSwitchApplication
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class SearchTruckOwner : global::Microsoft.LightSwitch.Framework.Client.ScreenObject<SearchTruckOwner, SearchTruckOwner.DetailsClass>
    {
        [System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private SearchTruckOwner() : base ("LightSwitchApplication:SearchTruckOwner")
        {
            global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Initialize(this);
        }

        [System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        public static SearchTruckOwner CreateInstance()
        {
            return new SearchTruckOwner();
        }

        #region /// User Code ///

        [System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private LightSwitchApplication.Application Application
        {
            get { return LightSwitchApplication.Application.Current; }
        }

        [System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private global::LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get { return (global::LightSwitchApplication.DataWorkspace)((global::Microsoft.LightSwitch.Details.Client.IScreenDetails)this.Details).DataWorkspace; }
        }

        #endregion

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public global::Microsoft.LightSwitch.Framework.Client.VisualCollection<TruckOwner> SearchTruckOwner1
        {
            get { return global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>.GetValue<TruckOwner>(this, SearchTruckOwner.DetailsClass.PropertySetProperties.SearchTruckOwner1); }
        }

        [System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public global::LightSwitchApplication.TruckOwner TruckOwner
        {
            get { return global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>.GetValue<TruckOwner>(this, SearchTruckOwner.DetailsClass.PropertySetProperties.TruckOwner); }
            set { global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>.SetValue<TruckOwner>(this, SearchTruckOwner.DetailsClass.PropertySetProperties.TruckOwner, value); }
        }

        [System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void gridAddAndEditNew()
        {
            ((global::Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<SearchTruckOwner, SearchTruckOwner.DetailsClass>)this.Details.Methods.gridAddAndEditNew.CreateInvocation()).Execute();
        }
        
        private void gridAddAndEditNew_CanExecute(ref bool result)
        {
        }

        private void gridAddAndEditNew_Execute()
        {
            this.Application.ShowTruckOwnerManagement(null);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), System.Diagnostics.DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        public sealed class DetailsClass : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass, SearchTruckOwner.DetailsClass.PropertySet, SearchTruckOwner.DetailsClass.CommandSet, SearchTruckOwner.DetailsClass.MethodSet>
        {
            static DetailsClass()
            {
                __SearchTruckOwnerEntry = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry(
                    __SearchTruckOwner_InvokeInitializeDataWorkspace,
                    __SearchTruckOwner_InvokeSavingEvent,
                    __SearchTruckOwner_InvokeSavedEvent,
                    __SearchTruckOwner_InvokeClosingEvent,
                    __SearchTruckOwner_InvokeCreated,
                    __SearchTruckOwner_InvokeActivated,
                    __SearchTruckOwner_InvokeSaveErrorEvent);
                global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, global::LightSwitchApplication.TruckOwner>.Entry entry1 = global::LightSwitchApplication.SearchTruckOwner.DetailsClass.PropertySetProperties.SearchTruckOwner1;
                global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry entry2 = global::LightSwitchApplication.SearchTruckOwner.DetailsClass.CommandSetProperties.gridAddAndEditNew;
                global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry entry3 = global::LightSwitchApplication.SearchTruckOwner.DetailsClass.MethodSetProperties.gridAddAndEditNew;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry __SearchTruckOwnerEntry;

            #region /// Fields ///

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Data _SearchTruckOwner1;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Data _TruckOwner;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Data _gridAddAndEditNewCommand;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Data _gridAddAndEditNewMethod;

            #endregion

            #region /// Object Overrides ///

            private static void __SearchTruckOwner_InvokeInitializeDataWorkspace(SearchTruckOwner s, global::System.Collections.Generic.List<global::Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
            }

            private static bool __SearchTruckOwner_InvokeSavingEvent(SearchTruckOwner s)
            {
                var result = false;
                return result;
            }

            private static void __SearchTruckOwner_InvokeSavedEvent(SearchTruckOwner s)
            {
            }

            private static bool __SearchTruckOwner_InvokeClosingEvent(SearchTruckOwner s)
            {
                var result = false;
                return result;
            }

            private static void __SearchTruckOwner_InvokeCreated(SearchTruckOwner s)
            {
            }

            private static void __SearchTruckOwner_InvokeActivated(SearchTruckOwner s)
            {
            }

            private static bool __SearchTruckOwner_InvokeSaveErrorEvent(SearchTruckOwner s, global::System.Exception ex)
            {
                var result = false;
                return result;
            }

            #endregion

            #region /// Details ///

            [System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public DetailsClass()
            {
            }

            public global::LightSwitchApplication.SearchTruckOwner.DetailsClass.PropertySet Properties
            {
                get { return base.Properties; }
            }
            
            public global::LightSwitchApplication.SearchTruckOwner.DetailsClass.CommandSet Commands
            {
                get { return base.Commands; }
            }
            
            public global::LightSwitchApplication.SearchTruckOwner.DetailsClass.MethodSet Methods
            {
                get { return base.Methods; }
            }

            #endregion

            #region /// Query Methods ///

            private global::Microsoft.LightSwitch.IDataServiceQueryable SearchTruckOwner1Query(System.String FirstName, System.String LastName)
            {
                return ((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>)this).Screen.DataWorkspace.ApplicationData.SearchTruckOwner(FirstName, LastName).Include(owner => owner.CityList).Include(owner => owner.StateList);
            }

            #endregion

            #region /// Properties ///


            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), System.Diagnostics.DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
            public sealed class PropertySet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchTruckOwner, SearchTruckOwner.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                public PropertySet()
                {
                }


                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner> SearchTruckOwner1
                {
                    get { return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>)this.GetItem(SearchTruckOwner.DetailsClass.PropertySetProperties.SearchTruckOwner1); }
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner> TruckOwner
                {
                    get { return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>)this.GetItem(SearchTruckOwner.DetailsClass.PropertySetProperties.TruckOwner); }
                }
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), System.Diagnostics.DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
            internal sealed class PropertySetProperties
            {
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Entry SearchTruckOwner1 = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Entry(
                    "SearchTruckOwner1",
                    new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Data>(_SearchTruckOwner1_Stub),
                    _SearchTruckOwner1_Validate, 
                    _SearchTruckOwner1_CreateQuery,
                    _SearchTruckOwner1_SelectionChanged,
                    _SearchTruckOwner1_OnCollectionChanged,
                    _SearchTruckOwner1_OnLoaded
                );
                private static void _SearchTruckOwner1_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Data> c, SearchTruckOwner.DetailsClass d, object sf)
                {
                    c(d, ref d._SearchTruckOwner1, sf);
                }
                private static void _SearchTruckOwner1_Validate(SearchTruckOwner s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                private static global::Microsoft.LightSwitch.IDataServiceQueryable _SearchTruckOwner1_CreateQuery(SearchTruckOwner.DetailsClass d, object[] args)
                {
                    return d.SearchTruckOwner1Query((System.String)args[0], (System.String)args[1]);
                }
                private static void _SearchTruckOwner1_SelectionChanged(SearchTruckOwner s)
                {
                }
                private static void _SearchTruckOwner1_OnCollectionChanged(SearchTruckOwner s, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                private static void _SearchTruckOwner1_OnLoaded(SearchTruckOwner s, bool succeeded)
                {
                }


                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Entry TruckOwner = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Entry(
                    "TruckOwner",
                    false,
                    new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Data>(_TruckOwner_Stub),
                    _TruckOwner_Validate,
                    _TruckOwner_OnValueChanged
                );
                private static void _TruckOwner_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchTruckOwner, SearchTruckOwner.DetailsClass, LightSwitchApplication.TruckOwner>.Data> c, SearchTruckOwner.DetailsClass d, object sf)
                {
                    c(d, ref d._TruckOwner, sf);
                }
                private static void _TruckOwner_Validate(SearchTruckOwner s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                private static void _TruckOwner_OnValueChanged(SearchTruckOwner s)
                {
                }
            }

            #endregion

            #region /// Commands ///


            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), System.Diagnostics.DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
            public sealed class CommandSet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<SearchTruckOwner, SearchTruckOwner.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                public CommandSet()
                {
                }


                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass> gridAddAndEditNew
                {
                    get { return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass>)this.GetItem(SearchTruckOwner.DetailsClass.CommandSetProperties.gridAddAndEditNew); }
                }
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), System.Diagnostics.DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
            internal sealed class CommandSetProperties
            {
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry gridAddAndEditNew = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry(
                    "gridAddAndEditNew",
                    new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Data>(_gridAddAndEditNew_Stub),
                    _gridAddAndEditNew_CreateExecutableObject
                );
                private static void _gridAddAndEditNew_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Data> c, SearchTruckOwner.DetailsClass d, object sf)
                {
                    c(d, ref d._gridAddAndEditNewCommand, sf);
                }
                private static global::Microsoft.LightSwitch.IExecutable _gridAddAndEditNew_CreateExecutableObject(SearchTruckOwner.DetailsClass d)
                {
                    return d.Methods.gridAddAndEditNew.CreateInvocation();
                }
            }


            #endregion

            #region /// Methods ///

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), System.Diagnostics.DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
            public sealed class MethodSet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<SearchTruckOwner, SearchTruckOwner.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                public MethodSet()
                {
                }


                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass> gridAddAndEditNew
                {
                    get { return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass>)this.GetItem(SearchTruckOwner.DetailsClass.MethodSetProperties.gridAddAndEditNew); }
                }
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), System.Diagnostics.DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
            internal sealed class MethodSetProperties
            {
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry gridAddAndEditNew = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Entry(
                    "gridAddAndEditNew",
                    new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Data>(_gridAddAndEditNew_Stub),
                    _gridAddAndEditNew_CanInvoke,
                    _gridAddAndEditNew_InvokeMethod
                );
                private static void _gridAddAndEditNew_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchTruckOwner.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchTruckOwner, SearchTruckOwner.DetailsClass>.Data> c, SearchTruckOwner.DetailsClass d, object sf)
                {
                    c(d, ref d._gridAddAndEditNewMethod, sf);
                }
                private static global::System.Exception _gridAddAndEditNew_CanInvoke(SearchTruckOwner.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
                {
                    var result = true;
                    ((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>)d).Screen.gridAddAndEditNew_CanExecute(ref result);
                    return result ? null : ex;
                }
                private static void _gridAddAndEditNew_InvokeMethod(SearchTruckOwner.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    ((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchTruckOwner, SearchTruckOwner.DetailsClass>)d).Screen.gridAddAndEditNew_Execute();
                }
            }

            #endregion
        }
    }
}
