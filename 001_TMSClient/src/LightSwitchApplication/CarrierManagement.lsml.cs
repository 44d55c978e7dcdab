/*
 * Drives a screen that edits one Carrier and lists that carrier's order headers, choosing from an
 * optional Id whether to load an existing carrier or start a new one. The constructor stores the
 * Id and passes the screen to ScreenDetails.Initialize, which binds it to DetailsClass, whose
 * static tables register the callbacks the framework uses for lifecycle events, property storage,
 * queries and commands. When the data workspace is initialized, a non-null Id copies the
 * query-loaded Carrier into CarrierProperty and a null Id puts a new Carrier there; OrderHeaders
 * is then filled from the OrderHeaders navigation of whatever CarrierProperty holds. A command,
 * started from a public wrapper method or a command binding, goes through a MethodSet entry whose
 * CanInvoke asks the screen's _CanExecute hook and whose InvokeMethod calls the screen's _Execute
 * hook. After a successful save the screen closes itself and opens the default screen for the
 * carrier it was editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Framework.Client;
using Microsoft.LightSwitch.Presentation;

namespace LightSwitchApplication
{
    /// <summary>
    /// Screen class tied to DetailsClass through the type arguments of ScreenObject, so every typed
    /// property read or write below resolves against the entries and data slots declared in
    /// DetailsClass.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class CarrierManagement : global::Microsoft.LightSwitch.Framework.Client.ScreenObject<CarrierManagement, CarrierManagement.DetailsClass>
    {
        /// <summary>
        /// The constructor has no access modifier, so it is private; code outside the class has to
        /// go through CreateInstance. A null Id selects the new-carrier branch of
        /// CarrierManagement_InitializeDataWorkspace, and a value selects the load-by-Id branch.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        CarrierManagement(global::System.Nullable<global::System.Int32> Id) : base("LightSwitchApplication:CarrierManagement")
        {
            // Goes through the Id setter, which stores the value with ScreenDetails.SetValue under
            // the Id entry; it is assigned before Initialize is called.
            this.Id = Id;

            // Binds this instance to its DetailsClass. From here on, the GetValue and SetValue
            // calls in the accessors reach the per-instance slots (_Id, _Carrier and so on)
            // through the stub callbacks registered in PropertySetProperties.
            global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.Initialize(this);
        }

        /// <summary>
        /// The only way to construct the screen from outside the class. The EditorBrowsable Never
        /// attribute hides it from IntelliSense but does not restrict calls to it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static global::LightSwitchApplication.CarrierManagement CreateInstance(global::System.Nullable<global::System.Int32> Id)
        {
            // Passes the Id straight through with no check; null is a valid input and means a new
            // carrier.
            return new global::LightSwitchApplication.CarrierManagement(Id);
        }
        
        /// <summary>
        /// Typed view of Application.Current. The cast throws InvalidCastException if the current
        /// application object is some other type. Used to open OrderManagement and the default
        /// entity screen.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        LightSwitchApplication.Application Application
        {
            get
            {
                // Read on every access rather than cached, so it always reflects the current
                // Application.Current.
                return ((global::LightSwitchApplication.Application)(global::LightSwitchApplication.Application.Current));
            }
        }

        /// <summary>
        /// Typed view of this screen's data workspace. _Carrier_CreateQuery reaches
        /// ApplicationData.Carriers through it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        global::LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                // The cast is explicit, so a workspace of another type would throw here rather
                // than return null.
                return (global::LightSwitchApplication.DataWorkspace)this.Details.DataWorkspace;
            }
        }

        /// <summary>
        /// Editable slot for the carrier shown on the screen.
        /// CarrierManagement_InitializeDataWorkspace and NewCarrier_Execute write it,
        /// OrderHeadersQuery reads it to find the orders, and CarrierManagement_Saved passes it to
        /// ShowDefaultScreen.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::LightSwitchApplication.Carrier CarrierProperty
        {
            get
            {
                // Reads the screen-local value stored in the _CarrierProperty slot under the
                // CarrierProperty entry.
                return global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.GetValue<global::LightSwitchApplication.Carrier>(this, DetailsClass.PropertySetProperties.CarrierProperty);
            }
            set
            {
                // Writing here replaces the carrier the screen works on; OrderHeadersQuery follows
                // whatever object is stored at the time it runs.
                global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.SetValue<global::LightSwitchApplication.Carrier>(this, DetailsClass.PropertySetProperties.CarrierProperty, value);
            }
        }

        /// <summary>
        /// Read-only collection of the order headers belonging to CarrierProperty. Its contents
        /// come from _OrderHeaders_CreateQuery, which calls OrderHeadersQuery, and its SelectedItem
        /// controls whether the edit-selected command is enabled.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Microsoft.LightSwitch.Framework.Client.VisualCollection<global::LightSwitchApplication.OrderHeader> OrderHeaders
        {
            get
            {
                return global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.GetValue<global::LightSwitchApplication.OrderHeader>(this, DetailsClass.PropertySetProperties.OrderHeaders);
            }
        }

        /// <summary>
        /// Optional key of the carrier to open. It controls the branch in
        /// CarrierManagement_InitializeDataWorkspace, and _Carrier_CreateQuery uses it as the
        /// filter value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::System.Nullable<global::System.Int32> Id
        {
            get
            {
                // Returns the value the constructor placed in the _Id slot unless something has
                // set it since.
                return global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.GetValue<global::System.Nullable<global::System.Int32>>(this, DetailsClass.PropertySetProperties.Id);
            }
            set
            {
                global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.SetValue<global::System.Nullable<global::System.Int32>>(this, DetailsClass.PropertySetProperties.Id, value);
            }
        }

        /// <summary>
        /// Read-only reference property loaded by _Carrier_CreateQuery, which selects the Carriers
        /// row whose Id equals the screen's Id. It is separate from CarrierProperty: this one is
        /// bound to the query, while CarrierProperty is the slot the screen edits and can replace.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::LightSwitchApplication.Carrier Carrier
        {
            get
            {
                // Reading this getter is what pulls the query-backed carrier into
                // CarrierManagement_InitializeDataWorkspace when Id has a value.
                return global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.GetValue<global::LightSwitchApplication.Carrier>(this, DetailsClass.PropertySetProperties.Carrier);
            }
        }

        /// <summary>
        /// Creates an invocation from the OrderHeadersAddAndEditNew method entry and executes it.
        /// The entry's CanInvoke consults OrderHeadersAddAndEditNew_CanExecute, and its
        /// InvokeMethod runs OrderHeadersAddAndEditNew_Execute.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void OrderHeadersAddAndEditNew()
        {
            ((global::Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<CarrierManagement, CarrierManagement.DetailsClass>)this.Details.Methods.OrderHeadersAddAndEditNew.CreateInvocation()).Execute();
        }
        
        /// <summary>
        /// Runs through the OrderHeadersEditSelected method entry. Its CanInvoke is driven by
        /// OrderHeadersEditSelected_CanExecute, which checks the current selection, and its
        /// InvokeMethod runs OrderHeadersEditSelected_Execute.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void OrderHeadersEditSelected()
        {
            ((global::Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<CarrierManagement, CarrierManagement.DetailsClass>)this.Details.Methods.OrderHeadersEditSelected.CreateInvocation()).Execute();
        }
        
        /// <summary>
        /// Same wrapper pattern as the other commands, routed through the AddCarrier entry of
        /// MethodSetProperties.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void AddCarrier()
        {
            ((global::Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<CarrierManagement, CarrierManagement.DetailsClass>)this.Details.Methods.AddCarrier.CreateInvocation()).Execute();
        }
        
        /// <summary>
        /// Routed through the NewCarrier method entry, whose CanInvoke returns null unconditionally
        /// and whose InvokeMethod calls NewCarrier_Execute.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void NewCarrier()
        {
            ((global::Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<CarrierManagement, CarrierManagement.DetailsClass>)this.Details.Methods.NewCarrier.CreateInvocation()).Execute();
        }
        
        /// <summary>
        /// Reached from __CarrierManagement_InvokeInitializeDataWorkspace and decides which carrier
        /// the screen holds before anything else reads CarrierProperty. The saveChangesTo list is
        /// received but this body does not change it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void CarrierManagement_InitializeDataWorkspace(global::System.Collections.Generic.List<global::Microsoft.LightSwitch.IDataService> saveChangesTo)
        {
            // Example: opened with Id 7, CarrierProperty becomes the Carrier loaded by
            // Carriers.Where(c => c.Id == 7). Opened with a null Id, the query-backed Carrier is
            // not read at all and a fresh Carrier is stored instead.
            if (this.Id.HasValue)
                this.CarrierProperty = this.Carrier;
            else
                this.CarrierProperty = new Carrier();
        }

        /// <summary>
        /// Reached through __CarrierManagement_InvokeSavedEvent once a save has completed. It ends
        /// this screen and hands the saved carrier to the application's default screen for that
        /// entity.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void CarrierManagement_Saved()
        {
            // In the LightSwitch screen API, the false argument is promptUserToSave, so the screen
            // closes without asking the user about unsaved changes.
            this.Close(false);
            
            // CarrierProperty is read after Close has been called, so the value must still be
            // readable on this instance at that point.
            Application.ShowDefaultScreen(CarrierProperty);
        }

        /// <summary>
        /// Leaves result unchanged. Because _OrderHeadersAddAndEditNew_CanInvoke sets result to
        /// true before calling this hook, the add-new command stays enabled whatever the screen's
        /// state.
        /// </summary>
        private void OrderHeadersAddAndEditNew_CanExecute(ref bool result)
        {
        }

        /// <summary>
        /// Opens the order screen without the current carrier and without any selected order.
        /// </summary>
        private void OrderHeadersAddAndEditNew_Execute()
        {
            // The local is typed int? so the call passes a null nullable Id rather than a bare
            // null literal.
            int? id = null;
            // Nothing about CarrierProperty or the OrderHeaders selection is passed, so the order
            // screen receives only the null Id.
            Application.ShowOrderManagement(id);
        }

        /// <summary>
        /// Called from _OrderHeadersEditSelected_CanInvoke with result already set to true. This
        /// hook is the only place that can turn it false.
        /// </summary>
        private void OrderHeadersEditSelected_CanExecute(ref bool result)
        {
            // Example: with a row selected, result is true and CanInvoke returns null; with no
            // selection, result is false and CanInvoke returns the exception the framework passed
            // in.
            result = OrderHeaders.SelectedItem != null;
        }

        /// <summary>
        /// Precondition: a row is selected. SelectedItem.Id is read without a null check, and the
        /// CanExecute guard above is what provides one.
        /// </summary>
        private void OrderHeadersEditSelected_Execute()
        {
            // Passes the selected order's Id to OrderManagement, unlike the add-new path, which
            // passes null.
            Application.ShowOrderManagement(OrderHeaders.SelectedItem.Id);
        }

        /// <summary>
        /// Replaces the carrier the screen works on. The previous carrier object is not removed or
        /// reset here.
        /// </summary>
        private void NewCarrier_Execute()
        {
            // Any later load of OrderHeaders goes through OrderHeadersQuery, which reads
            // CarrierProperty, so the list then follows the new carrier's navigation.
            CarrierProperty = new Carrier();
        }

        /// <summary>
        /// Per-screen details object. Instance fields hold the data slots for properties, commands
        /// and methods, and the nested static tables describe how the framework creates, reads and
        /// invokes each of them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public sealed class DetailsClass : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass, CarrierManagement.DetailsClass.PropertySet, CarrierManagement.DetailsClass.CommandSet, CarrierManagement.DetailsClass.MethodSet>
        {
            /// <summary>
            /// Runs once per AppDomain before DetailsClass is first used. It builds the shared
            /// lifecycle entry and makes sure the three entry tables are initialized.
            /// </summary>
            static DetailsClass()
            {
                // The seven callbacks are passed in this order: InitializeDataWorkspace, Saving,
                // Saved, Closing, Created, Activated, SaveError. Each one is a static forwarder
                // defined below that takes the screen as s.
                __CarrierManagementEntry =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, DetailsClass>.
                        Entry(__CarrierManagement_InvokeInitializeDataWorkspace, __CarrierManagement_InvokeSavingEvent, __CarrierManagement_InvokeSavedEvent, __CarrierManagement_InvokeClosingEvent, __CarrierManagement_InvokeCreated, __CarrierManagement_InvokeActivated, __CarrierManagement_InvokeSaveErrorEvent
                        );

                // Reading one static field from each table runs that class's static field
                // initializers, so every property, command and method entry exists by the time
                // this constructor returns. The local variables themselves are not used
                // afterwards.
                var propertySetProperties =PropertySetProperties.CarrierProperty;
                var commandSetProperties =CommandSetProperties.OrderHeadersAddAndEditNew;
                var methodSetProperties = MethodSetProperties.OrderHeadersAddAndEditNew;
            }

            /// <summary>
            /// Shared by every CarrierManagement instance; the static constructor assigns it once.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<CarrierManagement, CarrierManagement.DetailsClass>.Entry __CarrierManagementEntry;

            /// <summary>
            /// Per-instance storage for CarrierProperty. The framework reaches it by reference
            /// through _CarrierProperty_Stub instead of through a getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Data _CarrierProperty;

            /// <summary>
            /// Storage for the OrderHeaders collection property, reached through
            /// _OrderHeaders_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.OrderHeader>.Data _OrderHeaders;

            /// <summary>
            /// Storage for the Id parameter value, reached through _Id_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::System.Nullable<global::System.Int32>>.Data _Id;

            /// <summary>
            /// Storage for the query-backed Carrier reference, reached through _Carrier_Stub.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Data _Carrier;

            /// <summary>
            /// One command slot per command. Each slot is reached by reference through the matching
            /// stub in CommandSetProperties.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data _OrderHeadersAddAndEditNewCommand;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data _OrderHeadersEditSelectedCommand;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data _AddCarrierCommand;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data _NewCarrierCommand;

            /// <summary>
            /// One method slot per screen method. Each slot is reached by reference through the
            /// matching stub in MethodSetProperties; these are the entries the public wrappers and
            /// the command factories invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data _OrderHeadersAddAndEditNewMethod;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data _OrderHeadersEditSelectedMethod;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data _AddCarrierMethod;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data _NewCarrierMethod;

            /// <summary>
            /// A nested class can call private members of its enclosing class, which is how this
            /// static forwarder reaches the private CarrierManagement_InitializeDataWorkspace.
            /// </summary>
            private static void __CarrierManagement_InvokeInitializeDataWorkspace(global::LightSwitchApplication.CarrierManagement s, global::System.Collections.Generic.List<global::Microsoft.LightSwitch.IDataService> saveChangesTo)
            {
                s.CarrierManagement_InitializeDataWorkspace(saveChangesTo);
            }

            /// <summary>
            /// Returning false means cancellation is not requested, so a save is allowed to go
            /// ahead.
            /// </summary>
            private static bool __CarrierManagement_InvokeSavingEvent(global::LightSwitchApplication.CarrierManagement s)
            {
                bool cancel = false;
                return cancel;
            }

            /// <summary>
            /// Forwards to CarrierManagement_Saved, which closes the screen and opens the default
            /// screen for the carrier.
            /// </summary>
            private static void __CarrierManagement_InvokeSavedEvent(global::LightSwitchApplication.CarrierManagement s)
            {
                s.CarrierManagement_Saved();
            }

            /// <summary>
            /// Returning false means keepOpen is not requested, so the screen is allowed to close.
            /// This includes the Close(false) call made in CarrierManagement_Saved.
            /// </summary>
            private static bool __CarrierManagement_InvokeClosingEvent(global::LightSwitchApplication.CarrierManagement s)
            {
                bool keepOpen = false;
                return keepOpen;
            }

            /// <summary>
            /// No work is done when the screen is created.
            /// </summary>
            private static void __CarrierManagement_InvokeCreated(global::LightSwitchApplication.CarrierManagement s)
            {
            }

            /// <summary>
            /// No work is done when the screen is activated.
            /// </summary>
            private static void __CarrierManagement_InvokeActivated(global::LightSwitchApplication.CarrierManagement s)
            {
            }

            /// <summary>
            /// Returning false leaves the save error unmarked as handled by this screen.
            /// </summary>
            private static bool __CarrierManagement_InvokeSaveErrorEvent(global::LightSwitchApplication.CarrierManagement s, global::System.Exception ex)
            {
                bool markAsHandled = false;
                return markAsHandled;
            }

            public DetailsClass()
            {

            }

            /// <summary>
            /// The new modifier hides the base member and exposes the typed PropertySet, so callers
            /// such as OrderHeadersQuery can reach named properties without casting.
            /// </summary>
            public new PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            
            /// <summary>
            /// Typed view of the command set, used by code that needs a specific ScreenCommand by
            /// name.
            /// </summary>
            public new CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            
            /// <summary>
            /// Typed view of the method set. The public wrappers and the command factories reach
            /// their method entries through it.
            /// </summary>
            public new MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }

            /// <summary>
            /// Query source for OrderHeaders, reached through _OrderHeaders_CreateQuery. It returns
            /// the loader of CarrierProperty's OrderHeaders navigation, widened with related
            /// entities, or null when there is nothing to query.
            /// </summary>
            IDataServiceQueryable OrderHeadersQuery()
            {
                // With no carrier in CarrierProperty there is no navigation to read, so null is
                // returned instead of a query.
                if (this.Screen.CarrierProperty == null)
                    return null;
                
                // Casts the carrier's OrderHeaders navigation property to ILoadableProperty and
                // takes its Loader. An explicit cast of null yields null, while a loader of any
                // other type would throw InvalidCastException.
                var query = (global::Microsoft.LightSwitch.IDataServiceQueryable<OrderHeader>)((global::Microsoft.LightSwitch.Details.ILoadableProperty)this.Screen.CarrierProperty.Details.Properties.OrderHeaders).Loader;
                // A missing loader is also reported as null rather than as an empty query.
                if (query == null)
                    return null;
                
                // The Include calls are nested, so Source is added first and Product last. Each
                // call names one related entity, Source, Destination, TruckOwner or Product, to be
                // loaded together with every OrderHeader row.
                return Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(query, "Source"), "Destination"), "TruckOwner"), "Product");
            }

            /// <summary>
            /// Typed accessors over the framework's property lookup. Each getter fetches the item
            /// registered under the matching PropertySetProperties entry and casts it to its
            /// concrete property kind.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class PropertySet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<CarrierManagement, CarrierManagement.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public PropertySet()
                {
                }

                /// <summary>
                /// Local property wrapper for CarrierProperty; the cast type has to match the kind
                /// of entry, ScreenLocalProperty, declared in PropertySetProperties.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier> CarrierProperty
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, DetailsClass, global::LightSwitchApplication.Carrier>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.PropertySetProperties.CarrierProperty);
                    }
                    
                }

                /// <summary>
                /// Collection property wrapper; the cast type matches the ScreenCollectionProperty
                /// entry declared for OrderHeaders.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.OrderHeader> OrderHeaders
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<CarrierManagement, DetailsClass, global::LightSwitchApplication.OrderHeader>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.PropertySetProperties.OrderHeaders);
                    }

                    
                }

                /// <summary>
                /// Local property wrapper for the nullable Id parameter.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::System.Nullable<global::System.Int32>> Id
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, DetailsClass, global::System.Nullable<global::System.Int32>>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.PropertySetProperties.Id);
                    }
                    
                }

                /// <summary>
                /// Reference property wrapper for the query-backed Carrier. Its kind,
                /// ScreenReferenceProperty, matches the entry that carries _Carrier_CreateQuery.
                /// </summary>
                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier> Carrier
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<CarrierManagement, DetailsClass, global::LightSwitchApplication.Carrier>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.PropertySetProperties.Carrier);
                    }

                    
                }
            }

            /// <summary>
            /// Typed accessors for the four commands, each found by its CommandSetProperties entry.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class CommandSet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<CarrierManagement, CarrierManagement.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public CommandSet()
                {
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.CommandSetProperties.OrderHeadersAddAndEditNew);
                    }
                    
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.CommandSetProperties.OrderHeadersEditSelected);
                    }
                    
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass> AddCarrier
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.CommandSetProperties.AddCarrier);
                    }
                    
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass> NewCarrier
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.CommandSetProperties.NewCarrier);
                    }
                    
                }
            }

            /// <summary>
            /// Typed accessors for the four screen methods, each found by its MethodSetProperties
            /// entry. The public wrappers and the command factories call CreateInvocation on these.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class MethodSet : global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<CarrierManagement, CarrierManagement.DetailsClass>
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public MethodSet()
                {
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.MethodSetProperties.OrderHeadersAddAndEditNew);
                    }
                    
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.MethodSetProperties.OrderHeadersEditSelected);
                    }
                    
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass> AddCarrier
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.MethodSetProperties.AddCarrier);
                    }
                    
                }

                public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass> NewCarrier
                {
                    get
                    {
                        return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, DetailsClass>)GetItem(LightSwitchApplication.CarrierManagement.DetailsClass.MethodSetProperties.NewCarrier);
                    }
                    
                }
            }

            /// <summary>
            /// Static registration table for the screen's properties. Each entry carries the
            /// property name together with its stub, validation, change handlers and, for
            /// query-backed kinds, a query factory.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class PropertySetProperties
            {
                /// <summary>
                /// Entry for the editable carrier slot. Its validate and value-changed callbacks
                /// have empty bodies, so they add no rules and react to no changes.
                /// </summary>
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Entry CarrierProperty =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Entry
                        ("CarrierProperty", false, _CarrierProperty_Stub, _CarrierProperty_Validate, _CarrierProperty_OnValueChanged
                        );
                
                /// <summary>
                /// Entry for the order list. The query factory points at OrderHeadersQuery, and the
                /// selection, collection-changed and loaded callbacks have empty bodies.
                /// </summary>
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.OrderHeader>.Entry OrderHeaders =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.OrderHeader>.Entry
                        ("OrderHeaders", _OrderHeaders_Stub, _OrderHeaders_Validate, _OrderHeaders_CreateQuery, _OrderHeaders_SelectionChanged, _OrderHeaders_OnCollectionChanged, _OrderHeaders_OnLoaded
                        );
                
                /// <summary>
                /// Entry for the Id parameter, using the same local-property shape as
                /// CarrierProperty.
                /// </summary>
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::System.Nullable<global::System.Int32>>.Entry Id =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::System.Nullable<global::System.Int32>>.Entry
                        ("Id", false, _Id_Stub, _Id_Validate, _Id_OnValueChanged
                        );
                
                /// <summary>
                /// Entry for the reference property whose value comes from _Carrier_CreateQuery.
                /// </summary>
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Entry Carrier =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Entry
                        ("Carrier", _Carrier_Stub, _Carrier_Validate, _Carrier_CreateQuery, _Carrier_OnValueChanged, _Carrier_OnLoaded
                        );

                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public PropertySetProperties()
                {
                }

                /// <summary>
                /// The framework supplies a callback c, and the stub hands it this instance's
                /// _CarrierProperty field by reference so the slot can be read or filled in place.
                /// The sf argument is passed through untouched.
                /// </summary>
                static void _CarrierProperty_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._CarrierProperty, sf);
                }
                static void _CarrierProperty_Validate(global::LightSwitchApplication.CarrierManagement s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                static void _CarrierProperty_OnValueChanged(global::LightSwitchApplication.CarrierManagement s)
                {
                }

                /// <summary>
                /// Same by-reference handoff, here for the _OrderHeaders slot.
                /// </summary>
                static void _OrderHeaders_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.OrderHeader>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeaders, sf);
                }
                static void _OrderHeaders_Validate(global::LightSwitchApplication.CarrierManagement s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                /// <summary>
                /// Delegates to OrderHeadersQuery, so returning null there is what this factory
                /// gives back when no carrier or no loader is available.
                /// </summary>
                private static global::Microsoft.LightSwitch.IDataServiceQueryable _OrderHeaders_CreateQuery(global::LightSwitchApplication.CarrierManagement.DetailsClass d, object[] args)
                {
                    return d.OrderHeadersQuery();
                }
                static void _OrderHeaders_SelectionChanged(global::LightSwitchApplication.CarrierManagement s)
                {
                }
                static void _OrderHeaders_OnCollectionChanged(global::LightSwitchApplication.CarrierManagement s, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }
                static void _OrderHeaders_OnLoaded(global::LightSwitchApplication.CarrierManagement s, bool succeeded)
                {
                }

                /// <summary>
                /// By-reference handoff of the _Id slot.
                /// </summary>
                static void _Id_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<CarrierManagement, CarrierManagement.DetailsClass, global::System.Nullable<global::System.Int32>>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._Id, sf);
                }
                static void _Id_Validate(global::LightSwitchApplication.CarrierManagement s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                static void _Id_OnValueChanged(global::LightSwitchApplication.CarrierManagement s)
                {
                }

                /// <summary>
                /// By-reference handoff of the _Carrier slot.
                /// </summary>
                static void _Carrier_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<CarrierManagement, CarrierManagement.DetailsClass, global::LightSwitchApplication.Carrier>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._Carrier, sf);
                }
                static void _Carrier_Validate(global::LightSwitchApplication.CarrierManagement s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }
                /// <summary>
                /// Builds the query from the screen's data workspace.
                /// CarrierManagement_InitializeDataWorkspace reads Carrier only when Id has a
                /// value.
                /// </summary>
                private static global::Microsoft.LightSwitch.IDataServiceQueryable _Carrier_CreateQuery(global::LightSwitchApplication.CarrierManagement.DetailsClass d, object[] args)
                {
                    // The lambda captures d, so the filter compares against d.Screen.Id as it
                    // stands when the query is built or run. Example: Id 7 gives Carriers where Id
                    // == 7.
                    return d.Screen.DataWorkspace.ApplicationData.Carriers.Where(c => c.Id == d.Screen.Id);
                }
                static void _Carrier_OnValueChanged(global::LightSwitchApplication.CarrierManagement s)
                {
                }
                static void _Carrier_OnLoaded(global::LightSwitchApplication.CarrierManagement s, bool succeeded)
                {
                }
            }

            /// <summary>
            /// Static registration table for commands. Each entry pairs a stub for the command's
            /// data slot with a factory that turns the command into an invocation of the same-named
            /// screen method.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class CommandSetProperties
            {
                /// <summary>
                /// Because the factory builds its invocation from the method entry, pressing the
                /// command and calling the public wrapper share one CanInvoke and InvokeMethod
                /// path.
                /// </summary>
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry OrderHeadersAddAndEditNew =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("OrderHeadersAddAndEditNew", _OrderHeadersAddAndEditNew_Stub, _OrderHeadersAddAndEditNew_CreateExecutableObject
                        );
                
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry OrderHeadersEditSelected =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("OrderHeadersEditSelected", _OrderHeadersEditSelected_Stub, _OrderHeadersEditSelected_CreateExecutableObject
                        );
                
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry AddCarrier =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("AddCarrier", _AddCarrier_Stub, _AddCarrier_CreateExecutableObject
                        );
                
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry NewCarrier =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("NewCarrier", _NewCarrier_Stub, _NewCarrier_CreateExecutableObject
                        );

                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public CommandSetProperties()
                {
                }

                /// <summary>
                /// Hands the command's data slot to the framework callback by reference.
                /// </summary>
                static void _OrderHeadersAddAndEditNew_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersAddAndEditNewCommand, sf);
                }
                /// <summary>
                /// Each execution of the command produces a fresh invocation from the
                /// OrderHeadersAddAndEditNew method entry.
                /// </summary>
                private static global::Microsoft.LightSwitch.IExecutable _OrderHeadersAddAndEditNew_CreateExecutableObject(global::LightSwitchApplication.CarrierManagement.DetailsClass d)
                {
                    return d.Methods.OrderHeadersAddAndEditNew.CreateInvocation();
                }
                static void _OrderHeadersEditSelected_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersEditSelectedCommand, sf);
                }
                /// <summary>
                /// Produces the invocation whose CanInvoke runs the selection check in
                /// OrderHeadersEditSelected_CanExecute.
                /// </summary>
                private static global::Microsoft.LightSwitch.IExecutable _OrderHeadersEditSelected_CreateExecutableObject(global::LightSwitchApplication.CarrierManagement.DetailsClass d)
                {
                    return d.Methods.OrderHeadersEditSelected.CreateInvocation();
                }
                static void _AddCarrier_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._AddCarrierCommand, sf);
                }
                /// <summary>
                /// Produces an invocation from the AddCarrier method entry.
                /// </summary>
                private static global::Microsoft.LightSwitch.IExecutable _AddCarrier_CreateExecutableObject(global::LightSwitchApplication.CarrierManagement.DetailsClass d)
                {
                    return d.Methods.AddCarrier.CreateInvocation();
                }
                static void _NewCarrier_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._NewCarrierCommand, sf);
                }
                /// <summary>
                /// Produces an invocation from the NewCarrier method entry, which ends in
                /// NewCarrier_Execute.
                /// </summary>
                private static global::Microsoft.LightSwitch.IExecutable _NewCarrier_CreateExecutableObject(global::LightSwitchApplication.CarrierManagement.DetailsClass d)
                {
                    return d.Methods.NewCarrier.CreateInvocation();
                }
            }

            /// <summary>
            /// Static registration table for screen methods. Each entry holds the name, a slot
            /// stub, a CanInvoke check and the body that runs when the method is invoked.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal sealed class MethodSetProperties
            {
                /// <summary>
                /// Entry whose checks and body are delegated to the screen's
                /// OrderHeadersAddAndEditNew hooks.
                /// </summary>
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry OrderHeadersAddAndEditNew =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("OrderHeadersAddAndEditNew", _OrderHeadersAddAndEditNew_Stub, _OrderHeadersAddAndEditNew_CanInvoke, _OrderHeadersAddAndEditNew_InvokeMethod
                        );
                
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry OrderHeadersEditSelected =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("OrderHeadersEditSelected", _OrderHeadersEditSelected_Stub, _OrderHeadersEditSelected_CanInvoke, _OrderHeadersEditSelected_InvokeMethod
                        );
                
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry AddCarrier =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("AddCarrier", _AddCarrier_Stub, _AddCarrier_CanInvoke, _AddCarrier_InvokeMethod
                        );
                
                public static readonly global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry NewCarrier =
                    new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Entry
                        ("NewCarrier", _NewCarrier_Stub, _NewCarrier_CanInvoke, _NewCarrier_InvokeMethod
                        );

                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public MethodSetProperties()
                {
                }

                /// <summary>
                /// Hands the method's data slot to the framework callback by reference.
                /// </summary>
                static void _OrderHeadersAddAndEditNew_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersAddAndEditNewMethod, sf);
                }
                /// <summary>
                /// CanInvoke contract used by these entries: result starts true, the screen hook
                /// may clear it, and the method returns null to allow the call or the exception ex
                /// passed in to refuse it.
                /// </summary>
                private static global::System.Exception _OrderHeadersAddAndEditNew_CanInvoke(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
                {
                    bool result = true;
                    d.Screen.OrderHeadersAddAndEditNew_CanExecute(ref result);
                    // Since OrderHeadersAddAndEditNew_CanExecute never changes result, this line
                    // returns null every time.
                    return result ? null : ex;
                }
                /// <summary>
                /// Runs the add-new body, which opens OrderManagement with a null Id.
                /// </summary>
                private static void _OrderHeadersAddAndEditNew_InvokeMethod(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.OrderHeadersAddAndEditNew_Execute();
                }
                /// <summary>
                /// By-reference handoff of the edit-selected method slot.
                /// </summary>
                static void _OrderHeadersEditSelected_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersEditSelectedMethod, sf);
                }
                private static global::System.Exception _OrderHeadersEditSelected_CanInvoke(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
                {
                    // Same contract: the EditSelected hook clears result when no order row is
                    // selected, so this command is enabled only while a row is selected.
                    bool result = true;
                    d.Screen.OrderHeadersEditSelected_CanExecute(ref result);
                    return result ? null : ex;
                }
                /// <summary>
                /// Reaches this body only after the CanInvoke above has allowed the call, which is
                /// what lets OrderHeadersEditSelected_Execute read SelectedItem without a check.
                /// </summary>
                private static void _OrderHeadersEditSelected_InvokeMethod(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.OrderHeadersEditSelected_Execute();
                }
                /// <summary>
                /// By-reference handoff of the AddCarrier method slot.
                /// </summary>
                static void _AddCarrier_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._AddCarrierMethod, sf);
                }
                /// <summary>
                /// No screen hook is consulted, so result stays true and the method returns null on
                /// every call.
                /// </summary>
                private static global::System.Exception _AddCarrier_CanInvoke(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
                {
                    bool result = true;
                    return result ? null : ex;
                }
                private static void _AddCarrier_InvokeMethod(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                }
                /// <summary>
                /// By-reference handoff of the NewCarrier method slot.
                /// </summary>
                static void _NewCarrier_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<CarrierManagement.DetailsClass, global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<CarrierManagement, CarrierManagement.DetailsClass>.Data> c, global::LightSwitchApplication.CarrierManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._NewCarrierMethod, sf);
                }
                /// <summary>
                /// As with AddCarrier, nothing can turn result false, so NewCarrier can always be
                /// invoked.
                /// </summary>
                private static global::System.Exception _NewCarrier_CanInvoke(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
                {
                    bool result = true;
                    return result ? null : ex;
                }
                /// <summary>
                /// Runs NewCarrier_Execute, which replaces CarrierProperty with a fresh Carrier.
                /// </summary>
                private static void _NewCarrier_InvokeMethod(global::LightSwitchApplication.CarrierManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.NewCarrier_Execute();
                }
            }
        }
    }
}
