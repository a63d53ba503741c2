using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1List;
using FENNORIO.Common;
using FENNORIO.Testing;
using System.Data.SqlServerCe;
using System.Drawing;

namespace FENNORIO.Calibration
{
    public partial class FaultCodeDatabaseSearch : Form
    {
        /// <summary>
        /// Must be set before FillInList or a row click does anything.
        /// </summary>
        public string ConnectionString { get; set; }

        private IEnumerable<int> foundFaultCodeIndicies;
        private int currentIndex;
        private List<FaultCodeTable> myFaultCodeTable = new List<FaultCodeTable>();

        /// <summary>
        /// default constructor
        /// </summary>
        public FaultCodeDatabaseSearch()
        {
            InitializeComponent();
            // Mono sizes an empty tool strip text box to no width; keep the designer's 100.
            toolStripTextBoxSearch.TextBox.MinimumSize = new Size(100, 0);
        }

        /// <summary>
        /// get the data from the currently selected database, and load all 
        /// elements to the screen
        /// </summary>
        public void FillInList()
        {
            #region Try Catch
            try
            {
                // get the connection string, and connect to the db
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    conn.Open();

                    // the query to perform
                    string q = "SELECT * FROM Faultcode";
                    using (SqlCeCommand query = new SqlCeCommand(q, conn))
                    {
                        // results of the query
                        using (SqlCeDataReader data = query.ExecuteReader())
                        {
                            // Cleared so that loading again does not add the rows twice.
                            myFaultCodeTable.Clear();
                            foundFaultCodeIndicies = null;

                            while (data.Read())
                            {
                                FaultCodeTable faultCodeElement = new FaultCodeTable();
                                faultCodeElement.DecimalCode = Convert.ToInt32(data["DecimalCode"]);
                                faultCodeElement.HexCode = data["HexCode"].ToString();
                                faultCodeElement.Title = data["Title"].ToString();
                                faultCodeElement.Description = data["Description"].ToString();

                                // test to see if there is a PageNumber Column in this database
                                if (data.HasColumn("PageNumber"))
                                    faultCodeElement.pageNumber = (int)data["PageNumber"];

                                // attempt to load the image
                                try
                                {
                                    // A DBNull or missing image fails the cast and lands here.
                                    // Image stays null and the row shows "False".
                                    faultCodeElement.Image = (byte[])data["Image"];
                                }
                                catch { }

                                myFaultCodeTable.Add(faultCodeElement);
                            }
                        }
                    }
                }

                // clear all the entries in the C1List
                faultCodeList.ClearItems();

                // set the columns
                faultCodeList.Columns.Add(new C1DataColumn() { Caption = "Hex Code" });
                faultCodeList.Columns.Add(new C1DataColumn() { Caption = "Title" });
                faultCodeList.Columns.Add(new C1DataColumn() { Caption = "Description" });
                faultCodeList.Columns.Add(new C1DataColumn() { Caption = "Image" });

                for (int i = 0; i < myFaultCodeTable.Count; i++)
                {
                    // add the elemnt to the list
                    faultCodeList.AddItem(";;;");
                    faultCodeList.SetAddItemData(i, 0, myFaultCodeTable[i].HexCode);
                    faultCodeList.SetAddItemData(i, 1, myFaultCodeTable[i].Title);
                    faultCodeList.SetAddItemData(i, 2, myFaultCodeTable[i].Description);
                    faultCodeList.SetAddItemData(i, 3, myFaultCodeTable[i].Image != null ? "True" : "False");
                }

                // sort the list
                faultCodeList.Sort(0, SortDirEnum.Ascending);
            }
            catch
            {
                // Any failure while reading or filling lands here, and rows added before it stay
                // in the list.
                MessageBox.Show("Failed to load the database. Make sure you have selected the correct database file.");
            }
            #endregion
        }

