using System;
using System.Windows.Forms;
namespace DalmeRex
{
    static class Program
    {
        // Arguments: the ROM file, the table pointer's offset (hex) and the box count it holds now.
        [STAThread]
        static void Main(string[] args)
        {
            OpenFileDialog OFD = new OpenFileDialog();
            OFD.FileName = args[0];
            Application.Run(new Form2(OFD, Convert.ToInt32(args[1], 16), Convert.ToInt32(args[2])));
        }
    }
}
