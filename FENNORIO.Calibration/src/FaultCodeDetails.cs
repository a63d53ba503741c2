/*
 * Shows one fault code from the Faultcode table of a SQL Server Compact database in a fixed-size,
 * always-on-top window. ConnectionString must be set before setAllTextboxes or OpenPDFFile,
 * because each opens its own connection with it. setAllTextboxes fills the read-only text boxes
 * and the wiring-diagram thumbnail, and may open a manual in Acrobat Reader at the row's page.
 * OpenPDFFile writes the row's stored PDF bytes to a fixed temporary file and opens that instead.
 * Clicking the thumbnail passes the kept full image to a WiringDiagram window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1SuperTooltip;
using FENNORIO.Data;
using System.IO;
using System.Diagnostics;
using System.Threading;
using FENNORIO.Testing;
using System.Data.SqlServerCe;

namespace FENNORIO.Calibration
{
    public partial class FaultCodeDetails : Form
    {

        /// <summary>
        /// Read when setAllTextboxes or OpenPDFFile opens its connection, so it must hold a valid
        /// SQL Server Compact connection string before either is called.
        /// </summary>
        public string ConnectionString
        {
            get;
            set;
        }


        /// <summary>
        /// Holds the decoded diagram from the last read row, so the click handler can pass the
        /// image, not the zoomed thumbnail, to WiringDiagram.
        /// </summary>
        Image _originalImage;

        /// <summary>
        /// Builds only the designer controls; the fields are filled later through setAllTextboxes,
        /// setTextDecimal and setTextTitle.
        /// </summary>
        public FaultCodeDetails(int decimalvalue)
        {
           
            InitializeComponent();
           
        }

       

       
        /// <summary>
        /// The boxes are unlocked so their Text can be set, and are locked again once the
        /// connection is closed.
        /// </summary>
        public void setAllTextboxes(int DecCode)
        {
            textBoxHexCode.ReadOnly = false;
            textBoxDescription.ReadOnly = false;
            textBoxTitle.ReadOnly = false;

            //Connect to database and retrieve the 
            //Messages from the FaultCodes from th eDB

            using (SqlCeConnection connection = new SqlCeConnection(ConnectionString))
            {

                connection.Open();

                using (SqlCeCommand SearchCmd = new SqlCeCommand("SELECT * FROM Faultcode WHERE \"DecimalCode\" = @DecimalCode", connection))
                {
                    SearchCmd.Parameters.AddWithValue("@DecimalCode", DecCode);

                    using (SqlCeDataReader dr = SearchCmd.ExecuteReader())
                    {

                        // Every matching row overwrites the boxes, so if several rows share a
                        // DecimalCode the last one read is what is shown.
                        while (dr.Read())
                        {


                            textBoxTitle.Text = dr["Title"].ToString();
                            textBoxHexCode.Text = dr["HexCode"].ToString();
                            textBoxDescription.Text = dr["Description"].ToString();

                            // When dr.HasColumn reports a PageNumber column and the manual exists
                            // under the common documents folder, Acrobat Reader is started with an
                            // open action at that page.
                            if (dr.HasColumn("PageNumber"))
                            {

                                string filePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + @"\FENNORIO\Manual\" + "FENNORIO EFI Manual.pdf";

                                if (System.IO.File.Exists(filePath))
                                {
                                    Process jobProc = new Process();
                                    jobProc.StartInfo.FileName = "AcroRd32.exe";
                                    // Double quotes are removed from the page value so it cannot
                                    // close the quoted /A argument early; for PageNumber 12 the
                                    // arguments read /A "page=12=OpenActions" followed by the
                                    // quoted manual path.
                                    jobProc.StartInfo.Arguments = "/A \"page=" + dr["PageNumber"].ToString().Replace("\"", "") + "=OpenActions\" \"" + filePath + "\"";
                                    jobProc.Start();
                                
                                }
                            }
                            // A DBNull or non-byte value in Image makes the cast throw, which is
                            // caught here and leaves the thumbnail and _originalImage as they
                            // were.
                            try
                            {
                                Image newImage = byteArrayToImage((byte[])dr["Image"]);
                                
                                _originalImage = newImage;
                                WiringDiagramThumbnail.Image = newImage;
                                WiringDiagramThumbnail.SizeMode = PictureBoxSizeMode.Zoom;
                            }
                            catch (Exception)
                            {
                  
                            }

                        }

                    }
                }
            }
            textBoxTitle.ReadOnly = true;
            textBoxDescription.ReadOnly = true;
            textBoxHexCode.ReadOnly = true;

        }




        /// <summary>
        /// Returns true if at least one matching row has a PDFPages column, and each such row
        /// reopens the temporary PDF at page 1.
        /// </summary>
        public bool OpenPDFFile(int DecCode)
        {
            bool pagefound = false;

            using (SqlCeConnection connection = new SqlCeConnection(ConnectionString))
            {

                connection.Open();

                using (SqlCeCommand SearchCmd = new SqlCeCommand("SELECT * FROM Faultcode WHERE \"DecimalCode\" = @DecimalCode", connection))
                {
                    SearchCmd.Parameters.AddWithValue("@DecimalCode", DecCode);

                    using (SqlCeDataReader dr = SearchCmd.ExecuteReader())
                    {

                        while (dr.Read())
                        {

                            if (dr.HasColumn("PDFPages"))
                            {
                                // Reader windows whose title contains Temp5145 are closed first so
                                // the file can be overwritten; the 100 ms sleep gives them time to
                                // exit.
                                Process[] processes = Process.GetProcessesByName("AcroRd32");
                                if (processes.Length > 0)
                                {


                                    foreach (Process proc in processes)
                                    {
                                        if (proc.MainWindowTitle.Contains("Temp5145"))
                                        {
                                            proc.Kill();
                                        }
                                    }
                                }
                                Thread.Sleep(100);
                                byte[] data = (byte[])dr["PDFPages"];
                                string filePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + @"\FENNORIO\Databases\" + "Temp5145.pdf";
                                // FileMode.Create replaces any earlier Temp5145.pdf, so only the
                                // last row's bytes remain.
                                using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                                {
                                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                                    {
                                        bw.Write(data); bw.Close();
                                    }
                                }

                                Process jobProc = new Process();
                                jobProc.StartInfo.FileName = "AcroRd32.exe";
                                jobProc.StartInfo.Arguments = "/A \"page=1=OpenActions\" \"" + filePath + "\"";
                                jobProc.Start();
                                pagefound = true;
                            }


                        }

                    }
                }
            }
            return pagefound;
        }

        /// <summary>
        /// Returns the input itself when it is null; otherwise returns a new Bitmap sized for a box
        /// of pbWidth by pbHeight.
        /// </summary>
        private Image scaleDownImage(Image imgToScale, int pbHeight, int pbWidth)
        {
            Image bit = imgToScale;
            if (imgToScale != null)
            {
                //resize image
                float maxHeight = pbHeight;
                float maxWidth = pbWidth;
                // A square image takes the smaller box side for both dimensions, so a 300-wide,
                // 200-high box gives 200 by 200.
                if (imgToScale.Height == imgToScale.Width)
                {
                    //Square Pic
                    if (maxWidth > maxHeight)
                    {
                        bit = new Bitmap(bit, (int)maxHeight, (int)maxHeight);
                        //Height is the smaller area
                    }
                    else if (maxWidth < maxHeight)
                    {
                        bit = new Bitmap(bit, (int)maxWidth, (int)maxWidth);
                        //Width is the smaller area
                    }
                    else
                    {
                        bit = new Bitmap(bit, (int)maxWidth, (int)maxHeight);

                        //Width == Height
                    }
                }
                else
                {


                    // The divisor starts where the height just fits and grows by 0.1 until both
                    // sides fit; an 800 by 400 image in a 200-wide, 300-high box starts near 1.33,
                    // stops near 4.03, and gives about 198 by 99.
                    float adjust = imgToScale.Height / maxHeight;

                    // The divisor can start below 1, so a small image is enlarged: 100 by 50 in
                    // that box starts near 0.17 and ends near 0.57, giving about 176 by 88.
                    while ((imgToScale.Width / adjust) > maxWidth || (imgToScale.Height / adjust) > maxHeight)
                    {
                        adjust += .1f;
                    }

                    bit = new Bitmap(bit, (int)(imgToScale.Width / adjust), (int)(imgToScale.Height / adjust));
                }
               

                


            }
            return bit;
        }
        /// <summary>
        /// Any failure is shown in a message box and null is returned, so callers get null rather
        /// than an exception.
        /// </summary>
        public Image byteArrayToImage(byte[] byteArrayIn)
        {
            Image img =null;
            try
            {
                byte[] byteArray = byteArrayIn;

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArray, 0, byteArray.Length))
                {

                    // Writes the same bytes over the stream's own buffer, which leaves the
                    // position at the end before the image is decoded.
                    ms.Write(byteArray, 0, byteArray.Length);
                    // The second argument asks Image.FromStream to validate the image data.
                    img = Image.FromStream(ms, true);//Exact Image
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
            return img;
        }

        /// <summary>
        /// Opens a new WiringDiagram window on each click, using _originalImage, which is null if
        /// no image was ever loaded.
        /// </summary>
        private void WiringDiagramThumbnail_Click(object sender, EventArgs e)
        {
            WiringDiagram diag = new WiringDiagram();
            diag.setWiringDiagram(_originalImage);
            diag.Show();



        }

        /// <summary>
        /// Restores the normal cursor when the pointer leaves the thumbnail.
        /// </summary>
        private void WiringDiagramThumbnail_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            pb.Cursor = Cursors.Default;
        }

        private void WiringDiagramThumbnail_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor shows that the thumbnail can be clicked to open the diagram.
            PictureBox pb = (PictureBox)sender;
            pb.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Unlocks the box only long enough to set the text, so it stays read-only for the user.
        /// </summary>
        public void setTextDecimal(int number)
        {
            textBoxDecimalCode.ReadOnly = false;
            textBoxDecimalCode.Text = number.ToString();
            textBoxDecimalCode.ReadOnly = true;
        }
        public void setTextTitle(string title)
        {
            textBoxTitle.ReadOnly = false;
            textBoxTitle.Text = title;
            textBoxTitle.ReadOnly = true;
        }






    }

    /// <summary>
    /// Holds one fault record, with properties named after the Faultcode columns read by the form.
    /// </summary>
    class FaultCodeTable
    {
        public int pageNumber { get; set; }
        /// <summary>
        /// Unique identifier for fault
        /// </summary>
        public int DecimalCode { get; set; }
        public string HexCode { get; set; }
        /// <summary>
        /// Title of fault
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Description of fault
        /// </summary>
        public string Description { get; set; }
        
        public byte[] Image { get; set; }




    }
}
