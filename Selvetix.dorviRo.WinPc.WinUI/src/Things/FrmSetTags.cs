using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Tags;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
    /// <summary>
    /// 设置一个或多个事情的标签，确定时保存
    /// </summary>
    public sealed class FrmSetTags : FrmTagSelect
    {
        private IList<Thing> mThings;

        /// <summary>
        /// One thing starts with its own tags checked; several start with none.
        /// </summary>
        public FrmSetTags(IList<Thing> things)
            : base(things.Count == 1 ? new TagSys().GetByThing(things[0].ThingId) : null)
        {
            mThings = things;
            this.Text = "设置标签 Esc关闭";
        }

        protected override bool SaveSelected()
        {
            if (new ThingSys().SetTags(mThings, SelectedTags))
            {
                return true;
            }
            Tool.DisFrmMsg("设置标签失败", this);
            return false;
        }
    }
}
