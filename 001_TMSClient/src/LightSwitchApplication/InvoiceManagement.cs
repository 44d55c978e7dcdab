#pragma warning disable 1591

namespace LightSwitchApplication
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Framework.Client;
    using Microsoft.LightSwitch.Presentation;
    using Microsoft.LightSwitch.Details.Framework.Base;
    using Microsoft.LightSwitch.Details.Framework.Client;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
    public sealed partial class InvoiceManagement : ScreenObject<InvoiceManagement, InvoiceManagement.DetailsClass>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private InvoiceManagement() : 
                base("LightSwitchApplication:InvoiceManagement")
        {
            Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<InvoiceManagement, InvoiceManagement.DetailsClass>.Initialize(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static InvoiceManagement CreateInstance()
        {
            return new InvoiceManagement();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private LightSwitchApplication.Application Application
        {
            get
            {
                return LightSwitchApplication.Application.Current;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        private LightSwitchApplication.DataWorkspace DataWorkspace
        {
            get
            {
                return ((LightSwitchApplication.DataWorkspace)(this.Details.DataWorkspace));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public LightSwitchApplication.InvoiceHeader InvoiceHeaderProperty
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<LightSwitchApplication.InvoiceHeader>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.InvoiceHeaderProperty);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.SetValue<LightSwitchApplication.InvoiceHeader>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.InvoiceHeaderProperty, value);
            }
        }
        
        /// <summary>
        /// If the value of InvoiceHeaderProperty is not null, then return the results of the invokation of InvoiceDetailsQuery(),
        /// otherwise return null
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.InvoiceDetail> InvoiceDetails
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<LightSwitchApplication.InvoiceDetail>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.InvoiceDetails);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public Microsoft.LightSwitch.Framework.Client.VisualCollection<LightSwitchApplication.OrderHeader> SearchOrder
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<LightSwitchApplication.OrderHeader>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.SearchOrder);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public string SourceCompany
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.SourceCompany);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.SetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.SourceCompany, value);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public string DestinationCompany
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.DestinationCompany);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.SetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.DestinationCompany, value);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public string FirstName
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.FirstName);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.SetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.FirstName, value);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public string LastName
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.LastName);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.SetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.LastName, value);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public string CalculateInvoice
        {
            get
            {
                return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.GetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.CalculateInvoice);
            }
            set
            {
                Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.SetValue<string>(this, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.CalculateInvoice, value);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        public void NewButton()
        {
            ((Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>)(this.Details.Methods.NewButton.CreateInvocation())).Execute();
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void InvoiceManagement_InitializeDataWorkspace(global::System.Collections.Generic.List<IDataService> saveChangesTo)
        {
            this.InvoiceHeaderProperty = new InvoiceHeader();
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void InvoiceManagement_Saved()
        {
            this.Close(false);
            LightSwitchApplication.Application.Current.ShowDefaultScreen(this.InvoiceHeaderProperty);
        }
        
        private void CalculateInvoice_Changed()
        {
        }
        
        /// <summary>
        /// The invoice line under the search: how many orders the search lists and the sum of their amounts.
        /// Validation reruns it whenever the screen's data changes, so it follows the search.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void CalculateInvoice_Validate(ScreenValidationResultsBuilder results)
        {
            decimal total = 0;
            foreach (OrderHeader order in this.SearchOrder)
                total += order.Amount;
            this.CalculateInvoice = string.Format("{0} orders, total {1:0.00}", this.SearchOrder.Count, total);
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void SearchOrder_Validate(ScreenValidationResultsBuilder results)
        {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void InvoiceHeaderProperty_Validate(ScreenValidationResultsBuilder results)
        {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void InvoiceManagement_Created()
        {
            this.FindControl("CalculateInvoice").DisplayName = "";
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySet, LightSwitchApplication.InvoiceManagement.DetailsClass.CommandSet, LightSwitchApplication.InvoiceManagement.DetailsClass.MethodSet>
        {
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry __InvoiceManagementEntry;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader>.Data _InvoiceHeaderProperty;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceDetail>.Data _InvoiceDetails;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Data _SearchOrder;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data _SourceCompany;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data _DestinationCompany;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data _FirstName;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data _LastName;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data _CalculateInvoice;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Data _NewButtonCommand;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Data _NewButtonMethod;
            
            static DetailsClass()
            {
                __InvoiceManagementEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry(__InvoiceManagement_InvokeInitializeDataWorkspace, __InvoiceManagement_InvokeSavingEvent, __InvoiceManagement_InvokeSavedEvent, __InvoiceManagement_InvokeClosingEvent, __InvoiceManagement_InvokeCreated, __InvoiceManagement_InvokeActivated, __InvoiceManagement_InvokeSaveErrorEvent);
                Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader>.Entry InvoiceHeaderProperty = LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.InvoiceHeaderProperty;
                Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry NewButton = LightSwitchApplication.InvoiceManagement.DetailsClass.CommandSetProperties.NewButton;
                Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry NewButtonExecute = LightSwitchApplication.InvoiceManagement.DetailsClass.MethodSetProperties.NewButton;
            }
            
            private static void __InvoiceManagement_InvokeInitializeDataWorkspace(LightSwitchApplication.InvoiceManagement s, global::System.Collections.Generic.List<IDataService> saveChangesTo)
            {
                s.InvoiceManagement_InitializeDataWorkspace(saveChangesTo);
            }
            
            private static bool __InvoiceManagement_InvokeSavingEvent(LightSwitchApplication.InvoiceManagement s)
            {
                bool result = false;
                return result;
            }
            
            private static void __InvoiceManagement_InvokeSavedEvent(LightSwitchApplication.InvoiceManagement s)
            {
                s.InvoiceManagement_Saved();
            }
            
            private static bool __InvoiceManagement_InvokeClosingEvent(LightSwitchApplication.InvoiceManagement s)
            {
                bool result = false;
                return result;
            }
            
            private static void __InvoiceManagement_InvokeCreated(LightSwitchApplication.InvoiceManagement s)
            {
                s.InvoiceManagement_Created();
            }
            
            private static void __InvoiceManagement_InvokeActivated(LightSwitchApplication.InvoiceManagement s)
            {
                return;
            }
            
            private static bool __InvoiceManagement_InvokeSaveErrorEvent(LightSwitchApplication.InvoiceManagement s, global::System.Exception ex)
            {
                bool result = false;
                return result;
            }
            
            public DetailsClass()
            {
            }
            
            public new LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySet Properties
            {
                get
                {
                    return base.Properties;
                }
            }
            
            public new LightSwitchApplication.InvoiceManagement.DetailsClass.CommandSet Commands
            {
                get
                {
                    return base.Commands;
                }
            }
            
            public new LightSwitchApplication.InvoiceManagement.DetailsClass.MethodSet Methods
            {
                get
                {
                    return base.Methods;
                }
            }
            
            private Microsoft.LightSwitch.IDataServiceQueryable InvoiceDetailsQuery()
            {
                if ((this.Screen.InvoiceHeaderProperty == null))
                {
                    return null;
                }
                else
                {
                    Microsoft.LightSwitch.IDataServiceQueryable<LightSwitchApplication.InvoiceDetail> result = ((Microsoft.LightSwitch.IDataServiceQueryable<LightSwitchApplication.InvoiceDetail>)(this.Screen.InvoiceHeaderProperty.Details.Properties.InvoiceDetails.Loader));
                    if ((result == null))
                    {
                        return null;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
            
            private Microsoft.LightSwitch.IDataServiceQueryable SearchOrderQuery(System.Nullable<System.DateTime> OrderDateFrom, System.Nullable<System.DateTime> OrderDateTo, string SourceCompany, string DestinationCompany, string RegistrationNumber, string FirstName, string LastName)
            {
                return Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(Microsoft.LightSwitch.DataServiceQueryable.Include(this.Screen.DataWorkspace.ApplicationData.SearchOrder(OrderDateFrom, OrderDateTo, SourceCompany, DestinationCompany, RegistrationNumber, FirstName, LastName), "Source"), "Destination"), "Carrier"), "TruckOwner"), "Product"), "InvoiceHeader");
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>
            {
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                public PropertySet()
                {
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader> InvoiceHeaderProperty
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.InvoiceHeaderProperty)));
                    }
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceDetail> InvoiceDetails
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceDetail>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.InvoiceDetails)));
                    }
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.OrderHeader> SearchOrder
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.OrderHeader>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.SearchOrder)));
                    }
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string> SourceCompany
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.SourceCompany)));
                    }
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string> DestinationCompany
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.DestinationCompany)));
                    }
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string> FirstName
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.FirstName)));
                    }
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string> LastName
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.LastName)));
                    }
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string> CalculateInvoice
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.PropertySetProperties.CalculateInvoice)));
                    }
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>
            {
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                public CommandSet()
                {
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass> NewButton
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.CommandSetProperties.NewButton)));
                    }
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>
            {
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                public MethodSet()
                {
                }
                
                public new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass> NewButton
                {
                    get
                    {
                        return ((Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>)(base.GetItem(LightSwitchApplication.InvoiceManagement.DetailsClass.MethodSetProperties.NewButton)));
                    }
                }
            }
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            internal sealed class PropertySetProperties
            {
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader>.Entry InvoiceHeaderProperty = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader>.Entry("InvoiceHeaderProperty", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader>.Data>(_InvoiceHeaderProperty_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_InvoiceHeaderProperty_Validate), new System.Action<LightSwitchApplication.InvoiceManagement>(_InvoiceHeaderProperty_OnValueChanged));
                
                /// <summary>
                /// If the value of InvoiceHeaderProperty is not null, then return the results of the invokation of InvoiceDetailsQuery(),
                /// otherwise return null
                /// </summary>
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceDetail>.Entry InvoiceDetails = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceDetail>.Entry("InvoiceDetails", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceDetail>.Data>(_InvoiceDetails_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_InvoiceDetails_Validate), new System.Func<LightSwitchApplication.InvoiceManagement.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_InvoiceDetails_CreateQuery), new System.Action<LightSwitchApplication.InvoiceManagement>(_InvoiceDetails_SelectionChanged), new System.Action<LightSwitchApplication.InvoiceManagement, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_InvoiceDetails_OnCollectionChanged), new System.Action<LightSwitchApplication.InvoiceManagement, bool>(_InvoiceDetails_OnLoaded));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Entry SearchOrder = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Entry("SearchOrder", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Data>(_SearchOrder_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_SearchOrder_Validate), new System.Func<LightSwitchApplication.InvoiceManagement.DetailsClass, object[], Microsoft.LightSwitch.IDataServiceQueryable>(_SearchOrder_CreateQuery), new System.Action<LightSwitchApplication.InvoiceManagement>(_SearchOrder_SelectionChanged), new System.Action<LightSwitchApplication.InvoiceManagement, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_SearchOrder_OnCollectionChanged), new System.Action<LightSwitchApplication.InvoiceManagement, bool>(_SearchOrder_OnLoaded));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry SourceCompany = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry("SourceCompany", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data>(_SourceCompany_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_SourceCompany_Validate), new System.Action<LightSwitchApplication.InvoiceManagement>(_SourceCompany_OnValueChanged));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry DestinationCompany = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry("DestinationCompany", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data>(_DestinationCompany_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_DestinationCompany_Validate), new System.Action<LightSwitchApplication.InvoiceManagement>(_DestinationCompany_OnValueChanged));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry FirstName = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry("FirstName", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data>(_FirstName_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_FirstName_Validate), new System.Action<LightSwitchApplication.InvoiceManagement>(_FirstName_OnValueChanged));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry LastName = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry("LastName", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data>(_LastName_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_LastName_Validate), new System.Action<LightSwitchApplication.InvoiceManagement>(_LastName_OnValueChanged));
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry CalculateInvoice = new Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Entry("CalculateInvoice", false, new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data>(_CalculateInvoice_Stub), new System.Action<LightSwitchApplication.InvoiceManagement, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_CalculateInvoice_Validate), new System.Action<LightSwitchApplication.InvoiceManagement>(_CalculateInvoice_OnValueChanged));
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                public PropertySetProperties()
                {
                }
                
                private static void _InvoiceHeaderProperty_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceHeader>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._InvoiceHeaderProperty, sf);
                }
                
                private static void _InvoiceHeaderProperty_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    s.InvoiceHeaderProperty_Validate(r);
                }
                
                private static void _InvoiceHeaderProperty_OnValueChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    return;
                }
                
                private static void _InvoiceDetails_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.InvoiceDetail>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._InvoiceDetails, sf);
                }
                
                private static void _InvoiceDetails_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    return;
                }
                
                private static Microsoft.LightSwitch.IDataServiceQueryable _InvoiceDetails_CreateQuery(LightSwitchApplication.InvoiceManagement.DetailsClass d, object[] args)
                {
                    return d.InvoiceDetailsQuery();
                }
                
                private static void _InvoiceDetails_SelectionChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    return;
                }
                
                private static void _InvoiceDetails_OnCollectionChanged(LightSwitchApplication.InvoiceManagement s, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                    return;
                }
                
                private static void _InvoiceDetails_OnLoaded(LightSwitchApplication.InvoiceManagement s, bool succeeded)
                {
                    return;
                }
                
                private static void _SearchOrder_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, LightSwitchApplication.OrderHeader>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._SearchOrder, sf);
                }
                
                private static void _SearchOrder_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    s.SearchOrder_Validate(r);
                }
                
                private static Microsoft.LightSwitch.IDataServiceQueryable _SearchOrder_CreateQuery(LightSwitchApplication.InvoiceManagement.DetailsClass d, object[] args)
                {
                    return d.SearchOrderQuery(((System.Nullable<System.DateTime>)(args[0])), ((System.Nullable<System.DateTime>)(args[1])), ((string)(args[2])), ((string)(args[3])), ((string)(args[4])), ((string)(args[5])), ((string)(args[6])));
                }
                
                private static void _SearchOrder_SelectionChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    return;
                }
                
                private static void _SearchOrder_OnCollectionChanged(LightSwitchApplication.InvoiceManagement s, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
                {
                    return;
                }
                
                private static void _SearchOrder_OnLoaded(LightSwitchApplication.InvoiceManagement s, bool succeeded)
                {
                    return;
                }
                
                private static void _SourceCompany_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._SourceCompany, sf);
                }
                
                private static void _SourceCompany_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    return;
                }
                
                private static void _SourceCompany_OnValueChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    return;
                }
                
                private static void _DestinationCompany_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._DestinationCompany, sf);
                }
                
                private static void _DestinationCompany_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    return;
                }
                
                private static void _DestinationCompany_OnValueChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    return;
                }
                
                private static void _FirstName_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._FirstName, sf);
                }
                
                private static void _FirstName_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    return;
                }
                
                private static void _FirstName_OnValueChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    return;
                }
                
                private static void _LastName_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._LastName, sf);
                }
                
                private static void _LastName_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    return;
                }
                
                private static void _LastName_OnValueChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    return;
                }
                
                private static void _CalculateInvoice_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass, string>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._CalculateInvoice, sf);
                }
                
                private static void _CalculateInvoice_Validate(LightSwitchApplication.InvoiceManagement s, Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
                {
                    s.CalculateInvoice_Validate(r);
                }
                
                private static void _CalculateInvoice_OnValueChanged(LightSwitchApplication.InvoiceManagement s)
                {
                    s.CalculateInvoice_Changed();
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class CommandSetProperties
            {
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry NewButton = new Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry("NewButton", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Data>(_NewButton_Stub), new System.Func<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.IExecutable>(_NewButton_CreateExecutableObject));
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                public CommandSetProperties()
                {
                }
                
                private static void _NewButton_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._NewButtonCommand, sf);
                }
                
                private static Microsoft.LightSwitch.IExecutable _NewButton_CreateExecutableObject(LightSwitchApplication.InvoiceManagement.DetailsClass d)
                {
                    return d.Methods.NewButton.CreateInvocation();
                }
            }
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal sealed class MethodSetProperties
            {
                
                public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry NewButton = new Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Entry("NewButton", new Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Data>(_NewButton_Stub), new System.Func<LightSwitchApplication.InvoiceManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>, System.Exception, System.Exception>(_NewButton_CanInvoke), new System.Action<LightSwitchApplication.InvoiceManagement.DetailsClass, System.Collections.ObjectModel.ReadOnlyCollection<object>>(_NewButton_InvokeMethod));
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                public MethodSetProperties()
                {
                }
                
                private static void _NewButton_Stub(Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.InvoiceManagement.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.InvoiceManagement, LightSwitchApplication.InvoiceManagement.DetailsClass>.Data> c, LightSwitchApplication.InvoiceManagement.DetailsClass d, object sf)
                {
                    c(d, ref d._NewButtonMethod, sf);
                }
                
                private static global::System.Exception _NewButton_CanInvoke(LightSwitchApplication.InvoiceManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
                {
                    return ((global::System.Exception)(null));
                }
                
                private static void _NewButton_InvokeMethod(LightSwitchApplication.InvoiceManagement.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
                {
                    return;
                }
            }
        }
    }
}
