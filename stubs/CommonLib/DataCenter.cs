// Stand-in for CommonLib (the maker's library, which cannot be had): the store of channels and configurations.
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib.Channels;

namespace CommonLib
{
    // Channels and configurations by Uuid. Replies may come on other threads, so every call locks.
    public class DataCenter
    {
        private static readonly DataCenter m_Instance = new DataCenter();
        private readonly object m_Lock = new object();
        private readonly Dictionary<Guid, BaseUnit> m_dicChannel = new Dictionary<Guid, BaseUnit>();
        private readonly Dictionary<Guid, BaseConfig> m_dicConfig = new Dictionary<Guid, BaseConfig>();

        public static DataCenter GetInstance()
        {
            return m_Instance;
        }

        public void Clear()
        {
            lock (m_Lock)
            {
                m_dicChannel.Clear();
                m_dicConfig.Clear();
            }
        }

        public BaseUnit GetChannel(Guid uuid)
        {
            lock (m_Lock)
            {
                BaseUnit unit;
                m_dicChannel.TryGetValue(uuid, out unit);
                return unit;
            }
        }

        public BaseConfig GetConfig(Guid uuid)
        {
            lock (m_Lock)
            {
                BaseConfig config;
                m_dicConfig.TryGetValue(uuid, out config);
                return config;
            }
        }

        public List<BaseUnit> GetChannelList(CHANNEL_TYPE nType)
        {
            lock (m_Lock)
            {
                return m_dicChannel.Values.Where(x => x.ChannelType == nType).ToList();
            }
        }

        public List<BaseConfig> GetConfigList(CONFIGURATION_TYPE nType)
        {
            lock (m_Lock)
            {
                return m_dicConfig.Values.Where(x => x.ConfigType == nType).ToList();
            }
        }

        public SiteTable GetSiteTable(Guid uuid)
        {
            return GetConfig(uuid) as SiteTable;
        }

        public void AddChannel(ref BaseUnit unit)
        {
            lock (m_Lock)
            {
                m_dicChannel[unit.Uuid] = unit;
            }
        }

        public void AddConfig(ref BaseConfig config)
        {
            lock (m_Lock)
            {
                m_dicConfig[config.Uuid] = config;
            }
        }

        public void UpdateChannel(BaseUnit unit)
        {
            lock (m_Lock)
            {
                m_dicChannel[unit.Uuid] = unit;
            }
        }

        public void UpdateConfig(BaseConfig config)
        {
            lock (m_Lock)
            {
                m_dicConfig[config.Uuid] = config;
            }
        }

        public void DeleteChannel(Guid uuid)
        {
            lock (m_Lock)
            {
                m_dicChannel.Remove(uuid);
            }
        }

        public void DeleteConfig(Guid uuid)
        {
            lock (m_Lock)
            {
                m_dicConfig.Remove(uuid);
            }
        }
    }

    // The channels a user group may see.
    public class SiteTable : BaseConfig
    {
        public class ChannelNode
        {
            public Guid m_Uuid;
        }

        public List<ChannelNode> List = new List<ChannelNode>();

        public override CONFIGURATION_TYPE ConfigType
        {
            get { return CONFIGURATION_TYPE.CONFIGURATION_TYPE_SITETABLE; }
        }
    }
}
