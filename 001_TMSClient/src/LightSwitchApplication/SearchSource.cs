/*
 * Runs a client screen that searches Source records by company, city and state, and opens a source
 * management screen when the grid's add command runs. SearchSource is the screen object. Its
 * nested DetailsClass holds static entry tables that register each screen property, command and
 * method with the framework. Each entry carries a stub delegate that hands the framework a ref to
 * that screen instance's backing field. The SearchSource1 collection loads through
 * _SearchSource1_CreateQuery, which casts three arguments to strings and passes them to
 * SearchSource1Query. The gridAddNew command wraps the gridAddNew method, whose invocation asks
 * gridAddNew_CanExecute before gridAddNew_Execute calls ShowSourceManagement.
 */
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Framework.Client;
using Microsoft.LightSwitch.Details.Framework.Client;
using Microsoft.LightSwitch.Details.Client;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace LightSwitchApplication
{
    /// <summary>
    /// Screen object for the search. Instances come only from CreateInstance, because the
    /// constructor is private. Every public property reads and writes its value through
    /// ScreenDetails, keyed by a static entry in DetailsClass.PropertySetProperties, rather than
    /// through a field of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class SearchSource : Microsoft.LightSwitch.Framework.Client.ScreenObject<SearchSource, SearchSource.DetailsClass>
    {
        /// <summary>
        /// Per-screen details object. Its static part builds the entry tables once for the type.
        /// Each instance holds one Data field per property, command and method, and the stub
        /// delegates fill or read those fields by ref.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass, SearchSource.DetailsClass.PropertySet, SearchSource.DetailsClass.CommandSet, SearchSource.DetailsClass.MethodSet>
        {
            /// <summary>
            /// Lifecycle entry built in the static constructor. It holds the seven screen lifecycle
            /// delegates in one place.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.Entry __SearchSourceEntry;

            /// <summary>
            /// Per-instance state of the SearchSource1 collection. It is reached only through
            /// _SearchSource1_Stub, which passes it by ref.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchSource, SearchSource.DetailsClass, Source>.Data _SearchSource1;

            /// <summary>
            /// Per-instance state of the SourceCompany local property, typed as Source. It is
            /// reached only through _SourceCompany_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, Source>.Data _SourceCompany;

            /// <summary>
            /// Per-instance state of the City local property, typed as CityList. It is reached only
            /// through _City_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, CityList>.Data _City;

            /// <summary>
            /// Per-instance state of the State local property, typed as StateList. It is reached
            /// only through _State_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, StateList>.Data _State;

            /// <summary>
            /// Per-instance state of the gridAddNew command. It is kept apart from
            /// _gridAddNewMethod, because the command and the method have separate entries that
            /// share a name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchSource, SearchSource.DetailsClass>.Data _gridAddNewCommand;

            /// <summary>
            /// Per-instance state of the gridAddNew method. The command's executable object is
            /// built from this method's invocation.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchSource, SearchSource.DetailsClass>.Data _gridAddNewMethod;

            /// <summary>
            /// Runs once per type, before first use of DetailsClass.
            /// </summary>
            static DetailsClass()
            {
                // Registers the lifecycle delegates in this fixed order: data workspace
                // initialization, saving, saved, closing, created, activated and save error. The
                // positions must match the Entry constructor's parameters, since three of the
                // delegates share the Func<SearchSource, bool> shape and could be swapped without
                // a compile error.
                __SearchSourceEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.Entry(new System.Action<SearchSource, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService>>(__SearchSource_InvokeInitializeDataWorkspace), new System.Func<SearchSource, bool>(__SearchSource_InvokeSavingEvent), new System.Action<SearchSource>(__SearchSource_InvokeSavedEvent), new System.Func<SearchSource, bool>(__SearchSource_InvokeClosingEvent), new System.Action<SearchSource>(__SearchSource_InvokeCreated), new System.Action<SearchSource>(__SearchSource_InvokeActivated), new System.Func<SearchSource, System.Exception, bool>(__SearchSource_InvokeSaveErrorEvent));
                // Reading one static field from each nested table makes C# run that table's static
                // initializers. As a result every property, command and method entry exists once
                // DetailsClass is initialized, and not only when one of them is first touched.
                var searchSource1Entry = SearchSource.DetailsClass.PropertySetProperties.SearchSource1;
                var gridAddNewCommandEntry = SearchSource.DetailsClass.CommandSetProperties.gridAddNew;
                var gridAddNewMethodEntry = SearchSource.DetailsClass.MethodSetProperties.gridAddNew;
            }

            /// <summary>
            /// Instances take no arguments. All wiring happens through ScreenDetails.Initialize,
            /// called from the SearchSource constructor.
            /// </summary>
            public DetailsClass()
            {
            }

            /// <summary>
            /// Lifecycle hook for setting up the data workspace. It receives the list of data
            /// services to save to, and its body leaves that list untouched.
            /// </summary>
            private static void __SearchSource_InvokeInitializeDataWorkspace(SearchSource s, List<IDataService> saveChangesTo)
            {
            }

            /// <summary>
            /// Saving hook. It always returns false, because nothing in the body changes isError.
            /// </summary>
            private static bool __SearchSource_InvokeSavingEvent(SearchSource s)
            {
                bool isError = false;
                return isError;
            }

            /// <summary>
            /// Runs after a save. The body does nothing.
            /// </summary>
            private static void __SearchSource_InvokeSavedEvent(SearchSource s)
            {
            }

            /// <summary>
            /// Closing hook. It always returns false, following the same pattern as the saving
            /// hook.
            /// </summary>
            private static bool __SearchSource_InvokeClosingEvent(SearchSource s)
            {
                bool isError = false;
                return isError;
            }

            /// <summary>
            /// Creation and activation hooks. Both bodies are empty, so they change no screen
            /// state.
            /// </summary>
            private static void __SearchSource_InvokeCreated(SearchSource s)
            {
            }

            private static void __SearchSource_InvokeActivated(SearchSource s)
            {
            }

            /// <summary>
            /// Save-error hook. It receives the screen and the exception, ignores both, and returns
            /// false.
            /// </summary>
            private static bool __SearchSource_InvokeSaveErrorEvent(SearchSource s, Exception ex)
            {
                bool isError = false;
                return isError;
            }

            /// <summary>
            /// Re-exposes the property set with its concrete type, so callers can use named members
            /// such as SearchSource1 or City without a cast.
            /// </summary>
            public new SearchSource.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }

            /// <summary>
            /// Concrete typed view of the command set. The public gridAddNew command is reached
            /// through it.
            /// </summary>
            public new SearchSource.DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }

            /// <summary>
            /// Concrete typed view of the method set. _gridAddNew_CreateExecutableObject and
            /// SearchSource.gridAddNew both reach the gridAddNew method through it.
            /// </summary>
            public new SearchSource.DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }

            /// <summary>
            /// Builds the query behind SearchSource1. It calls the ApplicationData SearchSource
            /// query with the three strings in order: company, city, state. A caller that passes
            /// them in another order would filter on the wrong fields.
            /// </summary>
            private Microsoft.LightSwitch.IDataServiceQueryable SearchSource1Query(String SourceCompany, String City, String State)
            {
                // The inner Include adds the CityList path and the outer one adds StateList. Each
                // returns a new queryable, so both paths are asked to load with every Source in
                // the result.
                return Microsoft.LightSwitch.DataServiceQueryable.Include<Source>(
                            Microsoft.LightSwitch.DataServiceQueryable.Include<Source>(this.Screen.DataWorkspace.ApplicationData.SearchSource(SourceCompany, City, State), "CityList"),
                            "StateList");
            }

            /// <summary>
            /// Typed view of the screen's four properties. Each getter looks up the framework item
            /// by its static entry and casts it to the matching property type.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchSource, SearchSource.DetailsClass>
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySet()
                {
                }

                /// <summary>
                /// Collection property of Source rows. The cast holds only because the
                /// SearchSource1 entry was created as a ScreenCollectionProperty of Source.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchSource, SearchSource.DetailsClass, Source> SearchSource1
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchSource, SearchSource.DetailsClass, Source>)(this.GetItem(SearchSource.DetailsClass.PropertySetProperties.SearchSource1)));
                    }
                }

                /// <summary>
                /// Local property of type Source. Its entry is registered under the name
                /// "SourceCompany".
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, Source> SourceCompany
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, Source>)(this.GetItem(SearchSource.DetailsClass.PropertySetProperties.SourceCompany)));
                    }
                }

                /// <summary>
                /// Local property holding a CityList entity.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, CityList> City
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, CityList>)(this.GetItem(SearchSource.DetailsClass.PropertySetProperties.City)));
                    }
                }

                /// <summary>
                /// Local property holding a StateList entity.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, StateList> State
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, StateList>)(this.GetItem(SearchSource.DetailsClass.PropertySetProperties.State)));
                    }
                }
            }

            /// <summary>
            /// Typed view of the screen's commands. It has a single member, gridAddNew.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<SearchSource, SearchSource.DetailsClass>
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSet()
                {
                }

                /// <summary>
                /// Command item for gridAddNew. It is found through
                /// CommandSetProperties.gridAddNew, not through the method entry of the same name.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchSource, SearchSource.DetailsClass> gridAddNew
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchSource, SearchSource.DetailsClass>)(this.GetItem(SearchSource.DetailsClass.CommandSetProperties.gridAddNew)));
                    }
                }
            }

            /// <summary>
            /// Typed view of the screen's methods. It has a single member, gridAddNew.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<SearchSource, SearchSource.DetailsClass>
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSet()
                {
                }

                /// <summary>
                /// Method item for gridAddNew. Its invocation runs the can-invoke check and then
                /// the screen's execute handler.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchSource, SearchSource.DetailsClass> gridAddNew
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchSource, SearchSource.DetailsClass>)(this.GetItem(SearchSource.DetailsClass.MethodSetProperties.gridAddNew)));
                    }
                }
            }

            /// <summary>
            /// Static table of property entries. Each entry names the property and binds its stub,
            /// validate, value-changed or query, and collection delegates.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class PropertySetProperties
            {
                /// <summary>
                /// Collection entry for SearchSource1, with six delegates in this order: stub,
                /// validate, create query, selection changed, collection changed and loaded. Only
                /// the stub and create-query delegates have bodies that do anything.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchSource, SearchSource.DetailsClass, Source>.Entry SearchSource1 = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchSource, SearchSource.DetailsClass, Source>.Entry("SearchSource1", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchSource, SearchSource.DetailsClass, Source>.Data>(_SearchSource1_Stub), new System.Action<SearchSource, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_SearchSource1_Validate), new System.Func<SearchSource.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_SearchSource1_CreateQuery), new System.Action<SearchSource>(_SearchSource1_SelectionChanged), new System.Action<SearchSource, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_SearchSource1_OnCollectionChanged), new System.Action<SearchSource, bool>(_SearchSource1_OnLoaded));

                /// <summary>
                /// Local property entries pass the name, a boolean flag, and then the stub,
                /// validate and value-changed delegates. City and State follow the same shape with
                /// their own entity types.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, Source>.Entry SourceCompany = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, Source>.Entry("SourceCompany", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, Source>.Data>(_SourceCompany_Stub), new System.Action<SearchSource, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_SourceCompany_Validate), new System.Action<SearchSource>(_SourceCompany_OnValueChanged));

                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, CityList>.Entry City = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, CityList>.Entry("City", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, CityList>.Data>(_City_Stub), new System.Action<SearchSource, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_City_Validate), new System.Action<SearchSource>(_City_OnValueChanged));

                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, StateList>.Entry State = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, StateList>.Entry("State", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, StateList>.Data>(_State_Stub), new System.Action<SearchSource, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_State_Validate), new System.Action<SearchSource>(_State_OnValueChanged));

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public PropertySetProperties()
                {
                }

                /// <summary>
                /// Passes the details instance, a ref to its _SearchSource1 field, and sf unchanged
                /// to the callback. This lets the framework create or read the field in place.
                /// </summary>
                private static void _SearchSource1_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchSource, SearchSource.DetailsClass, Source>.Data> c, SearchSource.DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._SearchSource1, sf);
                }

                /// <summary>
                /// Validation, selection, collection-change and loaded hooks for SearchSource1.
                /// Their bodies are empty, so they add no validation results and react to no
                /// events.
                /// </summary>
                private static void _SearchSource1_Validate(SearchSource s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// Query factory the framework calls with the screen's parameter values. args[0],
                /// args[1] and args[2] become company, city and state.
                /// </summary>
                private static Microsoft.LightSwitch.IDataServiceQueryable _SearchSource1_CreateQuery(SearchSource.DetailsClass d, object[] args)
                {
                    // Each element is cast to string. A null element passes through as null, while
                    // an element of another type throws InvalidCastException. Fewer than three
                    // elements throws IndexOutOfRangeException.
                    return d.SearchSource1Query((System.String)args[0], (System.String)args[1], (System.String)args[2]);
                }

                private static void _SearchSource1_SelectionChanged(SearchSource s)
                {
                }

                private static void _SearchSource1_OnCollectionChanged(SearchSource s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _SearchSource1_OnLoaded(SearchSource s, bool succeeded)
                {
                }

                /// <summary>
                /// Same ref-passing pattern as _SearchSource1_Stub, applied to the _SourceCompany
                /// field.
                /// </summary>
                private static void _SourceCompany_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, Source>.Data> c, SearchSource.DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._SourceCompany, sf);
                }

                private static void _SourceCompany_Validate(SearchSource s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                /// <summary>
                /// The value-changed hooks for SourceCompany, City and State have empty bodies, so
                /// setting those properties does not reload SearchSource1 here.
                /// </summary>
                private static void _SourceCompany_OnValueChanged(SearchSource s)
                {
                }

                /// <summary>
                /// Gives the framework in-place access to the _City field of the given details
                /// instance.
                /// </summary>
                private static void _City_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, CityList>.Data> c, SearchSource.DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._City, sf);
                }

                private static void _City_Validate(SearchSource s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static void _City_OnValueChanged(SearchSource s)
                {
                }

                /// <summary>
                /// Gives the framework in-place access to the _State field of the given details
                /// instance.
                /// </summary>
                private static void _State_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchSource, SearchSource.DetailsClass, StateList>.Data> c, SearchSource.DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._State, sf);
                }

                private static void _State_Validate(SearchSource s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static void _State_OnValueChanged(SearchSource s)
                {
                }
            }

            /// <summary>
            /// Static table of command entries. Each entry binds a stub and a factory for the
            /// executable object that the command runs.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class CommandSetProperties
            {
                /// <summary>
                /// Entry for the gridAddNew command. Its executable comes from
                /// _gridAddNew_CreateExecutableObject.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchSource, SearchSource.DetailsClass>.Entry gridAddNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchSource, SearchSource.DetailsClass>.Entry("gridAddNew", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchSource, SearchSource.DetailsClass>.Data>(_gridAddNew_Stub), new System.Func<SearchSource.DetailsClass, Microsoft.LightSwitch.IExecutable>(_gridAddNew_CreateExecutableObject));

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public CommandSetProperties()
                {
                }

                /// <summary>
                /// Exposes the _gridAddNewCommand field by ref. This keeps it separate from the
                /// _gridAddNewMethod field used by the method entry.
                /// </summary>
                private static void _gridAddNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchSource, SearchSource.DetailsClass>.Data> c, SearchSource.DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._gridAddNewCommand, sf);
                }

                /// <summary>
                /// Connects the command to the method. Running the command creates a zero-argument
                /// invocation of Methods.gridAddNew, so the command goes through the same
                /// can-invoke and invoke steps as a direct method call.
                /// </summary>
                private static Microsoft.LightSwitch.IExecutable _gridAddNew_CreateExecutableObject(SearchSource.DetailsClass d)
                {
                    return d.Methods.gridAddNew.CreateInvocation(new object[0]);
                }
            }

            /// <summary>
            /// Static table of method entries. Each entry binds a stub, a can-invoke check and the
            /// invoke delegate.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class MethodSetProperties
            {
                /// <summary>
                /// Delegate order is stub, can-invoke, then invoke. The can-invoke delegate returns
                /// an Exception: null means the call may proceed.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchSource, SearchSource.DetailsClass>.Entry gridAddNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchSource, SearchSource.DetailsClass>.Entry("gridAddNew", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchSource, SearchSource.DetailsClass>.Data>(_gridAddNew_Stub), new System.Func<SearchSource.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>, System.Exception, System.Exception>(_gridAddNew_CanInvoke), new System.Action<SearchSource.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>>(_gridAddNew_InvokeMethod));

                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                public MethodSetProperties()
                {
                }

                /// <summary>
                /// Exposes the _gridAddNewMethod field by ref to the framework callback.
                /// </summary>
                private static void _gridAddNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<SearchSource.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchSource, SearchSource.DetailsClass>.Data> c, SearchSource.DetailsClass d, object sf)
                {
                    c.Invoke(d, ref d._gridAddNewMethod, sf);
                }

                /// <summary>
                /// Works out whether gridAddNew may run. It calls the screen's private hook, which
                /// is reachable because this class is nested inside SearchSource.
                /// </summary>
                private static global::System.Exception _gridAddNew_CanInvoke(DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
                {
                    // Starts at true, so the method is allowed unless the hook sets the flag to
                    // false.
                    bool result = true;
                    d.Screen.gridAddNew_CanExecute(ref result);
                    // Returns null to allow the call, or the supplied ex to refuse it. With the
                    // current empty hook, result stays true and null is always returned.
                    return result ? null : ex;
                }

                /// <summary>
                /// Called by the framework after the can-invoke check. The args collection is
                /// ignored because the method takes no parameters.
                /// </summary>
                private static void _gridAddNew_InvokeMethod(SearchSource.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.gridAddNew_Execute();
                }
            }
        }

        /// <summary>
        /// Private constructor, so instances are made only through CreateInstance. The string
        /// passed to the base constructor is the screen's identifier.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private SearchSource() : 
                base("LightSwitchApplication:SearchSource")
        {
            // Must run after the base constructor. It attaches the DetailsClass machinery that all
            // property getters, setters and commands depend on.
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.Initialize(this);
        }

        /// <summary>
        /// Public factory for the screen. Each call returns a new, initialized instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static SearchSource CreateInstance()
        {
            return new SearchSource();
        }

        /// <summary>
        /// Casts Application.Current to this program's Application type. gridAddNew_Execute relies
        /// on that cast to call ShowSourceManagement.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Application Application
        {
            get
            {
                return ((Application)(Application.Current));
            }
        }

        /// <summary>
        /// Reaches the data workspace through the IScreenDetails view of Details and casts it to
        /// the program's DataWorkspace type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private DataWorkspace DataWorkspace
        {
            get
            {
                return ((DataWorkspace)(((Microsoft.LightSwitch.Details.Client.IScreenDetails)(this.Details)).DataWorkspace));
            }
        }

        /// <summary>
        /// Read-only collection of search results. Its contents come from SearchSource1Query, with
        /// the CityList and StateList related data included.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public VisualCollection<Source> SearchSource1
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.GetValue<Source>(this, SearchSource.DetailsClass.PropertySetProperties.SearchSource1);
            }
        }

        /// <summary>
        /// Reads and writes go through ScreenDetails GetValue/SetValue, so the framework's change
        /// tracking and the value-changed hook both apply.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Source SourceCompany
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.GetValue<Source>(this, SearchSource.DetailsClass.PropertySetProperties.SourceCompany);
            }
            set
            {
                // Stores the value through the SourceCompany entry. This triggers
                // _SourceCompany_OnValueChanged, which currently does nothing.
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.SetValue<Source>(this, SearchSource.DetailsClass.PropertySetProperties.SourceCompany, value);
            }
        }

        /// <summary>
        /// City entity stored through the City entry. Setting it calls _City_OnValueChanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CityList City
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.GetValue<CityList>(this, SearchSource.DetailsClass.PropertySetProperties.City);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.SetValue<CityList>(this, SearchSource.DetailsClass.PropertySetProperties.City, value);
            }
        }

        /// <summary>
        /// State entity stored through the State entry. Setting it calls _State_OnValueChanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StateList State
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.GetValue<StateList>(this, SearchSource.DetailsClass.PropertySetProperties.State);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchSource, SearchSource.DetailsClass>.SetValue<StateList>(this, SearchSource.DetailsClass.PropertySetProperties.State, value);
            }
        }

        /// <summary>
        /// Public way to run the add action from code. It goes through the same method invocation
        /// as the command.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void gridAddNew()
        {
            // Creates a zero-argument invocation and executes it at once. The flow is the
            // can-invoke check (_gridAddNew_CanInvoke calling gridAddNew_CanExecute), then
            // _gridAddNew_InvokeMethod, then gridAddNew_Execute.
            this.Details.Methods.gridAddNew.CreateInvocation(new object[0]).Execute();
        }

        /// <summary>
        /// Can-execute hook for gridAddNew. Setting result to false here makes
        /// _gridAddNew_CanInvoke return its exception instead of null. The empty body leaves result
        /// at true.
        /// </summary>
        private void gridAddNew_CanExecute(ref Boolean result)
        {
        }

        /// <summary>
        /// Action behind gridAddNew. It runs after the can-execute check passes.
        /// </summary>
        private void gridAddNew_Execute()
        {
            // Opens the source management screen with a null argument, through the typed
            // Application property.
            Application.ShowSourceManagement(null);
        }
    }
}
