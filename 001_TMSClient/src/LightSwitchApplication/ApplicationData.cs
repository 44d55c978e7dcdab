/*
 * Defines the data model behind the order screens: twelve entity types, the workspace that holds
 * one ApplicationData service, and the service's entity sets and search queries. Entities point at
 * each other through reference properties, and each Details.PropertySet builds a reverse
 * collection by matching that reference against its own entity. The search methods hand Query a
 * name, a Where filter built from their arguments, and the arguments themselves. OwnerByCarrier
 * and StateByCity are the only ones that read another entity set, running it while their filter is
 * built.
 */
namespace LightSwitchApplication
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Framework;

    // The application's data model, which LightSwitch generated from its model files: the entities of the
    // ApplicationData source, the data workspace and ApplicationData with its entity sets and queries.
    // Every entity has the key Id, given when it is first saved.

    public sealed class StateList : EntityObject
    {
        public int Id { get; set; }
        public string State { get; set; }

        /// <summary>
        /// Builds a new EntityDetails over a new PropertySet on every read, so nothing is kept
        /// between reads.
        /// </summary>
        public EntityDetails<PropertySet> Details
        {
            get { return new EntityDetails<PropertySet>(new PropertySet(this)); }
        }

        public sealed class PropertySet
        {
            private readonly StateList e;
            internal PropertySet(StateList e) { this.e = e; }
            /// <summary>
            /// Cities whose StateList equals this state under ==. A city with no StateList never
            /// matches any state.
            /// </summary>
            public EntityCollectionProperty<CityList> CityLists { get { return new EntityCollectionProperty<CityList>(c => c.StateList == e); } }
        }
    }

    public sealed class CityList : EntityObject
    {
        public int Id { get; set; }
        public string City { get; set; }
        /// <summary>
        /// The link that CitybyState filters on and that StateByCity follows back from a city to
        /// its state.
        /// </summary>
        public StateList StateList { get; set; }
    }

    public sealed class Source : EntityObject
    {
        public int Id { get; set; }
        public string SourceCompany { get; set; }
        /// <summary>
        /// The source keeps its own CityList and StateList, and nothing in these classes checks
        /// that the city's StateList matches the source's StateList.
        /// </summary>
        public CityList CityList { get; set; }
        public StateList StateList { get; set; }

        public EntityDetails<PropertySet> Details
        {
            get { return new EntityDetails<PropertySet>(new PropertySet(this)); }
        }

        public sealed class PropertySet
        {
            private readonly Source e;
            internal PropertySet(Source e) { this.e = e; }
            /// <summary>
            /// The orders whose Source equals this source under ==. Destination.PropertySet does
            /// the same through Destination.
            /// </summary>
            public EntityCollectionProperty<OrderHeader> OrderHeaders { get { return new EntityCollectionProperty<OrderHeader>(o => o.Source == e); } }
        }
    }

    public sealed class Destination : EntityObject
    {
        public int Id { get; set; }
        public string DestinationCompany { get; set; }
        public CityList CityList { get; set; }
        public StateList StateList { get; set; }

        public EntityDetails<PropertySet> Details
        {
            get { return new EntityDetails<PropertySet>(new PropertySet(this)); }
        }

        public sealed class PropertySet
        {
            private readonly Destination e;
            internal PropertySet(Destination e) { this.e = e; }
            public EntityCollectionProperty<OrderHeader> OrderHeaders { get { return new EntityCollectionProperty<OrderHeader>(o => o.Destination == e); } }
        }
    }

    public sealed class TruckOwner : EntityObject
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public CityList CityList { get; set; }
        public StateList StateList { get; set; }

        public EntityDetails<PropertySet> Details
        {
            get { return new EntityDetails<PropertySet>(new PropertySet(this)); }
        }

        public sealed class PropertySet
        {
            private readonly TruckOwner e;
            internal PropertySet(TruckOwner e) { this.e = e; }
            /// <summary>
            /// Two separate reverse lists: carriers point at their owner through
            /// Carrier.TruckOwner, and orders point at an owner directly through
            /// OrderHeader.TruckOwner.
            /// </summary>
            public EntityCollectionProperty<Carrier> Carriers { get { return new EntityCollectionProperty<Carrier>(c => c.TruckOwner == e); } }
            public EntityCollectionProperty<OrderHeader> OrderHeaders { get { return new EntityCollectionProperty<OrderHeader>(o => o.TruckOwner == e); } }
        }
    }

    public sealed class Carrier : EntityObject
    {
        public int Id { get; set; }
        public string RegistrationNumber { get; set; }
        public TruckOwner TruckOwner { get; set; }

        public EntityDetails<PropertySet> Details
        {
            get { return new EntityDetails<PropertySet>(new PropertySet(this)); }
        }

        public sealed class PropertySet
        {
            private readonly Carrier e;
            internal PropertySet(Carrier e) { this.e = e; }
            public EntityCollectionProperty<OrderHeader> OrderHeaders { get { return new EntityCollectionProperty<OrderHeader>(o => o.Carrier == e); } }
        }
    }

    public sealed class Driver : EntityObject
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public sealed class Product : EntityObject
    {
        public int Id { get; set; }
        public string ProductName { get; set; }
    }

    public sealed class OrderHeader : EntityObject
    {
        public int Id { get; set; }
        public DateTime OrderDate { get; set; }
        public decimal Amount { get; set; }
        public Source Source { get; set; }
        public Destination Destination { get; set; }
        public Carrier Carrier { get; set; }
        /// <summary>
        /// Kept apart from Carrier.TruckOwner, and nothing here requires the two to name the same
        /// owner. SearchOrder filters owner names through this property, not through the carrier.
        /// </summary>
        public TruckOwner TruckOwner { get; set; }
        public Product Product { get; set; }
        /// <summary>
        /// The invoice this order belongs to; InvoiceHeader.OrderHeaders finds it again by matching
        /// this reference.
        /// </summary>
        public InvoiceHeader InvoiceHeader { get; set; }
    }

    public sealed class PaymentDetail : EntityObject
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
        public InvoiceHeader InvoiceHeader { get; set; }
    }

    public sealed class InvoiceHeader : EntityObject
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable, unlike OrderHeader.OrderDate, so an invoice can exist without a date.
        /// </summary>
        public DateTime? InvoiceDate { get; set; }

        public EntityDetails<PropertySet> Details
        {
            get { return new EntityDetails<PropertySet>(new PropertySet(this)); }
        }

        public sealed class PropertySet
        {
            private readonly InvoiceHeader e;
            internal PropertySet(InvoiceHeader e) { this.e = e; }
            public EntityCollectionProperty<InvoiceDetail> InvoiceDetails { get { return new EntityCollectionProperty<InvoiceDetail>(i => i.InvoiceHeader == e); } }
            /// <summary>
            /// An invoice reaches its orders in two ways: directly through
            /// OrderHeader.InvoiceHeader, and per line through InvoiceDetail.OrderHeader. Nothing
            /// here keeps the two in step.
            /// </summary>
            public EntityCollectionProperty<OrderHeader> OrderHeaders { get { return new EntityCollectionProperty<OrderHeader>(o => o.InvoiceHeader == e); } }
        }
    }

    public sealed class InvoiceDetail : EntityObject
    {
        public int Id { get; set; }
        /// <summary>
        /// Each line keeps its own Amount, and nothing in these classes sums the lines into the
        /// invoice or compares them with the order's Amount.
        /// </summary>
        public decimal Amount { get; set; }
        public InvoiceHeader InvoiceHeader { get; set; }
        public OrderHeader OrderHeader { get; set; }
    }

    public sealed class DataWorkspace : IDataWorkspace
    {
        /// <summary>
        /// Created once per workspace. Both ApplicationData and DataServices hand out this same
        /// instance.
        /// </summary>
        private readonly ApplicationData applicationData = new ApplicationDataService();

        public ApplicationData ApplicationData
        {
            get { return applicationData; }
        }

        public IEnumerable<IDataService> DataServices
        {
            // Yields only the one ApplicationData service, so a save through this workspace covers
            // that service alone.
            get { yield return applicationData; }
        }
    }

    /// <summary>
    /// The ApplicationData source: its entity sets and queries. A query parameter left null does not filter;
    /// text parameters match any part of the text.
    /// </summary>
    public class ApplicationData : DataService
    {
        /// <summary>
        /// Assigns every set exactly once, under its name. The private setters keep these fixed,
        /// and OwnerByCarrier and StateByCity rely on Carriers and CityLists already being set
        /// here.
        /// </summary>
        public ApplicationData()
        {
            Sources = Set<Source>("Sources");
            Destinations = Set<Destination>("Destinations");
            CityLists = Set<CityList>("CityLists");
            StateLists = Set<StateList>("StateLists");
            TruckOwners = Set<TruckOwner>("TruckOwners");
            Carriers = Set<Carrier>("Carriers");
            Drivers = Set<Driver>("Drivers");
            Products = Set<Product>("Products");
            OrderHeaders = Set<OrderHeader>("OrderHeaders");
            PaymentDetails = Set<PaymentDetail>("PaymentDetails");
            InvoiceHeaders = Set<InvoiceHeader>("InvoiceHeaders");
            InvoiceDetails = Set<InvoiceDetail>("InvoiceDetails");
        }

        public IDataServiceQueryable<Source> Sources { get; private set; }
        public IDataServiceQueryable<Destination> Destinations { get; private set; }
        public IDataServiceQueryable<CityList> CityLists { get; private set; }
        public IDataServiceQueryable<StateList> StateLists { get; private set; }
        public IDataServiceQueryable<TruckOwner> TruckOwners { get; private set; }
        public IDataServiceQueryable<Carrier> Carriers { get; private set; }
        public IDataServiceQueryable<Driver> Drivers { get; private set; }
        public IDataServiceQueryable<Product> Products { get; private set; }
        public IDataServiceQueryable<OrderHeader> OrderHeaders { get; private set; }
        public IDataServiceQueryable<PaymentDetail> PaymentDetails { get; private set; }
        public IDataServiceQueryable<InvoiceHeader> InvoiceHeaders { get; private set; }
        public IDataServiceQueryable<InvoiceDetail> InvoiceDetails { get; private set; }

        /// <summary>
        /// Case-insensitive ordinal substring test; a null part matches anything, a null value
        /// never matches a non-null part. Example: Like("North Freight", "FREIGHT") is true,
        /// Like(null, "x") is false.
        /// </summary>
        private static bool Like(string value, string part)
        {
            return part == null || (value != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>The cities of a state.</summary>
        public IDataServiceQueryable<CityList> CitybyState(int? StateListId)
        {
            // Example: StateListId 3 keeps the cities whose StateList has Id 3 and drops cities
            // with no state, while a null StateListId keeps every city.
            return Query<CityList>("CitybyState", q => q.Where(c => StateListId == null || (c.StateList != null && c.StateList.Id == StateListId)), StateListId);
        }

        public IDataServiceQueryable<Source> SearchSource(string SourceCompany, string City, string State)
        {
            // Only the company name is part-matched through Like. City and State are compared
            // whole with ==, and a source with no city or state drops out once that filter is
            // given. SearchDestination below works the same way on Destination.
            return Query<Source>("SearchSource", q => q.Where(s => Like(s.SourceCompany, SourceCompany)
                && (City == null || (s.CityList != null && s.CityList.City == City))
                && (State == null || (s.StateList != null && s.StateList.State == State))), SourceCompany, City, State);
        }

        public IDataServiceQueryable<Destination> SearchDestination(string DestinationCompany, string City, string State)
        {
            return Query<Destination>("SearchDestination", q => q.Where(d => Like(d.DestinationCompany, DestinationCompany)
                && (City == null || (d.CityList != null && d.CityList.City == City))
                && (State == null || (d.StateList != null && d.StateList.State == State))), DestinationCompany, City, State);
        }

        /// <summary>Carriers by registration number and their owner's first name.</summary>
        public IDataServiceQueryable<Carrier> SearchCarrier(string RegistrationNumber, string FirstName)
        {
            // A carrier with no TruckOwner is kept only when FirstName is null; otherwise it drops
            // out before Like is tried.
            return Query<Carrier>("SearchCarrier", q => q.Where(c => Like(c.RegistrationNumber, RegistrationNumber)
                && (FirstName == null || (c.TruckOwner != null && Like(c.TruckOwner.FirstName, FirstName)))), RegistrationNumber, FirstName);
        }

        public IDataServiceQueryable<TruckOwner> SearchTruckOwner(string FirstName, string LastName)
        {
            // Each name is part-matched separately, so with both null every owner comes back.
            return Query<TruckOwner>("SearchTruckOwner", q => q.Where(o => Like(o.FirstName, FirstName) && Like(o.LastName, LastName)), FirstName, LastName);
        }

        /// <summary>Orders of a date range, by source and destination company, carrier registration number and owner name.</summary>
        public IDataServiceQueryable<OrderHeader> SearchOrder(DateTime? OrderDateFrom, DateTime? OrderDateTo, string SourceCompany, string DestinationCompany,
            string RegistrationNumber, string FirstName, string LastName)
        {
            // Both date bounds are inclusive and compare full DateTime values, time of day
            // included. Each text filter first needs the related entity to exist. For example, a
            // LastName makes orders with no TruckOwner drop out, and FirstName and LastName both
            // read the order's own TruckOwner.
            return Query<OrderHeader>("SearchOrder", q => q.Where(o => (OrderDateFrom == null || o.OrderDate >= OrderDateFrom)
                && (OrderDateTo == null || o.OrderDate <= OrderDateTo)
                && (SourceCompany == null || (o.Source != null && Like(o.Source.SourceCompany, SourceCompany)))
                && (DestinationCompany == null || (o.Destination != null && Like(o.Destination.DestinationCompany, DestinationCompany)))
                && (RegistrationNumber == null || (o.Carrier != null && Like(o.Carrier.RegistrationNumber, RegistrationNumber)))
                && (FirstName == null || (o.TruckOwner != null && Like(o.TruckOwner.FirstName, FirstName)))
                && (LastName == null || (o.TruckOwner != null && Like(o.TruckOwner.LastName, LastName)))),
                OrderDateFrom, OrderDateTo, SourceCompany, DestinationCompany, RegistrationNumber, FirstName, LastName);
        }

        /// <summary>The carriers of a truck owner.</summary>
        public IDataServiceQueryable<Carrier> CarriersByOwner(int? TruckOwnerId)
        {
            // Example: TruckOwnerId 4 keeps the carriers whose owner has Id 4; carriers with no
            // owner match only a null TruckOwnerId.
            return Query<Carrier>("CarriersByOwner", q => q.Where(c => TruckOwnerId == null || (c.TruckOwner != null && c.TruckOwner.Id == TruckOwnerId)), TruckOwnerId);
        }

        /// <summary>Every carrier; its one parameter narrows nothing.</summary>
        public IDataServiceQueryable<Carrier> AllCarrier(int? Id)
        {
            return Query<Carrier>("AllCarrier", q => q, Id);
        }

        /// <summary>The owner of a carrier.</summary>
        public IDataServiceQueryable<TruckOwner> OwnerByCarrier(int? Id)
        {
            return Query<TruckOwner>("OwnerByCarrier", q =>
            {
                // Reads every carrier into a list each time this lambda runs, then keeps each
                // owner that is the TruckOwner of the carrier with key Id. Example: Id 5 gives the
                // owner of carrier 5. An unknown Id, or a carrier with no owner, gives nothing,
                // and a null Id keeps every owner.
                List<Carrier> carriers = Carriers.Execute().ToList();
                return q.Where(o => Id == null || carriers.Any(c => c.Id == Id && c.TruckOwner == o));
            }, Id);
        }

        /// <summary>The state of a city.</summary>
        public IDataServiceQueryable<StateList> StateByCity(int? Id)
        {
            return Query<StateList>("StateByCity", q =>
            {
                // Same pattern as OwnerByCarrier: every city is loaded, then each state referred
                // to by the city with key Id is kept. A null Id keeps all states, and a city
                // without a StateList gives none.
                List<CityList> cities = CityLists.Execute().ToList();
                return q.Where(s => Id == null || cities.Any(c => c.Id == Id && c.StateList == s));
            }, Id);
        }
    }
}
