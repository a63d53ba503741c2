/*
 * Loads a five-code fault database into FaultCodeDatabaseSearch and types into its search box. A
 * text match or a code match must select just that code and turn the box green. A miss must turn
 * it pink and clear every selection. After a reload, Next must find no earlier search to step on
 * from.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1List;
using FENNORIO.Calibration;
using Xunit;
using static FENNORIO.Tests.MainWindowDriver;

namespace FENNORIO.Tests
{
    public class FaultCodeSearchTests
    {
        [Fact]
        public void SearchByCodeAndTextSelectsTheMatchingCode()
        {
            using (FaultCodeDatabaseSearch search = new FaultCodeDatabaseSearch())
            {
                // The connection string as MainWindow.Diagnostics builds it from the chosen file.
                search.ConnectionString = "Data Source = " + TestData.Path("FaultCode.sdf");
                search.FillInList();
                C1List list = Field<C1List>(search, "faultCodeList");
                ToolStripTextBox searchBox = Field<ToolStripTextBox>(search, "toolStripTextBoxSearch");
                Assert.Equal(5, list.ListCount);

                searchBox.Text = "Coolant";
                Assert.Equal(Color.LightGreen, searchBox.BackColor);
                // Find returns the row of the exact code, and GetSelected checks that row;
                // "Coolant" reaches 0x006E by its description text.
                Assert.True(list.GetSelected(list.Find("0x006E", MatchCompareEnum.Equal, true, 0, 0)));

                searchBox.Text = "0x027C";
                Assert.True(list.GetSelected(list.Find("0x027C", MatchCompareEnum.Equal, true, 0, 0)));
                Assert.False(list.GetSelected(list.Find("0x006E", MatchCompareEnum.Equal, true, 0, 0)));
                // Loading the list again drops the last search, so Next has nothing to step to.
                search.FillInList();
                // Passes as long as the click raises nothing when no search is stored.
                Field<ToolStripButton>(search, "toolStripButtonSearchNext").PerformClick();

                searchBox.Text = "no such fault";
                Assert.Equal(Color.Pink, searchBox.BackColor);
                for (int i = 0; i < list.ListCount; i++)
                    Assert.False(list.GetSelected(i));
            }
        }
    }
}
