// Example host: does what the LightSwitch shell and its user do with the freight screens, on the stand-in
// runtime (stubs/Microsoft.LightSwitch). It shows screens through the application's Show commands, fills in
// fields and grid rows, loads each screen's lists with the values its search boxes hold, runs commands, saves,
// and prints what the screens show.
using System;
using System.Linq;

namespace LightSwitchApplication
{
    public static class Example
    {
        /// <summary>
        /// The one application that every helper reads; Main sets it first, because before that
        /// each helper would hit a null reference.
        /// </summary>
        private static Application app;

        /// <summary>
        /// Returns the last screen of type T in ActiveScreens; the callers rely on a screen they
        /// have just shown being the last one of its type, and Last throws
        /// InvalidOperationException when no screen of that type is open.
        /// </summary>
        private static T Shown<T>()
        {
            return app.ActiveScreens.OfType<T>().Last();
        }

        /// <summary>
        /// Creates an owner on a fresh TruckOwnerManagement screen shown with a null id: it fills
        /// the owner the screen holds, picks a city and saves.
        /// </summary>
        private static TruckOwner AddOwner(string firstName, string lastName, StateList state)
        {
            app.ShowTruckOwnerManagement(null);
            TruckOwnerManagement screen = Shown<TruckOwnerManagement>();
            TruckOwner owner = screen.TruckOwnerProperty;
            owner.FirstName = firstName;
            owner.LastName = lastName;
            owner.StateList = state;
            // The city list is loaded for the state's Id before a city is picked; First throws if
            // the query returns no city, so the state needs at least one saved city.
            screen.CitybyState.Load(state.Id);
            owner.CityList = screen.CitybyState.First();
            screen.Save();
            return owner;
        }

        /// <summary>
        /// Follows the same pattern for a carrier: show the screen with a null id, fill the carrier
        /// it holds, link it to the owner and save.
        /// </summary>
        private static Carrier AddCarrier(string registrationNumber, TruckOwner owner)
        {
            app.ShowCarrierManagement(null);
            Carrier carrier = Shown<CarrierManagement>().CarrierProperty;
            carrier.RegistrationNumber = registrationNumber;
            carrier.TruckOwner = owner;
            // Shown is looked up again for Save; it finds the same screen as long as no other
            // CarrierManagement has been opened in between.
            Shown<CarrierManagement>().Save();
            return carrier;
        }

