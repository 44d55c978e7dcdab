/*
 * Holds a new order as public lower-camel-case fields. Json.NET serializes public fields under
 * their own names, so renaming a field changes the JSON key the server receives.
 */
using System.Collections.Generic;
using TMS.Client.Models;

namespace TMS.Client.ViewModels
{
    /// <summary>
    /// 新增订单 (/order/add) 的参数
    /// </summary>
    public class OrderAddParam
    {
        /// <summary>
        /// Nullable numbers let an order leave a value unset. An unset field is still written as
        /// null unless the serializer is told to skip nulls.
        /// </summary>
        public int? clientId;
        public string expressModelCode;
        public int? cargoType;
        public decimal? scaleWeight;
        public decimal? weight;
        public decimal? length;
        public decimal? width;
        public decimal? height;
        public decimal? volumetricWeightRatio;
        public int? volumetricWeightType;
        public int? volumetricWeightMode;
        /// <summary>
        /// Sent as given; nothing here checks it against the individual fees or the discount.
        /// </summary>
        public decimal? totalAmount;
        public decimal? baseFee;
        public decimal? fuelFee;
        public decimal? customsFee;
        public decimal? pickFee;
        public decimal? shipFee;
        public decimal? packFee;
        public decimal? checkFee;
        public decimal? remoteFee;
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
        public string waybillNum;
        public string referNum;
        public string transferNum;
        public string customsNum;
        public int? pieces;
        public string source;
        public string memo;
        public string trackingNetwork;
        public int? serviceTypeId;
        public string operMemo;
        /// <summary>
        /// Cargo items and per-piece records are sent as nested JSON arrays. Left null, they
        /// serialize as null rather than as empty arrays.
        /// </summary>
        public List<Cargo> cargoList;
        public List<OrderPieces> orderPiecesList;
    }
}
