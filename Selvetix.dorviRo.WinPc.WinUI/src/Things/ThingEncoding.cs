/*
 * Holds a mutable pair of strings, a description and an encoding, that stay null until the
 * constructor or the setters assign them.
 */
using System.Text;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    public sealed class ThingEncoding
    {
        private string _desc;
        private string _encoding;

        public ThingEncoding() { }
        /// <summary>
        /// Stores both arguments as given, so null or empty values pass through.
        /// </summary>
        public ThingEncoding(string desc, string encoding) {
            this._desc = desc;
            this._encoding = encoding;
        }

        public string Desc { get { return _desc; } set { _desc = value; } }
        public string Encoding { get { return _encoding; } set { _encoding = value; } }
    }    
}
