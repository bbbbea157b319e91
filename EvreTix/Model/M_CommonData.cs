/*
 * Row of ZL_CommonModel. TableName names the content table that B_UserProduct.Add inserts into,
 * and ItemID is then set to that row's ID.
 */
namespace EvreTix.Model
{
    public class M_CommonData
    {
        public int GeneralID { get; set; }
        public int ItemID { get; set; }
        public int NodeID { get; set; }
        public int ModelID { get; set; }
        public string TableName { get; set; }
        public int Status { get; set; }
        public string Inputer { get; set; }
        public int EliteLevel { get; set; }
        public string InfoID { get; set; }
        public string SpecialID { get; set; }
        public string Template { get; set; }
        public int FirstNodeID { get; set; }
    }
}
