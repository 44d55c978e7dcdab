namespace LightSwitchApplication
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Microsoft.LightSwitch;
	using Microsoft.LightSwitch.Details;
	using Microsoft.LightSwitch.Details.Framework;
	using Microsoft.LightSwitch.Details.Framework.Base;
	using Microsoft.LightSwitch.Details.Framework.Client;
	using Microsoft.LightSwitch.Framework;
	using Microsoft.LightSwitch.Framework.Base;
	using Microsoft.LightSwitch.Framework.Client;

	// User code will be merged with this class file
	#region SearchCarrier
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
	public sealed class SearchCarrier : Microsoft.LightSwitch.Framework.Client.ScreenObject<SearchCarrier, SearchCarrier.DetailsClass>
	{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		private SearchCarrier() : base("LightSwitchApplication:SearchCarrier")
		{
			Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.Initialize(this);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static SearchCarrier CreateInstance()
		{
			return new SearchCarrier();
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		private global::LightSwitchApplication.Application Application
		{
			get
			{
				return LightSwitchApplication.Application.Current;
			}
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		private global::LightSwitchApplication.DataWorkspace DataWorkspace
		{
			get
			{
				return (global::LightSwitchApplication.DataWorkspace)((global::Microsoft.LightSwitch.Details.Client.IScreenDetails)((global::Microsoft.LightSwitch.Framework.Base.ObjectWithDetails<SearchCarrier, SearchCarrier.DetailsClass>)this).Details).DataWorkspace;
			}
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		public global::Microsoft.LightSwitch.Framework.Client.VisualCollection<Carrier> SearchCarrier1
		{
			get
			{
				return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.GetValue<Carrier>(this, SearchCarrier.DetailsClass.PropertySetProperties.SearchCarrier1);
			}
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		public Carrier Carrier
		{
			get
			{
				return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.GetValue<Carrier>(this, SearchCarrier.DetailsClass.PropertySetProperties.Carrier);
			}
			set
			{
				Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.SetValue<Carrier>(this, SearchCarrier.DetailsClass.PropertySetProperties.Carrier, value);
			}
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		public TruckOwner TruckOwner
		{
			get
			{
				return Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.GetValue<TruckOwner>(this, SearchCarrier.DetailsClass.PropertySetProperties.TruckOwner);
			}
			set
			{
				Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.SetValue<TruckOwner>(this, SearchCarrier.DetailsClass.PropertySetProperties.TruckOwner, value);
			}
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		public void gridAddAndEditNew()
		{
			((global::Microsoft.LightSwitch.Details.Framework.Base.MethodInvocation<SearchCarrier, SearchCarrier.DetailsClass>)((global::Microsoft.LightSwitch.Framework.Base.ObjectWithDetails<SearchCarrier, SearchCarrier.DetailsClass>)this).Details.Methods.gridAddAndEditNew.CreateInvocation(new object[0])).Execute();
		}

		private void gridAddAndEditNew_CanExecute(ref bool result)
		{
		}

		private void gridAddAndEditNew_Execute()
		{
			this.Application.ShowCarrierManagement(null);
		}

		#region DetailsClass
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed class DetailsClass : Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass, SearchCarrier.DetailsClass.PropertySet, SearchCarrier.DetailsClass.CommandSet, SearchCarrier.DetailsClass.MethodSet>
		{
			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.Entry __SearchCarrierEntry = new Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>.Entry(
				__SearchCarrier_InvokeInitializeDataWorkspace,
				__SearchCarrier_InvokeSavingEvent,
				__SearchCarrier_InvokeSavedEvent,
				__SearchCarrier_InvokeClosingEvent,
				__SearchCarrier_InvokeCreated,
				__SearchCarrier_InvokeActivated,
				__SearchCarrier_InvokeSaveErrorEvent);

			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchCarrier, SearchCarrier.DetailsClass, Carrier>.Data _SearchCarrier1;

			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchCarrier, SearchCarrier.DetailsClass, Carrier>.Data _Carrier;

			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchCarrier, SearchCarrier.DetailsClass, TruckOwner>.Data _TruckOwner;

			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchCarrier, SearchCarrier.DetailsClass>.Data _gridAddAndEditNewCommand;

			[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
			private Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchCarrier, SearchCarrier.DetailsClass>.Data _gridAddAndEditNewMethod;

			static DetailsClass()
			{
				var searchCarrier1Entry = global::LightSwitchApplication.SearchCarrier.DetailsClass.PropertySetProperties.SearchCarrier1;
				var gridAddAndEditNewCommandEntry = global::LightSwitchApplication.SearchCarrier.DetailsClass.CommandSetProperties.gridAddAndEditNew;
				var gridAddAndEditNewMethodEntry = global::LightSwitchApplication.SearchCarrier.DetailsClass.MethodSetProperties.gridAddAndEditNew;
			}

			private static void __SearchCarrier_InvokeInitializeDataWorkspace(global::LightSwitchApplication.SearchCarrier s, global::System.Collections.Generic.List<global::Microsoft.LightSwitch.IDataService> saveChangesTo)
			{
			}

			private static bool __SearchCarrier_InvokeSavingEvent(global::LightSwitchApplication.SearchCarrier s)
			{
				bool result = false;
				return result;
			}

			private static void __SearchCarrier_InvokeSavedEvent(global::LightSwitchApplication.SearchCarrier s)
			{
			}

			private static bool __SearchCarrier_InvokeClosingEvent(global::LightSwitchApplication.SearchCarrier s)
			{
				bool result = false;
				return result;
			}

			private static void __SearchCarrier_InvokeCreated(global::LightSwitchApplication.SearchCarrier s)
			{
			}

			private static void __SearchCarrier_InvokeActivated(global::LightSwitchApplication.SearchCarrier s)
			{
			}

			private static bool __SearchCarrier_InvokeSaveErrorEvent(global::LightSwitchApplication.SearchCarrier s, System.Exception ex)
			{
				bool result = false;
				return result;
			}

			public DetailsClass()
			{
			}

			public SearchCarrier.DetailsClass.PropertySet Properties
			{
				get
				{
					return base.Properties;
				}
			}

			public SearchCarrier.DetailsClass.CommandSet Commands
			{
				get
				{
					return base.Commands;
				}
			}

			public SearchCarrier.DetailsClass.MethodSet Methods
			{
				get
				{
					return base.Methods;
				}
			}

			private global::Microsoft.LightSwitch.IDataServiceQueryable SearchCarrier1Query(string RegistrationNumber, string FirstName)
			{
				return global::Microsoft.LightSwitch.DataServiceQueryable.Include<global::LightSwitchApplication.Carrier>(((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>)this).Screen.DataWorkspace.ApplicationData.SearchCarrier(RegistrationNumber, FirstName), "TruckOwner");
			}
		#endregion
			#region DetailsClass.PropertySet
			[System.Diagnostics.DebuggerNonUserCodeAttribute]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public sealed class PropertySet : Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchCarrier, SearchCarrier.DetailsClass>
			{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				public PropertySet()
				{
				}

				public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchCarrier, SearchCarrier.DetailsClass, Carrier> SearchCarrier1 { 
					get{ 
						return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<SearchCarrier, SearchCarrier.DetailsClass, Carrier>)((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchCarrier, SearchCarrier.DetailsClass>)this).GetItem(global::LightSwitchApplication.SearchCarrier.DetailsClass.PropertySetProperties.SearchCarrier1);
					}
				}

				public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchCarrier, SearchCarrier.DetailsClass, Carrier> Carrier { 
					get{ 
						return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchCarrier, SearchCarrier.DetailsClass, Carrier>)((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchCarrier, SearchCarrier.DetailsClass>)this).GetItem(global::LightSwitchApplication.SearchCarrier.DetailsClass.PropertySetProperties.Carrier);
					}
				}

				public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchCarrier, SearchCarrier.DetailsClass, TruckOwner> TruckOwner { 
					get{ 
						return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<SearchCarrier, SearchCarrier.DetailsClass, TruckOwner>)((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenPropertySet<SearchCarrier, SearchCarrier.DetailsClass>)this).GetItem(global::LightSwitchApplication.SearchCarrier.DetailsClass.PropertySetProperties.TruckOwner);
					}
				}
			}
			#endregion

			#region DetailsClass.CommandSet
			[System.Diagnostics.DebuggerNonUserCodeAttribute]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public sealed class CommandSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<SearchCarrier, SearchCarrier.DetailsClass>
			{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				public CommandSet()
				{
				}

				public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchCarrier, SearchCarrier.DetailsClass> gridAddAndEditNew { 
					get{ 
						return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<SearchCarrier, SearchCarrier.DetailsClass>)((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommandSet<SearchCarrier, SearchCarrier.DetailsClass>)this).GetItem(global::LightSwitchApplication.SearchCarrier.DetailsClass.CommandSetProperties.gridAddAndEditNew);
					}
				}
			}
			#endregion

			#region DetailsClass.MethodSet
			[System.Diagnostics.DebuggerNonUserCodeAttribute]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public sealed class MethodSet : Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<SearchCarrier, SearchCarrier.DetailsClass>
			{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				public MethodSet()
				{
				}

				public global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchCarrier, SearchCarrier.DetailsClass> gridAddAndEditNew { 
					get{ 
						return (global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<SearchCarrier, SearchCarrier.DetailsClass>)((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethodSet<SearchCarrier, SearchCarrier.DetailsClass>)this).GetItem(global::LightSwitchApplication.SearchCarrier.DetailsClass.MethodSetProperties.gridAddAndEditNew);
					}
				}
			}
			#endregion

			#region Property Metadata
			[System.Diagnostics.DebuggerNonUserCodeAttribute]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			internal sealed class PropertySetProperties
			{
				public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Entry SearchCarrier1 = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Entry("SearchCarrier1", new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Data>(_SearchCarrier1_Stub), new Action<LightSwitchApplication.SearchCarrier, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_SearchCarrier1_Validate), new Func<LightSwitchApplication.SearchCarrier.DetailsClass, object[], global::Microsoft.LightSwitch.IDataServiceQueryable>(_SearchCarrier1_CreateQuery), new Action<LightSwitchApplication.SearchCarrier>(_SearchCarrier1_SelectionChanged), new Action<LightSwitchApplication.SearchCarrier, System.Collections.Specialized.NotifyCollectionChangedEventArgs>(_SearchCarrier1_OnCollectionChanged), new Action<LightSwitchApplication.SearchCarrier, bool>(_SearchCarrier1_OnLoaded));
				public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Entry Carrier = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Entry("Carrier", false, new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Data>(_Carrier_Stub), new Action<LightSwitchApplication.SearchCarrier, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_Carrier_Validate), new Action<LightSwitchApplication.SearchCarrier>(_Carrier_OnValueChanged));
				public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.TruckOwner>.Entry TruckOwner = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.TruckOwner>.Entry("TruckOwner", false, new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.TruckOwner>.Data>(_TruckOwner_Stub), new Action<LightSwitchApplication.SearchCarrier, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder>(_TruckOwner_Validate), new Action<LightSwitchApplication.SearchCarrier>(_TruckOwner_OnValueChanged));

				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				public PropertySetProperties()
				{
				}

				private static void _SearchCarrier1_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCollectionProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Data> c, global::LightSwitchApplication.SearchCarrier.DetailsClass d, object sf)
				{
					c(d, ref d._SearchCarrier1, global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(sf));
				}

				private static void _SearchCarrier1_Validate(global::LightSwitchApplication.SearchCarrier s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
				{
				}

				private static global::Microsoft.LightSwitch.IDataServiceQueryable _SearchCarrier1_CreateQuery(global::LightSwitchApplication.SearchCarrier.DetailsClass d, object[] args)
				{
					return d.SearchCarrier1Query((string)args[0], (string)args[1]);
				}

				private static void _SearchCarrier1_SelectionChanged(LightSwitchApplication.SearchCarrier s)
				{
				}

				private static void _SearchCarrier1_OnCollectionChanged(LightSwitchApplication.SearchCarrier s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
				{
				}

				private static void _SearchCarrier1_OnLoaded(LightSwitchApplication.SearchCarrier s, bool succeeded)
				{
				}

				private static void _Carrier_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.Carrier>.Data> c, global::LightSwitchApplication.SearchCarrier.DetailsClass d, object sf)
				{
					c(d, ref d._Carrier, global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(sf));
				}

				private static void _Carrier_Validate(global::LightSwitchApplication.SearchCarrier s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
				{
				}

				private static void _Carrier_OnValueChanged(LightSwitchApplication.SearchCarrier s)
				{
				}

				private static void _TruckOwner_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenLocalProperty<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass, LightSwitchApplication.TruckOwner>.Data> c, global::LightSwitchApplication.SearchCarrier.DetailsClass d, object sf)
				{
					c(d, ref d._TruckOwner, global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(sf));
				}

				private static void _TruckOwner_Validate(global::LightSwitchApplication.SearchCarrier s, global::Microsoft.LightSwitch.Framework.Client.ScreenValidationResultsBuilder r)
				{
				}

				private static void _TruckOwner_OnValueChanged(LightSwitchApplication.SearchCarrier s)
				{
				}
			}
			#endregion
			#region Command Metadata
			[System.Diagnostics.DebuggerNonUserCodeAttribute]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			internal sealed class CommandSetProperties
			{
				public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Entry gridAddAndEditNew = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Entry("gridAddAndEditNew", new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Data>(_gridAddAndEditNew_Stub), new Func<LightSwitchApplication.SearchCarrier.DetailsClass, global::Microsoft.LightSwitch.IExecutable>(_gridAddAndEditNew_CreateExecutableObject));

				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				public CommandSetProperties()
				{
				}

				private static void _gridAddAndEditNew_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenCommand<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Data> c, global::LightSwitchApplication.SearchCarrier.DetailsClass d, object sf)
				{
					c(d, ref d._gridAddAndEditNewCommand, global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(sf));
				}

				private static global::Microsoft.LightSwitch.IExecutable _gridAddAndEditNew_CreateExecutableObject(global::LightSwitchApplication.SearchCarrier.DetailsClass d)
				{
					return d.Methods.gridAddAndEditNew.CreateInvocation(new object[0]);
				}
			}
			#endregion
			#region Method Metadata
			[System.Diagnostics.DebuggerNonUserCodeAttribute]
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.LightSwitch.BuildTasks.CodeGen", "10.0.0.0")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			internal sealed class MethodSetProperties
			{
				public static readonly Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Entry gridAddAndEditNew = new global::Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Entry("gridAddAndEditNew", new global::Microsoft.LightSwitch.Details.Framework.Base.DetailsStub<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Data>(_gridAddAndEditNew_Stub), new Func<LightSwitchApplication.SearchCarrier.DetailsClass, global::System.Collections.ObjectModel.ReadOnlyCollection<object>, System.Exception, global::System.Exception>(_gridAddAndEditNew_CanInvoke), new Action<LightSwitchApplication.SearchCarrier.DetailsClass, global::System.Collections.ObjectModel.ReadOnlyCollection<object>>(_gridAddAndEditNew_InvokeMethod));

				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				public MethodSetProperties()
				{
				}

				private static void _gridAddAndEditNew_Stub(global::Microsoft.LightSwitch.Details.Framework.Base.DetailsCallback<LightSwitchApplication.SearchCarrier.DetailsClass, Microsoft.LightSwitch.Details.Framework.Client.ScreenMethod<LightSwitchApplication.SearchCarrier, LightSwitchApplication.SearchCarrier.DetailsClass>.Data> c, global::LightSwitchApplication.SearchCarrier.DetailsClass d, object sf)
				{
					c(d, ref d._gridAddAndEditNewMethod, global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(sf));
				}

				private static global::System.Exception _gridAddAndEditNew_CanInvoke(global::LightSwitchApplication.SearchCarrier.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args, global::System.Exception ex)
				{
					bool result = true;
					((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>)d).Screen.gridAddAndEditNew_CanExecute(ref result);
					return result ? null : ex;
				}

				private static void _gridAddAndEditNew_InvokeMethod(global::LightSwitchApplication.SearchCarrier.DetailsClass d, global::System.Collections.ObjectModel.ReadOnlyCollection<object> args)
				{
					((global::Microsoft.LightSwitch.Details.Framework.Client.ScreenDetails<SearchCarrier, SearchCarrier.DetailsClass>)d).Screen.gridAddAndEditNew_Execute();
				}
			}

			#endregion
		}
		#endregion
	}
}
