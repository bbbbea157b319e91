/*
 * Payment platform row from ZL_PayPlat. ID 0 means no row was found.
 */
namespace EvreTix.Model
{
    public class M_PayPlat
    {
        public int ID { get; set; }
        public string PayPlatName { get; set; }
    }
}
