using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Framework.Client;
using Microsoft.LightSwitch.Framework;
using Microsoft.LightSwitch.Presentation;
using Microsoft.LightSwitch.Details.Framework;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Details.Framework.Client;

namespace LightSwitchApplication
{
    /// <summary>
    /// Represents the ManageCity screen object, which exposes the screen's
    /// data workspace and the CityLists collection.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class ManageCity : Microsoft.LightSwitch.Framework.Client.ScreenObject<ManageCity, ManageCity.DetailsClass>
    {
        [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [DebuggerNonUserCode()]
        private ManageCity() : 
                base("LightSwitchApplication:ManageCity")
        {
            ScreenDetails<ManageCity, ManageCity.DetailsClass>.Initialize(this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [DebuggerNonUserCode()]
        public static new ManageCity CreateInstance()
        {
            return new ManageCity();
        }
        
        [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [DebuggerNonUserCode()]
        private LightSwitchApplication.Application Application
        {
            get
            {
                return LightSwitchApplication.Application.Current;
            }
        }
        
        [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [DebuggerNonUserCode()]
        private LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                return ((LightSwitchApplication.DataWorkspace)(((Microsoft.LightSwitch.Details.Client.IScreenDetails)(this.Details)).DataWorkspace));
            }
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.CityList> CityLists
        {
            get
            {
                return ScreenDetails<ManageCity, ManageCity.DetailsClass>.GetValue<CityList>(this, DetailsClass.PropertySetProperties.CityLists);
            }
        }
        
        /// <summary>
        /// Holds the <see cref="ManageCity"/> screen's properties, commands and methods.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public sealed class DetailsClass : ScreenDetails<ManageCity, ManageCity.DetailsClass, ManageCity.DetailsClass.PropertySet, ManageCity.DetailsClass.CommandSet, ManageCity.DetailsClass.MethodSet>
        {
            
            /// <summary>
            /// The <see cref="ScreenDetails.Entry"/> for the <see cref="ManageCity"/> screen.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static readonly ScreenDetails<ManageCity, ManageCity.DetailsClass>.Entry __ManageCityEntry;
            
            /// <summary>
            /// The backing store for the <see cref="PropertySet.CityLists"/> property
            /// on the <see cref="ManageCity"/> screen.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, CityList>.Data _CityLists;
            
            /// <summary>
            /// Initializes the structures used to provide metadata about the <see cref="ManageCity"/> screen.
            /// </summary>
            static DetailsClass()
            {
                __ManageCityEntry = new ScreenDetails<ManageCity, ManageCity.DetailsClass>.Entry(__ManageCity_InvokeInitializeDataWorkspace, __ManageCity_InvokeSavingEvent, __ManageCity_InvokeSavedEvent, __ManageCity_InvokeClosingEvent, __ManageCity_InvokeCreated, __ManageCity_InvokeActivated, __ManageCity_InvokeSaveErrorEvent);
                ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, CityList>.Entry CityLists = DetailsClass.PropertySetProperties.CityLists;
            }
            
            /// <summary>
            /// Handler for the InitializeDataWorkspace event.
            /// </summary>
            private static void __ManageCity_InvokeInitializeDataWorkspace(ManageCity s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
            }
            
            /// <summary>
            /// Handler for the Saving event.
            /// </summary>
            private static bool __ManageCity_InvokeSavingEvent(ManageCity s)
            {
                bool handled = false;
                return handled;
            }
            
            /// <summary>
            /// Handler for the Saved event.
            /// </summary>
            private static void __ManageCity_InvokeSavedEvent(ManageCity s)
            {
            }
            
            /// <summary>
            /// Handler for the Closing event.
            /// </summary>
            private static bool __ManageCity_InvokeClosingEvent(ManageCity s)
            {
                bool cancel = false;
                return cancel;
            }
            
            /// <summary>
            /// Handler for the Created event.
            /// </summary>
            private static void __ManageCity_InvokeCreated(ManageCity s)
            {
            }
            
            /// <summary>
            /// Handler for the Activated event.
            /// </summary>
            private static void __ManageCity_InvokeActivated(ManageCity s)
            {
            }
            
            /// <summary>
            /// Handler for the SaveError event.
            /// </summary>
            private static bool __ManageCity_InvokeSaveErrorEvent(ManageCity s, Exception ex)
            {
                bool handled = false;
                return handled;
            }
            
            public DetailsClass()
            {
            }
            
            /// <summary>
            /// Gets the set of properties for the <see cref="ManageCity"/> screen.
            /// </summary>
            public new DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            
            /// <summary>
            /// Gets the set of commands for the <see cref="ManageCity"/> screen.
            /// </summary>
            public new DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            
            /// <summary>
            /// Gets the set of methods for the <see cref="ManageCity"/> screen.
            /// </summary>
            public new DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            
            private Microsoft.LightSwitch.IDataServiceQueryable CityListsQuery()
            {
                return Microsoft.LightSwitch.DataServiceQueryable.Include<CityList>(this.Screen.DataWorkspace.ApplicationData.CityLists, "StateList");
            }
            
            /// <summary>
            /// Provides access to the logical properties for the <see cref="ManageCity"/> screen.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerNonUserCode()]
            [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class PropertySet : ScreenPropertySet<ManageCity, ManageCity.DetailsClass>
            {
                
                [DebuggerNonUserCode()]
                public PropertySet()
                {
                }
                
                /// <summary>
                /// Gets the "CityLists" collection property on the screen.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, LightSwitchApplication.CityList> CityLists
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, LightSwitchApplication.CityList>)(this.GetItem(LightSwitchApplication.ManageCity.DetailsClass.PropertySetProperties.CityLists)));
                    }
                }
            }
            
            /// <summary>
            /// Provides access to the logical commands for the <see cref="ManageCity"/> screen.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerNonUserCode()]
            [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class CommandSet : ScreenCommandSet<ManageCity, ManageCity.DetailsClass>
            {
                
                [DebuggerNonUserCode()]
                public CommandSet()
                {
                }
            }
            
            /// <summary>
            /// Provides access to the logical methods for the <see cref="ManageCity"/> screen.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerNonUserCode()]
            [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class MethodSet : ScreenMethodSet<ManageCity, ManageCity.DetailsClass>
            {
                
                [DebuggerNonUserCode()]
                public MethodSet()
                {
                }
            }
            
            /// <summary>
            /// Defines the properties for the <see cref="ManageCity"/> screen.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [DebuggerNonUserCode()]
            internal sealed class PropertySetProperties
            {
                
                /// <summary>
                /// The entry for the CityLists property
                /// on the <see cref="ManageCity"/> screen.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, LightSwitchApplication.CityList>.Entry CityLists = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, LightSwitchApplication.CityList>.Entry("CityLists", new DetailsStub<ManageCity.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, LightSwitchApplication.CityList>.Data>(_CityLists_Stub), new Action<ManageCity, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_CityLists_Validate), new Func<ManageCity.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_CityLists_CreateQuery), new Action<ManageCity>(_CityLists_SelectionChanged), new Action<ManageCity, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_CityLists_OnCollectionChanged), new Action<ManageCity, bool>(_CityLists_OnLoaded));
                
                [DebuggerNonUserCode()]
                public PropertySetProperties()
                {
                }
                
                /// <summary>
                /// Stub for the CityLists property.
                /// </summary>
                private static void _CityLists_Stub(DetailsCallback<ManageCity.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<ManageCity, ManageCity.DetailsClass, LightSwitchApplication.CityList>.Data> c, ManageCity.DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._CityLists, sf);
                }
                
                /// <summary>
                /// Validate method for the CityLists property.
                /// </summary>
                private static void _CityLists_Validate(ManageCity s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                /// <summary>
                /// Query for the CityLists property.
                /// </summary>
                private static Microsoft.LightSwitch.IDataServiceQueryable _CityLists_CreateQuery(ManageCity.DetailsClass d, object[] args)
                {
                    return d.CityListsQuery();
                }
                
                /// <summary>
                /// Handler for the selection change of the CityLists property.
                /// </summary>
                private static void _CityLists_SelectionChanged(ManageCity s)
                {
                }
                
                /// <summary>
                /// Handler for the collection change of the CityLists property.
                /// </summary>
                private static void _CityLists_OnCollectionChanged(ManageCity s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                
                /// <summary>
                /// Handler for the loading of the CityLists property.
                /// </summary>
                private static void _CityLists_OnLoaded(ManageCity s, bool succeeded)
                {
                }
            }
            
            /// <summary>
            /// Defines the commands for the <see cref="ManageCity"/> screen.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [DebuggerNonUserCode()]
            internal sealed class CommandSetProperties
            {
                
                [DebuggerNonUserCode()]
                public CommandSetProperties()
                {
                }
            }
            
            /// <summary>
            /// Defines the methods for the <see cref="ManageCity"/> screen.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [DebuggerNonUserCode()]
            internal sealed class MethodSetProperties
            {
                
                [DebuggerNonUserCode()]
                public MethodSetProperties()
                {
                }
            }
        }
    }
}
