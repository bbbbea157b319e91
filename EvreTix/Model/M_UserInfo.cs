/*
 * Plain data holder for a user account: ID, name, password with its own salt string, email and
 * group ID.
 */
namespace EvreTix.Model
{
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string UserPwd { get; set; }
        public string salt { get; set; }
        public string Email { get; set; }
        public int GroupID { get; set; }
    }
}
