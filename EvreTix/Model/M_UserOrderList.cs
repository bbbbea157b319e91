/*
 * Plain data holder for one order, with names matching the ZL_Orderinfo columns the order tests
 * read; money fields are double, status fields are plain int flags, and some string fields hold
 * several values joined by '|'.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserOrderList
    {
        public int id { get; set; }
        public string Receiver { get; set; }
        public string Jiedao { get; set; }
        public string Email { get; set; }
        public int Payment { get; set; }
        public string Invoice { get; set; }
        public DateTime ColonelTime { get; set; }
        public int Invoiceneeds { get; set; }
        public int Deliverytime { get; set; }
        public string Phone { get; set; }
        public string ZipCode { get; set; }
        public string MobileNum { get; set; }
        public int Delivery { get; set; }
        /// <summary>
        /// OrderPri creates order numbers beginning with DD.
        /// </summary>
        public string OrderNo { get; set; }
        public string Reuser { get; set; }
        public string Rename { get; set; }
        public int SId { get; set; }
        public string Guojia { get; set; }
        public string Shengfen { get; set; }
        public string Chengshi { get; set; }
        public string Diqu { get; set; }
        public int Outstock { get; set; }
        /// <summary>
        /// The order tests read this as several form values joined by '|'.
        /// </summary>
        public string Internalrecords { get; set; }
        public string Ordermessage { get; set; }
        /// <summary>
        /// Holds the buyer's note, the uploaded picture's path, the declared price, the shipping
        /// choice text and a last field the tests expect to be 0, separated by '|'.
        /// </summary>
        public string Remark { get; set; }
        public DateTime ReceiTime { get; set; }
        public string Deveryinfo { get; set; }
        public string Merchandiser { get; set; }
        public double Ordersamount { get; set; }
        public double Specifiedprice { get; set; }
        public double Receivablesamount { get; set; }
        public double Freight { get; set; }
        public int Developedvotes { get; set; }
        /// <summary>
        /// StoreOrder's buttons change OrderStatus, Suspended, Developedvotes and Aside; after four
        /// of them the tests expect 0, 1, 1 and 1.
        /// </summary>
        public int OrderStatus { get; set; }
        public int Paymentstatus { get; set; }
        public int StateLogistics { get; set; }
        public int Signed { get; set; }
        public int Settle { get; set; }
        public int Aside { get; set; }
        public int Suspended { get; set; }
        public int Ordertype { get; set; }
        public int packID { get; set; }
        public DateTime AddTime { get; set; }
        public string AddUser { get; set; }
        public int Userid { get; set; }
        public int UserState { get; set; }
    }
}
