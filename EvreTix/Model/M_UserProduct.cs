/*
 * Plain data holder for a member's product, with names matching ZL_UserProduct columns used by the
 * tests; ShiPrice and LinPrice are decimal while Weight and Rate are double, and the Is* and other
 * flag fields are plain ints.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserProduct
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public int Class { get; set; }
        public int Nodeid { get; set; }
        public int ModelID { get; set; }
        public int Categoryid { get; set; }
        public string ProCode { get; set; }
        public string BarCode { get; set; }
        public string Proname { get; set; }
        public string Kayword { get; set; }
        public string ProUnit { get; set; }
        public double Weight { get; set; }
        public int ServerPeriod { get; set; }
        public int ServerType { get; set; }
        /// <summary>
        /// Self-ordered bouquets are stored with ProClass 1 and ModelID 1.
        /// </summary>
        public int ProClass { get; set; }
        public int Properties { get; set; }
        /// <summary>
        /// For a self-ordered bouquet this points at its ZL_P_Flower row, whose ZL_CommonModel
        /// entry names that table and the member who entered it.
        /// </summary>
        public int ItemID { get; set; }
        public int Sales { get; set; }
        public string Wholesalesinfo { get; set; }
        public string Proinfo { get; set; }
        public string Procontent { get; set; }
        public string Clearimg { get; set; }
        public string Thumbnails { get; set; }
        public string Producer { get; set; }
        public string Brand { get; set; }
        public int Wholesales { get; set; }
        public int Wholesaleone { get; set; }
        public int Quota { get; set; }
        public int DownQuota { get; set; }
        /// <summary>
        /// Deleting an order through StoreOrder adds the ordered count back to Stock only when
        /// JisuanFs is 1; with 5 in stock and 2 ordered the tests expect 7, while a JisuanFs 0 row
        /// stays at 5.
        /// </summary>
        public int Stock { get; set; }
        public int StockDown { get; set; }
        public int JisuanFs { get; set; }
        public double Rate { get; set; }
        public int Rateset { get; set; }
        public int Dengji { get; set; }
        public int Priority { get; set; }
        public decimal ShiPrice { get; set; }
        /// <summary>
        /// For a bouquet bound to flowers, saving a flower's price in FlowerModify sets this to
        /// price times bound count, as 7 × 3 = 21.
        /// </summary>
        public decimal LinPrice { get; set; }
        public string Preset { get; set; }
        public DateTime ColonelTime { get; set; }
        public int Integral { get; set; }
        public int Propeid { get; set; }
        public int Recommend { get; set; }
        public int AllClickNum { get; set; }
        public DateTime UpdateTime { get; set; }
        public string ModeTemplate { get; set; }
        public string AddUser { get; set; }
        public int DownCar { get; set; }
        public DateTime AddTime { get; set; }
        public int Istrue { get; set; }
        public int Isgood { get; set; }
        public int MakeHtml { get; set; }
        public int IsHot { get; set; }
        public int IsNew { get; set; }
        public int IsBest { get; set; }
        public int Allowed { get; set; }
        public int Isreach { get; set; }
        public int Ismarked { get; set; }
        public int Isprefer { get; set; }
        public string TableName { get; set; }
    }
}
