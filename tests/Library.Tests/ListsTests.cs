/*
 * Checks three library helpers: TextList, which pairs shown texts with indicator values by
 * position; ListViewEx.FindItem, which searches item data cells; and Printers, which trims a slip
 * format's last <NL> and looks up printer details by model.
 */
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using Xunit;

namespace Library.Tests
{
    public class ListsTests
    {
        [Fact]
        public void TextListMapsIndicatorValuesAndShownTextsBothWays()
        {
            // Both lists split on commas with surrounding spaces dropped, so " Off" is shown as
            // Off and pairs with OFF.
            var list = new TextList("On, Off,Auto", "ON,OFF,AUTO");
            Assert.Equal(new[] { "On", "Off", "Auto" }, list.HumanReadableArray);
            Assert.Equal("Off", list.GetHumanReadable("OFF"));
            Assert.Equal("AUTO", list.GetMachineReadable("Auto"));
            // Lookups are exact and one-sided: ON is an indicator value, while On is only a shown
            // text.
            Assert.True(list.IsMachineReadablePresent("ON"));
            Assert.False(list.IsMachineReadablePresent("On"));
            // A value the template does not name is shown as the indicator holds it.
            Assert.Equal("SEMI", list.GetHumanReadable("SEMI"));
            // A text not in the list is refused.
            Assert.Equal("", list.GetMachineReadable("Semi"));

            // A setpoint renamed by the user keeps its indicator value.
            list.SetHumanReadableValue("AUTO", "Automatic");
            // The rename is keyed by the indicator value AUTO, so the pair keeps its place and the
            // count stays 3.
            Assert.Equal(new[] { "On", "Off", "Automatic" }, list.HumanReadableArray);
            Assert.Equal("AUTO", list.GetMachineReadable("Automatic"));
            Assert.Equal(3, list.Count);
        }

        [Fact]
        public void ListViewExFindsTheFirstItemWhoseDataCellMatches()
        {
            using (var view = new ListViewEx())
            {
                view.Items.Add("lb - kg").SubItems.Add("0.453592");
                view.Items.Add("kg - lb").SubItems.Add("2.204622");
                view.Items.Add("2.204622").SubItems.Add("1");

                // 2.204622 is the data of Items[1] and the name of Items[2]; the match on Items[1]
                // shows the search reads data cells.
                Assert.Same(view.Items[1], view.FindItem("2.204622", ListViewEx.SearchType.ExactMatch, ListViewEx.SearchLocation.SubItem));
                Assert.Null(view.FindItem("2.2046", ListViewEx.SearchType.Exact, ListViewEx.SearchLocation.SubItems));
                Assert.Same(view.Items[1], view.FindItem("2.2046", ListViewEx.SearchType.StartsWith, ListViewEx.SearchLocation.SubItem1));
                // 4535 appears only inside the data of Items[0], so it is found by containment.
                Assert.Same(view.Items[0], view.FindItem("4535", ListViewEx.SearchType.FirstDataCellContaining, ListViewEx.SearchLocation.Below));
            }
        }

        [Fact]
        public void TheSlipPrinterFormatLosesItsLastNewLineOnlyWhenItReleasesTheSlip()
        {
            var printers = new Printers();
            string release = "GROSS<NL>" + (char)0x1b + "q<NL>";
            // TM-U295 drops the trailing <NL> only when the format ends in ESC q followed by <NL>.
            // A generic printer, or a format without that sequence, is left as is.
            Assert.Equal("GROSS<NL>" + (char)0x1b + "q", printers.StripNewLineIfNeeded(release, "TM-U295"));
            Assert.Equal(release, printers.StripNewLineIfNeeded(release, "Generic"));
            Assert.Equal("GROSS<NL>", printers.StripNewLineIfNeeded("GROSS<NL>", "TM-U295"));
            // The model lookup ignores case, and an unknown model gives null.
            Assert.Equal(40, printers.GetPrinterInfo("tm-u295").Columns);
            Assert.Null(printers.GetPrinterInfo("Unknown"));
        }
    }
}
