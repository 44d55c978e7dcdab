/*
 * Holds one vehicle property and registration record as a mutable object. Each public property
 * reads and writes its own private backing field with no validation, conversion or side effect.
 * Nothing here fills or reads the object: callers use the parameterless constructor and then set
 * properties one by one. No property is tied to another, so keeping the fields consistent with
 * each other is left to the callers.
 */
using System;


namespace TMS.Core.DataService
{
	public class Veh_PropertyLicense {

		/// <summary>
		/// _id is the only non-nullable field. An object that was never given an Id reports 0, not
		/// null, so this class cannot tell an unset Id from a real 0.
		/// </summary>
		private long _id;
		private string _propertyNumber;
		private string _vehicleOwner;
		private string _identityType;
		private string _identityNo;
		private string _registerOrg;
		/// <summary>
		/// Dates are nullable, so an unset date stays null rather than DateTime.MinValue. Readers
		/// must check HasValue before using .Value, which throws InvalidOperationException when the
		/// value is null.
		/// </summary>
		private DateTime? _registerDate;
		private string _vehicleNumber;
		private string _vehicleType;
		private string _vehicleBrand;
		private string _vehicleModel;
		private string _vehicleColor;
		private string _frameNumber;
		/// <summary>
		/// _isImported is a string, not a bool, so any text is accepted and callers must agree on
		/// which values mean yes and no.
		/// </summary>
		private string _isImported;
		private string _engineNumber;
		private string _engineModel;
		private string _fuelType;
		/// <summary>
		/// Displacement and power are double? with no unit or range enforced, so zero or negative
		/// values are stored as given.
		/// </summary>
		private double? _displacement;
		private double? _power;
		private string _manufacturer;
		private string _aroundMethod;
		/// <summary>
		/// The wheel, tyre, spring and dimension counts are int? with no lower bound; a setter
		/// keeps -1 or 0 just as it keeps a real reading.
		/// </summary>
		private int? _fWheelInterval;
		private int? _bWheelInterval;
		private int? _tyreCount;
		private string _tyreSpec;
		private int? _springCount;
		private int? _wheelbase;
		private int? _wheelCount;
		private int? _outlineLong;
		private int? _outlineWidth;
		private int? _outlineHeight;
		private int? _containerLong;
		private int? _containerWidth;
		private int? _containerHeight;
		private double? _totalWeight;
		private double? _loadWeight;
		private int? _loadPepole;
		/// <summary>
		/// _towTotalWeight is decimal? while the other weights are double?. C# has no implicit
		/// conversion between the two, so TowTotalWeight + TotalWeight does not compile, and a
		/// comparison needs a cast such as (double)TowTotalWeight.Value.
		/// </summary>
		private decimal? _towTotalWeight;
		private int? _cabLoadPepole;
		private string _useProperty;
		private string _getMethod;
		private DateTime? _productionDate;
		private string _issueOrg;
		private DateTime? _issueDate;
		private string _remark;
		/// <summary>
		/// _status is a bare int? whose values have no meaning given here; null and 0 are distinct
		/// stored values.
		/// </summary>
		private int? _status;
		private string _owner;
		private string _createdBy;
		/// <summary>
		/// The created and updated fields are never stamped by this class, on construction or on
		/// change, so they hold only what callers assign.
		/// </summary>
		private DateTime? _createdDate;
		private string _updatedBy;
		private DateTime? _updatedDate;
		/// <summary>
		/// _vehicleId is nullable, so a record can have no vehicle id while VehicleNumber still
		/// holds text; nothing keeps the two in step.
		/// </summary>
		private long? _vehicleId;
		/// <summary>
		/// The empty constructor leaves every field at its default: Id is 0 and every other member
		/// is null.
		/// </summary>
		public Veh_PropertyLicense () {
		}

		public long Id {
			get { return _id;}
			set {_id = value;}
		}

		public string PropertyNumber {
			get { return _propertyNumber;}
			set {_propertyNumber = value;}
		}

		public string VehicleOwner {
			get { return _vehicleOwner;}
			set {_vehicleOwner = value;}
		}

		public string IdentityType {
			get { return _identityType;}
			set {_identityType = value;}
		}

		public string IdentityNo {
			get { return _identityNo;}
			set {_identityNo = value;}
		}

		public string RegisterOrg {
			get { return _registerOrg;}
			set {_registerOrg = value;}
		}

		public DateTime? RegisterDate {
			get { return _registerDate;}
			set {_registerDate = value;}
		}

		public string VehicleNumber {
			get { return _vehicleNumber;}
			set {_vehicleNumber = value;}
		}

