/*
 * Drives the LightSwitch freight application in process. Each step opens a screen through an
 * Application Show method, takes the newest open screen of that type, and fills and saves the
 * entity it holds. Owners, carriers, sources and destinations are added this way, then found again
 * through the search screens' queries and reopened by Id. Orders are created from the carrier
 * screen, searched by date and attached to an invoice. State and city are created once per test
 * and shared by every record that needs them.
 */
using System;
using System.Linq;
using LightSwitchApplication;
using Xunit;

namespace TMS.Tests
{
    // The LightSwitch freight screens on the stand-in runtime. Stored rows live for the whole run, so every
    // test names its rows with a tag of its own.
    public class LightSwitchTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test works on its own Application
        /// and its own tag.
        /// </summary>
        private readonly Application app = new Application(null);
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Stays null until the first AddOwner, which creates the state and a city pointing at it.
        /// Later owners, sources and destinations reuse both.
        /// </summary>
        private StateList state;
        private CityList city;

        private T Shown<T>()
        {
            // The tests rely on the last screen of the type being the one the preceding Show call
            // opened. Last throws if no such screen is open.
            return app.ActiveScreens.OfType<T>().Last();
        }

        /// <summary>Opens a screen for a new record, fills it in and saves it.</summary>
        private E Add<S, E>(Action show, Func<S, E> record, Action<E> fill) where S : Microsoft.LightSwitch.Client.IScreenObject
        {
            show();
            S screen = Shown<S>();
            // The delegate either adds a new row to a screen collection or returns the screen's
            // property for the record it opened. That entity is filled and then saved through the
            // same screen.
            E entity = record(screen);
            fill(entity);
            screen.Save();
            return entity;
        }

        private TruckOwner AddOwner(string firstName)
        {
            if (state == null)
            {
                state = Add<ManageState, StateList>(app.ShowManageState, s => s.StateLists.AddNew(), s => s.State = "S" + tag);
                city = Add<ManageCity, CityList>(app.ShowManageCity, s => s.CityLists.AddNew(), c => { c.City = "C" + tag; c.StateList = state; });
            }
            // Passing null opens the management screen for a new owner; passing an Id, as later in
            // this class, opens an existing one.
            return Add<TruckOwnerManagement, TruckOwner>(() => app.ShowTruckOwnerManagement(null), s => s.TruckOwnerProperty,
                o => { o.FirstName = firstName + tag; o.LastName = "L" + tag; o.StateList = state; o.CityList = city; });
        }

        private Carrier AddCarrier(string registrationNumber, TruckOwner owner)
        {
            return Add<CarrierManagement, Carrier>(() => app.ShowCarrierManagement(null), s => s.CarrierProperty,
                c => { c.RegistrationNumber = registrationNumber + tag; c.TruckOwner = owner; });
        }

        [Fact]
        public void AddedRecords_AreFoundByTheirSearchesOnly_AndOpenById()
        {
            TruckOwner owner = AddOwner("F");
            Carrier carrier = AddCarrier("R", owner);
            // A second owner and carrier share the tag, so each search below has to tell them
            // apart.
            AddCarrier("Q", AddOwner("G"));
            Source source = Add<SourceManagement, Source>(() => app.ShowSourceManagement(null), s => s.SourceProperty,
                s => { s.SourceCompany = "P" + tag; s.StateList = state; s.CityList = city; });
            Destination destination = Add<DestinationManagement, Destination>(() => app.ShowDestinationManagement(null), s => s.DestinationProperty,
                d => { d.DestinationCompany = "P" + tag; d.StateList = state; d.CityList = city; });

            app.ShowSearchCarrier();
            // Both carriers' registration numbers contain the tag. Only carrier R's owner has the
            // first name "F" + tag, so the second argument narrows the result to one row.
            Shown<SearchCarrier>().SearchCarrier1.Load(tag, "F" + tag);
            Assert.Equal(new[] { carrier }, Shown<SearchCarrier>().SearchCarrier1);
            app.ShowSearchTruckOwner();
            Shown<SearchTruckOwner>().SearchTruckOwner1.Load("F" + tag, "L" + tag);
            Assert.Equal(new[] { owner }, Shown<SearchTruckOwner>().SearchTruckOwner1);
            app.ShowSearchSource();
            // Source and destination share company, city and state names. Each search must still
            // return only the entity of its own type.
            Shown<SearchSource>().SearchSource1.Load(tag, "C" + tag, "S" + tag);
            Assert.Equal(new[] { source }, Shown<SearchSource>().SearchSource1);
            app.ShowSearchDestination();
            Shown<SearchDestination>().SearchDestination1.Load(tag, "C" + tag, "S" + tag);
            Assert.Equal(new[] { destination }, Shown<SearchDestination>().SearchDestination1);

            app.ShowCarrierManagement(carrier.Id);
            // Assert.Same requires the screen opened by Id to hold the very instance saved
            // earlier, not an equal copy.
            Assert.Same(carrier, Shown<CarrierManagement>().CarrierProperty);
            app.ShowTruckOwnerManagement(owner.Id);
            Assert.Same(owner, Shown<TruckOwnerManagement>().TruckOwnerProperty);
            app.ShowSourceManagement(source.Id);
            Assert.Same(source, Shown<SourceManagement>().SourceProperty);
            app.ShowDestinationManagement(destination.Id);
            Assert.Same(destination, Shown<DestinationManagement>().DestinationProperty);
        }

