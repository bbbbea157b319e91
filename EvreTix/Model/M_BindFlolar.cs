/*
 * Row of ZL_BindFlolar. BindSid holds a ZL_UserFloral ID, and Insert skips ID as the key.
 */
using System;

namespace EvreTix.Model
{
    public class M_BindFlolar
    {
        public int ID { get; set; }
        public int Shopid { get; set; }
        public int BindSid { get; set; }
        public int SNum { get; set; }
        public int Userid { get; set; }
        public DateTime Addtime { get; set; }
    }
}
