// Stand-in for CommonLib (the maker's library, which cannot be had): requests, events and the request delegate.
using System;
using System.Collections.Generic;
using CommonLib.Channels;

namespace CommonLib
{
    public class RequestObj
    {
        public REQ_TYPE m_nCommand;
        public SUB_REQ_TYPE m_nSubCommand;
        public uint m_nSeqID;
        public uint m_nSessID;
        public int m_nParam;
        public MAN_TYPE m_DestMan;
        public List<BaseObj> m_lstData = new List<BaseObj>();

        public RequestObj()
        {
        }

        public RequestObj(REQ_TYPE nCommand, SUB_REQ_TYPE nSubCommand)
        {
            m_nCommand = nCommand;
            m_nSubCommand = nSubCommand;
        }
    }

    public class EventObj
    {
        public EVENT_TYPE m_nCommand;
        public SUB_EVENT_TYPE m_nSubCommand;
        public Guid m_Uuid;
        public List<BaseObj> m_lstData = new List<BaseObj>();
    }

    public static class IManager
    {
        public delegate void DeleRequest(ref RequestObj req);
    }
}
