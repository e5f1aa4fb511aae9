using System.Linq;
using CommonLib;
using CommonCustomControlLib;
using Example;
using Xunit;

namespace VirtualMatrixControl.Tests
{
    public class LoadTests
    {
        [Fact]
        public void LoadShowsFirstWallAndAsksItsModeAndLayout()
        {
            using (HostForm host = Harness.Start())
            {
                CustomComboBoxEx walls = Harness.Part<CustomComboBoxEx>(host, "m_cbWallDeviceList");
                Assert.Equal(1, walls.Count);
                Assert.Equal("Wall 1", walls.SelectedText);

                WallPanel wall = Harness.Part<WallPanel>(host, "wallpanel");
                Assert.Equal(2, wall.m_fpSpreadWall_Sheet1.RowCount);
                Assert.Equal(3, wall.m_fpSpreadWall_Sheet1.ColumnCount);
                Assert.Equal(2, wall.m_fpSpreadWall_Sheet1.GetSpanCell(1, 0).RowCount);

                Assert.Single(Harness.Sent(host, REQ_TYPE.VMG_GET_SVM_OBJECT));
                Assert.NotEmpty(Harness.Sent(host, REQ_TYPE.VMG_LAST_WALLMODE_INFO_GET));
                Assert.NotEmpty(Harness.Sent(host, REQ_TYPE.VMG_IMPORT_CURRENT));
                Assert.Equal(WALLMODE.WALL_STOP, host.m_Manager.Controls.OfType<VideoWallPanel>().First().GetCurrentWallMode());
            }
        }
    }
}
