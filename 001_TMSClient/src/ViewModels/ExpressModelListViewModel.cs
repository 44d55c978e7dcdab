/*
 * Backs an editing screen for express model records. Query or Search loads the joined
 * t_express_model rows into Data, and the view's current row is exposed as Row. Selected copies
 * that row's cells into the bindable editing properties. Save goes the other way: it writes the
 * boolean flags back into Row as 0/1, builds a JSON payload from the properties and Row, and posts
 * it to an add or update endpoint depending on whether the row has an ID. Create inserts an
 * unsaved row at the top, and Delete drops it locally or through the delete endpoint. After each
 * successful server call, Query reloads the table and ClearData empties the editor, while the two
 * rule editors change Row cells that reach the server only on the next Save.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using TMS.Client.Utils;
using TMS.Client.Data;
using TMS.Client.Views.WIN;
using Newtonsoft.Json;
using TMS.Client.Models;
using Export;

namespace TMS.Client.ViewModels
{
    public class ExpressModelListViewModel : NotificationObject 
    {
       public DelegateCommand QueryCommand { get; private set; }
       public DelegateCommand SelectedCommand { get; private set; }
       public DelegateCommand CreateCommand { get; private set; }
       public DelegateCommand SaveCommand { get; private set; }
       public DelegateCommand DeleteCommand { get; private set; }
       public DelegateCommand CancelCommand { get; private set; }
       public DelegateCommand SelectNetworkCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand PreOrderValidatedCommand { get; private set; }
        public DelegateCommand VolumetricPredicateCommand { get; private set; }
        public DelegateCommand SelectedChangeCommand { get; private set; }

        /// <summary>
        /// Set by the constructor to Search, so the view can pass a search string without a
        /// command; a null or empty string loads every row.
        /// </summary>
        public Action<string> SearchAction { get; set; }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// Required by Save, which stops with a message when it is null or empty.
        /// </summary>
        private string _code;
        public string Code
        {
            get { return _code; }
            set
            {
                this._code = value;
                this.RaisePropertyChanged("Code");
            }
        }
        /// <summary>
        /// Filled from the row by Selected or from the picker dialog by SelectNetwork.
        /// </summary>
        private string _trackingNetwork;
        public string TrackingNetwork
        {
            get { return _trackingNetwork; }
            set
            {
                this._trackingNetwork = value;
                this.RaisePropertyChanged("TrackingNetwork");
            }
        }
        /// <summary>
        /// Required by Save; a missing price list stops the save before any request is made.
        /// </summary>
        private int? _priceListId;
        public int? PriceListId
        {
            get { return _priceListId; }
            set
            {
                this._priceListId = value;
                this.RaisePropertyChanged("PriceListId");
            }
        }
        private int? _sortingId;
        public int? SortingId
        {
            get { return _sortingId; }
            set
            {
                this._sortingId = value;
                this.RaisePropertyChanged("SortingId");
            }
        }
        private int? _serviceTypeId;
        public int? ServiceTypeId
        {
            get { return _serviceTypeId; }
            set
            {
                this._serviceTypeId = value;
                this.RaisePropertyChanged("ServiceTypeId");
            }

        }

        /// <summary>
        /// Holds the permission check for the W_ExpressModel view; ManageAuth carries the same
        /// answer as a Visible or Collapsed string.
        /// </summary>
        private bool _isDisplayM;
        public bool IsDisplayM
        {
            get { return _isDisplayM; }
            set
            {
                this._isDisplayM = value;
                this.RaisePropertyChanged("IsDisplayM");
            }
        }
        private string _manageAuth;
        public string ManageAuth
        {
            get { return _manageAuth; }
            set
            {
                this._manageAuth = value;
                this.RaisePropertyChanged("ManageAuth");
            }
        }


        /// <summary>
        /// Drives Visi through SelectedChange: 0 collapses the volumetric options and any other
        /// value shows them.
        /// </summary>
        private int? _volumetricType;
        public int? VolumetricType
        {
            get { return _volumetricType; }
            set
            {
                this._volumetricType = value;
                this.RaisePropertyChanged("VolumetricType");
            }
        }
        /// <summary>
        /// Defaults to 6000 in a row made by Create, and SelectedChange also resets it to 6000
        /// whenever VolumetricType is not 0.
        /// </summary>
        private int? _volumetricMethod;
        public int? VolumetricMethod
        {
            get { return _volumetricMethod; }
            set
            {
                this._volumetricMethod = value;
                this.RaisePropertyChanged("VolumetricMethod");
            }
        }
        /// <summary>
        /// Visibility string for the volumetric options, starting collapsed until SelectedChange
        /// runs.
        /// </summary>
        private string _Visi="Collapsed";
        public string Visi
        {
            get { return _Visi; }
            set
            {
                this._Visi = value;
                this.RaisePropertyChanged("Visi");
            }
        }
        /// <summary>
        /// Edited as a percentage: Selected multiplies the stored ratio by 100 and rounds it, and
        /// Save divides by 100 and rounds to two places, so a stored 0.25 edits as 25 and saves
        /// back as 0.25.
        /// </summary>
        private decimal? _volumetricRatio;
        public decimal? VolumetricRatio
        {
            get { return _volumetricRatio; }
            set
            {

                this._volumetricRatio = value;
                this.RaisePropertyChanged("VolumetricRatio");
            }
        }
        /// <summary>
        /// Rows of the last Query or Search; Create inserts into it and Delete removes from it
        /// locally, but each reload replaces the whole table.
        /// </summary>
        private DataTable _data;
        public DataTable Data
        {
            get { return _data; }
            set
            {
                this._data = value;
                RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Current row being edited; Selected, Save, Delete and both rule editors read and write
        /// its cells directly, and Selected and Save do nothing when it is null.
        /// </summary>
        private DataRowView _row;
        public DataRowView Row
        {
            get { return _row; }
            set
            {
                this._row = value;
                RaisePropertyChanged("Row");
            }
        }
        /// <summary>
        /// Organizations offered as supported sites; Selected sets their IsSelected flags from the
        /// row's SUPPORT_SITE list and Save reads the checked ones back.
        /// </summary>
        private List<Organization> _site;
        public List<Organization> Site
        {
            get { return _site; }
            set
            {
                this._site = value;
                this.RaisePropertyChanged("Site");
            }
        }
        private bool _validated=false;
        public bool Validated
        {

            // Reading this property also sets Visibility, so Visibility only follows Validated
            // when the getter runs; the setter alone does not change it.
            get
            {
                
                if (_validated)
                {
                    Visibility = "Visible";
                }
                else
                {
                    Visibility = "Collapsed";
                }
                return _validated;
            }
            set
            {
                this._validated = value;
                this.RaisePropertyChanged("Validated");
            }
        }
        private bool _volumetricValidated ;

        /// <summary>
        /// Selected changes this only from a cell of 0 or 1, and Save turns it into
        /// VolumetricValidatedS before sending.
        /// </summary>
        public bool VolumetricValidated
        {
            get { return _volumetricValidated; }
            set
            {
                this._volumetricValidated = value;
                this.RaisePropertyChanged("VolumetricValidated");
            }
        }
        
       
        /// <summary>
        /// Integer form of VolumetricValidated that Save fills with 1 or 0 just before putting it
        /// into the payload as volumetric_validated.
        /// </summary>
        private int? _volumetricValidateds = 0;
        public int? VolumetricValidatedS
        {


            get
            {


                return _volumetricValidateds;
                
            }
            set
            {
                this._volumetricValidateds = value;
                this.RaisePropertyChanged("VolumetricValidatedS");
            }


        }
        private string _viVolumetric;

        public string ViVolumetric
        {
            get { return _viVolumetric; }
            set
            {
                _viVolumetric = value;
                this.RaisePropertyChanged("ViVolumetric");
            }
        }
        /// <summary>
        /// Written only by the Validated getter, as Visible or Collapsed.
        /// </summary>
        private string _visibility;
        public string Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                this.RaisePropertyChanged("Visibility");
            }
        }

        private bool _multiplePieces;
        public bool MultiplePieces
        {
            get { return _multiplePieces; }
            set
            {
                this._multiplePieces = value;
                RaisePropertyChanged("MultiplePieces");
            }
        }
        private bool _status;
        public bool Status
        {
            get { return _status; }
            set
            {
                this._status = value;
                RaisePropertyChanged("Status");
            }
        }

        private bool _published;
        public bool Published
        {
            get { return _published; }
            set
            {
                this._published = value;
                RaisePropertyChanged("Published");
            }
        }
        /// <summary>
        /// Query runs before the commands are assigned, so Data is loaded and SelectedIndex is 0 by
        /// the end of construction.
        /// </summary>
        public ExpressModelListViewModel()
        {
            string viewId = "W_ExpressModel";


            // ManageAuth mirrors the permission as a Visibility string, so controls can bind to it
            // directly.
            IsDisplayM = UserPermition.HasPermition(viewId);
            if (IsDisplayM)
            {
                ManageAuth = "Visible";


            }
            else
            {
                ManageAuth = "Collapsed";
            }


            Query();


            this.SelectedCommand = new DelegateCommand(Selected);
            this.SaveCommand = new DelegateCommand(Save);
            this.DeleteCommand = new DelegateCommand(Delete);
            this.CreateCommand = new DelegateCommand(Create);
            this.SelectNetworkCommand = new DelegateCommand(SelectNetwork);
            this.ExportCommand = new DelegateCommand(Export);
            this.PreOrderValidatedCommand = new DelegateCommand(PreOrderValidated);
            this.VolumetricPredicateCommand = new DelegateCommand(VolumetricPredicate);
            this.SelectedChangeCommand = new DelegateCommand(SelectedChange);
            this.SearchAction = this.Search;
        }

        /// <summary>
        /// Reloads every express model with its service type and price list names, ordered by
        /// position; the left joins keep models whose service type or price list is missing, with
        /// those name columns empty.
        /// </summary>
        public void Query()
        {
            var sql = $@"
                        select t.id,
                            t.code,
                            t.name,
                            t.service_type_id,
                            t.tracking_network,
                            t.sorting_id,
                            t.price_list_id,
                            t.multiple_pieces,
                            t.volumetric_method,
                            t.volumetric_ratio,
                            t.support_site,
                            t.published,
                            t.position,
                            t.status,
                            t.memo,
                            t.create_user,
                            t.create_date,
                            t.modify_user,
                            t.modify_date,
                            t.volumetric_type,
                            t.validated,
                            t.volumetric_rule,
                            t.validate_rule,
                            t.volumetric_validated,
                            t1.name               as service_provider_name,
                            t2.name               as price_list_name
                        from t_express_model t
                        left join t_service_type t1
                            on t.service_type_id = t1.id
                        left join t_price t2
                            on t.price_list_id = t2.id order by t.Position asc
                    ";
            // Replacing Data drops any unsaved row added by Create, and Site is reassigned from a
            // new DynamicDataProvider.
            Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultTrue);
            Site = new DynamicDataProvider().Site;
            // SelectedIndex is defaulted to 0 only on the first load; later reloads keep the
            // current index, even if the new table has fewer rows.
            if (!SelectedIndex.HasValue)
            {
                this.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Copies the current Row into the editing properties; a null Row leaves every property as
        /// it was.
        /// </summary>
        public  void Selected()
        {
            if(Row != null)
            {
                Code = Converter.Convert<string>(Row["CODE"]);
                Name = Converter.Convert<string>(Row["NAME"]);
                ServiceTypeId = Converter.Convert<int?>(Row["SERVICE_TYPE_ID"]);
                TrackingNetwork = Converter.Convert<string>(Row["TRACKING_NETWORK"]);
                SortingId = Converter.Convert<int?>(Row["SORTING_ID"]);
                PriceListId = Converter.Convert<int?>(Row["PRICE_LIST_ID"]);
                // Site is reloaded before the support-site loop below sets each organization's
                // flag from this row.
                Site = new DynamicDataProvider().Site;
                
                // A row with this fixed name and no ID yet gets its volumetric type and validated
                // cells set to 0, so the checks below see 0 instead of an empty cell.
                if (Converter.Convert<string>(Row["NAME"]) == "新快递类别" && Converter.Convert<int?>(Row["ID"]) == null)
                {
                    Row["VOLUMETRIC_TYPE"] = 0;
                    Row["VOLUMETRIC_VALIDATED"] = 0;
                    
                }
                // Only a converted value of 0 or 1 changes VolumetricValidated; any other value
                // keeps the previous row's setting.
                if (Converter.Convert<int?>(Row["VOLUMETRIC_VALIDATED"])==0)
                {
                    VolumetricValidated = false;
                }
                if (Converter.Convert<int?>(Row["VOLUMETRIC_VALIDATED"]) == 1)
                {
                    VolumetricValidated =true;
                }

                // A DBNull cell is not C# null, so it is checked for separately and clears the
                // flag like a 0 does.
                if (Converter.Convert<int?>(Row["VALIDATED"]) == 0 || Row["VALIDATED"] == null || Row["VALIDATED"] == DBNull.Value)
                {
                    Validated = false;
                }
                if (Converter.Convert<int?>(Row["VALIDATED"]) == 1)
                {
                    Validated = true;
                }
                // Same pattern for each flag: 0 or an empty cell clears it, 1 sets it, and any
                // other value keeps the setting from the previously shown row.
                if (Converter.Convert<int?>(Row["MULTIPLE_PIECES"]) == 0 || Row["MULTIPLE_PIECES"] == null || Row["MULTIPLE_PIECES"] == DBNull.Value)
                {
                    MultiplePieces = false;
                }
                if (Converter.Convert<int?>(Row["MULTIPLE_PIECES"]) == 1)
                {
                    MultiplePieces = true;
                }

                if (Converter.Convert<int?>(Row["STATUS"]) == 0 || Row["STATUS"] == null || Row["STATUS"] == DBNull.Value)
                {
                    Status = false;
                }
                if (Converter.Convert<int?>(Row["STATUS"]) == 1)
                {
                    Status = true;
                }
                if (Converter.Convert<int?>(Row["PUBLISHED"]) == 0 || Row["PUBLISHED"] == null || Row["PUBLISHED"] == DBNull.Value)
                {
                    Published = false;
                }
                if (Converter.Convert<int?>(Row["PUBLISHED"]) == 1)
                {
                    Published = true;
                }

                // An empty ratio shows as 0. Otherwise the stored fraction becomes a rounded
                // percentage: 0.125 gives 12.5, which Math.Round's default to-even rule turns into
                // 12.
                if (!Converter.Convert<decimal?>(Row["VOLUMETRIC_RATIO"]).HasValue)
                {
                    decimal v = default(decimal);
                    VolumetricRatio = v;
                }
                else
                {
                    VolumetricRatio = Converter.Convert<decimal?>(Row["VOLUMETRIC_RATIO"]);
                    VolumetricRatio = Math.Round((decimal)(VolumetricRatio * 100));
                }
                
                VolumetricType = Converter.Convert<int?>(Row["VOLUMETRIC_TYPE"]);
                
                VolumetricMethod = Converter.Convert<int?>(Row["VOLUMETRIC_METHOD"]);
                // SUPPORT_SITE holds organization IDs joined by commas, such as "3,7". Every Site
                // entry is reset, checked when its ID text is in that list and unchecked
                // otherwise.
                string[] support_site = Convert.ToString(Row["SUPPORT_SITE"]).Split(',');
                foreach (Organization organization in Site)
                {
                    if (support_site.Contains(Convert.ToString(organization.Id)))
                    {
                        organization.IsSelected = true;
                    }
                    else
                    {
                        organization.IsSelected = false;
                    }
                }

            }
        }
        /// <summary>
        /// Validates and stores the current Row through the server; nothing happens when Row is
        /// null.
        /// </summary>
        public void Save()
        {
            if (Row != null)
            {
                // Joins the IDs of checked organizations, so IDs 3 and 7 become "3,7" and none
                // checked gives an empty string.
                List<int> temp= new List<int>();
                foreach(Organization organization in Site)
                {
                    if (organization.IsSelected)
                    {
                        temp.Add(organization.Id.Value);
                    }
                }
                var support_site= string.Join(",",temp);
                // The flags go into Row first because the payload below reads multiple_pieces,
                // published, status and validated from Row, not from the properties. These writes
                // stay in Row even if a required-field check then stops the save.
                if (!Validated)
                {
                    Row["VALIDATED"] = 0;
                }
                if (Validated)
                {
                    Row["VALIDATED"] = 1;
                }
                
                if (!MultiplePieces)
                {
                    Row["MULTIPLE_PIECES"] = 0;
                }
                if (MultiplePieces)
                {
                    Row["MULTIPLE_PIECES"] = 1;
                }
                if (!Status)
                {
                    Row["STATUS"] = 0;
                }
                if (Status)
                {
                    Row["STATUS"] = 1;
                }
                if (!Published)
                {
                    Row["PUBLISHED"] = 0;
                }
                if (Published)
                {
                    Row["PUBLISHED"] = 1;
                }

                Nullable<decimal> temp_Ratio;
                // Turns the edited percentage back into a fraction, so 25 becomes 0.25 and 33.3
                // becomes 0.33.
                temp_Ratio =  Math.Round((decimal)(VolumetricRatio / 100), 2);
                if (VolumetricValidated)
                {
                    VolumetricValidatedS = 1;
                }
                else
                {
                    VolumetricValidatedS = 0;
                }
                
                // Mixes the editing properties with cells still read from Row (position, memo and
                // both rule scripts); the anonymous member names become the JSON keys exactly as
                // written.
                var dataDTO = new
                {
                    id = Converter.Convert<int?>(Row["ID"]),
                    code = Code,
                    name = Name,
                    service_type_id = ServiceTypeId,
                    tracking_network = TrackingNetwork,
                    sorting_id = SortingId,
                    price_list_id = PriceListId,
                    multiple_pieces = Converter.Convert<int?>(Row["MULTIPLE_PIECES"]),
                    volumetric_method = VolumetricMethod,
                    volumetric_Type = VolumetricType,
                    volumetric_ratio = Converter.Convert<decimal?>(temp_Ratio),
                    support_site = Converter.Convert<string>(support_site),
                    published = Converter.Convert<int?>(Row["PUBLISHED"]),
                    position = Converter.Convert<int?>(Row["POSITION"]),
                    status = Converter.Convert<int?>(Row["STATUS"]),
                    memo = Converter.Convert<string>(Row["MEMO"]),
                    volumetric_rule = Converter.Convert<string>(Row["VOLUMETRIC_RULE"]),
                    validated = Converter.Convert<int?>(Row["VALIDATED"]),
                    validate_rule = Converter.Convert<string>(Row["VALIDATE_RULE"]),
                    volumetric_validated = VolumetricValidatedS                    




                };
                // Code, name and price list are checked in that order, and the first missing one
                // is reported before anything is sent.
                if (string.IsNullOrEmpty(dataDTO.code))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Code"));
                    return;
                }
                if (string.IsNullOrEmpty(dataDTO.name))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                    return;
                }
                if (!dataDTO.price_list_id.HasValue)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.PriceList"));
                    return;
                }
                // A row without an ID is new, like those made by Create, so it goes to the add
                // endpoint instead of update.
                if (!dataDTO.id.HasValue)
                {
                    // Looks for an existing model with the same name. Single quotes are doubled,
                    // so a name such as A'B is sent as A''B inside the SQL literal.
                    string Sql = string.Format(@"select * from T_EXPRESS_MODEL t where t.name='{0}'",dataDTO.name.Replace("'", "''"));
                    DataTable dataTable = new DataTable();
                    dataTable = DataRequest.Query(Sql);
                    // On a duplicate name, the reload discards the unsaved row and the editor is
                    // cleared.
                    if (dataTable.Rows.Count>0)
                    {
                        MessageBox.Show(Language.Get("Lang.ExpressCodeAlreadyExists"));
                        Query();
                        ClearData();
                        return;
                    }

                    try
                    {
                        var requestJson = JsonConvert.SerializeObject(dataDTO);

                        // A "success" status carries the new ID, which is stored in Row before the
                        // reload replaces the table.
                        Result<int?> result = DataRequest.Post<int?>("/expressmodel/add", requestJson);

                        if (result.Status == "success") {
                            Row["ID"] = result.Data;

                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            Query();
                            ClearData();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                        }


                    }
                    catch (Exception error)
                    {
                        System.Windows.MessageBox.Show(error.Message);
                        return;
                    }
                }
                else
                {
                    if (!dataDTO.id.HasValue)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.ExpressModel"));
                        return;
                    }
                    try
                    {
                        // Existing rows are sent whole to the update endpoint; on success the
                        // table is reloaded and the editor cleared, and on failure the server's
                        // message is appended to the alert.
                        var requestJson = JsonConvert.SerializeObject(dataDTO);

                        Result<int?> result = DataRequest.Post<int?>("/expressmodel/update", requestJson);

                        if (result.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));

                            Query();
                            ClearData();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                        }

                    }
                    catch (Exception error)
                    {
                        System.Windows.MessageBox.Show(error.Message);
                        return;
                    }
                }

            }
        }
        /// <summary>
        /// Resets the text and ID fields to null and every flag to false. VolumetricRatio goes to 0
        /// rather than null, and VolumetricType, VolumetricMethod, Row and Site are left untouched.
        /// </summary>
        public void ClearData()
        {
            Code = null;
            Name = null;
            TrackingNetwork = null;
            PriceListId = null;
            SortingId = null;
            ServiceTypeId = null;
            decimal result = default(decimal);
            VolumetricRatio = result;
            MultiplePieces = false;
            Status = false;
            Published = false;
            Validated = false;
            VolumetricValidated = false;

        }
        /// <summary>
        /// Adds an unsaved row at index 0 with the localized default name and a volumetric method
        /// of 6000. Having no ID, it takes the add path in Save, and Delete only removes it
        /// locally.
        /// </summary>
        public void Create()
        {
            DataRow row = Data.NewRow();
            row["NAME"] = Language.Get("Lang.NewExpressModel");
            row["VOLUMETRIC_METHOD"] = 6000;
            Data.Rows.InsertAt(row, 0);
            // The setter raises a change for SelectedIndex even when it was already 0, which
            // points the selection at the inserted row.
            SelectedIndex = 0;
            Site = new DynamicDataProvider().Site;
        }
        /// <summary>
        /// Deletes the current row, from the table only when it was never stored and through the
        /// server otherwise.
        /// </summary>
        public void Delete()
        {
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                return;
            }
            try
            {
                var name = Converter.Convert<string>(Row["NAME"]);
                // A blank name gets the same prompt as a null Row, and nothing is removed.
                if (!string.IsNullOrWhiteSpace(name))
                {
                    var id = Converter.Convert<int?>(Row["ID"]);
                    // An unsaved row needs no server call and is just dropped from the table.
                    if (!id.HasValue)
                    {
                        Data.Rows.Remove(Row.Row);
                        ClearData();
                        return;
                    }


                    int rowId = Converter.Convert<int>(Row["ID"]);
                    var result = MessageBox.Show(Language.Get("Lang.Alert.ConfirmDeleteSelected", "Lang.ExpressModel"), Language.Get("Lang.Title.Alert"), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)

                    {
                        // The endpoint takes a list of id objects, so a single delete sends JSON
                        // like [{"id":5}].
                        List<object> DTO = new List<object>();
                        Dictionary<string, long> IDS = new Dictionary<string, long>();
                        IDS.Add("id", rowId);
                        DTO.Add(IDS);
                        try
                        {
                            var requestJson = JsonConvert.SerializeObject(DTO);

                            Result<int?> json_result = DataRequest.Post<int?>("/expressmodel/delete", requestJson);

                            if (json_result.Status == "success")
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteSuccess"));
                                // The row is removed from the local table before the reload
                                // replaces it with the server's rows.
                                Data.Rows.Remove(Row.Row);
                                Query();
                                ClearData();
                            }
                            else
                            {
                                MessageBox.Show(Language.Get("Lang.DeleteFailed") + " " + json_result.Message);
                            }
                        }
                        catch (Exception error)
                        {
                            System.Windows.MessageBox.Show(error.Message);
                            return;
                        }

                    }

                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
                }
            }
            catch (Exception error)
            {
                // Catches errors outside the server call, such as a failed ID conversion.
                MessageBox.Show(error.Message);
            }

        }
        /// <summary>
        /// Requires a current row, then opens the tracking network picker modally. Only an OK
        /// result copies its choice into TrackingNetwork, which reaches the server on the next
        /// Save.
        /// </summary>
        public void SelectNetwork()
        {
            if (Row == null)
            {
                MessageBox.Show(Language.Get("Lang.ChooseExpressCode"));
                return;
            }
            var net = new TrackNetworkSelectWindow();
            var result = net.ShowDialog();
            if (result == true)
            {
                try
                {
                    // If the window's DataContext is not a TrackNetworkSelectWindowViewModel, the
                    // as-cast gives null, reading Result throws, and the catch shows the error.
                    string trackingNetwork = (net.DataContext as TrackNetworkSelectWindowViewModel).Result;
                    this.TrackingNetwork = trackingNetwork;

                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message);
                }
            }
        }

        /// <summary>
        /// Opens an editable JavaScript editor on the row's VALIDATE_RULE. The text is written back
        /// only on OK and only if a row is still current, and Save then sends it as validate_rule.
        /// </summary>
        public void PreOrderValidated()
        {
            var text = new TextWindow();
            text.TextLanguage = "JavaScript";
            text.ShowLineNumbers = true;
            text.Width = 800;
            text.Height = 500;
            text.IsEditable = true;
            if (Row != null)
            {
                text.Text = Converter.Convert<string>(Row["VALIDATE_RULE"]);
            }
            
            var result = text.ShowDialog();
            if (result == true) {
                if (this.Row != null)
                {
                    Row["VALIDATE_RULE"] = text.Text;
                }
            }
            
        }
        /// <summary>
        /// Same flow as PreOrderValidated for VOLUMETRIC_RULE, in a smaller window; with no current
        /// row the editor opens empty and its text is discarded.
        /// </summary>
        public void VolumetricPredicate()
        {
            var text = new TextWindow();
            text.TextLanguage = "JavaScript";
            text.ShowLineNumbers = true;
            text.Width = 600;
            text.Height = 400;
            text.IsEditable = true;
            if (Row != null)
            {
                text.Text = Converter.Convert<string>(Row["VOLUMETRIC_RULE"]);
            }
            
            var result = text.ShowDialog();
            if (result == true) {
                if(this.Row != null)
                {
                    Row["VOLUMETRIC_RULE"] = text.Text;

                }
            }
            
        }
        /// <summary>
        /// Any VolumetricType other than 0, including null because a lifted comparison with null is
        /// unequal, shows the volumetric options and resets VolumetricMethod to 6000, replacing an
        /// edited value. A value of 0 hides them and keeps the method.
        /// </summary>
        public void SelectedChange()
        {
            if (VolumetricType != 0)
            {
                Visi = "Visible";
                VolumetricMethod = 6000;
            }
            else
            {
                Visi = "Collapsed";
               
            }


        }
        /// <summary>
        /// Exports the current Data with one column, the model name, under the localized model
        /// title.
        /// </summary>
        public void Export()
        {
            List<ExcelGridTextColumn> columns = new List<ExcelGridTextColumn>
            {
                new ExcelGridTextColumn(Language.Get("Lang.ExpressModel"), "NAME"),
            };
            ExportUtils.ToExcel(Data, columns, Language.Get("Lang.ExpressModel"));
        }

        /// <summary>
        /// Runs the same query as Query plus a filter. An empty string gives "where 1=1", so the
        /// template stays one valid statement, and "ab" gives where t.name like '%ab%' or t.code
        /// like '%ab%'.
        /// </summary>
        public void Search(string str)
        {
            string strSql = "";
            if (string.IsNullOrEmpty(str))
            {
                strSql = "where 1=1";
            }
            else
            {
                // Single quotes are doubled so the search text stays inside the quoted LIKE
                // patterns.
                string escaped = str.Replace("'", "''");
                strSql = string.Format(@"where t.name like '%{0}%' or t.code like '%{1}%'", escaped, escaped);

            }
            var sql = $@"
                         select t.id,
                            t.code,
                            t.name,
                            t.service_type_id,
                            t.tracking_network,
                            t.sorting_id,
                            t.price_list_id,
                            t.multiple_pieces,
                            t.volumetric_method,
                            t.volumetric_ratio,
                            t.support_site,
                            t.published,
                            t.position,
                            t.status,
                            t.memo,
                            t.create_user,
                            t.create_date,
                            t.modify_user,
                            t.modify_date,
                            t.volumetric_type,
                            t.validated,
                            t.volumetric_rule,
                            t.validate_rule,
                            t.volumetric_validated,
                            t1.name               as service_provider_name,
                            t2.name               as price_list_name
                        from t_express_model t
                        left join t_service_type t1
                            on t.service_type_id = t1.id
                        left join t_price t2
                            on t.price_list_id = t2.id {strSql} order by t.Position asc ";
            Data = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultTrue);
            Site = new DynamicDataProvider().Site;
            // As in Query, the index is only defaulted on the first load, so a search keeps the
            // current index.
            if (!SelectedIndex.HasValue)
            {
                this.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Index of the selected row in Data; Create sets it to 0, and Query and Search default it
        /// to 0 only when no index has been set yet.
        /// </summary>
        private int? _selectedIndex;
        public int? SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                this._selectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
            }
        }

    }
}
