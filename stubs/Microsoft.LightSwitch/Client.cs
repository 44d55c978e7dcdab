// Stand-in for the client side of the Visual Studio LightSwitch 2011 runtime (Microsoft.LightSwitch), which no
// registry serves. It runs the application's screens in memory, with no layout: the host (the LightSwitch shell
// in the real product) opens screens through the application's Show methods, sets screen properties and entity
// fields, loads the screens' collections with the values bound to their query parameters, runs commands and saves.
// The screens' own delegates decide what happens: data workspace set-up, created and activated when a screen
// opens; saving, saved and save error on Save; closing on Close; the queries behind collections and reference
// properties; can-invoke and invoke of methods; a property's validation rules, which run whenever a screen value
// changes or a collection loads; changed, selection-changed, collection-changed and loaded notifications.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.LightSwitch.Client;
using Microsoft.LightSwitch.Details.Client;
using Microsoft.LightSwitch.Details.Framework.Base;
using Microsoft.LightSwitch.Details.Framework.Client;
using Microsoft.LightSwitch.Framework;
using Microsoft.LightSwitch.Framework.Base;
using Microsoft.LightSwitch.Framework.Client;
using Microsoft.LightSwitch.Model;
using Microsoft.LightSwitch.Presentation;

namespace Microsoft.LightSwitch.Client
{
    public interface IScreenObject
    {
        void Save();
        void Close(bool promptUserToSave);
    }
}

namespace Microsoft.LightSwitch.Model
{
    public interface IApplicationDefinition
    {
    }
}

namespace Microsoft.LightSwitch.Presentation
{
    public interface IContentItemProxy
    {
        string DisplayName { get; set; }
    }
}

namespace Microsoft.LightSwitch.Details.Client
{
    public interface IScreenDetails
    {
        IDataWorkspace DataWorkspace { get; }
    }

    public interface IClientApplicationDetails
    {
        void InvokeMethod(object method, params object[] args);
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Base
{
    public delegate void DetailsCallback<TDetails, TData>(TDetails d, ref TData data, object state);

    public delegate void DetailsStub<TDetails, TData>(DetailsCallback<TDetails, TData> c, TDetails d, object state);

    /// <summary>A property, command or method entry of a screen or application, kept for its details class.</summary>
    public abstract class DetailsSetEntry<TObject, TDetails>
    {
        internal static readonly List<DetailsSetEntry<TObject, TDetails>> All = new List<DetailsSetEntry<TObject, TDetails>>();

        internal DetailsSetEntry(string name)
        {
            Name = name;
            All.Add(this);
        }

        public string Name { get; private set; }

        internal abstract object GetItem(TDetails d);

        internal virtual void Validate(TDetails d)
        {
        }

        /// <summary>The entry's state in one details object: the stub hands over the field that holds it.</summary>
        internal static TData Data<TData>(DetailsStub<TDetails, TData> stub, TDetails d, Func<TData> create) where TData : class
        {
            TData result = null;
            stub((TDetails owner, ref TData field, object state) =>
            {
                if (field == null)
                    field = create();
                result = field;
            }, d, null);
            return result;
        }
    }

    internal static class Entries
    {
        /// <summary>Entries are static fields of a details class and its nested classes: this creates them.</summary>
        internal static void Initialize(Type details)
        {
            RuntimeHelpers.RunClassConstructor(details.TypeHandle);
            foreach (Type nested in details.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                RuntimeHelpers.RunClassConstructor(nested.TypeHandle);
        }
    }

    internal interface IScreenRuntime
    {
        void Open();
    }

    public abstract class DetailsSet<TObject, TDetails>
    {
        internal TDetails Details;

        public object GetItem(DetailsSetEntry<TObject, TDetails> entry)
        {
            return entry.GetItem(Details);
        }
    }

    public sealed class MethodInvocation<TObject, TDetails> : IExecutable
    {
        private readonly TDetails d;
        private readonly string name;
        private readonly ReadOnlyCollection<object> args;
        private readonly Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> canInvoke;
        private readonly Action<TDetails, ReadOnlyCollection<object>> invoke;
        private readonly Action<Action> run;

        internal MethodInvocation(TDetails d, string name, object[] args, Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> canInvoke,
            Action<TDetails, ReadOnlyCollection<object>> invoke, Action<Action> run)
        {
            this.d = d;
            this.name = name;
            this.args = new ReadOnlyCollection<object>(args);
            this.canInvoke = canInvoke;
            this.invoke = invoke;
            this.run = run;
        }

        public void Execute()
        {
            run(() =>
            {
                Exception refused = canInvoke(d, args, new InvalidOperationException(name + " cannot run now."));
                if (refused != null)
                    throw refused;
                invoke(d, args);
            });
        }
    }

    /// <summary>An application command (a menu entry); the shell opens screens by name instead.</summary>
    public class ApplicationCommand<TApplication, TDetails> where TDetails : class
    {
        public sealed class Data : ApplicationCommand<TApplication, TDetails>
        {
        }

        public sealed class Entry : DetailsSetEntry<TApplication, TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TDetails, IExecutable> createExecutable) : base(name)
            {
                this.stub = stub;
            }

            internal override object GetItem(TDetails d)
            {
                return Data(stub, d, () => new Data());
            }
        }
    }