        [Fact]
        public void OrdersAddedFromCarrierScreen_AreListed_SearchedInTheLastTenDays_AndInvoiced()
        {
            TruckOwner owner = AddOwner("F");
            Carrier carrier = AddCarrier("R", owner);
            app.ShowCarrierManagement(carrier.Id);
            CarrierManagement carrierScreen = Shown<CarrierManagement>();
            // Adds an order dated today with amount 100 and one dated 30 days ago with amount 130.
            foreach (int daysAgo in new[] { 0, 30 })
            {
                // The command itself opens an OrderManagement screen, so Add is given an empty
                // show action.
                carrierScreen.OrderHeadersAddAndEditNew();
                Add<OrderManagement, OrderHeader>(() => { }, s => s.OrderHeaderProperty,
                    o => { o.OrderDate = DateTime.Today.AddDays(-daysAgo); o.Amount = 100 + daysAgo; o.Carrier = carrier; o.TruckOwner = owner; });
            }
            // The list is reloaded so that it includes the two orders just saved.
            carrierScreen.OrderHeaders.Load();
            Assert.Equal(2, carrierScreen.OrderHeaders.Count);
            app.ShowTruckOwnerManagement(owner.Id);
            Shown<TruckOwnerManagement>().OrderHeaders.Load();
            Assert.Equal(2, Shown<TruckOwnerManagement>().OrderHeaders.Count);

            // the screen keeps the date asked for; a date left unset gets the last ten days through today
            app.ShowSearchOrder();
            SearchOrder search = Shown<SearchOrder>();
            // The from-date is 60 days back, so both orders fall in range once the unset to-date
            // becomes today.
            search.FromDate = DateTime.Today.AddDays(-60);
            search.SearchOrder1.Load(search.FromDate, search.ToDate, null, null, "R" + tag, null, null);
            Assert.Equal(DateTime.Today.AddDays(-60), search.FromDate);
            Assert.Equal(DateTime.Today, search.ToDate);
            Assert.Equal(new[] { DateTime.Today.AddDays(-30), DateTime.Today }, search.SearchOrder1.Select(o => o.OrderDate).OrderBy(d => d));
            app.ShowSearchOrder();
            Shown<SearchOrder>().ToDate = DateTime.Today;
            Assert.Equal(DateTime.Today.AddDays(-10), Shown<SearchOrder>().FromDate);

            app.ShowInvoiceManagement();
            InvoiceManagement invoiceScreen = Shown<InvoiceManagement>();
            invoiceScreen.SearchOrder.Load(null, null, null, null, "R" + tag, "F" + tag, "L" + tag);
            // The two orders sum to 100 + 130 = 230.00.
            Assert.Equal("2 orders, total 230.00", invoiceScreen.CalculateInvoice);
            InvoiceHeader invoice = invoiceScreen.InvoiceHeaderProperty;
            // Each listed order is pointed at the screen's new invoice before Save. The Id is
            // still 0 until the save stores the invoice.
            foreach (OrderHeader order in invoiceScreen.SearchOrder)
                order.InvoiceHeader = invoice;
            invoiceScreen.Save();
            Assert.NotEqual(0, invoice.Id);

            app.ShowInvMgmt();
            InvMgmt invMgmt = Shown<InvMgmt>();
            invMgmt.InvoiceHeaderProperty = invoice;
            invMgmt.OrderHeaders.Load(DateTime.Today.AddDays(-10), DateTime.Today, "R" + tag);
            // Only today's order (100) falls within the last ten days; the one from 30 days ago
            // (130) is left out.
            Assert.Equal(new[] { 100m }, invMgmt.OrderHeaders.Select(o => o.Amount));
        }

        [Fact]
        public void SearchWithNoMatch_ListsNothing_AndItsAddCommandOpensANewCarrier()
        {
            app.ShowSearchCarrier();
            SearchCarrier search = Shown<SearchCarrier>();
            search.SearchCarrier1.Load("no such carrier " + tag, null);
            Assert.Equal(0, search.SearchCarrier1.Count);
            // The grid's add command opens the carrier screen on a new, unsaved carrier, whose Id
            // is still 0.
            search.gridAddAndEditNew();
            Assert.Equal(0, Shown<CarrierManagement>().CarrierProperty.Id);
        }
    }
}
