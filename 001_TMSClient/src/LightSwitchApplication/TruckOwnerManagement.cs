namespace LightSwitchApplication
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Client;
    using Microsoft.LightSwitch.Framework;
    using Microsoft.LightSwitch.Framework.Client;
    using Microsoft.LightSwitch.Details;
    using Microsoft.LightSwitch.Details.Framework;
    using Microsoft.LightSwitch.Details.Framework.Base;
    using Microsoft.LightSwitch.Details.Framework.Client;


    #region Screen

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed class TruckOwnerManagement
        : Microsoft.LightSwitch.Framework.Client.ScreenObject<TruckOwnerManagement, TruckOwnerManagement.DetailsClass>
    {
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private TruckOwnerManagement(global::System.Nullable<int> Id)
                : 
                base("LightSwitchApplication:TruckOwnerManagement")
        {
            this.Id = Id;
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>.Initialize(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public new static TruckOwnerManagement CreateInstance(global::System.Nullable<int> Id)
        {
            return new TruckOwnerManagement(Id);
        }
        
        #region Properties

        /// <summary>
        /// Gets the Application for this screen.
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private Application Application
        {
            get
            {
                return global::LightSwitchApplication.Application.Current;
            }
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private DataWorkspace DataWorkspace
        {
            get
            {
                return (DataWorkspace)((global::Microsoft.LightSwitch.Details.Client.IScreenDetails)this.Details).DataWorkspace;
            }
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public TruckOwner TruckOwnerProperty
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .GetValue<TruckOwner>(this, DetailsClass.PropertySetProperties.TruckOwnerProperty);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .SetValue<TruckOwner>(this, DetailsClass.PropertySetProperties.TruckOwnerProperty, value);
            }
        }

        /// <summary>
        /// Gets the Carriers for this screen.
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public VisualCollection<Carrier> Carriers
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .GetValue<Carrier>(this, DetailsClass.PropertySetProperties.Carriers);
            }
        }

        /// <summary>
        /// Gets the OrderHeaders for this screen.
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public VisualCollection<OrderHeader> OrderHeaders
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .GetValue<OrderHeader>(this, DetailsClass.PropertySetProperties.OrderHeaders);
            }
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public global::System.Nullable<int> Id
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .GetValue<global::System.Nullable<int>>(this, DetailsClass.PropertySetProperties.Id);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .SetValue<global::System.Nullable<int>>(this, DetailsClass.PropertySetProperties.Id, value);
            }
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public TruckOwner TruckOwner
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .GetValue<TruckOwner>(this, DetailsClass.PropertySetProperties.TruckOwner);
            }
        }

        /// <summary>
        /// Gets the CitybyState for this screen.
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public VisualCollection<CityList> CitybyState
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>
                    .GetValue<CityList>(this, DetailsClass.PropertySetProperties.CitybyState);
            }
        }

        #endregion

        #region Commands

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void CarriersAddAndEditNew()
        {
            ((Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<TruckOwnerManagement, DetailsClass>)this.Details.Methods.CarriersAddAndEditNew.CreateInvocation()).Execute();
        }

        /// <summary>
        /// Initiates a edit of SelectedItem
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void CarriersEditSelected()
        {
            ((Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<TruckOwnerManagement, DetailsClass>)this.Details.Methods.CarriersEditSelected.CreateInvocation()).Execute();
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void OrderHeadersAddAndEditNew()
        {
            ((Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<TruckOwnerManagement, DetailsClass>)this.Details.Methods.OrderHeadersAddAndEditNew.CreateInvocation()).Execute();
        }

        /// <summary>
        /// Initiates a edit of SelectedItem
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void OrderHeadersEditSelected()
        {
            ((Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<TruckOwnerManagement, DetailsClass>)this.Details.Methods.OrderHeadersEditSelected.CreateInvocation()).Execute();
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void NewTruckOwner()
        {
            ((Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<TruckOwnerManagement, DetailsClass>)this.Details.Methods.NewTruckOwner.CreateInvocation()).Execute();
        }

        #endregion

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void TruckOwnerManagement_InitializeDataWorkspace(List<Microsoft.LightSwitch.IDataService> saveChangesTo)
        {
            if (this.Id.HasValue)
                this.TruckOwnerProperty = this.TruckOwner;
            else
                this.TruckOwnerProperty = new TruckOwner();

        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void TruckOwnerManagement_Saved()
        {
            this.Close(false);
            Application.Current.ShowDefaultScreen(this.TruckOwnerProperty);
        }
        private void CarriersAddAndEditNew_CanExecute(ref bool result)
        {
        }

        private void CarriersAddAndEditNew_Execute()
        {
            this.Application.ShowCarrierManagement(default(global::System.Nullable<int>));
        }

        private void CarriersEditSelected_CanExecute(ref bool result)
        {
        }

        private void CarriersEditSelected_Execute()
        {
            this.Application.ShowCarrierManagement(this.Carriers.SelectedItem.Id);
        }

        private void OrderHeadersAddAndEditNew_CanExecute(ref bool result)
        {
        }

        private void OrderHeadersAddAndEditNew_Execute()
        {
            this.Application.ShowOrderManagement(default(global::System.Nullable<int>));
        }

        private void OrderHeadersEditSelected_CanExecute(ref bool result)
        {
        }

        private void OrderHeadersEditSelected_Execute()
        {
            this.Application.ShowOrderManagement(this.OrderHeaders.SelectedItem.Id);
        }

        private void NewTruckOwner_Execute()
        {
            this.TruckOwnerProperty = new TruckOwner();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [DebuggerNonUserCode()]
        public sealed class DetailsClass
        : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass, DetailsClass.PropertySet, DetailsClass.CommandSet, DetailsClass.MethodSet>
        {
            static DetailsClass()
            {
                System.Action<TruckOwnerManagement, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService>> __TruckOwnerManagement_InitializeDataWorkspaceInvoker = delegate(TruckOwnerManagement s, System.Collections.Generic.List<Microsoft.LightSwitch.IDataService> saveChangesTo)
                {
                    s.TruckOwnerManagement_InitializeDataWorkspace(saveChangesTo);
                };
                System.Func<TruckOwnerManagement, System.Boolean> __TruckOwnerManagement_SavingInvoker = delegate(TruckOwnerManagement s)
                {
                    System.Boolean handled = false;
                    return handled;
                };
                System.Action<TruckOwnerManagement> __TruckOwnerManagement_SavedInvoker = delegate(TruckOwnerManagement s)
                {
                    s.TruckOwnerManagement_Saved();
                };
                System.Func<TruckOwnerManagement, System.Boolean> __TruckOwnerManagement_ClosingInvoker = delegate(TruckOwnerManagement s)
                {
                    System.Boolean handled = false;
                    return handled;
                };
                System.Action<TruckOwnerManagement> __TruckOwnerManagement_CreatedInvoker = delegate(TruckOwnerManagement s)
                { };
                System.Action<TruckOwnerManagement> __TruckOwnerManagement_ActivatedInvoker = delegate(TruckOwnerManagement s)
                { };
                System.Func<TruckOwnerManagement, System.Exception, System.Boolean> __TruckOwnerManagement_SaveErrorInvoker = delegate(TruckOwnerManagement s, System.Exception ex)
                {
                    System.Boolean handled = false;
                    return handled;
                };

                __TruckOwnerManagementEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>.Entry(
                                        __TruckOwnerManagement_InitializeDataWorkspaceInvoker, 
                                        __TruckOwnerManagement_SavingInvoker, 
                                        __TruckOwnerManagement_SavedInvoker, 
                                        __TruckOwnerManagement_ClosingInvoker, 
                                        __TruckOwnerManagement_CreatedInvoker, 
                                        __TruckOwnerManagement_ActivatedInvoker, 
                                        __TruckOwnerManagement_SaveErrorInvoker);

                // Make sure the property, command and method entries are initialized
                var propertyEntry = PropertySetProperties.TruckOwnerProperty;
                var commandEntry = CommandSetProperties.CarriersAddAndEditNew;
                var methodEntry = MethodSetProperties.CarriersAddAndEditNew;
            }

            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<TruckOwnerManagement, DetailsClass>.Entry __TruckOwnerManagementEntry;

            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Data _TruckOwnerProperty;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, Carrier>.Data _Carriers;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, OrderHeader>.Data _OrderHeaders;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, global::System.Nullable<int>>.Data _Id;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Data _TruckOwner;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, CityList>.Data _CitybyState;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data _CarriersAddAndEditNewCommand;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data _CarriersEditSelectedCommand;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data _OrderHeadersAddAndEditNewCommand;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data _OrderHeadersEditSelectedCommand;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data _NewTruckOwnerCommand;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data _CarriersAddAndEditNewMethod;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data _CarriersEditSelectedMethod;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data _OrderHeadersAddAndEditNewMethod;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data _OrderHeadersEditSelectedMethod;
            [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data _NewTruckOwnerMethod;

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public DetailsClass()
                : base()
            {
            }

            #region Data

            public new PropertySet Properties
            {
                [DebuggerNonUserCode()]
                get
                {
                    return base.Properties;
                }
            }

            public new CommandSet Commands
            {
                [DebuggerNonUserCode()]
                get
                {
                    return base.Commands;
                }
            }

            public new MethodSet Methods
            {
                [DebuggerNonUserCode()]
                get
                {
                    return base.Methods;
                }
            }

            #endregion

            #region Query Functions

            private IDataServiceQueryable CarriersQuery()
            {
                if (this.Screen.TruckOwnerProperty == null)
                    return null;
                IDataServiceQueryable<Carrier> loader = (IDataServiceQueryable<Carrier>)((Microsoft.LightSwitch.Details.ILoadableProperty)this.Screen.TruckOwnerProperty.Details.Properties.Carriers).Loader;
                if (loader == null)
                    return null;
                
                return loader;
            }

            private IDataServiceQueryable OrderHeadersQuery()
            {
                if (this.Screen.TruckOwnerProperty == null)
                    return null;
                IDataServiceQueryable<OrderHeader> loader = (IDataServiceQueryable<OrderHeader>)((Microsoft.LightSwitch.Details.ILoadableProperty)this.Screen.TruckOwnerProperty.Details.Properties.OrderHeaders).Loader;
                if (loader == null)
                    return null;

                return loader
                    .Include("Source")
                    .Include("Destination")
                    .Include("Carrier")
                    .Include("Product");
            }

            private IDataServiceQueryable CitybyStateQuery(global::System.Nullable<int> StateListId)
            {
                return this.Screen.DataWorkspace.ApplicationData.CitybyState(StateListId);
            }

            #endregion

            #region PropertySet Class

            [DebuggerNonUserCode()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            public sealed class PropertySet
                : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<TruckOwnerManagement, DetailsClass>
            {
                [DebuggerNonUserCode()]
                public PropertySet()
                    : base()
                {
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, TruckOwner> TruckOwnerProperty
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, TruckOwner>)this.GetItem(PropertySetProperties.TruckOwnerProperty);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, Carrier> Carriers
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, Carrier>)this.GetItem(PropertySetProperties.Carriers);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, OrderHeader> OrderHeaders
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, OrderHeader>)this.GetItem(PropertySetProperties.OrderHeaders);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, global::System.Nullable<int>> Id
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, global::System.Nullable<int>>)this.GetItem(PropertySetProperties.Id);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<TruckOwnerManagement, DetailsClass, TruckOwner> TruckOwner
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<TruckOwnerManagement, DetailsClass, TruckOwner>)this.GetItem(PropertySetProperties.TruckOwner);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, CityList> CitybyState
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, CityList>)this.GetItem(PropertySetProperties.CitybyState);
                    }
                }
            }
            #endregion
            #region CommandSet Class

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public sealed class CommandSet
                : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<TruckOwnerManagement, DetailsClass>
            {
                [DebuggerNonUserCode()]
                public CommandSet()
                    : base()
                {
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass> CarriersAddAndEditNew
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>)this.GetItem(CommandSetProperties.CarriersAddAndEditNew);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass> CarriersEditSelected
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>)this.GetItem(CommandSetProperties.CarriersEditSelected);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>)this.GetItem(CommandSetProperties.OrderHeadersAddAndEditNew);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>)this.GetItem(CommandSetProperties.OrderHeadersEditSelected);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass> NewTruckOwner
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>)this.GetItem(CommandSetProperties.NewTruckOwner);
                    }
                }
            }
            #endregion
            #region MethodSet Class

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [DebuggerNonUserCode()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public sealed class MethodSet
                : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<TruckOwnerManagement, DetailsClass>
            {
                [DebuggerNonUserCode()]
                public MethodSet()
                    : base()
                {
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass> CarriersAddAndEditNew
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>)this.GetItem(MethodSetProperties.CarriersAddAndEditNew);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass> CarriersEditSelected
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>)this.GetItem(MethodSetProperties.CarriersEditSelected);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass> OrderHeadersAddAndEditNew
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>)this.GetItem(MethodSetProperties.OrderHeadersAddAndEditNew);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass> OrderHeadersEditSelected
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>)this.GetItem(MethodSetProperties.OrderHeadersEditSelected);
                    }
                }

                public Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass> NewTruckOwner
                {
                    get
                    {
                        return (Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>)this.GetItem(MethodSetProperties.NewTruckOwner);
                    }
                }
            }
            #endregion
            #region PropertySetProperties

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerNonUserCode()]
            internal sealed class PropertySetProperties
            {
                public static readonly  Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Entry TruckOwnerProperty = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Entry("TruckOwnerProperty", 
                                                                                                                                                                false,
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Data>(_TruckOwnerProperty_Stub),
                                                                                                                                                                _TruckOwnerProperty_Validate, 
                                                                                                                                                                _TruckOwnerProperty_OnValueChanged);
                public static readonly  Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, Carrier>.Entry Carriers = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, Carrier>.Entry("Carriers", 
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, Carrier>.Data>(_Carriers_Stub),
                                                                                                                                                                _Carriers_Validate, 
                                                                                                                                                                _Carriers_CreateQuery, 
                                                                                                                                                                _Carriers_SelectionChanged, 
                                                                                                                                                                _Carriers_OnCollectionChanged,
                                                                                                                                                                _Carriers_OnLoaded);
                public static readonly  Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, OrderHeader>.Entry OrderHeaders = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, OrderHeader>.Entry("OrderHeaders", 
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, OrderHeader>.Data>(_OrderHeaders_Stub),
                                                                                                                                                                _OrderHeaders_Validate, 
                                                                                                                                                                _OrderHeaders_CreateQuery, 
                                                                                                                                                                _OrderHeaders_SelectionChanged, 
                                                                                                                                                                _OrderHeaders_OnCollectionChanged,
                                                                                                                                                                _OrderHeaders_OnLoaded);
                public static readonly  Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, global::System.Nullable<int>>.Entry Id = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, global::System.Nullable<int>>.Entry("Id", 
                                                                                                                                                                false,
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, global::System.Nullable<int>>.Data>(_Id_Stub),
                                                                                                                                                                _Id_Validate, 
                                                                                                                                                                _Id_OnValueChanged);
                public static readonly  Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Entry TruckOwner = new Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Entry("TruckOwner", 
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Data>(_TruckOwner_Stub),
                                                                                                                                                                _TruckOwner_Validate, 
                                                                                                                                                                _TruckOwner_CreateQuery, 
                                                                                                                                                                _TruckOwner_OnValueChanged,
                                                                                                                                                                _TruckOwner_OnLoaded);
                public static readonly  Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, CityList>.Entry CitybyState = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, CityList>.Entry("CitybyState", 
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, CityList>.Data>(_CitybyState_Stub),
                                                                                                                                                                _CitybyState_Validate, 
                                                                                                                                                                _CitybyState_CreateQuery, 
                                                                                                                                                                _CitybyState_SelectionChanged, 
                                                                                                                                                                _CitybyState_OnCollectionChanged,
                                                                                                                                                                _CitybyState_OnLoaded);

                [DebuggerNonUserCode()]
                public PropertySetProperties()
                {
                }

                private static void _TruckOwnerProperty_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._TruckOwnerProperty, sf);
                }

                private static void _TruckOwnerProperty_Validate(TruckOwnerManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static void _TruckOwnerProperty_OnValueChanged(TruckOwnerManagement s)
                {
                }

                private static void _Carriers_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, Carrier>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._Carriers, sf);
                }

                private static void _Carriers_Validate(TruckOwnerManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _Carriers_CreateQuery(DetailsClass d, object[] args)
                {
                    return d.CarriersQuery();
                }

                private static void _Carriers_SelectionChanged(TruckOwnerManagement s)
                {
                }

                private static void _Carriers_OnCollectionChanged(TruckOwnerManagement s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _Carriers_OnLoaded(TruckOwnerManagement s, bool succeeded)
                {
                }

                private static void _OrderHeaders_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, OrderHeader>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeaders, sf);
                }

                private static void _OrderHeaders_Validate(TruckOwnerManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _OrderHeaders_CreateQuery(DetailsClass d, object[] args)
                {
                    return d.OrderHeadersQuery();
                }

                private static void _OrderHeaders_SelectionChanged(TruckOwnerManagement s)
                {
                }

                private static void _OrderHeaders_OnCollectionChanged(TruckOwnerManagement s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _OrderHeaders_OnLoaded(TruckOwnerManagement s, bool succeeded)
                {
                }

                private static void _Id_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<TruckOwnerManagement, DetailsClass, global::System.Nullable<int>>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._Id, sf);
                }

                private static void _Id_Validate(TruckOwnerManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static void _Id_OnValueChanged(TruckOwnerManagement s)
                {
                }

                private static void _TruckOwner_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenReferenceProperty<TruckOwnerManagement, DetailsClass, TruckOwner>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._TruckOwner, sf);
                }

                private static void _TruckOwner_Validate(TruckOwnerManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _TruckOwner_CreateQuery(DetailsClass d, object[] args)
                {
                    return d.Screen.DataWorkspace.ApplicationData.TruckOwners.Where(o => o.Id == d.Screen.Id);
                }

                private static void _TruckOwner_OnValueChanged(TruckOwnerManagement s)
                {
                }

                private static void _TruckOwner_OnLoaded(TruckOwnerManagement s, bool succeeded)
                {
                }

                private static void _CitybyState_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<TruckOwnerManagement, DetailsClass, CityList>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._CitybyState, sf);
                }

                private static void _CitybyState_Validate(TruckOwnerManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                }

                private static Microsoft.LightSwitch.IDataServiceQueryable _CitybyState_CreateQuery(DetailsClass d, object[] args)
                {
                    return d.CitybyStateQuery((global::System.Nullable<int>)args[0]);
                }

                private static void _CitybyState_SelectionChanged(TruckOwnerManagement s)
                {
                }

                private static void _CitybyState_OnCollectionChanged(TruckOwnerManagement s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                }

                private static void _CitybyState_OnLoaded(TruckOwnerManagement s, bool succeeded)
                {
                }
            }
            #endregion
            #region CommandSetProperties

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [DebuggerNonUserCode()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal sealed class CommandSetProperties
            {
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry CarriersAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry("CarriersAddAndEditNew",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data>(_CarriersAddAndEditNew_Stub),
                                                                                                                                                                d => d.Methods.CarriersAddAndEditNew.CreateInvocation());
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry CarriersEditSelected = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry("CarriersEditSelected",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data>(_CarriersEditSelected_Stub),
                                                                                                                                                                d => d.Methods.CarriersEditSelected.CreateInvocation());
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry OrderHeadersAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry("OrderHeadersAddAndEditNew",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data>(_OrderHeadersAddAndEditNew_Stub),
                                                                                                                                                                d => d.Methods.OrderHeadersAddAndEditNew.CreateInvocation());
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry OrderHeadersEditSelected = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry("OrderHeadersEditSelected",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data>(_OrderHeadersEditSelected_Stub),
                                                                                                                                                                d => d.Methods.OrderHeadersEditSelected.CreateInvocation());
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry NewTruckOwner = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Entry("NewTruckOwner",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data>(_NewTruckOwner_Stub),
                                                                                                                                                                d => d.Methods.NewTruckOwner.CreateInvocation());

                [DebuggerNonUserCode()]
                public CommandSetProperties()
                {
                }

                private static void _CarriersAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._CarriersAddAndEditNewCommand, sf);
                }

                private static void _CarriersEditSelected_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._CarriersEditSelectedCommand, sf);
                }

                private static void _OrderHeadersAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersAddAndEditNewCommand, sf);
                }

                private static void _OrderHeadersEditSelected_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersEditSelectedCommand, sf);
                }

                private static void _NewTruckOwner_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._NewTruckOwnerCommand, sf);
                }
            }
            #endregion
            #region MethodSetProperties

            [DebuggerNonUserCode()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class MethodSetProperties
            {
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry CarriersAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry("CarriersAddAndEditNew",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data>(_CarriersAddAndEditNew_Stub),
                                                                                                                                                                _CarriersAddAndEditNew_CanInvoke,
                                                                                                                                                                _CarriersAddAndEditNew_InvokeMethod);
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry CarriersEditSelected = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry("CarriersEditSelected",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data>(_CarriersEditSelected_Stub),
                                                                                                                                                                _CarriersEditSelected_CanInvoke,
                                                                                                                                                                _CarriersEditSelected_InvokeMethod);
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry OrderHeadersAddAndEditNew = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry("OrderHeadersAddAndEditNew",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data>(_OrderHeadersAddAndEditNew_Stub),
                                                                                                                                                                _OrderHeadersAddAndEditNew_CanInvoke,
                                                                                                                                                                _OrderHeadersAddAndEditNew_InvokeMethod);
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry OrderHeadersEditSelected = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry("OrderHeadersEditSelected",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data>(_OrderHeadersEditSelected_Stub),
                                                                                                                                                                _OrderHeadersEditSelected_CanInvoke,
                                                                                                                                                                _OrderHeadersEditSelected_InvokeMethod);
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry NewTruckOwner = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Entry("NewTruckOwner",
                                                                                                                                                                new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data>(_NewTruckOwner_Stub),
                                                                                                                                                                _NewTruckOwner_CanInvoke,
                                                                                                                                                                _NewTruckOwner_InvokeMethod);

                [DebuggerNonUserCode()]
                public MethodSetProperties()
                {
                }

                private static void _CarriersAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._CarriersAddAndEditNewMethod, sf);
                }

                private static System.Exception _CarriersAddAndEditNew_CanInvoke(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    d.Screen.CarriersAddAndEditNew_CanExecute(ref result);
                    return result ? null : ex;
                }

                private static void _CarriersAddAndEditNew_InvokeMethod(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.CarriersAddAndEditNew_Execute();
                }

                private static void _CarriersEditSelected_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._CarriersEditSelectedMethod, sf);
                }

                private static System.Exception _CarriersEditSelected_CanInvoke(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    d.Screen.CarriersEditSelected_CanExecute(ref result);
                    return result ? null : ex;
                }

                private static void _CarriersEditSelected_InvokeMethod(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.CarriersEditSelected_Execute();
                }

                private static void _OrderHeadersAddAndEditNew_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersAddAndEditNewMethod, sf);
                }

                private static System.Exception _OrderHeadersAddAndEditNew_CanInvoke(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    d.Screen.OrderHeadersAddAndEditNew_CanExecute(ref result);
                    return result ? null : ex;
                }

                private static void _OrderHeadersAddAndEditNew_InvokeMethod(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.OrderHeadersAddAndEditNew_Execute();
                }

                private static void _OrderHeadersEditSelected_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._OrderHeadersEditSelectedMethod, sf);
                }

                private static System.Exception _OrderHeadersEditSelected_CanInvoke(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    d.Screen.OrderHeadersEditSelected_CanExecute(ref result);
                    return result ? null : ex;
                }

                private static void _OrderHeadersEditSelected_InvokeMethod(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.OrderHeadersEditSelected_Execute();
                }

                private static void _NewTruckOwner_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<TruckOwnerManagement, DetailsClass>.Data> c, DetailsClass d, object sf)
                {
                    c(d, ref d._NewTruckOwnerMethod, sf);
                }

                private static System.Exception _NewTruckOwner_CanInvoke(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args, System.Exception ex)
                {
                    bool result = true;
                    return result ? null : ex;
                }

                private static void _NewTruckOwner_InvokeMethod(DetailsClass d, System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    d.Screen.NewTruckOwner_Execute();
                }
            }
            #endregion
        }
    }

    #endregion

}
