/*
 * One exchange between its initiator (UserID) and the other member (PUserID). The consent, lock
 * and EState flags take the 0 or 1 values set by B_ExChange.UpCardType.
 */
using System;

namespace EvreTix.Model
{
    public class M_ExChange
    {
        public int C_ID { get; set; }
        public int UserID { get; set; }
        public int PUserID { get; set; }
        public int Talk { get; set; }
        public int UserLock { get; set; }
        public int PUserLock { get; set; }
        public int UserChange { get; set; }
        public int PUserChange { get; set; }
        public int EState { get; set; }
        public DateTime AddTime { get; set; }
    }
}
