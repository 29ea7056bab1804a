/*
 * Reverses byte order in hex strings and finds runs of 0xFF in the file a dialog names; only the
 * dialog's FileName is used, and the file is read again on each search.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace DalmeRex
{
    public class BRIDEVELPokeHelper
    {
        // Reverses the order of the two-digit bytes: "563412" gives "123456".
        public string HexSwap(string Hex)
        {
            string Swapped = "";
            // An empty string gives "", and an odd-length string loses its first character.
            for (int i = Hex.Length - 2; i >= 0; i -= 2)
            {
                Swapped = Swapped + Hex.Substring(i, 2);
            }
            return Swapped;
        }

        public byte HexSwap(int Index, string Hex)
        {
            // Index counts bytes in the swapped string: Index 2 of "08ABCDEF" reads "AB" from
            // "EFCDAB08".
            return Convert.ToByte(HexSwap(Hex).Substring(Index * 2, 2), 16);
        }

        public int FreeSpace(int Length, OpenFileDialog OFD)
        {
            return FreeSpace("0", Length, OFD);
        }

        // The offset of the first run of Length 0xFF bytes from StartOffset (hex) on, or -1.
        public int FreeSpace(string StartOffset, int Length, OpenFileDialog OFD)
        {
            byte[] Rom = File.ReadAllBytes(OFD.FileName);
            int Run = 0;
            for (int i = Convert.ToInt32(StartOffset, 16); i < Rom.Length; i++)
            {
                if (Rom[i] == 0xFF)
                {
                    Run++;
                }
                else
                {
                    Run = 0;
                }
                // With Length 3 and 0xFF at 4, 5 and 6, the match comes at i = 6 and returns 6 - 3
                // + 1 = 4.
                if (Run == Length)
                {
                    return i - Length + 1;
                }
            }
            return -1;
        }
    }
}
