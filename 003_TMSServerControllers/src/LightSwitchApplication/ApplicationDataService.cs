#pragma warning disable 1591

namespace LightSwitchApplication
{
    
    /// <summary>
    /// Service type that every callback in the nested holder receives as its first parameter d. It
    /// derives from ApplicationData and is sealed, so no subclass can add or override members;
    /// per-set logic reached through d must live in this class itself, as the four private methods
    /// at the bottom do.
    /// </summary>
    public sealed class ApplicationDataService : ApplicationData
    {
        /// <summary>
        /// Takes no arguments and runs no statements of its own, so any setup an instance gets
        /// comes from the ApplicationData base constructor, which runs before this body.
        /// DebuggerNonUserCode makes the debugger step over it rather than stop inside.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public ApplicationDataService()
        {
        }
        
        /// <summary>
        /// Static holder for the entry objects and their callbacks. Because it is abstract and its
        /// only constructor is private, no instance of it can be made and no class outside its own
        /// body can derive from it, so everything useful here is static. EditorBrowsable(Never)
        /// keeps it out of IntelliSense member lists.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public abstract class DetailsClass
        {
            
            /// <summary>
            /// Built once, when DetailsClass is first initialized, and never reassigned because it
            /// is static readonly. The constructor arguments are positional: the set name, then the
            /// methods named for the insert, update, delete and read checks, then six lifecycle
            /// hooks in inserting, inserted, updating, updated, deleting, deleted order, then the
            /// validator. The four checks share one signature and the six hooks share another, so
            /// swapping two of them still compiles but binds a method to the wrong slot; keep this
            /// order when editing.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Source> __SourcesEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Source>(
                    "Sources", 
                    __Sources_CanInsert, 
                    __Sources_CanUpdate, 
                    __Sources_CanDelete, 
                    __Sources_CanRead, 
                    __Sources_Inserting, 
                    __Sources_Inserted, 
                    __Sources_Updating, 
                    __Sources_Updated, 
                    __Sources_Deleting, 
                    __Sources_Deleted, 
                    __Sources_Validate);
            
            /// <summary>
            /// Declaring a private constructor stops the compiler from supplying an accessible
            /// default one. Together with abstract, this means no code outside the class body can
            /// construct or subclass DetailsClass.
            /// </summary>
            private DetailsClass()
            {
            }
            
