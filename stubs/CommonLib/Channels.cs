// Stand-in for CommonLib (the maker's library, which cannot be had): channels and configurations.
using System;
using System.Collections.Generic;

namespace CommonLib.Channels
{
    public class BaseObj
    {
        public Guid Uuid;
        public Guid ParentUuid;
        public string Name = "";
    }

    public class BaseUnit : BaseObj
    {
        public virtual CHANNEL_TYPE ChannelType
        {
            get { return CHANNEL_TYPE.NONE; }
        }
    }

    public class BaseConfig : BaseObj
    {
        public virtual CONFIGURATION_TYPE ConfigType
        {
            get { return CONFIGURATION_TYPE.NONE; }
        }
    }

    public class WallMonitor
    {
        public uint m_nWallMonitorIndex;
        public uint m_nSourceIndex;
        public SVM_DEVICE_TYPE m_nMonitorSourceType;
        public string m_strSourceName = "";
    }

    public class VideoWall : BaseUnit
    {
        public uint m_nRow;
        public uint m_nColumn;
        // Third '@' field: '#'-separated merges "Z,row,col,rowSpan,colSpan,x" (1-based origin).
        public string m_strWallPattern = "";
        public List<WallMonitor> m_lstWallMonitor = new List<WallMonitor>();
        public WALL_TYPE m_nWallType;
        public Guid m_UserGroupUuid;
        public Guid m_LastWallModeUuid;
        public WALLMODE m_LastWallModeType;
        public string m_strWallOsdflag = "";
        public uint m_nOsdIconSize;
        public uint m_nOsdTextSize;
        public uint m_nMapTileSize;
    }

    public class NetInfo
    {
        public string m_strIP = "";
        public ushort m_nPort;

        public void GetAddress(ADDRESS_TYPE nType, out string strIP, out ushort nPort)
        {
            strIP = m_strIP;
            nPort = m_nPort;
        }
    }

    public class Camera : BaseUnit
    {
        public NetInfo NetInfo = new NetInfo();

        // "ip:port", kept in NetInfo.
        public string PeerAddress
        {
            get { return string.Format("{0}:{1}", NetInfo.m_strIP, NetInfo.m_nPort); }
            set
            {
                int nPos = value.LastIndexOf(':');
                NetInfo.m_strIP = nPos < 0 ? value : value.Substring(0, nPos);
                NetInfo.m_nPort = nPos < 0 ? (ushort)0 : ushort.Parse(value.Substring(nPos + 1));
            }
        }

        public override CHANNEL_TYPE ChannelType
        {
            get { return CHANNEL_TYPE.CAMERA; }
        }
    }

    public class Recorder : BaseUnit
    {
        public string PeerAddress = "";
    }

    public class DecoderServer : BaseUnit
    {
        // The most tiles one monitor of this decoder shows.
        public int m_nTilePatternCap;

        public override CHANNEL_TYPE ChannelType
        {
            get { return CHANNEL_TYPE.DECODER; }
        }
    }

    public class Vmg : BaseUnit
    {
        public Guid m_UserGroupUuid;
    }

    public class UserGroup : BaseObj
    {
    }

    public class SystemInfo : BaseObj
    {
    }

    public class Layout : BaseConfig
    {
        public LAYOUT_PATTERN m_nPattern;
        public SCREEN_MODE m_nScreenMode;
        public int m_nLayoutType;
        public Guid[] m_lstCamGUID = new Guid[DEF_VALUE.MAX_SCREEN_TILE_NUM];

        public Layout Copy()
        {
            Layout copy = (Layout)MemberwiseClone();
            copy.m_lstCamGUID = (Guid[])m_lstCamGUID.Clone();
            return copy;
        }
    }

    // A configuration that belongs to a user group.
    public class GroupConfig : BaseConfig
    {
        public Guid m_UserGroupUuid;
    }

    // The wall of a wall layout, sequence or spot is its ParentUuid, also read as m_WallUuid.
    public class WallConfig : GroupConfig
    {
        public Guid m_WallUuid
        {
            get { return ParentUuid; }
            set { ParentUuid = value; }
        }
    }

    public class WallLayout : WallConfig
    {
        // The item each wall monitor shows (by its 1-based wall monitor index).
        public List<CommonLib.SVM.MonitorLayoutInfo> m_lstMonitorLayout = new List<CommonLib.SVM.MonitorLayoutInfo>();

        public override CONFIGURATION_TYPE ConfigType
        {
            get { return CONFIGURATION_TYPE.WALLLAYOUT; }
        }
    }

    public class WallSequence : WallConfig
    {
        public override CONFIGURATION_TYPE ConfigType
        {
            get { return CONFIGURATION_TYPE.WALLSEQUENCE; }
        }
    }

    public class WallSpot : WallConfig
    {
        public override CONFIGURATION_TYPE ConfigType
        {
            get { return CONFIGURATION_TYPE.WALLSPOT; }
        }
    }

    public class MonitorSpot : GroupConfig
    {
    }

    public class TileSpot : GroupConfig
    {
    }

    public class MonitorSequence : GroupConfig
    {
    }
}
