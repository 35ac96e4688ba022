/*
 * Extends ApiResult with an EquityData payload that stays null until assigned.
 */
namespace ElvaTo.Models.Accounts
{
    public class EquityResponseEntity : ApiResult
    {
        private EquityData _data;

        public EquityData data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
