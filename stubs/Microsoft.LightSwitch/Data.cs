// Stand-in for the data side of the Visual Studio LightSwitch 2011 runtime (Microsoft.LightSwitch), which no
// registry serves. It keeps the stored rows in memory, one table per entity type, for the life of the process.
// A query runs the data service's own handlers (CanRead, CanExecute, Executing, PreprocessQuery, Executed,
// Failed) around the filter the application's model gives it; SaveChanges runs the entity set handlers
// (CanInsert/CanUpdate, Validate, Inserting/Updating, Inserted/Updated) and the SaveChanges operation's.
// A new entity joins the data workspace of the screen whose code creates it, as in LightSwitch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.LightSwitch.Details;
using Microsoft.LightSwitch.Details.Framework.Server;
using Microsoft.LightSwitch.Framework;

namespace Microsoft.LightSwitch
{
    public interface IDataService
    {
        void SaveChanges();
    }

    /// <summary>The data services of one data workspace (the application's DataWorkspace implements it).</summary>
    public interface IDataWorkspace
    {
        IEnumerable<IDataService> DataServices { get; }
    }

    public interface IExecutable
    {
        void Execute();
    }

    public interface IDataServiceQueryable
    {
        IEnumerable Execute();
    }

    public interface IDataServiceQueryable<T> : IDataServiceQueryable
    {
        new IEnumerable<T> Execute();
    }

    public static class DataServiceQueryable
    {
        /// <summary>Related rows are held in memory, so an include only checks that the navigation exists.</summary>
        public static IDataServiceQueryable<T> Include<T>(this IDataServiceQueryable<T> source, string path)
        {
            if (typeof(T).GetProperty(path) == null)
                throw new ArgumentException(typeof(T).Name + " has no navigation property '" + path + "'.", "path");
            return source;
        }

        public static IDataServiceQueryable<T> Include<T, TProperty>(this IDataServiceQueryable<T> source, Expression<Func<T, TProperty>> path)
        {
            return source;
        }

        public static IDataServiceQueryable<T> Where<T>(this IDataServiceQueryable<T> source, Expression<Func<T, bool>> predicate)
        {
            return ((DataServiceQuery<T>)source).Then(q => q.Where(predicate));
        }

        public static IDataServiceQueryable<T> OrderBy<T, TKey>(this IDataServiceQueryable<T> source, Expression<Func<T, TKey>> keySelector)
        {
            return ((DataServiceQuery<T>)source).Then(q => q.OrderBy(keySelector));
        }
    }

    /// <summary>
    /// Empty in this stub, so a Validate handler has no way to record an error and only stops the
    /// save by throwing; in LightSwitch the builder takes entity and property errors, and any
    /// recorded error cancels SaveChanges.
    /// </summary>
    public sealed class EntitySetValidationResultsBuilder
    {
    }
}

namespace Microsoft.LightSwitch.Details
{
    public interface ILoadableProperty
    {
        IDataServiceQueryable Loader { get; }
    }
}

namespace Microsoft.LightSwitch.Framework
{
    /// <summary>Base of the application's entities: a new one joins the workspace of the screen code creating it.</summary>
    public abstract class EntityObject
    {
        protected EntityObject()
        {
            DataService service = DataService.For(GetType());
            if (service != null)
                service.Added.Add(this);
        }
    }

    public sealed class EntityDetails<TProperties>
    {
        public EntityDetails(TProperties properties)
        {
            Properties = properties;
        }

        public TProperties Properties { get; private set; }
    }

    /// <summary>A collection navigation of an entity: its loader queries the related rows through the current workspace.</summary>
    public sealed class EntityCollectionProperty<T> : ILoadableProperty
    {
        private readonly Expression<Func<T, bool>> related;

        public EntityCollectionProperty(Expression<Func<T, bool>> related)
        {
            this.related = related;
        }

        public IDataServiceQueryable Loader
        {
            get
            {
                DataService service = DataService.For(typeof(T));
                return service == null ? null : service.All<T>().Where(related);
            }
        }
    }

