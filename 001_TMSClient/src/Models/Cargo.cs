/*
 * Plain data record for one cargo item, held as public fields with no logic or validation. The
 * numeric and date fields are nullable, so a value that was never supplied stays null instead of
 * becoming zero or a default date.
 */
using System;

namespace TMS.Client.Models
{
    public class Cargo
    {
        public Nullable<int> id;
        public Nullable<int> orderId;
        public string name;
        public string alias;
        public string hsCode;
        public string sku;
        public Nullable<decimal> declareValue;
        public Nullable<decimal> weight;
        public Nullable<int> quantity;
        public string url;
        public string createUser;
        public Nullable<DateTime> createDate;
        public string modifyUser;
        public Nullable<DateTime> modifyDate;
        public Nullable<int> status;
        public string memo;
        public string unit;
        public string attribute;
    }
}
