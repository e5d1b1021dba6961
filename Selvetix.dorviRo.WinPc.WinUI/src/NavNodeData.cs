/*
 * Holds one navigation node's type, factor, id, name and count in public fields that callers read
 * and change directly.
 */
namespace Selvetix.dorviRo.WinPc.WinUI
{
    public class NavNodeData
    {
        public string mId = "0";
        public string mFactor = "0";
        public string mName = "根目录";
        public int mSum;
        //nodetype
        public emNavNodeType mNodeType;

        /// <summary>
        /// As the only constructor, it assigns every field, so the field initializers' defaults are
        /// always overwritten.
        /// </summary>
        public NavNodeData(emNavNodeType type, string factor, string id, string name, int sum)
        {
            mNodeType = type;
            mFactor = factor;
            mId = id;
            mName = name;
            mSum = sum;
        }
    }
}