    public sealed class DataServiceDetails
    {
        public IDataWorkspace DataWorkspace { get; internal set; }
    }

    /// <summary>Base of the application's data service (ApplicationData, and ApplicationDataService on the server side).</summary>
    public abstract class DataService : IDataService
    {
        [ThreadStatic]
        internal static IDataWorkspace Ambient;

        private static readonly Dictionary<Type, IList> Tables = new Dictionary<Type, IList>();
        private static readonly Dictionary<Type, List<ServiceEntry>> Entries = new Dictionary<Type, List<ServiceEntry>>();

        private readonly Dictionary<Type, string> sets = new Dictionary<Type, string>();
        private readonly Dictionary<object, object[]> loaded = new Dictionary<object, object[]>();
        internal readonly List<object> Added = new List<object>();

        protected DataService()
        {
            Details = new DataServiceDetails();
            // the service's handler entries are static fields of its nested classes
            foreach (Type nested in GetType().GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                RuntimeHelpers.RunClassConstructor(nested.TypeHandle);
        }

        public DataServiceDetails Details { get; private set; }

        internal static void Register(Type service, ServiceEntry entry)
        {
            List<ServiceEntry> list;
            if (!Entries.TryGetValue(service, out list))
                Entries[service] = list = new List<ServiceEntry>();
            list.Add(entry);
        }

        internal static DataService For(Type entityType)
        {
            return Ambient == null ? null : Ambient.DataServices.OfType<DataService>().FirstOrDefault(s => s.sets.ContainsKey(entityType));
        }

        internal static IList Table(Type entityType)
        {
            IList table;
            if (!Tables.TryGetValue(entityType, out table))
                Tables[entityType] = table = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
            return table;
        }

        internal TEntry Entry<TEntry>(Func<TEntry, bool> match) where TEntry : ServiceEntry
        {
            List<ServiceEntry> list;
            return Entries.TryGetValue(GetType(), out list) ? list.OfType<TEntry>().FirstOrDefault(match) : null;
        }

        internal EntitySetEntry SetEntry(Type entityType)
        {
            return Entry<EntitySetEntry>(e => e.EntityType == entityType);
        }

        /// <summary>An entity set of the service; as a query it runs the set's _All query.</summary>
        protected IDataServiceQueryable<T> Set<T>(string name)
        {
            sets[typeof(T)] = name;
            return All<T>();
        }

        internal IDataServiceQueryable<T> All<T>()
        {
            return new DataServiceQuery<T>(this, sets[typeof(T)] + "_All", q => q, new object[0]);
        }

        /// <summary>A query of the model: its filter, then the service's handlers of the query of that name.</summary>
        protected IDataServiceQueryable<T> Query<T>(string name, Func<IQueryable<T>, IQueryable<T>> filter, params object[] parameters)
        {
            return new DataServiceQuery<T>(this, name, filter, parameters);
        }

        internal TResult Run<TResult>(string name, object[] parameters, Func<ServiceOperation, TResult> body)
        {
            ServiceOperation operation = Entry<ServiceOperation>(e => e.Name == name);
            if (operation != null && !operation.CanExecute(this))
                throw new UnauthorizedAccessException(name + " may not run.");
            if (operation != null)
                operation.Executing(this, parameters);
            try
            {
                TResult result = body(operation);
                if (operation != null)
                    operation.Executed(this, parameters);
                return result;
            }
            catch (Exception ex)
            {
                if (operation != null)
                    operation.Failed(this, parameters, ex);
                throw;
            }
        }

        internal void Loaded(IEnumerable rows)
        {
            foreach (object row in rows)
                loaded[row] = Values(row);
        }

        private static object[] Values(object entity)
        {
            return entity.GetType().GetProperties().Where(p => p.CanWrite).Select(p => p.GetValue(entity)).ToArray();
        }

        /// <summary>Stores the workspace's new entities and the changes made to the ones it loaded.</summary>
        public void SaveChanges()
        {
            List<object> inserts = Added.ToList();
            List<object> updates = loaded.Where(p => !p.Value.SequenceEqual(Values(p.Key))).Select(p => p.Key).ToList();
            Run<object>("SaveChanges", new object[0], operation =>
            {
                foreach (object entity in inserts.Concat(updates))
                {
                    bool inserting = inserts.Contains(entity);
                    EntitySetEntry set = SetEntry(entity.GetType());
                    if (!set.Can(this, inserting))
                        throw new UnauthorizedAccessException((inserting ? "Insert into " : "Update of ") + set.Name + " is not allowed.");
                    set.Validate(this, entity);
                    set.Before(this, entity, inserting);
                }
                // Rows join the in-memory table before the Inserted/Updated handlers run, and
                // nothing takes them back out if a later handler throws; LightSwitch saves the
                // whole change set in one transaction.
                foreach (object entity in inserts)
                {
                    IList table = Table(entity.GetType());
                    // rows are never removed here, so the next key is the count of rows plus one
                    entity.GetType().GetProperty("Id").SetValue(entity, table.Count + 1);
                    table.Add(entity);
                }
                Added.Clear();
                Loaded(inserts.Concat(updates));
                foreach (object entity in inserts.Concat(updates))
                    SetEntry(entity.GetType()).After(this, entity, inserts.Contains(entity));
                return null;
            });
        }
    }

