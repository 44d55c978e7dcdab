/*
 * Holds the editable values of one order as plain public fields with no logic of its own:
 * identity, cargo measures, fees, receiver and sender contact data, reference numbers, dates and
 * cargo items.
 */
using TMS.Client.Models;
using System;
using System.Collections.Generic;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// Every value-type field is nullable, so a caller can leave a number or date as null, which
    /// stays distinct from zero or a real value.
    /// </summary>
    public class OrderPreUpdateParam
    {
        public int? id;

        public string expressModelCode;


        public int? cargoType;

        public int? serviceProviderId;

        public decimal? weight;

        public decimal? length;

        public decimal? width;

        public decimal? height;

        /// <summary>
        /// Volume is kept as its own value; nothing here computes it from length, width and height.
        /// </summary>
        public decimal? volume;

        public decimal? totalAmount;

        public decimal? otherFee;

        public decimal? insuranceFee;

        public decimal? discount;

        public string des;

        public string receiverName;

        public string receiverUnit;

        public string receiverAddr;

        public string receiverCity;

        public string receiverPostcode;

        public string receiverProvince;

        public string receiverCountry;

        public string receiverPhone;

        public string receiverSms;

        public string receiverEmail;

        public string receiverIdNumber;

        public string receiverTaxNumber;

        public string waybillNum;

        public string referNum;

        public string transferNum;

        public string customsNum;

        public int? pieces;

        public DateTime? outDate;

        public DateTime? signDate;

        public string source;

        public string operMemo;

        /// <summary>
        /// No range or set of allowed values for status is defined here.
        /// </summary>
        public int? status;
        public string memo;

        public string managerName;

        public string trackingNetwork;

        public int? serviceTypeId;

        public string senderName;

        public string senderUnit;

        public string senderAddr;

        public string senderCity;

        public string senderPostcode;

        public string senderProvince;

        public string senderCountry;

        public string senderPhone;

        public string senderSms;

        public string senderEmail;

        /// <summary>
        /// The list is not created here, so it stays null unless a caller assigns one.
        /// </summary>
        public List<Cargo> cargoList;

    }
}
