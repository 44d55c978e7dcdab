/*
 * Backs a client screen that edits one Destination record, lists that destination's order headers
 * and offers a city list queried by a state id. The screen opens with a nullable Id: when the data
 * workspace is initialized, a set Id selects the stored record through the Destination reference
 * query, and a null Id puts a fresh Destination into DestinationProperty. DestinationProperty is
 * the state everything else depends on. The OrderHeaders query loads from its loader,
 * NewDestination replaces it, and the Saved handler opens it in its default screen. Public methods
 * and UI commands both run through ScreenMethod invocations that call the screen's _CanExecute and
 * _Execute handlers.
 */
namespace LightSwitchApplication
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Framework.Client;
    using Microsoft.LightSwitch.Presentation;
    
    /// <summary>
    /// The screen object itself. Each public property reads or writes through
    /// ScreenDetails.GetValue/SetValue keyed by a static Entry in
    /// DetailsClass.PropertySetProperties, so the values live in DetailsClass instance fields
    /// rather than in this class. The private handlers below are not called from here directly;
    /// DetailsClass hands them to the framework as delegates.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class DestinationManagement : Microsoft.LightSwitch.Framework.Client.ScreenObject<DestinationManagement, DestinationManagement.DetailsClass>
    {
        /// <summary>
        /// Private, so instances come only from CreateInstance. The base constructor receives the
        /// screen's model name as "LightSwitchApplication:DestinationManagement", which ties this
        /// object to its screen definition.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private DestinationManagement(System.Nullable<int> Id) : 
                base("LightSwitchApplication:DestinationManagement")
        {
            // Stores the opening argument in the Id screen property. _Destination_CreateQuery
            // reads it to pick the record, and DestinationManagement_InitializeDataWorkspace
            // checks it to choose between loading and creating.
            this.Id = Id;
            // Attaches the DetailsClass instance to this screen. The property getters and setters
            // and the Details.Methods calls further down all go through the details object it
            // creates.
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.Initialize(this);
        }
        
        /// <summary>
        /// Factory for the private constructor, hidden from IntelliSense by
        /// EditorBrowsableState.Never. A null Id opens the screen for a new destination, and a
        /// value such as 12 opens the stored destination whose Id is 12.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static DestinationManagement CreateInstance(System.Nullable<int> Id)
        {
            return new DestinationManagement(Id);
        }
        
        /// <summary>
        /// Typed access to the running application. OrderHeadersAddAndEditNew_Execute and
        /// OrderHeadersEditSelected_Execute use it to reach ShowOrderManagement.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private Application Application
        {
            get
            {
                // Application.Current here resolves to the static member of the Application type,
                // not to this property, so there is no recursion. The cast yields this program's
                // Application class with its screen-opening methods.
                return ((Application)(Application.Current));
            }
        }
        
        /// <summary>
        /// Typed access to the screen's data workspace. Details is cast to IScreenDetails to reach
        /// the workspace, which is then cast to this program's DataWorkspace so that
        /// ApplicationData.Destinations and ApplicationData.CitybyState can be queried.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private DataWorkspace DataWorkspace
        {
            get
            {
                return ((DataWorkspace)(((Microsoft.LightSwitch.Details.Client.IScreenDetails)(Details)).DataWorkspace));
            }
        }
        
        /// <summary>
        /// Handler for data-workspace initialization. DetailsClass passes it, through
        /// __DestinationManagement_InvokeInitializeDataWorkspace, as the first callback of the
        /// screen Entry. It decides which Destination the screen edits. The saveChangesTo list is
        /// passed in but not changed here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void DestinationManagement_InitializeDataWorkspace(List<Microsoft.LightSwitch.IDataService> saveChangesTo)
        {
            // With an Id, reading this.Destination runs the reference query that filters
            // Destinations by that Id. For example, Id 7 yields the stored destination 7, and
            // DestinationProperty is then set to that record, or to null if none matches.
            if (Id.HasValue)
                DestinationProperty = this.Destination;
            else
            {
                // With no Id, a new Destination entity becomes the edited value. Because
                // OrderHeadersQuery reads DestinationProperty, the order list then follows this
                // new record.
                DestinationProperty = new Destination();
            }
        }
        
        /// <summary>
        /// Runs after a successful save, reached through __DestinationManagement_InvokeSavedEvent.
        /// It swaps this editing screen for the default view of the saved record.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void DestinationManagement_Saved()
        {
            // Closes this screen first, passing false to Close. DestinationProperty is still read
            // on the next line, after the close request.
            Close(false);
            // Opens the application's default screen for the current DestinationProperty entity,
            // whether that entity was loaded by Id or newly created.
            LightSwitchApplication.Application.Current.ShowDefaultScreen(DestinationProperty);
        }
        
        /// <summary>
        /// The Destination being edited, held as a screen local property. It is set during
        /// data-workspace initialization and by NewDestination_Execute. It also drives
        /// OrderHeadersQuery, so changing it changes which order headers load.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Destination DestinationProperty
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.GetValue<Destination>(this, DestinationManagement.DetailsClass.PropertySetProperties.DestinationProperty);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.SetValue<Destination>(this, DestinationManagement.DetailsClass.PropertySetProperties.DestinationProperty, value);
            }
        }

        /// <summary>
        /// Order headers belonging to DestinationProperty, as a VisualCollection with a
        /// SelectedItem. OrderHeadersEditSelected_Execute uses that SelectedItem. Rows come from
        /// _OrderHeaders_CreateQuery, which delegates to DetailsClass.OrderHeadersQuery.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<OrderHeader> OrderHeaders
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.GetValue<OrderHeader>(this, DestinationManagement.DetailsClass.PropertySetProperties.OrderHeaders);
            }
        }
        
        /// <summary>
        /// The screen parameter given to CreateInstance. It is readable and writable, and
        /// _Destination_CreateQuery compares each destination's Id against it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public System.Nullable<int> Id
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.GetValue<System.Nullable<int>>(this, DestinationManagement.DetailsClass.PropertySetProperties.Id);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.SetValue<System.Nullable<int>>(this, DestinationManagement.DetailsClass.PropertySetProperties.Id, value);
            }
        }
        
        /// <summary>
        /// Read-only reference property whose value comes from _Destination_CreateQuery, which
        /// filters Destinations by this screen's Id. DestinationManagement_InitializeDataWorkspace
        /// copies it into DestinationProperty when Id is set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Destination Destination
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.GetValue<Destination>(this, DestinationManagement.DetailsClass.PropertySetProperties.Destination);
            }
        }
        
        /// <summary>
        /// City rows returned by the CitybyState query of ApplicationData. _CitybyState_CreateQuery
        /// receives the state id as the first query argument.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<CityList> CitybyState
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.GetValue<CityList>(this, DestinationManagement.DetailsClass.PropertySetProperties.CitybyState);
            }
        }
        
        /// <summary>
        /// Public entry point for the add-order action. Rather than calling
        /// OrderHeadersAddAndEditNew_Execute directly, it creates and executes an invocation of the
        /// registered ScreenMethod. That path goes through _OrderHeadersAddAndEditNew_CanInvoke and
        /// _OrderHeadersAddAndEditNew_InvokeMethod.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void OrderHeadersAddAndEditNew()
        {
            this.Details.Methods.OrderHeadersAddAndEditNew.CreateInvocation().Execute();
        }
        
        /// <summary>
        /// Receives result already set to true by _OrderHeadersAddAndEditNew_CanInvoke. Setting it
        /// to false here makes the can-invoke check return the framework's exception instead of
        /// null. As written it leaves result unchanged.
        /// </summary>
        private void OrderHeadersAddAndEditNew_CanExecute(ref bool result)
        {
        }
        
        /// <summary>
        /// Opens the order management screen with null in place of an order Id. Nothing from this
        /// screen's DestinationProperty is passed along.
        /// </summary>
        private void OrderHeadersAddAndEditNew_Execute()
        {
            this.Application.ShowOrderManagement(null);
        }
        
        /// <summary>
        /// Public entry point for editing the selected order header. Like
        /// OrderHeadersAddAndEditNew, it runs through the ScreenMethod invocation, so the
        /// can-invoke check applies before OrderHeadersEditSelected_Execute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void OrderHeadersEditSelected()
        {
            this.Details.Methods.OrderHeadersEditSelected.CreateInvocation().Execute();
        }
        
        /// <summary>
        /// Called by _OrderHeadersEditSelected_CanInvoke with result preset to true. Assigning
        /// false here would make that check hand back its exception argument. As written it leaves
        /// result unchanged.
        /// </summary>
        private void OrderHeadersEditSelected_CanExecute(ref bool result)
        {
        }
        
        private void OrderHeadersEditSelected_Execute()
        {
            // Passes the Id of the order header currently selected in the OrderHeaders collection
            // to the application's order management screen. The call reads SelectedItem.Id
            // directly.
            this.Application.ShowOrderManagement(this.OrderHeaders.SelectedItem.Id);
        }
        
        /// <summary>
        /// Public entry point for starting a new destination. It runs the NewDestination
        /// ScreenMethod, and _NewDestination_CanInvoke returns null there because its result stays
        /// true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void NewDestination()
        {
            this.Details.Methods.NewDestination.CreateInvocation().Execute();
        }
        
        private void NewDestination_Execute()
        {
            // Replaces the edited record with a new Destination entity. Because OrderHeadersQuery
            // reads DestinationProperty, the OrderHeaders collection now follows the new record,
            // while the Id property is left as it was.
            DestinationProperty = new Destination();
        }
        
        /// <summary>
        /// Per-screen details object that holds the storage for every screen property, command and
        /// method and exposes them in typed sets. Its static Entry objects in the nested
        /// *Properties classes describe each member to the framework through delegates. The
        /// instance fields below are reached only through the by-ref stub callbacks.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass, DestinationManagement.DetailsClass.PropertySet, DestinationManagement.DetailsClass.CommandSet, DestinationManagement.DetailsClass.MethodSet>
        {
            /// <summary>
            /// Shared lifecycle description for all DestinationManagement screens, built once in
            /// the static constructor from the seven __DestinationManagement_Invoke* delegates.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.Entry __DestinationManagementEntry;
            /// <summary>
            /// Per-instance storage for DestinationProperty. The only access shown is
            /// _DestinationProperty_Stub, which passes it by ref to a framework callback.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Data _DestinationProperty;
            /// <summary>
            /// Per-instance storage for the OrderHeaders collection, reached through
            /// _OrderHeaders_Stub. The query that fills it is OrderHeadersQuery.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, OrderHeader>.Data _OrderHeaders;
            /// <summary>
            /// Per-instance storage for the Id parameter, reached through _Id_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, System.Nullable<int>>.Data _Id;
            /// <summary>
            /// Per-instance storage for the Destination reference property, reached through
            /// _Destination_Stub. Its query is _Destination_CreateQuery.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Data _Destination;
            /// <summary>
            /// Per-instance storage for the CitybyState collection, reached through
            /// _CitybyState_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, CityList>.Data _CitybyState;
            /// <summary>
            /// Storage for the three UI commands starts here. Each field is paired with a stub in
            /// CommandSetProperties, and each command's executable is an invocation of the
            /// ScreenMethod of the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data _OrderHeadersAddAndEditNewCommand;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data _OrderHeadersEditSelectedCommand;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data _NewDestinationCommand;
            /// <summary>
            /// Storage for the three screen methods starts here. Each is reached through a stub in
            /// MethodSetProperties, whose Entry objects carry the can-invoke and invoke delegates.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data _OrderHeadersAddAndEditNewMethod;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data _OrderHeadersEditSelectedMethod;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data _NewDestinationMethod;
            
            /// <summary>
            /// Runs once per type, before first use of DetailsClass, to build the shared screen
            /// Entry.
            /// </summary>
            static DetailsClass()
            {
                // The argument order fixes which handler the framework sees for each lifecycle
                // point: initialize data workspace, saving, saved, closing, created, activated,
                // save error. Reordering these arguments would attach handlers to the wrong
                // events.
                __DestinationManagementEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<DestinationManagement, DestinationManagement.DetailsClass>.Entry(__DestinationManagement_InvokeInitializeDataWorkspace, __DestinationManagement_InvokeSavingEvent, __DestinationManagement_InvokeSavedEvent, __DestinationManagement_InvokeClosingEvent, __DestinationManagement_InvokeCreated, __DestinationManagement_InvokeActivated, __DestinationManagement_InvokeSaveErrorEvent);
                Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Entry DestinationPropertyPropRef = DestinationManagement.DetailsClass.PropertySetProperties.DestinationProperty;
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Entry OrderHeadersAddAndEditNewComRef = DestinationManagement.DetailsClass.CommandSetProperties.OrderHeadersAddAndEditNew;
                Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Entry OrderHeadersAddAndEditNewMetRef = DestinationManagement.DetailsClass.MethodSetProperties.OrderHeadersAddAndEditNew;
            }
            
            /// <summary>
            /// Bridge from the static Entry delegate to the screen's private
            /// DestinationManagement_InitializeDataWorkspace. It forwards the saveChangesTo list
            /// unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            private static void __DestinationManagement_InvokeInitializeDataWorkspace(DestinationManagement s, List<Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
                s.DestinationManagement_InitializeDataWorkspace(saveChangesTo);
            }
            
            /// <summary>
            /// Saving hook. No screen handler is called here, so it returns false in every case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            private static bool __DestinationManagement_InvokeSavingEvent(DestinationManagement s)
            {
                bool result = false;
                
                return result;
            }
            
            /// <summary>
            /// Bridge to DestinationManagement_Saved, which closes the screen and opens the saved
            /// record's default screen.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            private static void __DestinationManagement_InvokeSavedEvent(DestinationManagement s)
            {
                s.DestinationManagement_Saved();
            }
            
            /// <summary>
            /// Closing hook. No screen handler is called, so the result is false for every screen
            /// instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            private static bool __DestinationManagement_InvokeClosingEvent(DestinationManagement s)
            {
                bool result = false;
                
                return result;
            }
            
            /// <summary>
            /// Created hook with an empty body. Nothing on this screen runs at creation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            private static void __DestinationManagement_InvokeCreated(DestinationManagement s)
            {
            }
            
            /// <summary>
            /// Activated hook with an empty body.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            private static void __DestinationManagement_InvokeActivated(DestinationManagement s)
            {
            }
            
            /// <summary>
            /// Save-error hook. It ignores the exception it receives and returns false, calling no
            /// screen code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            private static bool __DestinationManagement_InvokeSaveErrorEvent(DestinationManagement s, Exception ex)
            {
                bool result = false;
                
                return result;
            }
            
            /// <summary>
            /// Parameterless constructor with an empty body. Instance fields stay at their defaults
            /// until the stubs let the framework fill them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public DetailsClass()
            {
            }
            
            /// <summary>
            /// Exposes the base Properties as the concrete PropertySet, so code can name members
            /// such as Properties.OrderHeaders without casting.
            /// </summary>
            public PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            
            /// <summary>
            /// Exposes the base Commands as the concrete CommandSet type, giving named access to
            /// the three commands.
            /// </summary>
            public CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            
            /// <summary>
            /// Exposes the base Methods as MethodSet. DestinationManagement's public methods and
            /// the command executables call CreateInvocation on its named members.
            /// </summary>
            public MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            
            /// <summary>
            /// Builds the query behind the OrderHeaders collection from the edited destination's
            /// own OrderHeaders navigation loader. That keeps the list scoped to
            /// DestinationProperty rather than to all orders. It returns null in two cases: when
            /// there is no destination, or when the loader is null.
            /// </summary>
            private Microsoft.LightSwitch.IDataServiceQueryable OrderHeadersQuery()
            {
                // When no destination is being edited, there is no loader to read, so the method
                // returns null before touching DestinationProperty.Details.
                if ((this.Screen.DestinationProperty == null))
                    return null;
                // Takes the loader of the entity's OrderHeaders navigation property and casts it
                // to the typed queryable of OrderHeader. The casts need that loader to be an
                // IDataServiceQueryable<OrderHeader>.
                Microsoft.LightSwitch.IDataServiceQueryable<OrderHeader> loader = ((Microsoft.LightSwitch.IDataServiceQueryable<OrderHeader>)(this.Screen.DestinationProperty.Details.Properties.OrderHeaders.Loader));
                // A null loader also ends the method with a null query instead of calling Include
                // on null.
                if ((loader == null))
                    return null;
                // Adds four related navigation properties to the query. Reading inside out, Source
                // is included first, then Carrier, TruckOwner and Product, so each returned order
                // header arrives with them loaded.
                return Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(loader, "Source"), "Carrier"), "TruckOwner"), "Product");
            }
            
            /// <summary>
            /// Query for the CitybyState collection. It forwards the state id, which may be null,
            /// to ApplicationData.CitybyState and returns whatever that query produces.
            /// </summary>
            private Microsoft.LightSwitch.IDataServiceQueryable CitybyStateQuery(System.Nullable<int> StateListId)
            {
                return this.Screen.DataWorkspace.ApplicationData.CitybyState(StateListId);
            }
            
            /// <summary>
            /// Typed collection of the five screen properties. Each getter looks up its member with
            /// GetItem, keyed by the matching static Entry in PropertySetProperties, and casts it
            /// to the concrete property type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<DestinationManagement, DestinationManagement.DetailsClass>
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                public PropertySet()
                {
                }
                
                /// <summary>
                /// The property object for DestinationProperty, a ScreenLocalProperty holding a
                /// Destination. The cast must match the Entry's type, and both are
                /// ScreenLocalProperty&lt;…, Destination&gt;.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination> DestinationProperty
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>)(this.GetItem(DestinationManagement.DetailsClass.PropertySetProperties.DestinationProperty)));
                    }
                }
                
                /// <summary>
                /// The ScreenCollectionProperty for OrderHeaders. It is keyed by the Entry that
                /// carries _OrderHeaders_CreateQuery.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, OrderHeader> OrderHeaders
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, OrderHeader>)(this.GetItem(DestinationManagement.DetailsClass.PropertySetProperties.OrderHeaders)));
                    }
                }
                
                /// <summary>
                /// The ScreenLocalProperty for the nullable Id parameter.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, System.Nullable<int>> Id
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, System.Nullable<int>>)(this.GetItem(DestinationManagement.DetailsClass.PropertySetProperties.Id)));
                    }
                }
                
                /// <summary>
                /// The ScreenReferenceProperty for Destination. Its Entry supplies
                /// _Destination_CreateQuery.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination> Destination
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>)(this.GetItem(DestinationManagement.DetailsClass.PropertySetProperties.Destination)));
                    }
                }
                
                /// <summary>
                /// The ScreenCollectionProperty for CitybyState. Its Entry supplies
                /// _CitybyState_CreateQuery.
                /// </summary>
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, CityList> CitybyState
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, CityList>)(this.GetItem(DestinationManagement.DetailsClass.PropertySetProperties.CitybyState)));
                    }
                }
            }
            
            /// <summary>
            /// Typed collection of the three UI commands. Each is found with GetItem using the
            /// Entry in CommandSetProperties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<DestinationManagement, DestinationManagement.DetailsClass>
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                public CommandSet()
                {
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>)(this.GetItem(DestinationManagement.DetailsClass.CommandSetProperties.OrderHeadersAddAndEditNew)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>)(this.GetItem(DestinationManagement.DetailsClass.CommandSetProperties.OrderHeadersEditSelected)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass> NewDestination
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>)(this.GetItem(DestinationManagement.DetailsClass.CommandSetProperties.NewDestination)));
                    }
                }
            }
            
            /// <summary>
            /// Typed collection of the three screen methods. DestinationManagement's public methods
            /// reach these to create invocations.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<DestinationManagement, DestinationManagement.DetailsClass>
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                public MethodSet()
                {
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>)(this.GetItem(DestinationManagement.DetailsClass.MethodSetProperties.OrderHeadersAddAndEditNew)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>)(this.GetItem(DestinationManagement.DetailsClass.MethodSetProperties.OrderHeadersEditSelected)));
                    }
                }
                
                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass> NewDestination
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>)(this.GetItem(DestinationManagement.DetailsClass.MethodSetProperties.NewDestination)));
                    }
                }
            }
            
            /// <summary>
            /// Static Entry objects that describe each screen property: its name, how to reach its
            /// data field, and its validate, change, query and load callbacks. The getters of
            /// DestinationManagement and PropertySet both key on these instances, so each property
            /// has one Entry shared by all screens.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class PropertySetProperties
            {
                /// <summary>
                /// Local property Entry named "DestinationProperty". The arguments are the name, a
                /// false flag, the stub that exposes _DestinationProperty, an empty validator and
                /// an empty value-changed handler.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Entry DestinationProperty = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Entry("DestinationProperty", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Data>(_DestinationProperty_Stub), new System.Action<DestinationManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_DestinationProperty_Validate), new System.Action<DestinationManagement>(_DestinationProperty_OnValueChanged));
                
                /// <summary>
                /// Collection Entry for OrderHeaders. The arguments are the name, the stub, an
                /// empty validator, the query factory that calls OrderHeadersQuery, and empty
                /// selection-changed, collection-changed and loaded handlers.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, OrderHeader>.Entry OrderHeaders = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, OrderHeader>.Entry("OrderHeaders", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, OrderHeader>.Data>(_OrderHeaders_Stub), new System.Action<DestinationManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_OrderHeaders_Validate), new System.Func<DestinationManagement.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_OrderHeaders_CreateQuery), new System.Action<DestinationManagement>(_OrderHeaders_SelectionChanged), new System.Action<DestinationManagement, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_OrderHeaders_OnCollectionChanged), new System.Action<DestinationManagement, bool>(_OrderHeaders_OnLoaded));
                
                /// <summary>
                /// Local property Entry for Id, with the same shape as DestinationProperty's: name,
                /// false flag, stub, and empty validate and value-changed handlers.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, System.Nullable<int>>.Entry Id = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, System.Nullable<int>>.Entry("Id", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, System.Nullable<int>>.Data>(_Id_Stub), new System.Action<DestinationManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_Id_Validate), new System.Action<DestinationManagement>(_Id_OnValueChanged));
                
                /// <summary>
                /// Reference Entry for Destination. It differs from a local property by taking a
                /// query factory, _Destination_CreateQuery, and an empty loaded handler.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Entry Destination = new Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Entry("Destination", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Data>(_Destination_Stub), new System.Action<DestinationManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_Destination_Validate), new System.Func<DestinationManagement.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_Destination_CreateQuery), new System.Action<DestinationManagement>(_Destination_OnValueChanged), new System.Action<DestinationManagement, bool>(_Destination_OnLoaded));
                
                /// <summary>
                /// Collection Entry for CitybyState. Its query factory reads the state id from the
                /// query arguments; its other handlers are empty.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, CityList>.Entry CitybyState = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, CityList>.Entry("CitybyState", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, CityList>.Data>(_CitybyState_Stub), new System.Action<DestinationManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_CitybyState_Validate), new System.Func<DestinationManagement.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_CitybyState_CreateQuery), new System.Action<DestinationManagement>(_CitybyState_SelectionChanged), new System.Action<DestinationManagement, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_CitybyState_OnCollectionChanged), new System.Action<DestinationManagement, bool>(_CitybyState_OnLoaded));
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                public PropertySetProperties()
                {
                }
                
                /// <summary>
                /// Hands the framework callback a ref to this details instance's
                /// _DestinationProperty field together with the sf argument. The by-ref pass lets
                /// the callback create or replace the data in place. The other *_Stub methods
                /// follow the same pattern for their own fields.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _DestinationProperty_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._DestinationProperty, sf);
                }
                
                /// <summary>
                /// No validation rules are added for DestinationProperty. The results builder r is
                /// left untouched, and the empty _*_Validate handlers below do the same.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _DestinationProperty_Validate(DestinationManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _DestinationProperty_OnValueChanged(DestinationManagement s)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeaders_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, OrderHeader>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _OrderHeaders by ref to the framework callback.
                    c(d, ref d._OrderHeaders, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeaders_Validate(DestinationManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static Microsoft.LightSwitch.IDataServiceQueryable _OrderHeaders_CreateQuery(DestinationManagement.DetailsClass d, object[] args)
                {
                    // Ignores args and returns OrderHeadersQuery's result, which may be null when
                    // there is no destination or loader.
                    return d.OrderHeadersQuery();
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeaders_SelectionChanged(DestinationManagement s)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeaders_OnCollectionChanged(DestinationManagement s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                
                /// <summary>
                /// Load-completion handler for OrderHeaders. It ignores the succeeded flag and does
                /// nothing whether loading worked or failed.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeaders_OnLoaded(DestinationManagement s, bool succeeded)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _Id_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<DestinationManagement, DestinationManagement.DetailsClass, System.Nullable<int>>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _Id by ref to the framework callback.
                    c(d, ref d._Id, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _Id_Validate(DestinationManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _Id_OnValueChanged(DestinationManagement s)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _Destination_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<DestinationManagement, DestinationManagement.DetailsClass, Destination>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _Destination by ref to the framework callback.
                    c(d, ref d._Destination, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _Destination_Validate(DestinationManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                /// <summary>
                /// Query factory for the Destination reference property. It ignores args and
                /// compares each destination's Id with the screen's current Id. For example, with
                /// Id 7 it matches at most the records whose Id is 7.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static Microsoft.LightSwitch.IDataServiceQueryable _Destination_CreateQuery(DestinationManagement.DetailsClass d, object[] args)
                {
                    // The stored destination with the screen's Id.
                    return d.Screen.DataWorkspace.ApplicationData.Destinations.Where(x => x.Id == d.Screen.Id);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _Destination_OnValueChanged(DestinationManagement s)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _Destination_OnLoaded(DestinationManagement s, bool succeeded)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _CitybyState_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<DestinationManagement, DestinationManagement.DetailsClass, CityList>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _CitybyState by ref to the framework callback.
                    c(d, ref d._CitybyState, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _CitybyState_Validate(DestinationManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static Microsoft.LightSwitch.IDataServiceQueryable _CitybyState_CreateQuery(DestinationManagement.DetailsClass d, object[] args)
                {
                    // Takes the first query argument as the state id. The unboxing cast accepts
                    // null or a boxed int, so a boxed 3 becomes 3 and null stays null. An args
                    // array with no elements would throw here.
                    return d.CitybyStateQuery(((System.Nullable<int>)(args[0])));
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _CitybyState_SelectionChanged(DestinationManagement s)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _CitybyState_OnCollectionChanged(DestinationManagement s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _CitybyState_OnLoaded(DestinationManagement s, bool succeeded)
                {
                }
            }
            
            /// <summary>
            /// Static Entry objects for the three UI commands. Each command's executable is created
            /// from the ScreenMethod of the same name, so running a command follows the same
            /// CanInvoke and InvokeMethod path as the screen's public methods.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class CommandSetProperties
            {
                /// <summary>
                /// Command Entry for OrderHeadersAddAndEditNew. The arguments are the name, the
                /// stub for its command data field, and the factory that returns a method
                /// invocation.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Entry OrderHeadersAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Entry("OrderHeadersAddAndEditNew", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data>(_OrderHeadersAddAndEditNew_Stub), new System.Func<DestinationManagement.DetailsClass, Microsoft.LightSwitch.IExecutable>(_OrderHeadersAddAndEditNew_CreateExecutableObject));
                
                /// <summary>
                /// Command Entry for OrderHeadersEditSelected, with the same shape.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Entry OrderHeadersEditSelected = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Entry("OrderHeadersEditSelected", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data>(_OrderHeadersEditSelected_Stub), new System.Func<DestinationManagement.DetailsClass, Microsoft.LightSwitch.IExecutable>(_OrderHeadersEditSelected_CreateExecutableObject));
                
                /// <summary>
                /// Command Entry for NewDestination, with the same shape.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Entry NewDestination = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Entry("NewDestination", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data>(_NewDestination_Stub), new System.Func<DestinationManagement.DetailsClass, Microsoft.LightSwitch.IExecutable>(_NewDestination_CreateExecutableObject));
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                public CommandSetProperties()
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeadersAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _OrderHeadersAddAndEditNewCommand by ref to the framework callback.
                    c(d, ref d._OrderHeadersAddAndEditNewCommand, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static Microsoft.LightSwitch.IExecutable _OrderHeadersAddAndEditNew_CreateExecutableObject(DestinationManagement.DetailsClass d)
                {
                    // Executes the command by creating an invocation of the matching ScreenMethod,
                    // not by calling the screen handler directly. That keeps the command and
                    // DestinationManagement.OrderHeadersAddAndEditNew on one path.
                    return d.Methods.OrderHeadersAddAndEditNew.CreateInvocation();
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeadersEditSelected_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersEditSelectedCommand, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static Microsoft.LightSwitch.IExecutable _OrderHeadersEditSelected_CreateExecutableObject(DestinationManagement.DetailsClass d)
                {
                    // Routes the edit-selected command through an invocation of the
                    // OrderHeadersEditSelected ScreenMethod.
                    return d.Methods.OrderHeadersEditSelected.CreateInvocation();
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _NewDestination_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<DestinationManagement, DestinationManagement.DetailsClass>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._NewDestinationCommand, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static Microsoft.LightSwitch.IExecutable _NewDestination_CreateExecutableObject(DestinationManagement.DetailsClass d)
                {
                    // Routes the new-destination command through an invocation of the
                    // NewDestination ScreenMethod.
                    return d.Methods.NewDestination.CreateInvocation();
                }
            }
            
            /// <summary>
            /// Static Entry objects for the three screen methods. Each pairs a can-invoke delegate,
            /// which returns null when the call may proceed and an exception otherwise, with an
            /// invoke delegate that calls the screen's _Execute handler.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class MethodSetProperties
            {
                /// <summary>
                /// Method Entry for OrderHeadersAddAndEditNew. The arguments are the name, the stub
                /// for _OrderHeadersAddAndEditNewMethod, the can-invoke check and the invoke
                /// action.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Entry OrderHeadersAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Entry("OrderHeadersAddAndEditNew", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data>(_OrderHeadersAddAndEditNew_Stub), new System.Func<DestinationManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>, System.Exception, System.Exception>(_OrderHeadersAddAndEditNew_CanInvoke), new System.Action<DestinationManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>>(_OrderHeadersAddAndEditNew_InvokeMethod));
                
                /// <summary>
                /// Method Entry for OrderHeadersEditSelected, with the same four parts.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Entry OrderHeadersEditSelected = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Entry("OrderHeadersEditSelected", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data>(_OrderHeadersEditSelected_Stub), new System.Func<DestinationManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>, System.Exception, System.Exception>(_OrderHeadersEditSelected_CanInvoke), new System.Action<DestinationManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>>(_OrderHeadersEditSelected_InvokeMethod));
                
                /// <summary>
                /// Method Entry for NewDestination, with the same four parts.
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Entry NewDestination = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Entry("NewDestination", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data>(_NewDestination_Stub), new System.Func<DestinationManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>, System.Exception, System.Exception>(_NewDestination_CanInvoke), new System.Action<DestinationManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>>(_NewDestination_InvokeMethod));
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                public MethodSetProperties()
                {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeadersAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _OrderHeadersAddAndEditNewMethod by ref to the framework callback.
                    c(d, ref d._OrderHeadersAddAndEditNewMethod, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static System.Exception _OrderHeadersAddAndEditNew_CanInvoke(DestinationManagement.DetailsClass d, ReadOnlyCollection<object> args, System.Exception ex)
                {
                    // Starts from true, so the method is allowed unless the screen handler clears
                    // the flag.
                    bool result = true;
                    // The screen's handler may set result to false through the ref parameter.
                    d.Screen.OrderHeadersAddAndEditNew_CanExecute(ref result);
                    // With result true the method returns null, meaning no error. With result
                    // false it returns the ex it was given, so the framework's own exception
                    // becomes the refusal.
                    return (result ? null : ex);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeadersAddAndEditNew_InvokeMethod(DestinationManagement.DetailsClass d, ReadOnlyCollection<object> args)
                {
                    // Ignores args and runs the screen's OrderHeadersAddAndEditNew_Execute, which
                    // opens the order management screen.
                    d.Screen.OrderHeadersAddAndEditNew_Execute();
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeadersEditSelected_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _OrderHeadersEditSelectedMethod by ref to the framework callback.
                    c(d, ref d._OrderHeadersEditSelectedMethod, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static System.Exception _OrderHeadersEditSelected_CanInvoke(DestinationManagement.DetailsClass d, ReadOnlyCollection<object> args, System.Exception ex)
                {
                    // Same pattern: the flag starts at true and
                    // OrderHeadersEditSelected_CanExecute may clear it. True yields null, and
                    // false yields ex.
                    bool result = true;
                    d.Screen.OrderHeadersEditSelected_CanExecute(ref result);
                    return (result ? null : ex);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _OrderHeadersEditSelected_InvokeMethod(DestinationManagement.DetailsClass d, ReadOnlyCollection<object> args)
                {
                    // Runs OrderHeadersEditSelected_Execute, which reads the Id of
                    // OrderHeaders.SelectedItem.
                    d.Screen.OrderHeadersEditSelected_Execute();
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _NewDestination_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DestinationManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<DestinationManagement, DestinationManagement.DetailsClass>.Data> c, DestinationManagement.DetailsClass d, object sf)
                {
                    // Passes _NewDestinationMethod by ref to the framework callback.
                    c(d, ref d._NewDestinationMethod, sf);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static System.Exception _NewDestination_CanInvoke(DestinationManagement.DetailsClass d, ReadOnlyCollection<object> args, System.Exception ex)
                {
                    // No screen CanExecute handler is consulted for NewDestination. result stays
                    // true, so this check returns null for every call and ex is never returned.
                    bool result = true;
                    return (result ? null : ex);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
                private static void _NewDestination_InvokeMethod(DestinationManagement.DetailsClass d, ReadOnlyCollection<object> args)
                {
                    // Ignores args and runs NewDestination_Execute, which puts a new Destination
                    // into DestinationProperty.
                    d.Screen.NewDestination_Execute();
                }
            }
        }
    }
}
