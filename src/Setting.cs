/*
 * Holds one named setting; Settings looks rows up by SettingName and reads or overwrites
 * SettingValue.
 */
namespace Common
{
    public class Setting
    {
        public int SettingId { get; set; }
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
    }
}
