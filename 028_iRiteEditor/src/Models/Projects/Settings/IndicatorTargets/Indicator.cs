/*
 * Supported indicator models; Description holds the display text that EnumConverter shows, so
 * Indicator1280 displays as "1280i".
 */
using System.ComponentModel;

namespace iRiteEditor.Models.Projects.Settings.IndicatorTargets
{
    public enum Indicator
    {
        [Description("920i")]
        Indicator920 = 0,

        [Description("820i")]
        Indicator820 = 1,

        [Description("880")]
        Indicator880 = 2,

        [Description("882D")]
        Indicator882D = 3,

        [Description("1280i")]
        Indicator1280 = 4
    }
}
