/*
 * Drives Form2 against temporary ROM copies, reaching its private text boxes and handlers by
 * reflection, and checks what it writes. The test ROM has a pointer at 0x100 to a 65-entry table
 * at 0x1000, so each form is built with 0x100 and 65.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
namespace DalmeRex
{
    public class Form2Tests
    {
        // 0x4000 bytes of 0x11, the pointer 00 10 00 08 at 0x100, 65 entries at 0x1000,
        // 0xFF from 0x2003 to 0x3000 and from 0x3400 to 0x3800.
        static byte[] NewRom()
        {
            byte[] Rom = Enumerable.Repeat((byte)0x11, 0x4000).ToArray();
            new byte[] { 0x00, 0x10, 0x00, 0x08 }.CopyTo(Rom, 0x100);
            // 65 × 8 = 520 bytes of varied values, so a moved copy can be compared byte for byte.
            for (int i = 0; i < 65 * 8; i++) { Rom[0x1000 + i] = (byte)(i % 200); }
            for (int i = 0x2003; i < 0x3000; i++) { Rom[i] = 0xFF; }
            for (int i = 0x3400; i < 0x3800; i++) { Rom[i] = 0xFF; }
            return Rom;
        }

        public static OpenFileDialog WriteRom(byte[] Rom)
        {
            OpenFileDialog OFD = new OpenFileDialog();
            // Each call makes a new temporary file, so each form edits its own copy.
            OFD.FileName = Path.GetTempFileName();
            File.WriteAllBytes(OFD.FileName, Rom);
            return OFD;
        }

        static T Get<T>(Form2 Form, string Name)
        {
            return (T)typeof(Form2).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        static void Call(Form2 Form, string Name, object Sender, EventArgs E)
        {
            typeof(Form2).GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Sender, E });
        }

        static byte[] Repoint(byte[] Rom, string Offset, string Boxes)
        {
            OpenFileDialog OFD = WriteRom(Rom);
            Form2 Form = new Form2(OFD, 0x100, 65);
            // With null the box keeps the form's "08001000", and the caller then expects the form
            // to pick free space itself.
            if (Offset != null) { Get<TextBox>(Form, "txtTableOffset").Text = Offset; }
            Get<TextBox>(Form, "txtTotalBoxes").Text = Boxes;
            Call(Form, "btnRepoint_Click", null, EventArgs.Empty);
            Rom = File.ReadAllBytes(OFD.FileName);
            // The pointer's top byte stays 0x08 whether or not the move happens.
            Assert.Equal(0x08, Rom[0x103]);
            return Rom;
        }

        static int ReadOffset(byte[] Rom, int At)
        {
            // Reads three little-endian bytes and leaves out the fourth, so 00 10 00 08 gives
            // 0x1000.
            return Rom[At] | Rom[At + 1] << 8 | Rom[At + 2] << 16;
        }

        static void AssertTable(byte[] Rom, int Table, int Boxes)
        {
            Assert.Equal(NewRom().Skip(0x1000).Take(520), Rom.Skip(Table).Take(520));
            // Entries past the first 520 bytes are the added boxes. Each holds 08 01 00 00 00
            // after its offset and points at or beyond the table's end, to 66 7E 41 08 00 00 00
            // 00.
            for (int Entry = Table + 520; Entry < Table + Boxes * 8; Entry += 8)
            {
                Assert.Equal(new byte[] { 0x08, 0x01, 0x00, 0x00, 0x00 }, Rom.Skip(Entry + 3).Take(5));
                Assert.True(ReadOffset(Rom, Entry) >= Table + Boxes * 8);
                Assert.Equal(new byte[] { 0x66, 0x7E, 0x41, 0x08, 0x00, 0x00, 0x00, 0x00 }, Rom.Skip(ReadOffset(Rom, Entry)).Take(8));
            }
        }

        [Fact]
        public void OpenShowsPointedTableAndCount()
        {
            Form2 Form = new Form2(WriteRom(NewRom()), 0x100, 65);
            Assert.Equal("08001000", Get<TextBox>(Form, "txtTableOffset").Text);
            Assert.Equal("65", Get<TextBox>(Form, "txtTotalBoxes").Text);
        }

        [Fact]
        public void RepointMovesTableToFoundFreeSpaceAndAddsBoxes()
        {
            byte[] Rom = Repoint(NewRom(), null, "67");
            // The 0xFF run starts at 0x2003, yet the table is expected at 0x2010, the first
            // multiple of 0x10 inside it.
            Assert.Equal(0x2010, ReadOffset(Rom, 0x100));
            Assert.All(Rom.Skip(0x1000).Take(520), b => Assert.Equal(0xFF, b));
            AssertTable(Rom, 0x2010, 67);
            Assert.NotEqual(ReadOffset(Rom, 0x2010 + 520), ReadOffset(Rom, 0x2010 + 528));
            // Without room for the table, or for the second new box's data after it, the file stays as it was.
            foreach (int FreeEnd in new[] { 0x2003, 0x2238 })
            {
                Rom = NewRom();
                // 0x2003 removes all free space. With 0x2238, the 536-byte table at 0x2010 ends at
                // 0x2228 and leaves 16 bytes of the run, yet nothing is written.
                for (int i = FreeEnd; i < 0x3800; i++) { Rom[i] = 0x11; }
                Assert.Equal(Rom, Repoint(Rom, null, "67"));
            }
        }

        [Fact]
        public void RepointMovesTableToTypedOffset()
        {
            // 66 × 8 = 528 bytes end at 0x3610, inside the 0xFF run from 0x3400 to 0x3800.
            byte[] Rom = Repoint(NewRom(), "08003400", "66");
            Assert.Equal(0x3400, ReadOffset(Rom, 0x100));
            AssertTable(Rom, 0x3400, 66);
        }

        [Fact]
        public void BoxCountAndKeysAreLimited()
        {
            Form2 Form = new Form2(WriteRom(NewRom()), 0x100, 65);
            TextBox Boxes = Get<TextBox>(Form, "txtTotalBoxes");
            Boxes.Text = "300";
            Call(Form, "txtTotalBoxes_Leave", Boxes, EventArgs.Empty);
            // 300 is capped at 255; below that, 10 is raised to 65, the count the form was opened
            // with.
            Assert.Equal("255", Boxes.Text);
            Boxes.Text = "10";
            Call(Form, "txtTotalBoxes_Leave", Boxes, EventArgs.Empty);
            Assert.Equal("65", Boxes.Text);
            // Handled true means the key is rejected: NumOnly refuses 'a', and HexOnly takes 'a'
            // but refuses 'g'.
            foreach (var Case in new[] { Tuple.Create("NumOnly_KeyPress", 'a', true), Tuple.Create("HexOnly_KeyPress", 'a', false), Tuple.Create("HexOnly_KeyPress", 'g', true) })
            {
                KeyPressEventArgs E = new KeyPressEventArgs(Case.Item2);
                Call(Form, Case.Item1, null, E);
                Assert.Equal(Case.Item3, E.Handled);
            }
        }
    }
}
