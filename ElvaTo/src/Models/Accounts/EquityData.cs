/*
 * Pairs a user info object, a version with its name, and a num info object of counters. Both start
 * null until assigned.
 */
using ElvaTo.Definitions;

namespace ElvaTo.Models.Accounts
{
    public class EquityData
    {
        EquityUserInfo _user_info;

        public EquityUserInfo user_info
        {
            get { return _user_info; }
            set { _user_info = value; }
        }
        EquityNumInfo _num_info;

        public EquityNumInfo num_info
        {
            get { return _num_info; }
            set { _num_info = value; }
        }
    }
}