    public abstract class ApplicationDetails<TApplication, TDetails> where TDetails : ApplicationDetails<TApplication, TDetails>
    {
        private static Entry lifecycle;

        public TApplication Application { get; internal set; }

        /// <summary>Starts the application: its Initialized, then its LoggedIn (there is no sign-in here).</summary>
        public static void Initialize(TApplication application)
        {
            Entries.Initialize(typeof(TDetails));
            lifecycle.Initialized(application);
            lifecycle.LoggedIn(application);
        }

        public class Entry
        {
            internal readonly Action<TApplication> Initialized, LoggedIn;

            protected Entry(Action<TApplication> initialized, Action<TApplication> loggedIn)
            {
                Initialized = initialized;
                LoggedIn = loggedIn;
                lifecycle = this;
            }
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework
{
    public class ApplicationMethod<TApplication, TDetails> where TDetails : class
    {
        private TDetails details;
        private Entry entry;

        public MethodInvocation<TApplication, TDetails> CreateInvocation(params object[] args)
        {
            return new MethodInvocation<TApplication, TDetails>(details, entry.Name, args, entry.CanInvoke, entry.Invoke, a => a());
        }

        public sealed class Data : ApplicationMethod<TApplication, TDetails>
        {
        }

        public sealed class Entry : DetailsSetEntry<TApplication, TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;
            internal readonly Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> CanInvoke;
            internal readonly Action<TDetails, ReadOnlyCollection<object>> Invoke;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> canInvoke,
                Action<TDetails, ReadOnlyCollection<object>> invoke) : base(name)
            {
                this.stub = stub;
                CanInvoke = canInvoke;
                Invoke = invoke;
            }

            internal override object GetItem(TDetails d)
            {
                return Data(stub, d, () => new Data { details = d, entry = this });
            }
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Client
{
    public abstract class ClientApplicationDetails<TApplication, TDetails> : ApplicationDetails<TApplication, TDetails>, IClientApplicationDetails
        where TApplication : ClientApplication<TApplication, TDetails>
        where TDetails : ClientApplicationDetails<TApplication, TDetails>, new()
    {
        void IClientApplicationDetails.InvokeMethod(object method, params object[] args)
        {
            ((ApplicationMethod<TApplication, TDetails>)method).CreateInvocation(args).Execute();
        }

        public void ShowScreen(string screenName, Func<IScreenObject> createScreen, ReadOnlyCollection<object> args)
        {
            Application.Open(createScreen());
        }

        protected internal virtual IScreenObject CreateScreen(string screenName, params object[] args)
        {
            throw new ArgumentException("The application has no screen named " + screenName + ".", "screenName");
        }

        public new sealed class Entry : ApplicationDetails<TApplication, TDetails>.Entry
        {
            public Entry(Action<TApplication> initialized, Action<TApplication> loggedIn) : base(initialized, loggedIn)
            {
            }
        }
    }

    public abstract class ClientApplicationDetails<TApplication, TDetails, TProperties, TCommands, TMethods> : ClientApplicationDetails<TApplication, TDetails>
        where TApplication : ClientApplication<TApplication, TDetails>
        where TDetails : ClientApplicationDetails<TApplication, TDetails>, new()
        where TProperties : ClientApplicationPropertySet<TApplication, TDetails>, new()
        where TCommands : ClientApplicationCommandSet<TApplication, TDetails>, new()
        where TMethods : ClientApplicationMethodSet<TApplication, TDetails>, new()
    {
        protected ClientApplicationDetails()
        {
            Properties = new TProperties { Details = (TDetails)(object)this };
            Commands = new TCommands { Details = (TDetails)(object)this };
            Methods = new TMethods { Details = (TDetails)(object)this };
        }

        public TProperties Properties { get; private set; }
        public TCommands Commands { get; private set; }
        public TMethods Methods { get; private set; }
    }

    public class ClientApplicationPropertySet<TApplication, TDetails> : DetailsSet<TApplication, TDetails>
    {
    }

    public class ClientApplicationCommandSet<TApplication, TDetails> : DetailsSet<TApplication, TDetails>
    {
    }

    public class ClientApplicationMethodSet<TApplication, TDetails> : DetailsSet<TApplication, TDetails>
    {
    }

    public abstract class ScreenDetails<TScreen, TDetails> : IScreenDetails
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        private static Entry lifecycle;
        private readonly List<IDataService> saveChangesTo = new List<IDataService>();
        private bool validating;

        public TScreen Screen { get; internal set; }

        public IDataWorkspace DataWorkspace { get; private set; }

        /// <summary>Binds the screen to its entries and gives it a data workspace of its own.</summary>
        public static void Initialize(TScreen screen)
        {
            Entries.Initialize(typeof(TDetails));
            screen.Details.DataWorkspace = ClientApplication.Current.NewDataWorkspace();
        }

        public static T GetValue<T>(TScreen screen, ScreenLocalProperty<TScreen, TDetails, T>.Entry entry)
        {
            return entry.Get(screen.Details).Value;
        }

        public static void SetValue<T>(TScreen screen, ScreenLocalProperty<TScreen, TDetails, T>.Entry entry, T value)
        {
            entry.Get(screen.Details).Value = value;
        }

        public static VisualCollection<T> GetValue<T>(TScreen screen, ScreenCollectionProperty<TScreen, TDetails, T>.Entry entry)
        {
            return entry.Get(screen.Details).Collection;
        }

        public static T GetValue<T>(TScreen screen, ScreenReferenceProperty<TScreen, TDetails, T>.Entry entry)
        {
            return entry.Get(screen.Details).Value;
        }

        /// <summary>Runs screen code with the screen's workspace current, so new entities join it.</summary>
        internal void Run(Action action)
        {
            IDataWorkspace outer = DataService.Ambient;
            DataService.Ambient = DataWorkspace;
            try
            {
                action();
            }
            finally
            {
                DataService.Ambient = outer;
            }
        }

        /// <summary>Runs every validation rule of the screen (rules that set values do not start another round).</summary>
        internal void Validate()
        {
            if (validating)
                return;
            validating = true;
            try
            {
                Run(() =>
                {
                    foreach (DetailsSetEntry<TScreen, TDetails> entry in DetailsSetEntry<TScreen, TDetails>.All.ToList())
                        entry.Validate((TDetails)this);
                });
            }
            finally
            {
                validating = false;
            }
        }

        internal void Open()
        {
            Run(() =>
            {
                lifecycle.InitializeDataWorkspace(Screen, saveChangesTo);
                lifecycle.Created(Screen);
                lifecycle.Activated(Screen);
            });
        }

        internal void Save()
        {
            Run(() =>
            {
                if (lifecycle.Saving(Screen))
                    return;
                Validate();
                try
                {
                    foreach (IDataService service in saveChangesTo.Count > 0 ? saveChangesTo : DataWorkspace.DataServices)
                        service.SaveChanges();
                }
                catch (Exception ex)
                {
                    if (lifecycle.SaveError(Screen, ex))
                        return;
                    throw;
                }
                lifecycle.Saved(Screen);
            });
        }

        internal void Close()
        {
            if (!lifecycle.Closing(Screen))
                ClientApplication.Current.ActiveScreens.Remove(Screen);
        }

        public sealed class Entry
        {
            internal readonly Action<TScreen, List<IDataService>> InitializeDataWorkspace;
            internal readonly Func<TScreen, bool> Saving, Closing;
            internal readonly Action<TScreen> Saved, Created, Activated;
            internal readonly Func<TScreen, Exception, bool> SaveError;

            public Entry(Action<TScreen, List<IDataService>> initializeDataWorkspace, Func<TScreen, bool> saving, Action<TScreen> saved,
                Func<TScreen, bool> closing, Action<TScreen> created, Action<TScreen> activated, Func<TScreen, Exception, bool> saveError)
            {
                InitializeDataWorkspace = initializeDataWorkspace;
                Saving = saving;
                Saved = saved;
                Closing = closing;
                Created = created;
                Activated = activated;
                SaveError = saveError;
                lifecycle = this;
            }
        }
    }

    public abstract class ScreenDetails<TScreen, TDetails, TProperties, TCommands, TMethods> : ScreenDetails<TScreen, TDetails>
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
        where TProperties : ScreenPropertySet<TScreen, TDetails>, new()
        where TCommands : ScreenCommandSet<TScreen, TDetails>, new()
        where TMethods : ScreenMethodSet<TScreen, TDetails>, new()
    {
        protected ScreenDetails()
        {
            Properties = new TProperties { Details = (TDetails)(object)this };
            Commands = new TCommands { Details = (TDetails)(object)this };
            Methods = new TMethods { Details = (TDetails)(object)this };
        }

        public TProperties Properties { get; private set; }
        public TCommands Commands { get; private set; }
        public TMethods Methods { get; private set; }
    }

    public class ScreenPropertySet<TScreen, TDetails> : DetailsSet<TScreen, TDetails>
    {
    }

    public class ScreenCommandSet<TScreen, TDetails> : DetailsSet<TScreen, TDetails>
    {
    }

    public class ScreenMethodSet<TScreen, TDetails> : DetailsSet<TScreen, TDetails>
    {
    }

    public class ScreenLocalProperty<TScreen, TDetails, T>
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        private TDetails details;
        private Entry entry;
        private T value;

        public T Value
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value))
                    return;
                this.value = value;
                entry.Changed(details.Screen);
                details.Validate();
            }
        }

