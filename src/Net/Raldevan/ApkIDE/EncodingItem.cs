/*
 * Wraps an Encoding for display in lists. It shows as the encoding's WebName and equals any other
 * EncodingItem whose encoding has the same EncodingName, with a matching hash code.
 */
using System.Resources;
using System.Text;
using System.Windows.Forms;
using BSE.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace Net.Raldevan.ApkIDE
{
    internal class EncodingItem
    {
        // Fields
        private Encoding encoding;

        // Methods
        public EncodingItem(Encoding enc)
        {
            this.Encoding = enc;
        }

        public override bool Equals(object obj)
        {
            // Throws if either wrapped Encoding is null; an argument that is not an EncodingItem
            // returns false.
            return (((obj is EncodingItem) && ((obj as EncodingItem).Encoding.EncodingName == this.Encoding.EncodingName)));
        }

        public override int GetHashCode()
        {
            return this.Encoding.EncodingName.GetHashCode();
        }

        public override string ToString()
        {
            return this.Encoding.WebName;
        }

        // Properties
        public Encoding Encoding
        {
            get
            {
                return this.encoding;
            }
            set
            {
                this.encoding = value;
            }
        }
    }
}
