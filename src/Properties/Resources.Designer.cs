namespace VirtualMatrixControl.Properties
{
    using System;

    /// <summary>
    /// 지역화된 문자열 등을 찾기 위한 강력한 형식의 리소스 클래스입니다.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("VirtualMatrixControl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap icon_osd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_osd"); }
        }

        internal static System.Drawing.Bitmap icon_osd_color
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_osd_color"); }
        }

        internal static System.Drawing.Bitmap icon_play
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_play"); }
        }

        internal static System.Drawing.Bitmap icon_stop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_stop"); }
        }
    }
}
