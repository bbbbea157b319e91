/*
 * Plain data holder for one member's copy of a catalogue flower, with names matching ZL_UserFloral
 * columns.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserFloral
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int FID { get; set; }
        public double Flo_Price { get; set; }
        public int Flo_bookDay { get; set; }
        public double Flo_BookPrice { get; set; }
        public double Flo_FestlPrice { get; set; }
        /// <summary>
        /// FlowerModify stores the two festival dates here joined by '|'.
        /// </summary>
        public string Flo_FestPeriod { get; set; }
        /// <summary>
        /// When Flo_UserType is 1 this holds 'group|price,' pairs, one per member group, as
        /// '1|6.5,2|6,'.
        /// </summary>
        public string Flo_UserPrice { get; set; }
        public int Flo_UserType { get; set; }
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// UpdateFlowerEn sets this to 1 for a flower whose box is cleared, and SelectFlower then
        /// leaves that flower out.
        /// </summary>
        public int isEnougth { get; set; }
    }
}
