// Stand-in for CommonLib (the maker's library, which cannot be had): the gateway's wall, monitor and tile data.
using System;
using CommonLib.Channels;

namespace CommonLib.SVM
{
    // The mode of a wall and the item it runs.
    public class WallInfo : BaseUnit
    {
        public Guid m_WallUuid;
        public WALLMODE m_nWallMode;
        public Guid m_WallItemUuid;
    }

    public class WallInfoEx : BaseObj
    {
        public Guid m_WallUuid;
        public Guid m_WallLayoutUuid;
    }

    public class WallInfoEx2 : BaseObj
    {
        public Guid m_WallUuid;
    }

    public class VmgMonitorOsdInfo : BaseObj
    {
        public Guid m_WallUuid;
        public uint m_nVmgMonitorIndex;
        public string strWallOsdFlag = "";
        public uint m_nOsdTextSize;
        public uint m_nOsdIconSize;
        public uint m_nMapTileSize;
    }

    public class CameraItem
    {
        public uint m_nMonitorIndex;
        public uint m_nTileIndex;
        public uint m_nPlaybackMediaID;
        public Guid m_DeviceUuid;
        public Guid m_CameraUuid;
    }

    public class VmgCameraItem : BaseObj
    {
        public Guid m_WallUuid;
        public Guid m_WallLayoutUuid;
        public Guid m_MonitorLayoutUuid;
        public CameraItem m_CameraItem = new CameraItem();
    }

    public class MonitorLayoutInfo
    {
        public uint m_nMonitorIndex;
        public Guid m_nMonitorItemUUID;
        public MONITOR_ITEM_TYPE m_nMonitorItemType;
    }

    public class VmgMonitorLayoutInfo : BaseObj
    {
        public Guid m_WallUuid;
        public Guid m_WallLayoutUuid;
        public MonitorLayoutInfo m_MonitorLayoutInfo = new MonitorLayoutInfo();
    }

    public class MonitorLayoutInfoEx
    {
        public LAYOUT_PATTERN m_nPattern;
        public uint m_nMonitorIndex;
        public MONITOR_ITEM_TYPE m_nMonitorItemType;
        public Guid m_nMonitorLayoutUUID;
        public Guid[] m_arrCamUUID = new Guid[DEF_VALUE.MAX_SCREEN_TILE_NUM];

        public MonitorLayoutInfoEx Copy()
        {
            MonitorLayoutInfoEx copy = (MonitorLayoutInfoEx)MemberwiseClone();
            copy.m_arrCamUUID = (Guid[])m_arrCamUUID.Clone();
            return copy;
        }
    }

    public class VmgMonitorLayoutInfoEx : BaseObj
    {
        public Guid m_WallUuid;
        public Guid m_WallLayoutUuid;
        public MonitorLayoutInfoEx m_MonitorLayoutInfoEx = new MonitorLayoutInfoEx();
    }
}
