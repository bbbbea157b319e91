/*
 * Plain data holder for a priced goods entry tied to a group ID and a user ID.
 */
namespace EvreTix.Model
{
    public class M_S_FloGoods
    {
        public int ID { get; set; }
        public int GroupID { get; set; }
        public int UserID { get; set; }
        public string GoodsName { get; set; }
        public double Price { get; set; }
    }
}
