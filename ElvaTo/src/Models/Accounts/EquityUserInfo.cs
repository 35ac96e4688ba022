/*
 * Pairs a UserTypeEnum version with a version_name string. The two are set independently, so
 * nothing here keeps them consistent.
 */
using ElvaTo.Definitions;

namespace ElvaTo.Models.Accounts
{
    public class EquityUserInfo
    {
        UserTypeEnum _version;

        public UserTypeEnum version
        {
            get { return _version; }
            set { _version = value; }
        }
        string _version_name;

        public string version_name
        {
            get { return _version_name; }
            set { _version_name = value; }
        }
    }
}
