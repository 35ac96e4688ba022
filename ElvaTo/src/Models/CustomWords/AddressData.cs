/*
 * One address entry made of numeric id, name, pid, level and type fields.
 */
namespace ElvaTo.Models.CustomWords
{
    public class AddressData
    {
        public int id { get; set; }
        public string name { get; set; }
        public int pid { get; set; }
        public int level { get; set; }
        public int type { get; set; }
    }
}
