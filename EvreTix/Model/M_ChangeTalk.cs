/*
 * One chat message of an exchange. B_ChangeTalk.Add overwrites AddTime before the insert.
 */
using System;

namespace EvreTix.Model
{
    public class M_ChangeTalk
    {
        public int ID { get; set; }
        public int ExChangeID { get; set; }
        public int UserID { get; set; }
        public string TContent { get; set; }
        public DateTime AddTime { get; set; }
    }
}
