/*
 * Holds one maintenance record as a mutable object whose properties each read and write a private
 * backing field, with no checks or side effects. Besides its own Id, the record carries a nullable
 * LastSecMaintainId and a nullable VehicleId. Nothing here looks either one up or keeps it
 * consistent with VehicleNumber.
 */
using System;


namespace TMS.Core.DataService
{
	public class Veh_SecMaintain {

		private long _id;
		/// <summary>
		/// LastSecMaintainId is long?, the nullable form of Id's type, so it can hold any Id value
		/// or null. The class does not check that it names an existing record or one other than
		/// this one.
		/// </summary>
		private long? _lastSecMaintainId;
		private string _operatNumber;
		private long? _vehicleId;
		private string _vehicleNumber;
		/// <summary>
		/// Year and season are plain int? with no range check, so a season of 0 or 13 is stored as
		/// given.
		/// </summary>
		private int? _maintainYear;
		private int? _maintainSeason;
		private string _maintainCompany;
		private DateTime? _maintainDate;
		/// <summary>
		/// NextMaintainDate is not derived from MaintainDate; the two are set independently and may
		/// be null or out of order.
		/// </summary>
		private DateTime? _nextMaintainDate;
		/// <summary>
		/// _isDone is int?, not a bool, so null, 0 and any other number are all distinct stored
		/// values.
		/// </summary>
		private int? _isDone;
		private string _selColor;
		private string _remark;
		private int? _status;
		private string _owner;
		private string _createdBy;
		private DateTime? _createdDate;
		private string _updatedBy;
		private DateTime? _updatedDate;
		public Veh_SecMaintain () {
		}

		public long Id {
			get { return _id;}
			set {_id = value;}
		}

		public long? LastSecMaintainId {
			get { return _lastSecMaintainId;}
			set {_lastSecMaintainId = value;}
		}

		public string OperatNumber {
			get { return _operatNumber;}
			set {_operatNumber = value;}
		}

		public long? VehicleId {
			get { return _vehicleId;}
			set {_vehicleId = value;}
		}

		public string VehicleNumber {
			get { return _vehicleNumber;}
			set {_vehicleNumber = value;}
		}

		public int? MaintainYear {
			get { return _maintainYear;}
			set {_maintainYear = value;}
		}

		public int? MaintainSeason {
			get { return _maintainSeason;}
			set {_maintainSeason = value;}
		}

		public string MaintainCompany {
			get { return _maintainCompany;}
			set {_maintainCompany = value;}
		}

		public DateTime? MaintainDate {
			get { return _maintainDate;}
			set {_maintainDate = value;}
		}

		public DateTime? NextMaintainDate {
			get { return _nextMaintainDate;}
			set {_nextMaintainDate = value;}
		}

		public int? IsDone {
			get { return _isDone;}
			set {_isDone = value;}
		}

		public string SelColor {
			get { return _selColor;}
			set {_selColor = value;}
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



	}
}