        public sealed class Data : ScreenLocalProperty<TScreen, TDetails, T>
        {
        }

        public sealed class Entry : DetailsSetEntry<TScreen, TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;
            private readonly Action<TScreen, ScreenValidationResultsBuilder> validate;
            internal readonly Action<TScreen> Changed;

            public Entry(string name, bool isReadOnly, DetailsStub<TDetails, Data> stub, Action<TScreen, ScreenValidationResultsBuilder> validate,
                Action<TScreen> changed) : base(name)
            {
                this.stub = stub;
                this.validate = validate;
                Changed = changed;
            }

            internal Data Get(TDetails d)
            {
                return Data(stub, d, () => new Data { details = d, entry = this });
            }

            internal override object GetItem(TDetails d)
            {
                return Get(d);
            }

            internal override void Validate(TDetails d)
            {
                validate(d.Screen, new ScreenValidationResultsBuilder());
            }
        }
    }

    public class ScreenCollectionProperty<TScreen, TDetails, T>
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        internal VisualCollection<T> Collection;

        public sealed class Data : ScreenCollectionProperty<TScreen, TDetails, T>
        {
        }

        public sealed class Entry : DetailsSetEntry<TScreen, TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;
            private readonly Action<TScreen, ScreenValidationResultsBuilder> validate;
            private readonly Func<TDetails, object[], IDataServiceQueryable> createQuery;
            private readonly Action<TScreen> selectionChanged;
            private readonly Action<TScreen, NotifyCollectionChangedEventArgs> collectionChanged;
            private readonly Action<TScreen, bool> loaded;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Action<TScreen, ScreenValidationResultsBuilder> validate,
                Func<TDetails, object[], IDataServiceQueryable> createQuery, Action<TScreen> selectionChanged,
                Action<TScreen, NotifyCollectionChangedEventArgs> collectionChanged, Action<TScreen, bool> loaded) : base(name)
            {
                this.stub = stub;
                this.validate = validate;
                this.createQuery = createQuery;
                this.selectionChanged = selectionChanged;
                this.collectionChanged = collectionChanged;
                this.loaded = loaded;
            }

            internal Data Get(TDetails d)
            {
                return Data(stub, d, () => new Data
                {
                    Collection = new VisualCollection<T>(args => createQuery(d, args), d.Run, d.Validate,
                        () => selectionChanged(d.Screen), e => collectionChanged(d.Screen, e), ok => loaded(d.Screen, ok))
                });
            }

            internal override object GetItem(TDetails d)
            {
                return Get(d);
            }

            internal override void Validate(TDetails d)
            {
                validate(d.Screen, new ScreenValidationResultsBuilder());
            }
        }
    }

    public class ScreenReferenceProperty<TScreen, TDetails, T>
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        private bool isLoaded;
        private T value;
        private TDetails details;
        private Entry entry;

        /// <summary>The first row of the property's query, loaded when first read.</summary>
        public T Value
        {
            get
            {
                if (!isLoaded)
                {
                    isLoaded = true;
                    details.Run(() =>
                    {
                        IDataServiceQueryable query = entry.CreateQuery(details, new object[0]);
                        value = query == null ? default(T) : query.Execute().Cast<T>().FirstOrDefault();
                    });
                    entry.Loaded(details.Screen, true);
                }
                return value;
            }
        }

        public sealed class Data : ScreenReferenceProperty<TScreen, TDetails, T>
        {
        }

        public sealed class Entry : DetailsSetEntry<TScreen, TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;
            private readonly Action<TScreen, ScreenValidationResultsBuilder> validate;
            internal readonly Func<TDetails, object[], IDataServiceQueryable> CreateQuery;
            internal readonly Action<TScreen, bool> Loaded;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Action<TScreen, ScreenValidationResultsBuilder> validate,
                Func<TDetails, object[], IDataServiceQueryable> createQuery, Action<TScreen> changed, Action<TScreen, bool> loaded) : base(name)
            {
                this.stub = stub;
                this.validate = validate;
                CreateQuery = createQuery;
                Loaded = loaded;
            }

            internal Data Get(TDetails d)
            {
                return Data(stub, d, () => new Data { details = d, entry = this });
            }

            internal override object GetItem(TDetails d)
            {
                return Get(d);
            }

            internal override void Validate(TDetails d)
            {
                validate(d.Screen, new ScreenValidationResultsBuilder());
            }
        }
    }

    public class ScreenCommand<TScreen, TDetails>
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        private TDetails details;
        private Entry entry;

        /// <summary>Runs the command as its button does: through the executable the screen gives for it.</summary>
        public void Execute()
        {
            entry.CreateExecutable(details).Execute();
        }

        public sealed class Data : ScreenCommand<TScreen, TDetails>
        {
        }

        public sealed class Entry : DetailsSetEntry<TScreen, TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;
            internal readonly Func<TDetails, IExecutable> CreateExecutable;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TDetails, IExecutable> createExecutable) : base(name)
            {
                this.stub = stub;
                CreateExecutable = createExecutable;
            }

            internal override object GetItem(TDetails d)
            {
                return Data(stub, d, () => new Data { details = d, entry = this });
            }
        }
    }

    public class ScreenMethod<TScreen, TDetails>
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        private TDetails details;
        private Entry entry;

        public MethodInvocation<TScreen, TDetails> CreateInvocation(params object[] args)
        {
            return new MethodInvocation<TScreen, TDetails>(details, entry.Name, args, entry.CanInvoke, entry.Invoke, details.Run);
        }

        public sealed class Data : ScreenMethod<TScreen, TDetails>
        {
        }

        public sealed class Entry : DetailsSetEntry<TScreen, TDetails>
        {
            private readonly DetailsStub<TDetails, Data> stub;
            internal readonly Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> CanInvoke;
            internal readonly Action<TDetails, ReadOnlyCollection<object>> Invoke;

            public Entry(string name, DetailsStub<TDetails, Data> stub, Func<TDetails, ReadOnlyCollection<object>, Exception, Exception> canInvoke,
                Action<TDetails, ReadOnlyCollection<object>> invoke) : base(name)
            {
                this.stub = stub;
                CanInvoke = canInvoke;
                Invoke = invoke;
            }

            internal override object GetItem(TDetails d)
            {
                return Data(stub, d, () => new Data { details = d, entry = this });
            }
        }
    }
}

