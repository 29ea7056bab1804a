/*
 * Checks HexSwap in both forms, and FreeSpace against a small ROM written to a temporary file.
 */
using Xunit;
namespace DalmeRex
{
    public class BRIDEVELPokeHelperTests
    {
        BRIDEVELPokeHelper PokeHelper = new BRIDEVELPokeHelper();

        [Fact]
        public void HexSwapReversesBytes()
        {
            Assert.Equal("EFCDAB08", PokeHelper.HexSwap("08ABCDEF"));
            Assert.Equal(0xEF, PokeHelper.HexSwap(0, "08ABCDEF"));
            Assert.Equal(0xAB, PokeHelper.HexSwap(2, "08ABCDEF"));
        }

        [Fact]
        public void FreeSpaceFindsFirstLongEnoughRun()
        {
            // The runs of 0xFF are 1–2, 4–7 and 9–17. The first is too short for 3, hex "10"
            // starts the search at 16, and no run reaches 10, so the last call gets -1.
            byte[] Rom = { 0x11, 0xFF, 0xFF, 0x11, 0xFF, 0xFF, 0xFF, 0xFF, 0x11, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            var OFD = Form2Tests.WriteRom(Rom);
            Assert.Equal(4, PokeHelper.FreeSpace(3, OFD));
            Assert.Equal(0x10, PokeHelper.FreeSpace("10", 2, OFD));
            Assert.Equal(-1, PokeHelper.FreeSpace(10, OFD));
        }
    }
}
