/*
 * Lets the user enlarge a table of 8-byte box entries in the opened file and move it. The
 * constructor reads the current table address from three bytes at the given pointer location and
 * keeps the old box count. Repoint copies the old entries, fills their former spot with 0xFF, then
 * writes the old entries and any new ones at a typed or searched offset. It writes the new address
 * back at the pointer location last. The whole file is read into memory first, so RestoreRom can
 * undo the writes when PokeHelper returns -1.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace DalmeRex
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// This field is static, so the dialog passed to any Form2 constructor replaces it for
        /// every instance; its FileName is the file that all reads and writes use.
        /// </summary>
        static OpenFileDialog ofd = new OpenFileDialog();
        BRIDEVELPokeHelper PokeHelper = new BRIDEVELPokeHelper();
        int OldQty = 0;
        int OldTable = 0;
        int TABLEPOINTER = 0;

        public Form2(OpenFileDialog OFD, int TablePointer, int BoxQty)
        {
            InitializeComponent();           
            ofd = OFD;
            TABLEPOINTER = TablePointer;
            BinaryReader BR = new BinaryReader(File.OpenRead(ofd.FileName));
            BR.BaseStream.Position = TABLEPOINTER;
            txtTableOffset.Text = "";
            for (int i = 0; i < 3; i++)
            {
                txtTableOffset.Text = txtTableOffset.Text + BR.ReadByte().ToString("X2");
            }
            // OldTable is parsed from the HexSwap of the three bytes read; the box shows the same
            // value with "08" in front, which is the exact text btnRepoint compares against to
            // tell whether the user typed a new offset.
            OldTable = Convert.ToInt32(PokeHelper.HexSwap(txtTableOffset.Text), 16);
            txtTableOffset.Text = "08" + PokeHelper.HexSwap(txtTableOffset.Text);
            OldQty = BoxQty;
            txtTotalBoxes.Text = BoxQty.ToString();           
            BR.Close();
        }

        private void HexOnly_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as backspace, digits and a-f or A-F pass; any other key is marked
            // handled so it never reaches the box.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) &&
            (e.KeyChar != 'a') && (e.KeyChar != 'b') &&
            (e.KeyChar != 'c') && (e.KeyChar != 'd') &&
            (e.KeyChar != 'e') && (e.KeyChar != 'f') &&
            (e.KeyChar != 'A') && (e.KeyChar != 'B') &&
            (e.KeyChar != 'C') && (e.KeyChar != 'D') &&
            (e.KeyChar != 'E') && (e.KeyChar != 'F'))
            {
                e.Handled = true;
            }
        }

        private void NumOnly_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtTotalBoxes_Enter(object sender, EventArgs e)
        {
            lblMessage.Text = "Enter the desired amount of boxes.";
        }

        private void txtTotalBoxes_Leave(object sender, EventArgs e)
        {
            TextBox TB = (TextBox)sender;
            int Value;
            // A failed parse leaves Value at 0, so empty text becomes 65; 300 becomes 255, and 100
            // stays as typed.
            int.TryParse(TB.Text, out Value);
            if (Value > 255)
            {
                TB.Text = "255";
            }
            else if (Value < 65)
            {
                TB.Text = "65";
            }
        }

        private void txtTableOffset_Enter(object sender, EventArgs e)
        {
            lblMessage.Text = "   !Handled! !Automatically!";
        }

        private void btnRepoint_Click(object sender, EventArgs e)
        {
            // Each box entry is 8 bytes, so 65 old boxes means 520 bytes are copied from OldTable.
            byte[] BoxTable = new byte[OldQty * 8];
            int FreeSpace = 0;
            BinaryReader BR = new BinaryReader(File.OpenRead(ofd.FileName));
            BR.BaseStream.Position = OldTable;
            for (int i = 0; i < BoxTable.Length; i++)
            {
                BoxTable[i] = BR.ReadByte();
            }
            BR.Close();
            byte[] Rom = File.ReadAllBytes(ofd.FileName); //kept to put back if no free space is found
            BinaryWriter BW = new BinaryWriter(File.OpenWrite(ofd.FileName)); //remove old table
            BW.BaseStream.Position = OldTable;
            for (int i = 0; i < BoxTable.Length; i++)
            {
                BW.BaseStream.WriteByte(0xFF);
            }

            // An unchanged offset makes the code search for a location itself; a typed offset is
            // used as given, built from HexSwap of its three bytes.
            if (txtTableOffset.Text != "08" + OldTable.ToString("X6"))
            {
                byte Byte0 = PokeHelper.HexSwap(2, txtTableOffset.Text);
                byte Byte1 = PokeHelper.HexSwap(1, txtTableOffset.Text);
                byte Byte2 = PokeHelper.HexSwap(0, txtTableOffset.Text);
                string DesiredOffset = Byte0.ToString("X2") + Byte1.ToString("X2") + Byte2.ToString("X2");
                FreeSpace = Convert.ToInt32(DesiredOffset, 16);
            }
            else
            {
                BW.Close();
                // This asks for room for all entries plus 20 bytes; BW is closed before the search
                // and reopened after it.
                FreeSpace = PokeHelper.FreeSpace(Convert.ToInt32(txtTotalBoxes.Text) * 8 + 20, ofd); //find new freespace for table
                if (FreeSpace == -1) { RestoreRom(Rom); return; }
                // This rounds up to a 16-byte boundary; for example, 0x1234A becomes 0x12350.
                while (FreeSpace % 16 != 0) { FreeSpace++; }
                BW = new BinaryWriter(File.OpenWrite(ofd.FileName)); //prep BW for continued writing
            }
            BW.BaseStream.Position = FreeSpace; //reapoint and write new table
            byte[] NewBox = new byte[5] { 0x08, 0x01, 0x00, 0x00, 0x00 };
            for (int i = 0; i < Convert.ToInt32(txtTotalBoxes.Text) * 8; i++)
            {
                // Positions inside the old table copy its bytes. Each later position starts a new
                // 8-byte entry: three bytes pointing at an 8-byte block placed by a second
                // free-space search, then the five NewBox bytes.
                if (i < BoxTable.Length)
                {
                    BW.BaseStream.WriteByte(BoxTable[i]);
                }
                else
                {
                    long OldPos = BW.BaseStream.Position;
                    BW.Close();
                    int BytesRequired = Convert.ToInt32(txtTotalBoxes.Text) * 8 - i + 1;
                    int FreeSpace2 = PokeHelper.FreeSpace((OldPos + BytesRequired).ToString("X"), 10, ofd);
                    if (FreeSpace2 == -1) { RestoreRom(Rom); return; }
                    BW = new BinaryWriter(File.OpenWrite(ofd.FileName));
                    byte[] Pointer = new byte[8] { 0x66, 0x7E, 0x41, 0x08, 0x00, 0x00, 0x00, 0x00 };
                    BW.BaseStream.Position = FreeSpace2;
                    BW.Write(Pointer);
                    BW.BaseStream.Position = OldPos;
                    for (int j = 0; j < 3; j++)
                    {
                        BW.BaseStream.WriteByte(PokeHelper.HexSwap(j, FreeSpace2.ToString("X6")));
                    }                    
                    BW.Write(NewBox);
                    // This skips the rest of the entry just written; with the loop's own
                    // increment, i advances by 8.
                    i = i + 7;
                }
            }

            // The stored reference is switched to the new table only after all of its entries are
            // written.
            BW.BaseStream.Position = TABLEPOINTER;
            for (int i = 0; i < 3; i++)
            {
                BW.BaseStream.WriteByte(PokeHelper.HexSwap(i, FreeSpace.ToString("X6")));
            }
            BW.Close();
            this.Close(); 
        }

        // Writes the file back as it was before Repoint was pressed and tells why it stopped.
        private void RestoreRom(byte[] Rom)
        {
            File.WriteAllBytes(ofd.FileName, Rom);
            lblMessage.Text = "Not enough free space for the table.";
        }
    }
}
