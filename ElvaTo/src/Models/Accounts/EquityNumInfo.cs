/*
 * Holds five int counters, three for text and two for book, each a plain field-backed property
 * with no checks. Unset counters read 0. Nothing here ties a rest count to its all count, so any
 * such relation rests on whoever fills these values.
 */
namespace ElvaTo.Models.Accounts
{
    public class EquityNumInfo
    {
        int _text_all_num;

        public int text_all_num
        {
            get { return _text_all_num; }
            set { _text_all_num = value; }
        }
        int _text_rest_num;

        public int text_rest_num
        {
            get { return _text_rest_num; }
            set { _text_rest_num = value; }
        }
        int _text_once_num;

        public int text_once_num
        {
            get { return _text_once_num; }
            set { _text_once_num = value; }
        }
        int _book_all_num;

        public int book_all_num
        {
            get { return _book_all_num; }
            set { _book_all_num = value; }
        }
        int _book_rest_num;

        public int book_rest_num
        {
            get { return _book_rest_num; }
            set { _book_rest_num = value; }
        }
    }
}
