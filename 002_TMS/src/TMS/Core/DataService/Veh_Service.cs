/*
 * Holds one service record as a mutable object. Each property reads and writes its private backing
 * field without validation, and the empty constructor leaves Id at 0 and every other member null.
 */
using System;


namespace TMS.Core.DataService
{
	public class Veh_Service {

		private long _id;
		private string _vehicleNumber;
		private string _cheZhuName;
		/// <summary>
		/// The two phone fields are separate strings. Nothing requires the first to be filled
		/// before the second, and nothing checks their format.
		/// </summary>
		private string _chezhuPhone1;
		private string _chezhuPhone2;
		private string _serviceComName;
		private DateTime? _serviceDate;
		private string _changeInfo;
		/// <summary>
		/// _mileage is a string, so arithmetic needs parsing first, and sorting compares text
		/// rather than numbers. In ordinal order "9000" sorts after "12000" because '9' is greater
		/// than '1'.
		/// </summary>
		private string _mileage;
		private string _remark;
		/// <summary>
		/// Status is an int? with no values defined here, and null and 0 are distinct.
		/// </summary>
		private int? _status;
		private string _owner;
		private string _createdBy;
		private DateTime? _createdDate;
		private string _updatedBy;
		private DateTime? _updatedDate;

		public Veh_Service () {
		}

		public long Id {
			get { return _id;}
			set {_id = value;}
		}

		public string VehicleNumber {
			get { return _vehicleNumber;}
			set {_vehicleNumber = value;}
		}

		public string CheZhuName {
			get { return _cheZhuName;}
			set {_cheZhuName = value;}
		}

		public string ChezhuPhone1 {
			get { return _chezhuPhone1;}
			set {_chezhuPhone1 = value;}
		}

		public string ChezhuPhone2 {
			get { return _chezhuPhone2;}
			set {_chezhuPhone2 = value;}
		}

		public string ServiceComName {
			get { return _serviceComName;}
			set {_serviceComName = value;}
		}

		public DateTime? ServiceDate {
			get { return _serviceDate;}
			set {_serviceDate = value;}
		}

		public string ChangeInfo {
			get { return _changeInfo;}
			set {_changeInfo = value;}
		}

		public string Mileage {
			get { return _mileage;}
			set {_mileage = value;}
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
