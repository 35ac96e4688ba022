/*
 * Two login result shapes, both derived from ApiResult. UserAuthResultv1 wraps a Data block with a
 * token, user ids, text limits and a UserTypeEnum version. UserAuthResult wraps an Account with
 * display flags, remaining counts and its own version.
 */
namespace ElvaTo.Models
{
    using ElvaTo.Definitions;

    public class UserAuthResultv1:ApiResult
    {
        public Data data { get; set; }
        public string TransactionId { get; set; }
    }
    public class Data
    {
        public string token { get; set; }
        public string user_screen_name { get; set; }
        public int max_text_num { get; set; }
        public int word_num_once { get; set; }
        public string ralnolin_user_id { get; set; }
        public string ralnolin_user_token { get; set; }
        public string mobile { get; set; }
        public string userId { get; set; }
        public UserTypeEnum version { get; set; }
        public int Industry { get; set; }
    }
    public class UserAuthResult : ApiResult
    {
        public Account account { get; set; }
    }

    public class Account
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public string Token { get; set; }
        public bool ShowEquities { get; set; }
        public bool ShowStandardButton { get; set; }
        public bool ShowLetterEquities { get; set; }
        public bool ShowLetterButton { get; set; }
        /// <summary>
        /// These remaining-count and limit fields are plain ints with no range checks here, so zero
        /// or negative values pass through exactly as received.
        /// </summary>
        public int LetterResidue { get; set; }
        public int MaxTextNumRestrict { get; set; }
        public int CharacterResidue { get; set; }
        public UserTypeEnum Version { get; set; }
    }
}