        public static void Main()
        {
            // The application is built with null; every screen below is opened through it and then
            // found again through ActiveScreens.
            app = new Application(null);

            // a state and its city (ManageState), a second city of the state (ManageCity)
            app.ShowScreen("ManageState");
            // The state and its first city are added on the same screen and saved in one Save,
            // with the city pointing at a state that is not yet saved.
            ManageState states = Shown<ManageState>();
            StateList state = states.StateLists.AddNew();
            state.State = "Guangdong";
            CityList shenzhen = states.CityLists.AddNew();
            shenzhen.City = "Shenzhen";
            shenzhen.StateList = state;
            states.Save();
            app.ShowManageCity();
            ManageCity cities = Shown<ManageCity>();
            CityList guangzhou = cities.CityLists.AddNew();
            guangzhou.City = "Guangzhou";
            guangzhou.StateList = state;
            cities.Save();
            // The list is refreshed after saving and before printing; the print reads
            // StateList.State for every listed city, so every city needs a state.
            cities.CityLists.Refresh();
            Console.WriteLine("ManageCity: " + string.Join(", ", cities.CityLists.Select(c => c.City + " (" + c.StateList.State + ")")));

            // two truck owners, each with a carrier; a source and a destination
            TruckOwner owner = AddOwner("Wei", "Zhang", state);
            Carrier carrier = AddCarrier("YUE-B-12345", owner);
            // The second owner and carrier are not kept in variables; they only add a second pair
            // of rows to the data that is searched below.
            AddCarrier("YUE-A-54321", AddOwner("Na", "Li", state));
            app.ShowSourceManagement(null);
            SourceManagement sourceScreen = Shown<SourceManagement>();
            Source source = sourceScreen.SourceProperty;
            source.SourceCompany = "Pearl River Steel";
            source.StateList = state;
            source.CityList = guangzhou;
            sourceScreen.Save();
            app.ShowDestinationManagement(null);
            DestinationManagement destinationScreen = Shown<DestinationManagement>();
            Destination destination = destinationScreen.DestinationProperty;
            destination.DestinationCompany = "Shekou Port Depot";
            destination.StateList = state;
            destination.CityList = shenzhen;
            destinationScreen.Save();
            // Ids are printed after the saves, together with the type name of every screen in
            // ActiveScreens at this point.
            Console.WriteLine("Saved: owner #{0}, carrier #{1}, source #{2}, destination #{3}; open: {4}", owner.Id, carrier.Id, source.Id, destination.Id,
                string.Join(", ", app.ActiveScreens.Select(s => s.GetType().Name)));

            // the searches
            app.ShowSearchTruckOwner();
            SearchTruckOwner searchOwner = Shown<SearchTruckOwner>();
            // Loads the owner search with a first name and a last name as arguments, then prints
            // the full name of each row it returns.
            searchOwner.SearchTruckOwner1.Load("Wei", "Zhang");
            Console.WriteLine("SearchTruckOwner Wei Zhang: " + string.Join(", ", searchOwner.SearchTruckOwner1.Select(o => o.FirstName + " " + o.LastName)));
            app.ShowSearchCarrier();
            SearchCarrier searchCarrier = Shown<SearchCarrier>();
            // Prints each carrier with its owner's LastName, so every returned carrier needs a
            // TruckOwner.
            searchCarrier.SearchCarrier1.Load("YUE", "Wei");
            Console.WriteLine("SearchCarrier YUE, Wei: " + string.Join(", ", searchCarrier.SearchCarrier1.Select(c => c.RegistrationNumber + " of " + c.TruckOwner.LastName)));
            // Reloads the same query with a registration number not used above and null as the
            // second argument, and prints only the Count.
            searchCarrier.SearchCarrier1.Load("YUE-Z-99999", null);
            Console.WriteLine("SearchCarrier YUE-Z-99999: {0} found", searchCarrier.SearchCarrier1.Count);
            app.ShowSearchSource();
            SearchSource searchSource = Shown<SearchSource>();
            // Passes a company prefix, a city and a state; the destination search below passes
            // null as its third argument.
            searchSource.SearchSource1.Load("Pearl", "Guangzhou", "Guangdong");
            Console.WriteLine("SearchSource Pearl/Guangzhou: " + string.Join(", ", searchSource.SearchSource1.Select(s => s.SourceCompany)));
            app.ShowSearchDestination();
            SearchDestination searchDestination = Shown<SearchDestination>();
            searchDestination.SearchDestination1.Load("Shekou", "Shenzhen", null);
            Console.WriteLine("SearchDestination Shekou/Shenzhen: " + string.Join(", ", searchDestination.SearchDestination1.Select(d => d.DestinationCompany)));

            // two orders through OrderManagement, opened from the carrier's screen
            app.ShowCarrierManagement(carrier.Id);
            CarrierManagement carrierScreen = Shown<CarrierManagement>();
            // Creates two orders, dated today and 30 days back, with amounts of 1200 plus the day
            // offset: 1200 and 1230.
            foreach (int daysAgo in new[] { 0, 30 })
            {
                // Running the add-and-edit-new command is expected to open an OrderManagement
                // screen, which Shown then picks as the last screen of its type.
                carrierScreen.Details.Commands.OrderHeadersAddAndEditNew.Execute();
                OrderManagement orderScreen = Shown<OrderManagement>();
                OrderHeader order = orderScreen.OrderHeaderProperty;
                order.OrderDate = DateTime.Today.AddDays(-daysAgo);
                order.Amount = 1200m + daysAgo;
                order.Source = source;
                order.Destination = destination;
                order.Carrier = carrier;
                order.TruckOwner = owner;
                orderScreen.Save();
            }
            // The carrier's orders are loaded after both saves and printed with their id and date.
            carrierScreen.OrderHeaders.Load();
            Console.WriteLine("CarrierManagement #{0} {1}: orders {2}", carrier.Id, carrierScreen.CarrierProperty.RegistrationNumber,
                string.Join(", ", carrierScreen.OrderHeaders.Select(o => "#" + o.Id + " " + o.OrderDate.ToString("yyyy-MM-dd"))));
            // The owner, source and destination screens are each reopened by id, and their related
            // lists are loaded before the counts are printed.
            app.ShowTruckOwnerManagement(owner.Id);
            TruckOwnerManagement ownerScreen = Shown<TruckOwnerManagement>();
            ownerScreen.Carriers.Load();
            ownerScreen.OrderHeaders.Load();
            Console.WriteLine("TruckOwnerManagement #{0} {1}: carriers {2}, {3} orders", owner.Id, ownerScreen.TruckOwnerProperty.LastName,
                string.Join(", ", ownerScreen.Carriers.Select(c => c.RegistrationNumber)), ownerScreen.OrderHeaders.Count);
            app.ShowSourceManagement(source.Id);
            sourceScreen = Shown<SourceManagement>();
            sourceScreen.OrderHeaders.Load();
            Console.WriteLine("SourceManagement #{0} {1}: {2} orders", source.Id, sourceScreen.SourceProperty.SourceCompany, sourceScreen.OrderHeaders.Count);
            app.ShowDestinationManagement(destination.Id);
            destinationScreen = Shown<DestinationManagement>();
            destinationScreen.OrderHeaders.Load();
            Console.WriteLine("DestinationManagement #{0} {1}: {2} orders", destination.Id, destinationScreen.DestinationProperty.DestinationCompany,
                destinationScreen.OrderHeaders.Count);

            // SearchOrder: the screen searches the dates asked for (an unset date gets the last ten days through today)
            app.ShowSearchOrder();
            SearchOrder searchOrder = Shown<SearchOrder>();
            // Asks for the range from 60 to 40 days ago, which holds neither order (one dated
            // today, the other 30 days back).
            searchOrder.FromDate = DateTime.Today.AddDays(-60);
            searchOrder.ToDate = DateTime.Today.AddDays(-40);
            // The search gets FromDate and ToDate as read back from the screen after they were
            // set, plus the first carrier's number; the other four filters are null.
            searchOrder.SearchOrder1.Load(searchOrder.FromDate, searchOrder.ToDate, null, null, "YUE-B-12345", null, null);
            // The asked range is computed again from today instead of being read from the screen,
            // so it can be compared with what FromDate and ToDate hold after Load.
            Console.WriteLine("SearchOrder asked {0:yyyy-MM-dd}..{1:yyyy-MM-dd}, searched {2:yyyy-MM-dd}..{3:yyyy-MM-dd}: {4}",
                DateTime.Today.AddDays(-60), DateTime.Today.AddDays(-40), searchOrder.FromDate, searchOrder.ToDate,
                string.Join(", ", searchOrder.SearchOrder1.Select(o => "#" + o.Id + " " + o.OrderDate.ToString("yyyy-MM-dd"))));

            // an invoice for the carrier's orders (InvoiceManagement), then its orders of the last ten days (InvMgmt)
            app.ShowInvoiceManagement();
            InvoiceManagement invoiceScreen = Shown<InvoiceManagement>();
            invoiceScreen.FirstName = "Wei";
            invoiceScreen.LastName = "Zhang";
            // Both dates are null; the screen's own SourceCompany and DestinationCompany, which
            // are not set here, go in beside the carrier number and the owner's name.
            invoiceScreen.SearchOrder.Load(null, null, invoiceScreen.SourceCompany, invoiceScreen.DestinationCompany, "YUE-B-12345",
                invoiceScreen.FirstName, invoiceScreen.LastName);
            // CalculateInvoice is printed after the search is loaded and before any order is
            // linked to the invoice.
            Console.WriteLine("InvoiceManagement: " + invoiceScreen.CalculateInvoice);
            InvoiceHeader invoice = invoiceScreen.InvoiceHeaderProperty;
            invoice.InvoiceDate = DateTime.Today;
            // Every order the search returned is linked to the new invoice header, and then the
            // invoice screen is saved once.
            foreach (OrderHeader order in invoiceScreen.SearchOrder)
                order.InvoiceHeader = invoice;
            invoiceScreen.Save();
            app.ShowInvMgmt();
            InvMgmt invMgmt = Shown<InvMgmt>();
            // InvMgmt is given the saved invoice object directly; its order list is then loaded
            // for the ten days through today and for the first carrier's number.
            invMgmt.InvoiceHeaderProperty = invoice;
            invMgmt.OrderHeaders.Load(DateTime.Today.AddDays(-10), DateTime.Today, "YUE-B-12345");
            Console.WriteLine("InvMgmt invoice #{0}, last ten days: {1}", invoice.Id,
                string.Join(", ", invMgmt.OrderHeaders.Select(o => "#" + o.Id + " " + o.Carrier.RegistrationNumber + " " + o.Amount)));
        }
    }
}
