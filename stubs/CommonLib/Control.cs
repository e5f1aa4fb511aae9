// Stand-in for CommonLib (the maker's library, which cannot be had): the media request of a camera.
using CommonLib.Channels;

namespace CommonLib.Control
{
    // Uuid is the camera.
    public class MediaReq : BaseObj
    {
        public STREAM_TYPE m_nStreamType;
        public uint m_nMediaID;
    }
}