        /// <summary>
        /// when a row item is clicked, bring the fault code detail dialog
        /// </summary>
        private void faultCodeList_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks do nothing until a connection string has been set.
            if (e.Button == MouseButtons.Left && ConnectionString != null)
            {
                for (int i = 0; i < faultCodeList.ListCount; i++)
                {
                    if (faultCodeList.GetSelected(i))
                    {
                        string hexCode = faultCodeList.GetItemText(i, "Hex Code");
                        // Row position can't index myFaultCodeTable after sorting, so the entry is
                        // looked up by hex code. A duplicate hex code opens the first entry.
                        int decimalCode = myFaultCodeTable.Find(hex => hex.HexCode == hexCode).DecimalCode;

                        // load the details
                        FaultCodeDetails fd = new FaultCodeDetails(decimalCode);
                        fd.ConnectionString = ConnectionString;

                        // try loading and displaying the pdf first
                        try
                        {
                            if (!fd.OpenPDFFile(decimalCode)) // only show the details window if the pdf couldn't be opened correctly
                            {
                                fd.Show();
                                fd.setTextDecimal(decimalCode);
                                fd.setAllTextboxes(decimalCode);
                            }
                        }
                        catch
                        {
                            // if no pdf was found, then show the details
                            fd.Show();
                            fd.setTextDecimal(decimalCode);
                            fd.setAllTextboxes(decimalCode);
                        }

                        // Only the first selected row opens a page or details window.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// when the form gets resized, adjust the size accordingly
        /// </summary>
        private void FaultCodeDatabaseSearch_Resize(object sender, EventArgs e)
        {
            // The list is anchored top, left and right but not bottom, so its height is set here
            // to keep it above the tool strip.
            faultCodeList.Height = this.Height - searchToolStrip.Height - 37; // 37 = default height - default tool strip height
        }

        /// <summary>
        /// when the search button is clicked
        /// </summary>
        private void toolStripButtonSearchPrevious_Click(object sender, EventArgs e)
        {
            if (foundFaultCodeIndicies != null && myFaultCodeTable.Count > 0)
            {
                // Wraps backwards, so with 3 matches, index 0 goes to 2.
                currentIndex--;

                if (foundFaultCodeIndicies.Count() > 0 && currentIndex < 0)
                    currentIndex = foundFaultCodeIndicies.Count() - 1;

                faultCodeList.ClearSelected();

                // The list is sorted by hex code, so its row numbers differ from the table
                // indices. The row is found again by its hex text.
                faultCodeList.SetSelected(faultCodeList.Find(myFaultCodeTable[foundFaultCodeIndicies.ElementAt(currentIndex)].HexCode,
                    MatchCompareEnum.Equal, true, 0, 0), true);
            }
        }

        /// <summary>
        /// when the search button is clicked
        /// </summary>
        private void toolStripButtonSearchNext_Click(object sender, EventArgs e)
        {
            if (foundFaultCodeIndicies != null && myFaultCodeTable.Count > 0)
            {
                // Wraps forwards, so with 3 matches, index 2 goes to 0.
                currentIndex++;

                if (foundFaultCodeIndicies.Count() > 0 && currentIndex > foundFaultCodeIndicies.Count() - 1)
                    currentIndex = 0;

                faultCodeList.ClearSelected();

                faultCodeList.SetSelected(faultCodeList.Find(myFaultCodeTable[foundFaultCodeIndicies.ElementAt(currentIndex)].HexCode,
                    MatchCompareEnum.Equal, true, 0, 0), true);
            }
        }

        /// <summary>
        /// when the search text is typed in
        /// </summary>
        private void toolStripTextBoxSearch_TextChanged(object sender, EventArgs e)
        {
            // if the search field is empty, then clear everything and return
            if (toolStripTextBoxSearch.Text.Trim() == "")
            {
                faultCodeList.ClearSelected();
                toolStripTextBoxSearch.BackColor = Color.White;
                return;
            }

            // Cleared so that when nothing matches, the previous and next buttons do nothing
            // instead of stepping through the last search.
            foundFaultCodeIndicies = null;
            IEnumerable<FaultCodeTable> found = null;

            // search for the 3 results
            IEnumerable<FaultCodeTable> hex = myFaultCodeTable.FindAll(item => item.HexCode.Contains(toolStripTextBoxSearch.Text));
            IEnumerable<FaultCodeTable> text = myFaultCodeTable.FindAll(item => item.Title.Contains(toolStripTextBoxSearch.Text));
            IEnumerable<FaultCodeTable> desc = myFaultCodeTable.FindAll(item => item.Description.Contains(toolStripTextBoxSearch.Text));

            // get the union of the results
            found = hex.Union(text).Union(desc);

            // if some results were found, store the results
            if (found != null && found.Count() > 0)
            {
                // This query is lazy, so every Count(), First() and ElementAt() runs IndexOf over
                // the whole table again and reads myFaultCodeTable as it is at that moment.
                foundFaultCodeIndicies = from fcode in found select myFaultCodeTable.IndexOf(fcode);
                currentIndex = 0;

                // clear the previous selected rows
                faultCodeList.ClearSelected();

                // Change the backcolor of the search fields to indicate that a result was found
                toolStripTextBoxSearch.BackColor = Color.LightGreen;

                // select the first row
                faultCodeList.SetSelected(faultCodeList.Find(myFaultCodeTable[foundFaultCodeIndicies.First()].HexCode,
                    MatchCompareEnum.Equal, true, 0, 0), true);
            }
            else
            {
                faultCodeList.ClearSelected();

                // convert the background color back to pink to show no results found
                toolStripTextBoxSearch.BackColor = Color.Pink;
            }
        }
    }
}