            /// <summary>
            /// Insert check for Sources. It never reads d, so the answer is the same for every
            /// service instance and every caller: true, meaning this check never blocks an insert.
            /// </summary>
            private static bool __Sources_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                // The constant is stored in a local and returned unchanged; there is no branch, so
                // false cannot come out of this method.
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for Sources; like the insert check it ignores d and always yields true.
            /// </summary>
            private static bool __Sources_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for Sources, also a constant true with d unread, so no Source deletion
            /// is refused at this point.
            /// </summary>
            private static bool __Sources_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for Sources. Returning true here leaves reads of the set unrestricted by
            /// this method.
            /// </summary>
            private static bool __Sources_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Called with the service as d and the Source being inserted as e; the body is empty,
            /// so e reaches the next step exactly as it arrived.
            /// </summary>
            private static void __Sources_Inserting(global::LightSwitchApplication.ApplicationDataService d, Source e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a Source; with no statements it leaves both d and e untouched.
            /// </summary>
            private static void __Sources_Inserted(global::LightSwitchApplication.ApplicationDataService d, Source e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a Source. Any change to e made here would be made before the
            /// update step that follows it; as written, none is made.
            /// </summary>
            private static void __Sources_Updating(global::LightSwitchApplication.ApplicationDataService d, Source e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a Source, with an empty body.
            /// </summary>
            private static void __Sources_Updated(global::LightSwitchApplication.ApplicationDataService d, Source e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a Source; it neither inspects e nor throws, so nothing here
            /// stops the deletion.
            /// </summary>
            private static void __Sources_Deleting(global::LightSwitchApplication.ApplicationDataService d, Source e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a Source, with an empty body.
            /// </summary>
            private static void __Sources_Deleted(global::LightSwitchApplication.ApplicationDataService d, Source e)
            {
            }
            
            /// <summary>
            /// Validator for a Source. r is the results builder for this entity; since nothing is
            /// added to it, this method contributes no validation errors for Sources.
            /// </summary>
            private static void __Sources_Validate(global::LightSwitchApplication.ApplicationDataService d, Source e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Same twelve-argument layout as the Sources entry, bound to the Destinations set. The
            /// generic argument ties every hook's entity parameter to Destination, so a Source hook
            /// passed here would not compile; the checks take only d, though, so a Sources check
            /// would be accepted silently in one of these slots.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Destination> __DestinationsEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Destination>(
                    "Destinations", 
                    __Destinations_CanInsert, 
                    __Destinations_CanUpdate, 
                    __Destinations_CanDelete, 
                    __Destinations_CanRead, 
                    __Destinations_Inserting, 
                    __Destinations_Inserted, 
                    __Destinations_Updating, 
                    __Destinations_Updated, 
                    __Destinations_Deleting, 
                    __Destinations_Deleted, 
                    __Destinations_Validate);
            
            /// <summary>
            /// Insert check for Destinations: d is unread and the result is always true.
            /// </summary>
            private static bool __Destinations_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for Destinations, a constant true.
            /// </summary>
            private static bool __Destinations_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for Destinations, a constant true, so this method refuses no deletion.
            /// </summary>
            private static bool __Destinations_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for Destinations, returning true for every call.
            /// </summary>
            private static bool __Destinations_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a Destination e; empty, so e is not altered before insertion.
            /// </summary>
            private static void __Destinations_Inserting(global::LightSwitchApplication.ApplicationDataService d, Destination e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a Destination, with no statements.
            /// </summary>
            private static void __Destinations_Inserted(global::LightSwitchApplication.ApplicationDataService d, Destination e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a Destination, with no statements.
            /// </summary>
            private static void __Destinations_Updating(global::LightSwitchApplication.ApplicationDataService d, Destination e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a Destination; it reads neither d nor e.
            /// </summary>
            private static void __Destinations_Updated(global::LightSwitchApplication.ApplicationDataService d, Destination e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a Destination; it throws nothing, so it never blocks the delete.
            /// </summary>
            private static void __Destinations_Deleting(global::LightSwitchApplication.ApplicationDataService d, Destination e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a Destination, with an empty body.
            /// </summary>
            private static void __Destinations_Deleted(global::LightSwitchApplication.ApplicationDataService d, Destination e)
            {
            }
            
            /// <summary>
            /// Destination validator; r receives no entries, so this set gets no validation errors
            /// from here.
            /// </summary>
            private static void __Destinations_Validate(global::LightSwitchApplication.ApplicationDataService d, Destination e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the CityLists set with CityList entities, in the same positional order as
            /// the entries above; the string "CityLists" is the name the entry is registered under,
            /// and it must stay in step with the delegate names that follow.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, CityList> __CityListsEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, CityList>(
                    "CityLists", 
                    __CityLists_CanInsert, 
                    __CityLists_CanUpdate, 
                    __CityLists_CanDelete, 
                    __CityLists_CanRead, 
                    __CityLists_Inserting, 
                    __CityLists_Inserted, 
                    __CityLists_Updating, 
                    __CityLists_Updated, 
                    __CityLists_Deleting, 
                    __CityLists_Deleted, 
                    __CityLists_Validate);
            
            /// <summary>
            /// Insert check for CityLists; returns true without consulting d.
            /// </summary>
            private static bool __CityLists_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for CityLists; always true.
            /// </summary>
            private static bool __CityLists_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for CityLists; always true.
            /// </summary>
            private static bool __CityLists_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for CityLists; always true, so reads of city rows pass this method.
            /// </summary>
            private static bool __CityLists_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a CityList; its empty body passes e through unchanged.
            /// </summary>
            private static void __CityLists_Inserting(global::LightSwitchApplication.ApplicationDataService d, CityList e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a CityList; nothing runs here.
            /// </summary>
            private static void __CityLists_Inserted(global::LightSwitchApplication.ApplicationDataService d, CityList e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a CityList; nothing runs here.
            /// </summary>
            private static void __CityLists_Updating(global::LightSwitchApplication.ApplicationDataService d, CityList e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a CityList; nothing runs here.
            /// </summary>
            private static void __CityLists_Updated(global::LightSwitchApplication.ApplicationDataService d, CityList e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a CityList; with no throw or check, deletion is not blocked.
            /// </summary>
            private static void __CityLists_Deleting(global::LightSwitchApplication.ApplicationDataService d, CityList e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a CityList; nothing runs here.
            /// </summary>
            private static void __CityLists_Deleted(global::LightSwitchApplication.ApplicationDataService d, CityList e)
            {
            }
            
            /// <summary>
            /// CityList validator; it leaves the builder r empty.
            /// </summary>
            private static void __CityLists_Validate(global::LightSwitchApplication.ApplicationDataService d, CityList e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the StateLists set with StateList entities; twelve positional arguments in
            /// the same order as the Sources entry.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, StateList> __StateListsEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, StateList>(
                    "StateLists", 
                    __StateLists_CanInsert, 
                    __StateLists_CanUpdate, 
                    __StateLists_CanDelete, 
                    __StateLists_CanRead, 
                    __StateLists_Inserting, 
                    __StateLists_Inserted, 
                    __StateLists_Updating, 
                    __StateLists_Updated, 
                    __StateLists_Deleting, 
                    __StateLists_Deleted, 
                    __StateLists_Validate);
            
            /// <summary>
            /// Insert check for StateLists: constant true.
            /// </summary>
            private static bool __StateLists_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for StateLists: constant true.
            /// </summary>
            private static bool __StateLists_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for StateLists: constant true.
            /// </summary>
            private static bool __StateLists_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for StateLists: constant true.
            /// </summary>
            private static bool __StateLists_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a StateList; empty.
            /// </summary>
            private static void __StateLists_Inserting(global::LightSwitchApplication.ApplicationDataService d, StateList e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a StateList; empty.
            /// </summary>
            private static void __StateLists_Inserted(global::LightSwitchApplication.ApplicationDataService d, StateList e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a StateList; empty.
            /// </summary>
            private static void __StateLists_Updating(global::LightSwitchApplication.ApplicationDataService d, StateList e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a StateList; empty.
            /// </summary>
            private static void __StateLists_Updated(global::LightSwitchApplication.ApplicationDataService d, StateList e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a StateList; empty, so it never stops a delete.
            /// </summary>
            private static void __StateLists_Deleting(global::LightSwitchApplication.ApplicationDataService d, StateList e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a StateList; empty.
            /// </summary>
            private static void __StateLists_Deleted(global::LightSwitchApplication.ApplicationDataService d, StateList e)
            {
            }
            
            /// <summary>
            /// StateList validator; no result is added to r.
            /// </summary>
            private static void __StateLists_Validate(global::LightSwitchApplication.ApplicationDataService d, StateList e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the TruckOwners set with TruckOwner entities. Its read check below governs
            /// only this entity set; the TruckOwner queries further down have their own CanExecute
            /// methods.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, TruckOwner> __TruckOwnersEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, TruckOwner>(
                    "TruckOwners", 
                    __TruckOwners_CanInsert, 
                    __TruckOwners_CanUpdate, 
                    __TruckOwners_CanDelete, 
                    __TruckOwners_CanRead, 
                    __TruckOwners_Inserting, 
                    __TruckOwners_Inserted, 
                    __TruckOwners_Updating, 
                    __TruckOwners_Updated, 
                    __TruckOwners_Deleting, 
                    __TruckOwners_Deleted, 
                    __TruckOwners_Validate);
            
            /// <summary>
            /// Insert check for TruckOwners; returns true whatever d holds.
            /// </summary>
            private static bool __TruckOwners_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for TruckOwners; true for every call.
            /// </summary>
            private static bool __TruckOwners_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for TruckOwners; true for every call.
            /// </summary>
            private static bool __TruckOwners_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for TruckOwners; true for every call.
            /// </summary>
            private static bool __TruckOwners_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a TruckOwner; e passes through untouched.
            /// </summary>
            private static void __TruckOwners_Inserting(global::LightSwitchApplication.ApplicationDataService d, TruckOwner e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a TruckOwner; no statements.
            /// </summary>
            private static void __TruckOwners_Inserted(global::LightSwitchApplication.ApplicationDataService d, TruckOwner e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a TruckOwner; no statements.
            /// </summary>
            private static void __TruckOwners_Updating(global::LightSwitchApplication.ApplicationDataService d, TruckOwner e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a TruckOwner; no statements.
            /// </summary>
            private static void __TruckOwners_Updated(global::LightSwitchApplication.ApplicationDataService d, TruckOwner e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a TruckOwner; no statements, so nothing is checked before
            /// removal.
            /// </summary>
            private static void __TruckOwners_Deleting(global::LightSwitchApplication.ApplicationDataService d, TruckOwner e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a TruckOwner; no statements.
            /// </summary>
            private static void __TruckOwners_Deleted(global::LightSwitchApplication.ApplicationDataService d, TruckOwner e)
            {
            }
            
            /// <summary>
            /// TruckOwner validator; r is left without entries.
            /// </summary>
            private static void __TruckOwners_Validate(global::LightSwitchApplication.ApplicationDataService d, TruckOwner e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the Carriers set with Carrier entities, same argument order as every other
            /// entity-set entry in this class.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Carrier> __CarriersEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Carrier>(
                    "Carriers", 
                    __Carriers_CanInsert, 
                    __Carriers_CanUpdate, 
                    __Carriers_CanDelete, 
                    __Carriers_CanRead, 
                    __Carriers_Inserting, 
                    __Carriers_Inserted, 
                    __Carriers_Updating, 
                    __Carriers_Updated, 
                    __Carriers_Deleting, 
                    __Carriers_Deleted, 
                    __Carriers_Validate);
            
            /// <summary>
            /// Insert check for Carriers; always true.
            /// </summary>
            private static bool __Carriers_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for Carriers; always true.
            /// </summary>
            private static bool __Carriers_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for Carriers; always true.
            /// </summary>
            private static bool __Carriers_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for Carriers; always true.
            /// </summary>
            private static bool __Carriers_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a Carrier; empty body.
            /// </summary>
            private static void __Carriers_Inserting(global::LightSwitchApplication.ApplicationDataService d, Carrier e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a Carrier; empty body.
            /// </summary>
            private static void __Carriers_Inserted(global::LightSwitchApplication.ApplicationDataService d, Carrier e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a Carrier; empty body.
            /// </summary>
            private static void __Carriers_Updating(global::LightSwitchApplication.ApplicationDataService d, Carrier e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a Carrier; empty body.
            /// </summary>
            private static void __Carriers_Updated(global::LightSwitchApplication.ApplicationDataService d, Carrier e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a Carrier; empty body, so no delete is refused here.
            /// </summary>
            private static void __Carriers_Deleting(global::LightSwitchApplication.ApplicationDataService d, Carrier e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a Carrier; empty body.
            /// </summary>
            private static void __Carriers_Deleted(global::LightSwitchApplication.ApplicationDataService d, Carrier e)
            {
            }
            
            /// <summary>
            /// Carrier validator; adds nothing to r.
            /// </summary>
            private static void __Carriers_Validate(global::LightSwitchApplication.ApplicationDataService d, Carrier e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the Drivers set with Driver entities, registered under the name "Drivers".
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Driver> __DriversEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Driver>(
                    "Drivers", 
                    __Drivers_CanInsert, 
                    __Drivers_CanUpdate, 
                    __Drivers_CanDelete, 
                    __Drivers_CanRead, 
                    __Drivers_Inserting, 
                    __Drivers_Inserted, 
                    __Drivers_Updating, 
                    __Drivers_Updated, 
                    __Drivers_Deleting, 
                    __Drivers_Deleted, 
                    __Drivers_Validate);
            
            /// <summary>
            /// Insert check for Drivers; yields true with d unused.
            /// </summary>
            private static bool __Drivers_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for Drivers; yields true.
            /// </summary>
            private static bool __Drivers_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for Drivers; yields true.
            /// </summary>
            private static bool __Drivers_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for Drivers; yields true.
            /// </summary>
            private static bool __Drivers_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a Driver; e is not modified.
            /// </summary>
            private static void __Drivers_Inserting(global::LightSwitchApplication.ApplicationDataService d, Driver e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a Driver; nothing happens.
            /// </summary>
            private static void __Drivers_Inserted(global::LightSwitchApplication.ApplicationDataService d, Driver e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a Driver; nothing happens.
            /// </summary>
            private static void __Drivers_Updating(global::LightSwitchApplication.ApplicationDataService d, Driver e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a Driver; nothing happens.
            /// </summary>
            private static void __Drivers_Updated(global::LightSwitchApplication.ApplicationDataService d, Driver e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a Driver; nothing happens and nothing is thrown.
            /// </summary>
            private static void __Drivers_Deleting(global::LightSwitchApplication.ApplicationDataService d, Driver e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a Driver; nothing happens.
            /// </summary>
            private static void __Drivers_Deleted(global::LightSwitchApplication.ApplicationDataService d, Driver e)
            {
            }
            
            /// <summary>
            /// Driver validator; r gets no results.
            /// </summary>
            private static void __Drivers_Validate(global::LightSwitchApplication.ApplicationDataService d, Driver e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the Products set with Product entities, built in the same positional
            /// order.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Product> __ProductsEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, Product>(
                    "Products", 
                    __Products_CanInsert, 
                    __Products_CanUpdate, 
                    __Products_CanDelete, 
                    __Products_CanRead, 
                    __Products_Inserting, 
                    __Products_Inserted, 
                    __Products_Updating, 
                    __Products_Updated, 
                    __Products_Deleting, 
                    __Products_Deleted, 
                    __Products_Validate);
            
            /// <summary>
            /// Insert check for Products; constant true.
            /// </summary>
            private static bool __Products_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for Products; constant true.
            /// </summary>
            private static bool __Products_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for Products; constant true.
            /// </summary>
            private static bool __Products_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for Products; constant true.
            /// </summary>
            private static bool __Products_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a Product; passes e through unchanged.
            /// </summary>
            private static void __Products_Inserting(global::LightSwitchApplication.ApplicationDataService d, Product e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a Product; no work.
            /// </summary>
            private static void __Products_Inserted(global::LightSwitchApplication.ApplicationDataService d, Product e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a Product; no work.
            /// </summary>
            private static void __Products_Updating(global::LightSwitchApplication.ApplicationDataService d, Product e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a Product; no work.
            /// </summary>
            private static void __Products_Updated(global::LightSwitchApplication.ApplicationDataService d, Product e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a Product; no work, so deletion proceeds.
            /// </summary>
            private static void __Products_Deleting(global::LightSwitchApplication.ApplicationDataService d, Product e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a Product; no work.
            /// </summary>
            private static void __Products_Deleted(global::LightSwitchApplication.ApplicationDataService d, Product e)
            {
            }
            
            /// <summary>
            /// Product validator; no entries go into r.
            /// </summary>
            private static void __Products_Validate(global::LightSwitchApplication.ApplicationDataService d, Product e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the OrderHeaders set with OrderHeader entities; the SearchOrder query
            /// further down also returns OrderHeader rows but has its own separate entry.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, OrderHeader> __OrderHeadersEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, OrderHeader>(
                    "OrderHeaders", 
                    __OrderHeaders_CanInsert, 
                    __OrderHeaders_CanUpdate, 
                    __OrderHeaders_CanDelete, 
                    __OrderHeaders_CanRead, 
                    __OrderHeaders_Inserting, 
                    __OrderHeaders_Inserted, 
                    __OrderHeaders_Updating, 
                    __OrderHeaders_Updated, 
                    __OrderHeaders_Deleting, 
                    __OrderHeaders_Deleted, 
                    __OrderHeaders_Validate);
            
            /// <summary>
            /// Insert check for OrderHeaders; returns true.
            /// </summary>
            private static bool __OrderHeaders_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for OrderHeaders; returns true.
            /// </summary>
            private static bool __OrderHeaders_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for OrderHeaders; returns true.
            /// </summary>
            private static bool __OrderHeaders_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for OrderHeaders; returns true.
            /// </summary>
            private static bool __OrderHeaders_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for an OrderHeader; empty.
            /// </summary>
            private static void __OrderHeaders_Inserting(global::LightSwitchApplication.ApplicationDataService d, OrderHeader e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for an OrderHeader; empty.
            /// </summary>
            private static void __OrderHeaders_Inserted(global::LightSwitchApplication.ApplicationDataService d, OrderHeader e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for an OrderHeader; empty.
            /// </summary>
            private static void __OrderHeaders_Updating(global::LightSwitchApplication.ApplicationDataService d, OrderHeader e)
            {
            }
            
            /// <summary>
            /// Post-update hook for an OrderHeader; empty.
            /// </summary>
            private static void __OrderHeaders_Updated(global::LightSwitchApplication.ApplicationDataService d, OrderHeader e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for an OrderHeader; empty.
            /// </summary>
            private static void __OrderHeaders_Deleting(global::LightSwitchApplication.ApplicationDataService d, OrderHeader e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for an OrderHeader; empty.
            /// </summary>
            private static void __OrderHeaders_Deleted(global::LightSwitchApplication.ApplicationDataService d, OrderHeader e)
            {
            }
            
            /// <summary>
            /// OrderHeader validator; leaves r empty.
            /// </summary>
            private static void __OrderHeaders_Validate(global::LightSwitchApplication.ApplicationDataService d, OrderHeader e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the PaymentDetails set with PaymentDetail entities. Its validator, unlike
            /// those of the other sets, forwards into the service instance, so this is the one set
            /// whose validation can be changed without touching DetailsClass.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, PaymentDetail> __PaymentDetailsEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, PaymentDetail>(
                    "PaymentDetails", 
                    __PaymentDetails_CanInsert, 
                    __PaymentDetails_CanUpdate, 
                    __PaymentDetails_CanDelete, 
                    __PaymentDetails_CanRead, 
                    __PaymentDetails_Inserting, 
                    __PaymentDetails_Inserted, 
                    __PaymentDetails_Updating, 
                    __PaymentDetails_Updated, 
                    __PaymentDetails_Deleting, 
                    __PaymentDetails_Deleted, 
                    __PaymentDetails_Validate);
            
            /// <summary>
            /// Insert check for PaymentDetails; always true.
            /// </summary>
            private static bool __PaymentDetails_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for PaymentDetails; always true.
            /// </summary>
            private static bool __PaymentDetails_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for PaymentDetails; always true.
            /// </summary>
            private static bool __PaymentDetails_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for PaymentDetails; always true.
            /// </summary>
            private static bool __PaymentDetails_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for a PaymentDetail; empty.
            /// </summary>
            private static void __PaymentDetails_Inserting(global::LightSwitchApplication.ApplicationDataService d, PaymentDetail e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for a PaymentDetail; empty.
            /// </summary>
            private static void __PaymentDetails_Inserted(global::LightSwitchApplication.ApplicationDataService d, PaymentDetail e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for a PaymentDetail; empty.
            /// </summary>
            private static void __PaymentDetails_Updating(global::LightSwitchApplication.ApplicationDataService d, PaymentDetail e)
            {
            }
            
            /// <summary>
            /// Post-update hook for a PaymentDetail; empty.
            /// </summary>
            private static void __PaymentDetails_Updated(global::LightSwitchApplication.ApplicationDataService d, PaymentDetail e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for a PaymentDetail; empty.
            /// </summary>
            private static void __PaymentDetails_Deleting(global::LightSwitchApplication.ApplicationDataService d, PaymentDetail e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for a PaymentDetail; empty.
            /// </summary>
            private static void __PaymentDetails_Deleted(global::LightSwitchApplication.ApplicationDataService d, PaymentDetail e)
            {
            }
            
            /// <summary>
            /// Validator for a PaymentDetail that delegates instead of returning at once; d is the
            /// service, e the entity and r the results builder.
            /// </summary>
            private static void __PaymentDetails_Validate(global::LightSwitchApplication.ApplicationDataService d, PaymentDetail e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
                // Passes e and the same builder r to the private instance method
                // PaymentDetails_Validate, so any result that method adds to r is what this
                // validator reports. The static method can call it because nested types may reach
                // private members of their enclosing type.
                d.PaymentDetails_Validate(e, r);
            }
            
            /// <summary>
            /// Entry for the InvoiceHeaders set with InvoiceHeader entities, same twelve-argument
            /// layout.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, InvoiceHeader> __InvoiceHeadersEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, InvoiceHeader>(
                    "InvoiceHeaders", 
                    __InvoiceHeaders_CanInsert, 
                    __InvoiceHeaders_CanUpdate, 
                    __InvoiceHeaders_CanDelete, 
                    __InvoiceHeaders_CanRead, 
                    __InvoiceHeaders_Inserting, 
                    __InvoiceHeaders_Inserted, 
                    __InvoiceHeaders_Updating, 
                    __InvoiceHeaders_Updated, 
                    __InvoiceHeaders_Deleting, 
                    __InvoiceHeaders_Deleted, 
                    __InvoiceHeaders_Validate);
            
            /// <summary>
            /// Insert check for InvoiceHeaders; true for every call.
            /// </summary>
            private static bool __InvoiceHeaders_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for InvoiceHeaders; true for every call.
            /// </summary>
            private static bool __InvoiceHeaders_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for InvoiceHeaders; true for every call.
            /// </summary>
            private static bool __InvoiceHeaders_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for InvoiceHeaders; true for every call.
            /// </summary>
            private static bool __InvoiceHeaders_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for an InvoiceHeader; empty body.
            /// </summary>
            private static void __InvoiceHeaders_Inserting(global::LightSwitchApplication.ApplicationDataService d, InvoiceHeader e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for an InvoiceHeader; empty body.
            /// </summary>
            private static void __InvoiceHeaders_Inserted(global::LightSwitchApplication.ApplicationDataService d, InvoiceHeader e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for an InvoiceHeader; empty body.
            /// </summary>
            private static void __InvoiceHeaders_Updating(global::LightSwitchApplication.ApplicationDataService d, InvoiceHeader e)
            {
            }
            
            /// <summary>
            /// Post-update hook for an InvoiceHeader; empty body.
            /// </summary>
            private static void __InvoiceHeaders_Updated(global::LightSwitchApplication.ApplicationDataService d, InvoiceHeader e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for an InvoiceHeader; empty body.
            /// </summary>
            private static void __InvoiceHeaders_Deleting(global::LightSwitchApplication.ApplicationDataService d, InvoiceHeader e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for an InvoiceHeader; empty body.
            /// </summary>
            private static void __InvoiceHeaders_Deleted(global::LightSwitchApplication.ApplicationDataService d, InvoiceHeader e)
            {
            }
            
            /// <summary>
            /// InvoiceHeader validator; r receives nothing.
            /// </summary>
            private static void __InvoiceHeaders_Validate(global::LightSwitchApplication.ApplicationDataService d, InvoiceHeader e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// Entry for the InvoiceDetails set with InvoiceDetail entities; it is the last of the
            /// twelve entity-set entries.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, InvoiceDetail> __InvoiceDetailsEntry = new Microsoft.LightSwitch.Details.Framework.Server.EntitySetEntry<ApplicationDataService, InvoiceDetail>(
                    "InvoiceDetails", 
                    __InvoiceDetails_CanInsert, 
                    __InvoiceDetails_CanUpdate, 
                    __InvoiceDetails_CanDelete, 
                    __InvoiceDetails_CanRead, 
                    __InvoiceDetails_Inserting, 
                    __InvoiceDetails_Inserted, 
                    __InvoiceDetails_Updating, 
                    __InvoiceDetails_Updated, 
                    __InvoiceDetails_Deleting, 
                    __InvoiceDetails_Deleted, 
                    __InvoiceDetails_Validate);
            
            /// <summary>
            /// Insert check for InvoiceDetails; true.
            /// </summary>
            private static bool __InvoiceDetails_CanInsert(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Update check for InvoiceDetails; true.
            /// </summary>
            private static bool __InvoiceDetails_CanUpdate(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Delete check for InvoiceDetails; true.
            /// </summary>
            private static bool __InvoiceDetails_CanDelete(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Read check for InvoiceDetails; true.
            /// </summary>
            private static bool __InvoiceDetails_CanRead(global::LightSwitchApplication.ApplicationDataService d)
            {
                bool r = true;
                return r;
            }
            
            /// <summary>
            /// Pre-insert hook for an InvoiceDetail; empty.
            /// </summary>
            private static void __InvoiceDetails_Inserting(global::LightSwitchApplication.ApplicationDataService d, InvoiceDetail e)
            {
            }
            
            /// <summary>
            /// Post-insert hook for an InvoiceDetail; empty.
            /// </summary>
            private static void __InvoiceDetails_Inserted(global::LightSwitchApplication.ApplicationDataService d, InvoiceDetail e)
            {
            }
            
            /// <summary>
            /// Pre-update hook for an InvoiceDetail; empty.
            /// </summary>
            private static void __InvoiceDetails_Updating(global::LightSwitchApplication.ApplicationDataService d, InvoiceDetail e)
            {
            }
            
            /// <summary>
            /// Post-update hook for an InvoiceDetail; empty.
            /// </summary>
            private static void __InvoiceDetails_Updated(global::LightSwitchApplication.ApplicationDataService d, InvoiceDetail e)
            {
            }
            
            /// <summary>
            /// Pre-delete hook for an InvoiceDetail; empty.
            /// </summary>
            private static void __InvoiceDetails_Deleting(global::LightSwitchApplication.ApplicationDataService d, InvoiceDetail e)
            {
            }
            
            /// <summary>
            /// Post-delete hook for an InvoiceDetail; empty.
            /// </summary>
            private static void __InvoiceDetails_Deleted(global::LightSwitchApplication.ApplicationDataService d, InvoiceDetail e)
            {
            }
            
            /// <summary>
            /// InvoiceDetail validator; r receives nothing.
            /// </summary>
            private static void __InvoiceDetails_Validate(global::LightSwitchApplication.ApplicationDataService d, InvoiceDetail e, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder r)
            {
            }
            
            /// <summary>
            /// OperationEntry for the save operation, taking five positional arguments: the name, a
            /// CanExecute check, then Executing, Executed and Failed hooks. It has no preprocessing
            /// slot, unlike the query entries below. Executing and Executed share a signature, so
            /// swapping them would compile while reversing when each runs.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.OperationEntry<ApplicationDataService> __SaveChangesEntry = new Microsoft.LightSwitch.Details.Framework.Server.OperationEntry<ApplicationDataService>(
                    "SaveChanges", 
                    __SaveChanges_CanExecute, 
                    __SaveChanges_Executing,
                    __SaveChanges_Executed,
                    __SaveChanges_Failed);
            
            /// <summary>
            /// Unlike the entity-set checks, this receives a proposed answer r and returns it
            /// unchanged, so this layer neither grants nor refuses the save; the outcome is
            /// whatever the caller passed in.
            /// </summary>
            private static bool __SaveChanges_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Runs with the operation arguments in args before the save; the body is empty, so
            /// args is neither read nor changed.
            /// </summary>
            private static void __SaveChanges_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-save hook; args is accepted but not handed on, so the instance method it calls
            /// cannot see the operation arguments.
            /// </summary>
            private static void __SaveChanges_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Calls the private instance method SaveChanges_Executed on d; this is the only
                // route from the save operation into the service instance.
                d.SaveChanges_Executed();
            }
            
            /// <summary>
            /// Failure hook for the save, given the arguments and the exception ex. Nothing here
            /// rethrows, logs or wraps ex, so how the failure surfaces is decided by whatever
            /// invoked this hook.
            /// </summary>
            private static void __SaveChanges_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// QueryOperationEntry for Sources_Single with six positional arguments: name,
            /// CanExecute, Executing, Executed, Failed and PreprocessQuery. Executing and Executed
            /// share a signature, so their order must be kept by hand.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source> __Sources_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source>(
                    "Sources_Single", 
                    __Sources_Single_CanExecute, 
                    __Sources_Single_Executing, 
                    __Sources_Single_Executed, 
                    __Sources_Single_Failed, 
                    __Sources_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission: returns the incoming r, so Sources_Single is allowed
            /// exactly when the caller's proposed answer is true.
            /// </summary>
            private static bool __Sources_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for Sources_Single; no statements.
            /// </summary>
            private static void __Sources_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for Sources_Single; no statements.
            /// </summary>
            private static void __Sources_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for Sources_Single; ex is received and left alone.
            /// </summary>
            private static void __Sources_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Picks the query out of the argument array and returns it without adding any filter,
            /// ordering or paging.
            /// </summary>
            private static global::System.Linq.IQueryable<Source> __Sources_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Reads slot 1, so the array must have at least two elements, or an
                // IndexOutOfRangeException is thrown; slot 0 holds a value this method never
                // reads. A non-null value of any other type fails the cast with
                // InvalidCastException, while null casts to null and is returned as null.
                global::System.Linq.IQueryable<Source> query = (global::System.Linq.IQueryable<Source>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Sources_SingleOrDefault, laid out the same as Sources_Single and also
            /// reading its query from slot 1.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source> __Sources_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source>(
                    "Sources_SingleOrDefault", 
                    __Sources_SingleOrDefault_CanExecute, 
                    __Sources_SingleOrDefault_Executing, 
                    __Sources_SingleOrDefault_Executed, 
                    __Sources_SingleOrDefault_Failed, 
                    __Sources_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Returns r unchanged for Sources_SingleOrDefault.
            /// </summary>
            private static bool __Sources_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for Sources_SingleOrDefault; empty.
            /// </summary>
            private static void __Sources_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for Sources_SingleOrDefault; empty.
            /// </summary>
            private static void __Sources_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for Sources_SingleOrDefault; empty.
            /// </summary>
            private static void __Sources_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the incoming Source query as is.
            /// </summary>
            private static global::System.Linq.IQueryable<Source> __Sources_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1, as for Sources_Single; a two-element array such as [x, q] yields q.
                global::System.Linq.IQueryable<Source> query = (global::System.Linq.IQueryable<Source>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Sources_All. Its preprocessor reads slot 0, unlike the Single variants, so
            /// no argument comes before the query.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source> __Sources_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source>(
                    "Sources_All", 
                    __Sources_All_CanExecute, 
                    __Sources_All_Executing, 
                    __Sources_All_Executed, 
                    __Sources_All_Failed, 
                    __Sources_All_PreprocessQuery);
            
            /// <summary>
            /// Returns r unchanged for Sources_All.
            /// </summary>
            private static bool __Sources_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for Sources_All; empty.
            /// </summary>
            private static void __Sources_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for Sources_All; empty.
            /// </summary>
            private static void __Sources_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for Sources_All; empty.
            /// </summary>
            private static void __Sources_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Hands back the whole incoming Source query untouched.
            /// </summary>
            private static global::System.Linq.IQueryable<Source> __Sources_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0 is the first element, so an empty array throws IndexOutOfRangeException;
                // for a one-element array [q] the result is q.
                global::System.Linq.IQueryable<Source> query = (global::System.Linq.IQueryable<Source>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for Destinations_Single, with the same six-argument layout as Sources_Single.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination> __Destinations_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination>(
                    "Destinations_Single", 
                    __Destinations_Single_CanExecute, 
                    __Destinations_Single_Executing, 
                    __Destinations_Single_Executed, 
                    __Destinations_Single_Failed, 
                    __Destinations_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Destinations_Single.
            /// </summary>
            private static bool __Destinations_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for Destinations_Single; empty.
            /// </summary>
            private static void __Destinations_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for Destinations_Single; empty.
            /// </summary>
            private static void __Destinations_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for Destinations_Single; empty.
            /// </summary>
            private static void __Destinations_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Destination query from the arguments unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Destination> __Destinations_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1; fewer than two elements throws, and a wrong element type fails the cast.
                global::System.Linq.IQueryable<Destination> query = (global::System.Linq.IQueryable<Destination>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Destinations_SingleOrDefault, also reading its query from slot 1.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination> __Destinations_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination>(
                    "Destinations_SingleOrDefault", 
                    __Destinations_SingleOrDefault_CanExecute, 
                    __Destinations_SingleOrDefault_Executing, 
                    __Destinations_SingleOrDefault_Executed, 
                    __Destinations_SingleOrDefault_Failed, 
                    __Destinations_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Destinations_SingleOrDefault.
            /// </summary>
            private static bool __Destinations_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Destinations_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Destinations_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Destinations_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Destination query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Destination> __Destinations_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1, matching the Single variant of the same set.
                global::System.Linq.IQueryable<Destination> query = (global::System.Linq.IQueryable<Destination>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Destinations_All, whose preprocessor reads slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination> __Destinations_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination>(
                    "Destinations_All", 
                    __Destinations_All_CanExecute, 
                    __Destinations_All_Executing, 
                    __Destinations_All_Executed, 
                    __Destinations_All_Failed, 
                    __Destinations_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Destinations_All.
            /// </summary>
            private static bool __Destinations_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Destinations_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Destinations_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Destinations_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the full Destination query untouched.
            /// </summary>
            private static global::System.Linq.IQueryable<Destination> __Destinations_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0, so the query is the first argument and nothing precedes it.
                global::System.Linq.IQueryable<Destination> query = (global::System.Linq.IQueryable<Destination>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for CityLists_Single over CityList, with the standard six-argument query
            /// layout.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList> __CityLists_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList>(
                    "CityLists_Single", 
                    __CityLists_Single_CanExecute, 
                    __CityLists_Single_Executing, 
                    __CityLists_Single_Executed, 
                    __CityLists_Single_Failed, 
                    __CityLists_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for CityLists_Single.
            /// </summary>
            private static bool __CityLists_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __CityLists_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __CityLists_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __CityLists_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the CityList query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<CityList> __CityLists_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1; an array of length two or more is required.
                global::System.Linq.IQueryable<CityList> query = (global::System.Linq.IQueryable<CityList>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for CityLists_SingleOrDefault, reading slot 1.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList> __CityLists_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList>(
                    "CityLists_SingleOrDefault", 
                    __CityLists_SingleOrDefault_CanExecute, 
                    __CityLists_SingleOrDefault_Executing, 
                    __CityLists_SingleOrDefault_Executed, 
                    __CityLists_SingleOrDefault_Failed, 
                    __CityLists_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for CityLists_SingleOrDefault.
            /// </summary>
            private static bool __CityLists_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __CityLists_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __CityLists_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __CityLists_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the CityList query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<CityList> __CityLists_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1, the same position as CityLists_Single.
                global::System.Linq.IQueryable<CityList> query = (global::System.Linq.IQueryable<CityList>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for CityLists_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList> __CityLists_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList>(
                    "CityLists_All", 
                    __CityLists_All_CanExecute, 
                    __CityLists_All_Executing, 
                    __CityLists_All_Executed, 
                    __CityLists_All_Failed, 
                    __CityLists_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for CityLists_All.
            /// </summary>
            private static bool __CityLists_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __CityLists_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __CityLists_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __CityLists_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns every CityList the incoming query yields.
            /// </summary>
            private static global::System.Linq.IQueryable<CityList> __CityLists_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0; an empty array throws IndexOutOfRangeException.
                global::System.Linq.IQueryable<CityList> query = (global::System.Linq.IQueryable<CityList>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for StateLists_Single over StateList.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList> __StateLists_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList>(
                    "StateLists_Single", 
                    __StateLists_Single_CanExecute, 
                    __StateLists_Single_Executing, 
                    __StateLists_Single_Executed, 
                    __StateLists_Single_Failed, 
                    __StateLists_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for StateLists_Single.
            /// </summary>
            private static bool __StateLists_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __StateLists_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __StateLists_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __StateLists_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the StateList query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<StateList> __StateLists_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<StateList> query = (global::System.Linq.IQueryable<StateList>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for StateLists_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList> __StateLists_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList>(
                    "StateLists_SingleOrDefault", 
                    __StateLists_SingleOrDefault_CanExecute, 
                    __StateLists_SingleOrDefault_Executing, 
                    __StateLists_SingleOrDefault_Executed, 
                    __StateLists_SingleOrDefault_Failed, 
                    __StateLists_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for StateLists_SingleOrDefault.
            /// </summary>
            private static bool __StateLists_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __StateLists_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __StateLists_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __StateLists_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the StateList query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<StateList> __StateLists_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<StateList> query = (global::System.Linq.IQueryable<StateList>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for StateLists_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList> __StateLists_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList>(
                    "StateLists_All", 
                    __StateLists_All_CanExecute, 
                    __StateLists_All_Executing, 
                    __StateLists_All_Executed, 
                    __StateLists_All_Failed, 
                    __StateLists_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for StateLists_All.
            /// </summary>
            private static bool __StateLists_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __StateLists_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __StateLists_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __StateLists_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the StateList query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<StateList> __StateLists_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<StateList> query = (global::System.Linq.IQueryable<StateList>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for TruckOwners_Single over TruckOwner.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner> __TruckOwners_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner>(
                    "TruckOwners_Single", 
                    __TruckOwners_Single_CanExecute, 
                    __TruckOwners_Single_Executing, 
                    __TruckOwners_Single_Executed, 
                    __TruckOwners_Single_Failed, 
                    __TruckOwners_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for TruckOwners_Single.
            /// </summary>
            private static bool __TruckOwners_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __TruckOwners_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __TruckOwners_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __TruckOwners_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the TruckOwner query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<TruckOwner> __TruckOwners_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<TruckOwner> query = (global::System.Linq.IQueryable<TruckOwner>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for TruckOwners_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner> __TruckOwners_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner>(
                    "TruckOwners_SingleOrDefault", 
                    __TruckOwners_SingleOrDefault_CanExecute, 
                    __TruckOwners_SingleOrDefault_Executing, 
                    __TruckOwners_SingleOrDefault_Executed, 
                    __TruckOwners_SingleOrDefault_Failed, 
                    __TruckOwners_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for TruckOwners_SingleOrDefault.
            /// </summary>
            private static bool __TruckOwners_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __TruckOwners_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __TruckOwners_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __TruckOwners_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the TruckOwner query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<TruckOwner> __TruckOwners_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<TruckOwner> query = (global::System.Linq.IQueryable<TruckOwner>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for TruckOwners_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner> __TruckOwners_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner>(
                    "TruckOwners_All", 
                    __TruckOwners_All_CanExecute, 
                    __TruckOwners_All_Executing, 
                    __TruckOwners_All_Executed, 
                    __TruckOwners_All_Failed, 
                    __TruckOwners_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for TruckOwners_All.
            /// </summary>
            private static bool __TruckOwners_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __TruckOwners_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __TruckOwners_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __TruckOwners_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the TruckOwner query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<TruckOwner> __TruckOwners_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<TruckOwner> query = (global::System.Linq.IQueryable<TruckOwner>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for Carriers_Single over Carrier.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier> __Carriers_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier>(
                    "Carriers_Single", 
                    __Carriers_Single_CanExecute, 
                    __Carriers_Single_Executing, 
                    __Carriers_Single_Executed, 
                    __Carriers_Single_Failed, 
                    __Carriers_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Carriers_Single.
            /// </summary>
            private static bool __Carriers_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Carriers_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Carriers_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Carriers_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Carrier query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Carrier> __Carriers_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<Carrier> query = (global::System.Linq.IQueryable<Carrier>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Carriers_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier> __Carriers_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier>(
                    "Carriers_SingleOrDefault", 
                    __Carriers_SingleOrDefault_CanExecute, 
                    __Carriers_SingleOrDefault_Executing, 
                    __Carriers_SingleOrDefault_Executed, 
                    __Carriers_SingleOrDefault_Failed, 
                    __Carriers_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Carriers_SingleOrDefault.
            /// </summary>
            private static bool __Carriers_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Carriers_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Carriers_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Carriers_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Carrier query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Carrier> __Carriers_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<Carrier> query = (global::System.Linq.IQueryable<Carrier>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Carriers_All. It reads slot 0, unlike AllCarrier further down, which
            /// returns the same entity type but reads slot 1.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier> __Carriers_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier>(
                    "Carriers_All", 
                    __Carriers_All_CanExecute, 
                    __Carriers_All_Executing, 
                    __Carriers_All_Executed, 
                    __Carriers_All_Failed, 
                    __Carriers_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Carriers_All.
            /// </summary>
            private static bool __Carriers_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Carriers_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Carriers_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Carriers_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Carrier query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Carrier> __Carriers_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<Carrier> query = (global::System.Linq.IQueryable<Carrier>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for Drivers_Single over Driver.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Driver> __Drivers_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Driver>(
                    "Drivers_Single", 
                    __Drivers_Single_CanExecute, 
                    __Drivers_Single_Executing, 
                    __Drivers_Single_Executed, 
                    __Drivers_Single_Failed, 
                    __Drivers_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Drivers_Single.
            /// </summary>
            private static bool __Drivers_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Drivers_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Drivers_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Drivers_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Driver query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Driver> __Drivers_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<Driver> query = (global::System.Linq.IQueryable<Driver>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Drivers_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Driver> __Drivers_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Driver>(
                    "Drivers_SingleOrDefault", 
                    __Drivers_SingleOrDefault_CanExecute, 
                    __Drivers_SingleOrDefault_Executing, 
                    __Drivers_SingleOrDefault_Executed, 
                    __Drivers_SingleOrDefault_Failed, 
                    __Drivers_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Drivers_SingleOrDefault.
            /// </summary>
            private static bool __Drivers_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Drivers_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Drivers_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Drivers_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Driver query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Driver> __Drivers_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<Driver> query = (global::System.Linq.IQueryable<Driver>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Drivers_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Driver> __Drivers_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Driver>(
                    "Drivers_All", 
                    __Drivers_All_CanExecute, 
                    __Drivers_All_Executing, 
                    __Drivers_All_Executed, 
                    __Drivers_All_Failed, 
                    __Drivers_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Drivers_All.
            /// </summary>
            private static bool __Drivers_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Drivers_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Drivers_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Drivers_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Driver query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Driver> __Drivers_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<Driver> query = (global::System.Linq.IQueryable<Driver>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for Products_Single over Product.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Product> __Products_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Product>(
                    "Products_Single", 
                    __Products_Single_CanExecute, 
                    __Products_Single_Executing, 
                    __Products_Single_Executed, 
                    __Products_Single_Failed, 
                    __Products_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Products_Single.
            /// </summary>
            private static bool __Products_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Products_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Products_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Products_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Product query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Product> __Products_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<Product> query = (global::System.Linq.IQueryable<Product>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Products_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Product> __Products_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Product>(
                    "Products_SingleOrDefault", 
                    __Products_SingleOrDefault_CanExecute, 
                    __Products_SingleOrDefault_Executing, 
                    __Products_SingleOrDefault_Executed, 
                    __Products_SingleOrDefault_Failed, 
                    __Products_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Products_SingleOrDefault.
            /// </summary>
            private static bool __Products_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Products_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Products_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Products_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Product query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Product> __Products_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<Product> query = (global::System.Linq.IQueryable<Product>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for Products_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Product> __Products_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Product>(
                    "Products_All", 
                    __Products_All_CanExecute, 
                    __Products_All_Executing, 
                    __Products_All_Executed, 
                    __Products_All_Failed, 
                    __Products_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for Products_All.
            /// </summary>
            private static bool __Products_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __Products_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __Products_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __Products_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Product query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Product> __Products_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<Product> query = (global::System.Linq.IQueryable<Product>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for OrderHeaders_Single over OrderHeader.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader> __OrderHeaders_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader>(
                    "OrderHeaders_Single", 
                    __OrderHeaders_Single_CanExecute, 
                    __OrderHeaders_Single_Executing, 
                    __OrderHeaders_Single_Executed, 
                    __OrderHeaders_Single_Failed, 
                    __OrderHeaders_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for OrderHeaders_Single.
            /// </summary>
            private static bool __OrderHeaders_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __OrderHeaders_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __OrderHeaders_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __OrderHeaders_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the OrderHeader query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<OrderHeader> __OrderHeaders_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<OrderHeader> query = (global::System.Linq.IQueryable<OrderHeader>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for OrderHeaders_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader> __OrderHeaders_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader>(
                    "OrderHeaders_SingleOrDefault", 
                    __OrderHeaders_SingleOrDefault_CanExecute, 
                    __OrderHeaders_SingleOrDefault_Executing, 
                    __OrderHeaders_SingleOrDefault_Executed, 
                    __OrderHeaders_SingleOrDefault_Failed, 
                    __OrderHeaders_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for OrderHeaders_SingleOrDefault.
            /// </summary>
            private static bool __OrderHeaders_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __OrderHeaders_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __OrderHeaders_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __OrderHeaders_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the OrderHeader query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<OrderHeader> __OrderHeaders_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<OrderHeader> query = (global::System.Linq.IQueryable<OrderHeader>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for OrderHeaders_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader> __OrderHeaders_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader>(
                    "OrderHeaders_All", 
                    __OrderHeaders_All_CanExecute, 
                    __OrderHeaders_All_Executing, 
                    __OrderHeaders_All_Executed, 
                    __OrderHeaders_All_Failed, 
                    __OrderHeaders_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for OrderHeaders_All.
            /// </summary>
            private static bool __OrderHeaders_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __OrderHeaders_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __OrderHeaders_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __OrderHeaders_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the OrderHeader query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<OrderHeader> __OrderHeaders_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<OrderHeader> query = (global::System.Linq.IQueryable<OrderHeader>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for PaymentDetails_Single over PaymentDetail. Its preprocessing does not call
            /// the PaymentDetails validator, which is reached only through the entity-set entry.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, PaymentDetail> __PaymentDetails_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, PaymentDetail>(
                    "PaymentDetails_Single", 
                    __PaymentDetails_Single_CanExecute, 
                    __PaymentDetails_Single_Executing, 
                    __PaymentDetails_Single_Executed, 
                    __PaymentDetails_Single_Failed, 
                    __PaymentDetails_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for PaymentDetails_Single.
            /// </summary>
            private static bool __PaymentDetails_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __PaymentDetails_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __PaymentDetails_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __PaymentDetails_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the PaymentDetail query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<PaymentDetail> __PaymentDetails_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<PaymentDetail> query = (global::System.Linq.IQueryable<PaymentDetail>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for PaymentDetails_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, PaymentDetail> __PaymentDetails_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, PaymentDetail>(
                    "PaymentDetails_SingleOrDefault", 
                    __PaymentDetails_SingleOrDefault_CanExecute, 
                    __PaymentDetails_SingleOrDefault_Executing, 
                    __PaymentDetails_SingleOrDefault_Executed, 
                    __PaymentDetails_SingleOrDefault_Failed, 
                    __PaymentDetails_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for PaymentDetails_SingleOrDefault.
            /// </summary>
            private static bool __PaymentDetails_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __PaymentDetails_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __PaymentDetails_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __PaymentDetails_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the PaymentDetail query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<PaymentDetail> __PaymentDetails_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<PaymentDetail> query = (global::System.Linq.IQueryable<PaymentDetail>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for PaymentDetails_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, PaymentDetail> __PaymentDetails_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, PaymentDetail>(
                    "PaymentDetails_All", 
                    __PaymentDetails_All_CanExecute, 
                    __PaymentDetails_All_Executing, 
                    __PaymentDetails_All_Executed, 
                    __PaymentDetails_All_Failed, 
                    __PaymentDetails_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for PaymentDetails_All.
            /// </summary>
            private static bool __PaymentDetails_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __PaymentDetails_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __PaymentDetails_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __PaymentDetails_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the PaymentDetail query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<PaymentDetail> __PaymentDetails_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<PaymentDetail> query = (global::System.Linq.IQueryable<PaymentDetail>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for the CitybyState query over CityList. Its preprocessor calls no instance
            /// method, unlike StateByCity below, so nothing in this class narrows the query it
            /// receives.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList> __CitybyStateEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, CityList>(
                    "CitybyState", 
                    __CitybyState_CanExecute, 
                    __CitybyState_Executing, 
                    __CitybyState_Executed, 
                    __CitybyState_Failed, 
                    __CitybyState_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for CitybyState.
            /// </summary>
            private static bool __CitybyState_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for CitybyState; empty.
            /// </summary>
            private static void __CitybyState_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for CitybyState; empty.
            /// </summary>
            private static void __CitybyState_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for CitybyState; empty.
            /// </summary>
            private static void __CitybyState_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the CityList query exactly as received, so the rows are whatever the
            /// incoming query already selects.
            /// </summary>
            private static global::System.Linq.IQueryable<CityList> __CitybyState_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1, so one argument precedes the query; it is not read here.
                global::System.Linq.IQueryable<CityList> query = (global::System.Linq.IQueryable<CityList>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for the SearchSource query over Source, whose argument array places the query
            /// after three other values.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source> __SearchSourceEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Source>(
                    "SearchSource", 
                    __SearchSource_CanExecute, 
                    __SearchSource_Executing, 
                    __SearchSource_Executed, 
                    __SearchSource_Failed, 
                    __SearchSource_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for SearchSource.
            /// </summary>
            private static bool __SearchSource_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for SearchSource; empty.
            /// </summary>
            private static void __SearchSource_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for SearchSource; empty.
            /// </summary>
            private static void __SearchSource_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for SearchSource; empty.
            /// </summary>
            private static void __SearchSource_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Source query unchanged; the three leading arguments are not read here.
            /// </summary>
            private static global::System.Linq.IQueryable<Source> __SearchSource_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 3 requires an array of at least four elements; with [a, b, c, q] the result
                // is q, and a three-element array throws IndexOutOfRangeException.
                global::System.Linq.IQueryable<Source> query = (global::System.Linq.IQueryable<Source>)args[3];
                return query;
            }
            
            /// <summary>
            /// Entry for SearchDestination over Destination, with the same slot-3 layout as
            /// SearchSource.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination> __SearchDestinationEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Destination>(
                    "SearchDestination", 
                    __SearchDestination_CanExecute, 
                    __SearchDestination_Executing, 
                    __SearchDestination_Executed, 
                    __SearchDestination_Failed, 
                    __SearchDestination_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for SearchDestination.
            /// </summary>
            private static bool __SearchDestination_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for SearchDestination; empty.
            /// </summary>
            private static void __SearchDestination_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for SearchDestination; empty.
            /// </summary>
            private static void __SearchDestination_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for SearchDestination; empty.
            /// </summary>
            private static void __SearchDestination_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Destination query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Destination> __SearchDestination_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 3, so at least four elements are needed.
                global::System.Linq.IQueryable<Destination> query = (global::System.Linq.IQueryable<Destination>)args[3];
                return query;
            }
            
            /// <summary>
            /// Entry for SearchCarrier over Carrier, whose query sits after two other values.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier> __SearchCarrierEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier>(
                    "SearchCarrier", 
                    __SearchCarrier_CanExecute, 
                    __SearchCarrier_Executing, 
                    __SearchCarrier_Executed, 
                    __SearchCarrier_Failed, 
                    __SearchCarrier_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for SearchCarrier.
            /// </summary>
            private static bool __SearchCarrier_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for SearchCarrier; empty.
            /// </summary>
            private static void __SearchCarrier_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for SearchCarrier; empty.
            /// </summary>
            private static void __SearchCarrier_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for SearchCarrier; empty.
            /// </summary>
            private static void __SearchCarrier_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Carrier query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Carrier> __SearchCarrier_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 2 needs at least three elements; for [a, b, q] the result is q.
                global::System.Linq.IQueryable<Carrier> query = (global::System.Linq.IQueryable<Carrier>)args[2];
                return query;
            }
            
            /// <summary>
            /// Entry for SearchTruckOwner over TruckOwner, also with its query in slot 2.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner> __SearchTruckOwnerEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner>(
                    "SearchTruckOwner", 
                    __SearchTruckOwner_CanExecute, 
                    __SearchTruckOwner_Executing, 
                    __SearchTruckOwner_Executed, 
                    __SearchTruckOwner_Failed, 
                    __SearchTruckOwner_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for SearchTruckOwner.
            /// </summary>
            private static bool __SearchTruckOwner_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for SearchTruckOwner; empty.
            /// </summary>
            private static void __SearchTruckOwner_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for SearchTruckOwner; empty.
            /// </summary>
            private static void __SearchTruckOwner_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for SearchTruckOwner; empty.
            /// </summary>
            private static void __SearchTruckOwner_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the TruckOwner query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<TruckOwner> __SearchTruckOwner_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 2.
                global::System.Linq.IQueryable<TruckOwner> query = (global::System.Linq.IQueryable<TruckOwner>)args[2];
                return query;
            }
            
            /// <summary>
            /// Entry for SearchOrder over OrderHeader, which has the widest argument array in this
            /// class.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader> __SearchOrderEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, OrderHeader>(
                    "SearchOrder", 
                    __SearchOrder_CanExecute, 
                    __SearchOrder_Executing, 
                    __SearchOrder_Executed, 
                    __SearchOrder_Failed, 
                    __SearchOrder_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for SearchOrder.
            /// </summary>
            private static bool __SearchOrder_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for SearchOrder; empty.
            /// </summary>
            private static void __SearchOrder_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for SearchOrder; empty.
            /// </summary>
            private static void __SearchOrder_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for SearchOrder; empty.
            /// </summary>
            private static void __SearchOrder_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the OrderHeader query unchanged; none of the seven leading values is read
            /// here.
            /// </summary>
            private static global::System.Linq.IQueryable<OrderHeader> __SearchOrder_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 7 means an array of at least eight elements, slots 0 to 6 coming first; an
                // array of length seven or less throws IndexOutOfRangeException.
                global::System.Linq.IQueryable<OrderHeader> query = (global::System.Linq.IQueryable<OrderHeader>)args[7];
                return query;
            }
            
            /// <summary>
            /// Entry for CarriersByOwner over Carrier, with one value ahead of the query.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier> __CarriersByOwnerEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier>(
                    "CarriersByOwner", 
                    __CarriersByOwner_CanExecute, 
                    __CarriersByOwner_Executing, 
                    __CarriersByOwner_Executed, 
                    __CarriersByOwner_Failed, 
                    __CarriersByOwner_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for CarriersByOwner.
            /// </summary>
            private static bool __CarriersByOwner_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for CarriersByOwner; empty.
            /// </summary>
            private static void __CarriersByOwner_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for CarriersByOwner; empty.
            /// </summary>
            private static void __CarriersByOwner_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for CarriersByOwner; empty.
            /// </summary>
            private static void __CarriersByOwner_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Carrier query unchanged; the leading value in slot 0 is not applied
            /// here.
            /// </summary>
            private static global::System.Linq.IQueryable<Carrier> __CarriersByOwner_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<Carrier> query = (global::System.Linq.IQueryable<Carrier>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for AllCarrier over Carrier. Unlike Carriers_All, which reads its query from
            /// slot 0, this reads slot 1, so it expects one argument before the query.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier> __AllCarrierEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, Carrier>(
                    "AllCarrier", 
                    __AllCarrier_CanExecute, 
                    __AllCarrier_Executing, 
                    __AllCarrier_Executed, 
                    __AllCarrier_Failed, 
                    __AllCarrier_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for AllCarrier.
            /// </summary>
            private static bool __AllCarrier_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for AllCarrier; empty.
            /// </summary>
            private static void __AllCarrier_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for AllCarrier; empty.
            /// </summary>
            private static void __AllCarrier_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for AllCarrier; empty.
            /// </summary>
            private static void __AllCarrier_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the Carrier query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<Carrier> __AllCarrier_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1; passing a single-element array here would throw
                // IndexOutOfRangeException, whereas the same array suits Carriers_All.
                global::System.Linq.IQueryable<Carrier> query = (global::System.Linq.IQueryable<Carrier>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for OwnerByCarrier over TruckOwner, one of two queries whose preprocessing
            /// forwards into the service instance.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner> __OwnerByCarrierEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, TruckOwner>(
                    "OwnerByCarrier", 
                    __OwnerByCarrier_CanExecute, 
                    __OwnerByCarrier_Executing, 
                    __OwnerByCarrier_Executed, 
                    __OwnerByCarrier_Failed, 
                    __OwnerByCarrier_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for OwnerByCarrier.
            /// </summary>
            private static bool __OwnerByCarrier_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for OwnerByCarrier; empty.
            /// </summary>
            private static void __OwnerByCarrier_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for OwnerByCarrier; empty.
            /// </summary>
            private static void __OwnerByCarrier_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for OwnerByCarrier; empty.
            /// </summary>
            private static void __OwnerByCarrier_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Extracts the query, lets the instance method replace it, then returns whatever is
            /// left in the local. The order matters: the local must hold the incoming query before
            /// the ref call, and the return must follow the call to pick up a replacement.
            /// </summary>
            private static global::System.Linq.IQueryable<TruckOwner> __OwnerByCarrier_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1 holds the query; slot 0 holds the nullable int read on the next line.
                global::System.Linq.IQueryable<TruckOwner> query = (global::System.Linq.IQueryable<TruckOwner>)args[1];
                // Unboxes slot 0 to int?: a null element becomes an int? with no value, a boxed
                // int becomes that value, and any other boxed type, such as a long, throws
                // InvalidCastException. Passing query by ref lets OwnerByCarrier_PreprocessQuery
                // assign a new query that this method then returns.
                d.OwnerByCarrier_PreprocessQuery((global::System.Nullable<int>)args[0], ref query);
                return query;
            }
            
            /// <summary>
            /// Entry for StateByCity over StateList; its preprocessor calls the instance method
            /// spelled StatebyCity_PreprocessQuery.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList> __StateByCityEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, StateList>(
                    "StateByCity", 
                    __StateByCity_CanExecute, 
                    __StateByCity_Executing, 
                    __StateByCity_Executed, 
                    __StateByCity_Failed, 
                    __StateByCity_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for StateByCity.
            /// </summary>
            private static bool __StateByCity_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook for StateByCity; empty.
            /// </summary>
            private static void __StateByCity_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook for StateByCity; empty.
            /// </summary>
            private static void __StateByCity_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook for StateByCity; empty.
            /// </summary>
            private static void __StateByCity_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Same shape as the OwnerByCarrier preprocessor: read the query, let the instance
            /// method replace it through ref, and return the local afterwards.
            /// </summary>
            private static global::System.Linq.IQueryable<StateList> __StateByCity_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                global::System.Linq.IQueryable<StateList> query = (global::System.Linq.IQueryable<StateList>)args[1];
                // Slot 0 is unboxed to int? under the same rules (null gives no value, a boxed int
                // gives its value, another type throws), then passed with the query to
                // StatebyCity_PreprocessQuery.
                d.StatebyCity_PreprocessQuery((global::System.Nullable<int>)args[0], ref query);
                return query;
            }
            
            /// <summary>
            /// Entry for InvoiceHeaders_Single over InvoiceHeader.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceHeader> __InvoiceHeaders_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceHeader>(
                    "InvoiceHeaders_Single", 
                    __InvoiceHeaders_Single_CanExecute, 
                    __InvoiceHeaders_Single_Executing, 
                    __InvoiceHeaders_Single_Executed, 
                    __InvoiceHeaders_Single_Failed, 
                    __InvoiceHeaders_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for InvoiceHeaders_Single.
            /// </summary>
            private static bool __InvoiceHeaders_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the InvoiceHeader query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<InvoiceHeader> __InvoiceHeaders_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<InvoiceHeader> query = (global::System.Linq.IQueryable<InvoiceHeader>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for InvoiceHeaders_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceHeader> __InvoiceHeaders_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceHeader>(
                    "InvoiceHeaders_SingleOrDefault", 
                    __InvoiceHeaders_SingleOrDefault_CanExecute, 
                    __InvoiceHeaders_SingleOrDefault_Executing, 
                    __InvoiceHeaders_SingleOrDefault_Executed, 
                    __InvoiceHeaders_SingleOrDefault_Failed, 
                    __InvoiceHeaders_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for InvoiceHeaders_SingleOrDefault.
            /// </summary>
            private static bool __InvoiceHeaders_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the InvoiceHeader query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<InvoiceHeader> __InvoiceHeaders_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<InvoiceHeader> query = (global::System.Linq.IQueryable<InvoiceHeader>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for InvoiceHeaders_All, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceHeader> __InvoiceHeaders_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceHeader>(
                    "InvoiceHeaders_All", 
                    __InvoiceHeaders_All_CanExecute, 
                    __InvoiceHeaders_All_Executing, 
                    __InvoiceHeaders_All_Executed, 
                    __InvoiceHeaders_All_Failed, 
                    __InvoiceHeaders_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for InvoiceHeaders_All.
            /// </summary>
            private static bool __InvoiceHeaders_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __InvoiceHeaders_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the InvoiceHeader query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<InvoiceHeader> __InvoiceHeaders_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<InvoiceHeader> query = (global::System.Linq.IQueryable<InvoiceHeader>)args[0];
                return query;
            }
            
            /// <summary>
            /// Entry for InvoiceDetails_Single over InvoiceDetail.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceDetail> __InvoiceDetails_SingleEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceDetail>(
                    "InvoiceDetails_Single", 
                    __InvoiceDetails_Single_CanExecute, 
                    __InvoiceDetails_Single_Executing, 
                    __InvoiceDetails_Single_Executed, 
                    __InvoiceDetails_Single_Failed, 
                    __InvoiceDetails_Single_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for InvoiceDetails_Single.
            /// </summary>
            private static bool __InvoiceDetails_Single_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __InvoiceDetails_Single_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __InvoiceDetails_Single_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __InvoiceDetails_Single_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the InvoiceDetail query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<InvoiceDetail> __InvoiceDetails_Single_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<InvoiceDetail> query = (global::System.Linq.IQueryable<InvoiceDetail>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for InvoiceDetails_SingleOrDefault.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceDetail> __InvoiceDetails_SingleOrDefaultEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceDetail>(
                    "InvoiceDetails_SingleOrDefault", 
                    __InvoiceDetails_SingleOrDefault_CanExecute, 
                    __InvoiceDetails_SingleOrDefault_Executing, 
                    __InvoiceDetails_SingleOrDefault_Executed, 
                    __InvoiceDetails_SingleOrDefault_Failed, 
                    __InvoiceDetails_SingleOrDefault_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for InvoiceDetails_SingleOrDefault.
            /// </summary>
            private static bool __InvoiceDetails_SingleOrDefault_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __InvoiceDetails_SingleOrDefault_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __InvoiceDetails_SingleOrDefault_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __InvoiceDetails_SingleOrDefault_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the InvoiceDetail query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<InvoiceDetail> __InvoiceDetails_SingleOrDefault_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 1.
                global::System.Linq.IQueryable<InvoiceDetail> query = (global::System.Linq.IQueryable<InvoiceDetail>)args[1];
                return query;
            }
            
            /// <summary>
            /// Entry for InvoiceDetails_All, the last query entry, reading slot 0.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private static readonly global::Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceDetail> __InvoiceDetails_AllEntry = new Microsoft.LightSwitch.Details.Framework.Server.QueryOperationEntry<ApplicationDataService, InvoiceDetail>(
                    "InvoiceDetails_All", 
                    __InvoiceDetails_All_CanExecute, 
                    __InvoiceDetails_All_Executing, 
                    __InvoiceDetails_All_Executed, 
                    __InvoiceDetails_All_Failed, 
                    __InvoiceDetails_All_PreprocessQuery);
            
            /// <summary>
            /// Pass-through permission for InvoiceDetails_All.
            /// </summary>
            private static bool __InvoiceDetails_All_CanExecute(global::LightSwitchApplication.ApplicationDataService d, bool r)
            {
                return r;
            }
            
            /// <summary>
            /// Pre-execution hook; empty.
            /// </summary>
            private static void __InvoiceDetails_All_Executing(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Post-execution hook; empty.
            /// </summary>
            private static void __InvoiceDetails_All_Executed(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
            }
            
            /// <summary>
            /// Failure hook; empty.
            /// </summary>
            private static void __InvoiceDetails_All_Failed(global::LightSwitchApplication.ApplicationDataService d, object[] args, global::System.Exception ex)
            {
            }
            
            /// <summary>
            /// Returns the InvoiceDetail query unchanged.
            /// </summary>
            private static global::System.Linq.IQueryable<InvoiceDetail> __InvoiceDetails_All_PreprocessQuery(global::LightSwitchApplication.ApplicationDataService d, object[] args)
            {
                // Slot 0.
                global::System.Linq.IQueryable<InvoiceDetail> query = (global::System.Linq.IQueryable<InvoiceDetail>)args[0];
                return query;
            }
        }

        /// <summary>
        /// Private shortcut to the application object. It reads the static Application.Current on
        /// every access rather than caching it, so every service instance sees the same object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private LightSwitchApplication.Application Application
        {
            get
            {
                // Evaluated on each get, so whatever Application.Current refers to at that moment
                // is returned.
                return LightSwitchApplication.Application.Current;
            }
        }
        
        /// <summary>
        /// Private, typed view of the workspace held in this service's Details, giving access to
        /// LightSwitchApplication.DataWorkspace members without a cast at each use.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private global::LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                // Explicit cast of Details.DataWorkspace: a null value yields null, and an object
                // of any other type throws InvalidCastException at this point.
                return ((global::LightSwitchApplication.DataWorkspace)(this.Details.DataWorkspace));
            }
        }
        
        /// <summary>
        /// Instance method reached after a save through __SaveChanges_Executed, with this as the d
        /// passed there. It takes no arguments and its body is empty, so a completed save triggers
        /// no further action.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void SaveChanges_Executed()
        {
        }
        
        /// <summary>
        /// Instance side of PaymentDetail validation, called by __PaymentDetails_Validate with the
        /// entity and its results builder. The body adds nothing to results, so a PaymentDetail
        /// gets no errors from here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void PaymentDetails_Validate(PaymentDetail entity, global::Microsoft.LightSwitch.EntitySetValidationResultsBuilder results)
        {
        }
        
        /// <summary>
        /// Called by the OwnerByCarrier preprocessor with the unboxed Id, which may have no value,
        /// and the query by ref. Whatever query is left in the ref parameter is what the query
        /// returns; with the empty body the incoming query comes back unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void OwnerByCarrier_PreprocessQuery(global::System.Nullable<int> Id, ref global::System.Linq.IQueryable<TruckOwner> query)
        {
        }
        
        /// <summary>
        /// Called by the StateByCity preprocessor under the same contract: Id may have no value,
        /// and any query assigned to the ref parameter replaces the incoming one. The body is
        /// empty, so the StateList query is returned as received.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StatebyCity_PreprocessQuery(global::System.Nullable<int> Id, ref global::System.Linq.IQueryable<StateList> query)
        {
        }
    }
}

#pragma warning restore 1591