    internal sealed class DataServiceQuery<T> : IDataServiceQueryable<T>
    {
        private readonly DataService service;
        private readonly string name;
        private readonly Func<IQueryable<T>, IQueryable<T>> filter;
        private readonly object[] parameters;
        private readonly List<Func<IQueryable<T>, IQueryable<T>>> steps = new List<Func<IQueryable<T>, IQueryable<T>>>();

        internal DataServiceQuery(DataService service, string name, Func<IQueryable<T>, IQueryable<T>> filter, object[] parameters)
        {
            this.service = service;
            this.name = name;
            this.filter = filter;
            this.parameters = parameters;
        }

        internal DataServiceQuery<T> Then(Func<IQueryable<T>, IQueryable<T>> step)
        {
            DataServiceQuery<T> query = new DataServiceQuery<T>(service, name, filter, parameters);
            query.steps.AddRange(steps);
            query.steps.Add(step);
            return query;
        }

        public IEnumerable<T> Execute()
        {
            EntitySetEntry set = service.SetEntry(typeof(T));
            if (set != null && !set.CanRead(service))
                throw new UnauthorizedAccessException("Reading " + set.Name + " is not allowed.");
            return service.Run(name, parameters, operation =>
            {
                IQueryable<T> query = filter(DataService.Table(typeof(T)).Cast<T>().ToList().AsQueryable());
                IQueryEntry<T> entry = operation as IQueryEntry<T>;
                if (entry != null)
                    query = entry.Preprocess(service, parameters.Concat(new object[] { query }).ToArray());
                foreach (Func<IQueryable<T>, IQueryable<T>> step in steps)
                    query = step(query);
                List<T> rows = query.ToList();
                service.Loaded(rows);
                return rows;
            });
        }

        IEnumerable IDataServiceQueryable.Execute()
        {
            return Execute();
        }
    }
}

namespace Microsoft.LightSwitch.Details.Framework.Server
{
    public abstract class ServiceEntry
    {
        internal ServiceEntry(Type service, string name)
        {
            Name = name;
            DataService.Register(service, this);
        }

        internal string Name { get; private set; }
    }

    public abstract class EntitySetEntry : ServiceEntry
    {
        internal EntitySetEntry(Type service, string name) : base(service, name)
        {
        }

        internal abstract Type EntityType { get; }
        internal abstract bool CanRead(DataService d);
        internal abstract bool Can(DataService d, bool inserting);
        internal abstract void Validate(DataService d, object entity);
        internal abstract void Before(DataService d, object entity, bool inserting);
        internal abstract void After(DataService d, object entity, bool inserting);
    }

    public sealed class EntitySetEntry<TService, TEntity> : EntitySetEntry where TService : DataService
    {
        private readonly Func<TService, bool> canInsert, canUpdate, canRead;
        private readonly Action<TService, TEntity> inserting, inserted, updating, updated;
        private readonly Action<TService, TEntity, EntitySetValidationResultsBuilder> validate;

