/*
 * Plain data holder for a named, priced pack with a remark, keyed by ID, SID and UserID.
 */
namespace EvreTix.Model
{
    public class M_S_FloPack
    {
        public int ID { get; set; }
        public int SID { get; set; }
        public int UserID { get; set; }
        public string PackName { get; set; }
        public double PackPrice { get; set; }
        public string Remark { get; set; }
    }
}
