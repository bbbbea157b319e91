/*
 * One product placed in an exchange. P_ID is the key, and PState 0 or 1 marks the side.
 */
namespace EvreTix.Model
{
    public class M_ChangeProduct
    {
        public int P_ID { get; set; }
        public int ExChangeID { get; set; }
        public int prodID { get; set; }
        public int PState { get; set; }
        public int num { get; set; }
    }
}