		public string VehicleType {
			get { return _vehicleType;}
			set {_vehicleType = value;}
		}

		public string VehicleBrand {
			get { return _vehicleBrand;}
			set {_vehicleBrand = value;}
		}

		public string VehicleModel {
			get { return _vehicleModel;}
			set {_vehicleModel = value;}
		}

		public string VehicleColor {
			get { return _vehicleColor;}
			set {_vehicleColor = value;}
		}

		public string FrameNumber {
			get { return _frameNumber;}
			set {_frameNumber = value;}
		}

		public string IsImported {
			get { return _isImported;}
			set {_isImported = value;}
		}

		public string EngineNumber {
			get { return _engineNumber;}
			set {_engineNumber = value;}
		}

		public string EngineModel {
			get { return _engineModel;}
			set {_engineModel = value;}
		}

		public string FuelType {
			get { return _fuelType;}
			set {_fuelType = value;}
		}

		public double? Displacement {
			get { return _displacement;}
			set {_displacement = value;}
		}

		public double? Power {
			get { return _power;}
			set {_power = value;}
		}

		public string Manufacturer {
			get { return _manufacturer;}
			set {_manufacturer = value;}
		}

		public string AroundMethod {
			get { return _aroundMethod;}
			set {_aroundMethod = value;}
		}

		public int? FWheelInterval {
			get { return _fWheelInterval;}
			set {_fWheelInterval = value;}
		}

		public int? BWheelInterval {
			get { return _bWheelInterval;}
			set {_bWheelInterval = value;}
		}

		public int? TyreCount {
			get { return _tyreCount;}
			set {_tyreCount = value;}
		}

		public string TyreSpec {
			get { return _tyreSpec;}
			set {_tyreSpec = value;}
		}

		public int? SpringCount {
			get { return _springCount;}
			set {_springCount = value;}
		}

		public int? Wheelbase {
			get { return _wheelbase;}
			set {_wheelbase = value;}
		}

		public int? WheelCount {
			get { return _wheelCount;}
			set {_wheelCount = value;}
		}

		public int? OutlineLong {
			get { return _outlineLong;}
			set {_outlineLong = value;}
		}

		public int? OutlineWidth {
			get { return _outlineWidth;}
			set {_outlineWidth = value;}
		}

		public int? OutlineHeight {
			get { return _outlineHeight;}
			set {_outlineHeight = value;}
		}

		public int? ContainerLong {
			get { return _containerLong;}
			set {_containerLong = value;}
		}

		public int? ContainerWidth {
			get { return _containerWidth;}
			set {_containerWidth = value;}
		}

		public int? ContainerHeight {
			get { return _containerHeight;}
			set {_containerHeight = value;}
		}

		public double? TotalWeight {
			get { return _totalWeight;}
			set {_totalWeight = value;}
		}

		public double? LoadWeight {
			get { return _loadWeight;}
			set {_loadWeight = value;}
		}

		public int? LoadPepole {
			get { return _loadPepole;}
			set {_loadPepole = value;}
		}

		public decimal? TowTotalWeight {
			get { return _towTotalWeight;}
			set {_towTotalWeight = value;}
		}

		public int? CabLoadPepole {
			get { return _cabLoadPepole;}
			set {_cabLoadPepole = value;}
		}

		public string UseProperty {
			get { return _useProperty;}
			set {_useProperty = value;}
		}

		public string GetMethod {
			get { return _getMethod;}
			set {_getMethod = value;}
		}

		public DateTime? ProductionDate {
			get { return _productionDate;}
			set {_productionDate = value;}
		}

		public string IssueOrg {
			get { return _issueOrg;}
			set {_issueOrg = value;}
		}

		public DateTime? IssueDate {
			get { return _issueDate;}
			set {_issueDate = value;}
		}

		public string Remark {
			get { return _remark;}
			set {_remark = value;}
		}

		public int? Status {
			get { return _status;}
			set {_status = value;}
		}

		public string Owner {
			get { return _owner;}
			set {_owner = value;}
		}

		public string CreatedBy {
			get { return _createdBy;}
			set {_createdBy = value;}
		}

		public DateTime? CreatedDate {
			get { return _createdDate;}
			set {_createdDate = value;}
		}

		public string UpdatedBy {
			get { return _updatedBy;}
			set {_updatedBy = value;}
		}

		public DateTime? UpdatedDate {
			get { return _updatedDate;}
			set {_updatedDate = value;}
		}

		public long? VehicleId {
			get { return _vehicleId;}
			set {_vehicleId = value;}
		}





	}
}
