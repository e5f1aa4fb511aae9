using System;

namespace VirtualMatrixControl
{
    /// <summary>
    /// One tile of a monitor layout: the camera shown on it, the tile's 1-based number and the
    /// texts the item information shows. The tile grid keeps it in Cell.Tag.
    /// </summary>
    public class MLTile
    {
        public Guid nCamUID = Guid.Empty;
        public uint nCellIndex = 0;
        public uint nMediaUID = 0;
        public bool bPlayback = false;
        public string strCameraName = "";
        public string strDeviceName = "";
        public string strIPPort = "";

        public MLTile Copy()
        {
            return (MLTile)this.MemberwiseClone();
        }
    }
}
