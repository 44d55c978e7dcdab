namespace LightSwitchApplication
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Model;
    using Microsoft.LightSwitch.Framework.Client;
    using Microsoft.LightSwitch.Presentation;
    using System.ComponentModel;

    /// <summary>
    /// No Modeled Description Available
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class ManageState : Microsoft.LightSwitch.Framework.Client.ScreenObject<ManageState, ManageState.DetailsClass>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private ManageState() : 
                base("LightSwitchApplication:ManageState")
        {
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<ManageState, ManageState.DetailsClass>.Initialize(this);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public static ManageState CreateInstance()
        {
            return new ManageState();
        }

        /// <summary>
        /// No Modeled Description Available
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private LightSwitchApplication.Application Application
        {
            get
            {
                return LightSwitchApplication.Application.Current;
            }
        }

        /// <summary>
        /// No Modeled Description Available
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private DataWorkspace DataWorkspace
        {
            get
            {
                return ((DataWorkspace)(this.Details.DataWorkspace));
            }
        }

        /// <summary>
        /// No Modeled Description Available
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.StateList> StateLists
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<ManageState, ManageState.DetailsClass>.GetValue<LightSwitchApplication.StateList>(this, DetailsClass.PropertySetProperties.StateLists);
            }
        }

        /// <summary>
        /// No Modeled Description Available
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.CityList> CityLists
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<ManageState, ManageState.DetailsClass>.GetValue<LightSwitchApplication.CityList>(this, DetailsClass.PropertySetProperties.CityLists);
            }
        }

        /// <summary>
        /// No Modeled Description Available
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<ManageState, ManageState.DetailsClass, ManageState.DetailsClass.PropertySet, ManageState.DetailsClass.CommandSet, ManageState.DetailsClass.MethodSet>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<ManageState, ManageState.DetailsClass>.Entry __ManageStateEntry;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList>.Data _StateLists;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.CityList>.Data _CityLists;

            static DetailsClass()
            {
                __ManageStateEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<ManageState, ManageState.DetailsClass>.Entry(__ManageState_InvokeInitializeDataWorkspace, __ManageState_InvokeSavingEvent, __ManageState_InvokeSavedEvent, __ManageState_InvokeClosingEvent, __ManageState_InvokeCreated, __ManageState_InvokeActivated, __ManageState_InvokeSaveErrorEvent);
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList>.Entry entry = PropertySetProperties.StateLists;
            }

            private static void __ManageState_InvokeInitializeDataWorkspace(ManageState s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
            }

            private static bool __ManageState_InvokeSavingEvent(ManageState s)
            {
                bool result = false;
                return result;
            }

            private static void __ManageState_InvokeSavedEvent(ManageState s)
            {
            }

            private static bool __ManageState_InvokeClosingEvent(ManageState s)
            {
                bool result = false;
                return result;
            }

            private static void __ManageState_InvokeCreated(ManageState s)
            {
            }

            private static void __ManageState_InvokeActivated(ManageState s)
            {
            }

            private static bool __ManageState_InvokeSaveErrorEvent(ManageState s, System.Exception ex)
            {
                bool result = false;
                return result;
            }

            public DetailsClass()
            {
            }

            public new DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }

            public new DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }

            public new DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }

            private Microsoft.LightSwitch.IDataServiceQueryable StateListsQuery()
            {
                return Microsoft.LightSwitch.DataServiceQueryable.OrderBy((Microsoft.LightSwitch.IDataServiceQueryable<StateList>)this.Screen.DataWorkspace.ApplicationData.StateLists, (s) => s.State);
            }

            private Microsoft.LightSwitch.IDataServiceQueryable CityListsQuery()
            {
                Microsoft.LightSwitch.IDataServiceQueryable<CityList> result;
                if ((this.Screen.StateLists.SelectedItem == null))
                    return null;
                result = ((Microsoft.LightSwitch.IDataServiceQueryable<CityList>)(((Microsoft.LightSwitch.Details.ILoadableProperty)this.Screen.StateLists.SelectedItem.Details.Properties.CityLists).Loader));
                if ((result == null))
                    return null;
                return result;
            }

            /// <summary>
            /// No Modeled Description Available
            /// </summary>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<ManageState, ManageState.DetailsClass>
            {

                /// <summary>
                /// No Modeled Description Available
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySet()
                {
                }

                /// <summary>
                /// No Modeled Description Available
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList> StateLists
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList>)(this.GetItem(PropertySetProperties.StateLists)));
                    }
                }

                /// <summary>
                /// No Modeled Description Available
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.CityList> CityLists
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.CityList>)(this.GetItem(PropertySetProperties.CityLists)));
                    }
                }
            }

            /// <summary>
            /// No Modeled Description Available
            /// </summary>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<ManageState, ManageState.DetailsClass>
            {

                /// <summary>
                /// No Modeled Description Available
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSet()
                {
                }
            }

            /// <summary>
            /// No Modeled Description Available
            /// </summary>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<ManageState, ManageState.DetailsClass>
            {

                /// <summary>
                /// No Modeled Description Available
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSet()
                {
                }
            }
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class PropertySetProperties
            {
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList>.Entry StateLists = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList>.Entry("StateLists", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ManageState.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList>.Data>(_StateLists_Stub), _StateLists_Validate, _StateLists_CreateQuery, _StateLists_SelectionChanged, _StateLists_OnCollectionChanged, _StateLists_OnLoaded);
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.CityList>.Entry CityLists = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.CityList>.Entry("CityLists", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<ManageState.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.CityList>.Data>(_CityLists_Stub), _CityLists_Validate, _CityLists_CreateQuery, _CityLists_SelectionChanged, _CityLists_OnCollectionChanged, _CityLists_OnLoaded);
                
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySetProperties()
                {
                }
                
                private static void _StateLists_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ManageState.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.StateList>.Data> c, ManageState.DetailsClass d, object sf)
                {
                    c(d, ref d._StateLists, sf);
                }

                private static void _StateLists_Validate(ManageState s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _StateLists_CreateQuery(ManageState.DetailsClass d, object[] args)
                {
                    return d.StateListsQuery();
                }

                private static void _StateLists_SelectionChanged(ManageState s)
                {
                }

                private static void _StateLists_OnCollectionChanged(ManageState s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _StateLists_OnLoaded(ManageState s, bool succeeded)
                {
                }

                private static void _CityLists_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<ManageState.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageState, ManageState.DetailsClass, LightSwitchApplication.CityList>.Data> c, ManageState.DetailsClass d, object sf)
                {
                    c(d, ref d._CityLists, sf);
                }

                private static void _CityLists_Validate(ManageState s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _CityLists_CreateQuery(ManageState.DetailsClass d, object[] args)
                {
                    return d.CityListsQuery();
                }

                private static void _CityLists_SelectionChanged(ManageState s)
                {
                }

                private static void _CityLists_OnCollectionChanged(ManageState s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _CityLists_OnLoaded(ManageState s, bool succeeded)
                {
                }
            }

            /// <summary>
            /// No Modeled Description Available
            /// </summary>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class CommandSetProperties
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSetProperties()
                {
                }
            }

            /// <summary>
            /// No Modeled Description Available
            /// </summary>
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class MethodSetProperties
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSetProperties()
                {
                }
            }
        }
    }
}
