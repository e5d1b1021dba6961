using System;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    /// <summary>
    /// 自动显示任意弹出的接口
    /// </summary>
    public interface IAutoPopup
    {
       /// <summary>
       /// 当选中时
       /// </summary>
        event EventHandler Selected;

        /// <summary>
        /// 生成的被选中的内容
        /// </summary>
        string SelectStr { get; }
        /// <summary>
        /// 移动上下光标
        /// </summary>
        void Next(int n);
	
        /// <summary>
        /// Home End光标 
        /// </summary>
        void ToHomeEnd(bool isHome);

        /// <summary>
        /// 根据用户输入的内容，邦定数据
        /// </summary>
        void BindData(string key);

    }
}
