using System;
using CommonLib;
using CommonLib.Channels;

namespace VirtualMatrixControl
{
    /// <summary>
    /// One monitor of the wall: its place and source on the wall, and the item the wall layout
    /// shows on it, with that item's cameras in layoutCameraGroup. The wall grid keeps it in
    /// Cell.Tag.
    /// </summary>
    public class MonitorTile
    {
        public uint nWallMonitorIndex = 0;
        public uint nSourceIndex = 0;
        public SVM_DEVICE_TYPE nSourceType;
        public SVM_DEVICE_TYPE nDeviceType;
        public string strSourceName = "";

        public string strMLName = "";
        public string strItemInfo = "Unassigned";
        public MONITOR_ITEM_TYPE nItemType;
        public Guid nLayoutItemUID = Guid.Empty;
        public LAYOUT_TYPE nLayoutType;
        public LAYOUT_PATTERN nLayoutPattern;
        public SCREEN_MODE nScreenMode;
        public Guid nDecoderUID = Guid.Empty;
        public Layout layoutCameraGroup = new Layout();

        public MonitorTile Copy()
        {
            MonitorTile copy = (MonitorTile)this.MemberwiseClone();
            copy.layoutCameraGroup = this.layoutCameraGroup.Copy();
            return copy;
        }
    }
}
