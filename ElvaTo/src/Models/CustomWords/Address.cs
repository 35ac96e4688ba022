/*
 * Groups address entries into five separate level arrays, and each AddressData entry also carries
 * its own level value.
 */
namespace ElvaTo.Models.CustomWords
{
    public class Address
    {
        public AddressData[] level_one { get; set; }
        public AddressData[] level_two { get; set; }
        public AddressData[] level_three { get; set; }
        public AddressData[] level_four { get; set; }
        public AddressData[] level_five { get; set; }
    }
}
