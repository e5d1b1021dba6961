/*
 * Holds a display description paired with an encoding name, both plain strings set through the
 * constructor or the properties. Nothing here checks that the name is a valid encoding.
 */
using System.Text;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    public sealed class ThingEncoding
    {
        private string _desc;
        private string _encoding;

        public ThingEncoding()
        { }

        public ThingEncoding(string desc, string encoding)
        {
            _desc = desc;
            _encoding = encoding;
        }

        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public string Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }
    }
}
