/*
 * Plain data holder for a cart record with two timestamps, a money total and a product count; the
 * order tests find Cartid values in ZL_Cart beginning with CT.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserCart
    {
        public int id { get; set; }
        public string Username { get; set; }
        public string Cartid { get; set; }
        public int Userid { get; set; }
        public DateTime Addtime { get; set; }
        public DateTime ColonelTime { get; set; }
        public string Getip { get; set; }
        public double AllMoney { get; set; }
        public int Pronum { get; set; }
    }
}
