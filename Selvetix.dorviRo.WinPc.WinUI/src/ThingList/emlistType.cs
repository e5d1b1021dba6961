/*
 * Enumerates two list kinds, none and list, with the explicit values 0 and 1.
 */
namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 列表类型
    /// </summary>
    public enum emlistType
    {
        none = 0,
        list = 1,
    }
}