namespace Microsoft.LightSwitch.Framework.Base
{
    public abstract class ObjectWithDetails<TObject, TDetails>
    {
        public TDetails Details { get; protected set; }
    }
}

namespace Microsoft.LightSwitch.Framework.Client
{
    /// <summary>
    /// This builder has no members and keeps no results, so whatever a validation rule reports is
    /// dropped, and Save goes ahead either way. The builder in LightSwitch records property and
    /// screen errors, which the screen then shows to the user.
    /// </summary>
    public sealed class ScreenValidationResultsBuilder
    {
    }

    /// <summary>The rows of a screen collection: Load runs the screen's query with the values bound to its parameters.</summary>
    public sealed class VisualCollection<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly Func<object[], IDataServiceQueryable> createQuery;
        private readonly Action<Action> run;
        private readonly Action validate, selectionChanged;
        private readonly Action<NotifyCollectionChangedEventArgs> collectionChanged;
        private readonly Action<bool> loaded;
        private object[] parameters = new object[0];
        private T selectedItem;

        internal VisualCollection(Func<object[], IDataServiceQueryable> createQuery, Action<Action> run, Action validate, Action selectionChanged,
            Action<NotifyCollectionChangedEventArgs> collectionChanged, Action<bool> loaded)
        {
            this.createQuery = createQuery;
            this.run = run;
            this.validate = validate;
            this.selectionChanged = selectionChanged;
            this.collectionChanged = collectionChanged;
            this.loaded = loaded;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value))
                    return;
                selectedItem = value;
                selectionChanged();
            }
        }

        public void Load(params object[] parameters)
        {
            this.parameters = parameters;
            Refresh();
        }

        public void Refresh()
        {
            try
            {
                run(() =>
                {
                    IDataServiceQueryable query = createQuery(parameters);
                    items.Clear();
                    if (query != null)
                        items.AddRange(query.Execute().Cast<T>());
                });
            }
            catch
            {
                loaded(false);
                throw;
            }
            collectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            SelectedItem = items.FirstOrDefault();
            loaded(true);
            validate();
        }

        /// <summary>A new row, created in the screen's workspace and selected.</summary>
        public T AddNew()
        {
            T item = default(T);
            run(() => item = Activator.CreateInstance<T>());
            items.Add(item);
            collectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
            SelectedItem = item;
            return item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class ScreenObject<TScreen, TDetails> : ObjectWithDetails<TScreen, TDetails>, IScreenObject, IScreenRuntime
        where TScreen : ScreenObject<TScreen, TDetails>
        where TDetails : ScreenDetails<TScreen, TDetails>, new()
    {
        private readonly Dictionary<string, ContentItem> controls = new Dictionary<string, ContentItem>();

        protected ScreenObject(string screenName)
        {
            Details = new TDetails { Screen = (TScreen)this };
        }

        public void Save()
        {
            Details.Save();
        }

        /// <summary>
        /// The promptUserToSave argument is ignored here. The screen closes at once unless its
        /// Closing handler cancels, and no save prompt appears. LightSwitch asks the user whether
        /// to save pending changes when this argument is true.
        /// </summary>
        public void Close(bool promptUserToSave)
        {
            Details.Close();
        }

        void IScreenRuntime.Open()
        {
            Details.Open();
        }

        /// <summary>The screen's control of that name (there is no layout here: a control is its display name).</summary>
        public IContentItemProxy FindControl(string name)
        {
            ContentItem control;
            if (!controls.TryGetValue(name, out control))
                controls[name] = control = new ContentItem { DisplayName = name };
            return control;
        }

        private sealed class ContentItem : IContentItemProxy
        {
            public string DisplayName { get; set; }
        }
    }

    /// <summary>The running application and its shell: the open screens in the order they were shown.</summary>
    public abstract class ClientApplication
    {
        protected ClientApplication()
        {
            ActiveScreens = new List<object>();
            Current = this;
        }

        public static ClientApplication Current { get; private set; }

        /// <summary>Open screens; an entity here stands for its default (details) screen.</summary>
        public List<object> ActiveScreens { get; private set; }

        public void ShowDefaultScreen(object entity)
        {
            ActiveScreens.Add(entity);
        }

        /// <summary>Opens a screen by its name, as the shell's navigation menu does.</summary>
        public abstract void ShowScreen(string screenName, params object[] args);

        protected abstract IDataWorkspace CreateDataWorkspace();

        internal IDataWorkspace NewDataWorkspace()
        {
            IDataWorkspace workspace = CreateDataWorkspace();
            foreach (DataService service in workspace.DataServices)
                service.Details.DataWorkspace = workspace;
            return workspace;
        }

        internal void Open(IScreenObject screen)
        {
            ActiveScreens.Add(screen);
            ((IScreenRuntime)screen).Open();
        }
    }

    public abstract class ClientApplication<TApplication, TDetails> : ClientApplication
        where TApplication : ClientApplication<TApplication, TDetails>
        where TDetails : ClientApplicationDetails<TApplication, TDetails>, new()
    {
        protected ClientApplication(IApplicationDefinition applicationDefinition)
        {
            Details = new TDetails { Application = (TApplication)this };
        }

        public TDetails Details { get; private set; }

        public override void ShowScreen(string screenName, params object[] args)
        {
            Open(Details.CreateScreen(screenName, args));
        }
    }

    public abstract class ClientApplication<TApplication, TDetails, TDataWorkspace> : ClientApplication<TApplication, TDetails>
        where TApplication : ClientApplication<TApplication, TDetails>
        where TDetails : ClientApplicationDetails<TApplication, TDetails>, new()
        where TDataWorkspace : IDataWorkspace, new()
    {
        protected ClientApplication(IApplicationDefinition applicationDefinition) : base(applicationDefinition)
        {
        }

        protected override IDataWorkspace CreateDataWorkspace()
        {
            return new TDataWorkspace();
        }
    }
}