        /// <summary>
        /// canDelete, deleting and deleted are accepted but never stored or called, and SaveChanges
        /// has no delete step, whereas LightSwitch runs CanDelete, Deleting and Deleted for deleted
        /// entities.
        /// </summary>
        public EntitySetEntry(string name, Func<TService, bool> canInsert, Func<TService, bool> canUpdate, Func<TService, bool> canDelete,
            Func<TService, bool> canRead, Action<TService, TEntity> inserting, Action<TService, TEntity> inserted,
            Action<TService, TEntity> updating, Action<TService, TEntity> updated, Action<TService, TEntity> deleting,
            Action<TService, TEntity> deleted, Action<TService, TEntity, EntitySetValidationResultsBuilder> validate)
            : base(typeof(TService), name)
        {
            this.canInsert = canInsert;
            this.canUpdate = canUpdate;
            this.canRead = canRead;
            this.inserting = inserting;
            this.inserted = inserted;
            this.updating = updating;
            this.updated = updated;
            this.validate = validate;
        }

        internal override Type EntityType { get { return typeof(TEntity); } }
        internal override bool CanRead(DataService d) { return canRead((TService)d); }
        internal override bool Can(DataService d, bool inserting) { return (inserting ? canInsert : canUpdate)((TService)d); }
        internal override void Validate(DataService d, object entity) { validate((TService)d, (TEntity)entity, new EntitySetValidationResultsBuilder()); }
        internal override void Before(DataService d, object entity, bool inserting) { (inserting ? this.inserting : updating)((TService)d, (TEntity)entity); }
        internal override void After(DataService d, object entity, bool inserting) { (inserting ? inserted : updated)((TService)d, (TEntity)entity); }
    }

    public abstract class ServiceOperation : ServiceEntry
    {
        internal ServiceOperation(Type service, string name) : base(service, name)
        {
        }

        internal abstract bool CanExecute(DataService d);
        internal abstract void Executing(DataService d, object[] args);
        internal abstract void Executed(DataService d, object[] args);
        internal abstract void Failed(DataService d, object[] args, Exception ex);
    }

    public class OperationEntry<TService> : ServiceOperation where TService : DataService
    {
        private readonly Func<TService, bool, bool> canExecute;
        private readonly Action<TService, object[]> executing, executed;
        private readonly Action<TService, object[], Exception> failed;

        public OperationEntry(string name, Func<TService, bool, bool> canExecute, Action<TService, object[]> executing,
            Action<TService, object[]> executed, Action<TService, object[], Exception> failed)
            : base(typeof(TService), name)
        {
            this.canExecute = canExecute;
            this.executing = executing;
            this.executed = executed;
            this.failed = failed;
        }

        internal override bool CanExecute(DataService d) { return canExecute((TService)d, true); }
        internal override void Executing(DataService d, object[] args) { executing((TService)d, args); }
        internal override void Executed(DataService d, object[] args) { executed((TService)d, args); }
        internal override void Failed(DataService d, object[] args, Exception ex) { failed((TService)d, args, ex); }
    }

    internal interface IQueryEntry<TEntity>
    {
        IQueryable<TEntity> Preprocess(DataService d, object[] args);
    }

    public sealed class QueryOperationEntry<TService, TEntity> : OperationEntry<TService>, IQueryEntry<TEntity> where TService : DataService
    {
        private readonly Func<TService, object[], IQueryable<TEntity>> preprocess;

        public QueryOperationEntry(string name, Func<TService, bool, bool> canExecute, Action<TService, object[]> executing,
            Action<TService, object[]> executed, Action<TService, object[], Exception> failed,
            Func<TService, object[], IQueryable<TEntity>> preprocess)
            : base(name, canExecute, executing, executed, failed)
        {
            this.preprocess = preprocess;
        }

        IQueryable<TEntity> IQueryEntry<TEntity>.Preprocess(DataService d, object[] args) { return preprocess((TService)d, args); }
    }
}
