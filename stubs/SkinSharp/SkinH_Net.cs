// Stand-in for the SkinSharp (SkinH) Win32 window-skin engine: no skin is drawn on this
// platform; the attached skin file and the Aero value are only kept.
using System.IO;

namespace SkinSharp
{
    public class SkinH_Net
    {
        private string skinFile;
        private int aero;

        /// <summary>
        /// Returns 0 when the skin file exists and is taken as attached, otherwise -1.
        /// </summary>
        public int AttachEx(string skinFile, string password)
        {
            if (!File.Exists(skinFile))
            {
                return -1;
            }
            this.skinFile = skinFile;
            return 0;
        }

        /// <summary>
        /// Keeps the Aero value (0 turns it off) and returns 0.
        /// </summary>
        public int SetAero(int value)
        {
            this.aero = value;
            return 0;
        }
    }
}
