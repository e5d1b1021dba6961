using Selvetix.dorviRo.WinPc.Entity;
using System.Collections.Generic;
using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    sealed class TagHelper
    {
        #region 时间词汇到时间范围

        /// <summary>
        /// Pairs of review word and range code "from~to": offset number then unit, d day, w week, M
        /// month, y year; a t prefix looks like a whole calendar period.
        /// </summary>
        internal IList<string[]> GetReviewTime()
        {
            return new List<string[]> {
                new string[]{ "今天", "0d~0d"},
                new string[]{ "昨天", "-1d~-1d"},
                new string[]{ "前天", "-2d~-2d"},
                new string[]{ "前昨今","-2d~0d"},
                new string[]{ "本周", "0tw~0tw"},
                new string[]{ "上周", "-1tw~-1tw"},
                new string[]{ "一周", "-1w~0d"},
                new string[]{ "本月", "0tM~0tM"},
                new string[]{ "上月", "-1tM~-1tM"},
                new string[]{ "一月", "-1M~0d"},
                new string[]{ "本年", "0ty~0ty"},
                new string[]{ "去年", "-1ty~-1ty"},
                new string[]{ "一年", "-1y~0d"},
            };
        }
        #endregion

        #region 标签

        /// <summary>
        /// Display name of a tag kind; kinds not listed get an empty string.
        /// </summary>
        internal static string GetTagTypeName(emTagType ty)
        {
            switch (ty)
            {
                case emTagType.DT_LOOP:
                    return "循环";
                case emTagType.DT_CREATE: //            创建时间
                    return "创建时间";
                case emTagType.DT_DEADLINE: //        截止时间
                    return "截止时间";
                case emTagType.DT_END: //             结束时间
                    return "结束时间";
                case emTagType.DT_RANGE: //            起止时间
                    return "起止时间";
                case emTagType.DT_START: //            起始时间
                    return "起始时间";
                case emTagType.DT_WROTE: //            最后修改
                    return "最后修改";

                // =====
                // 属性标签
                // =====
                case emTagType.ATTR_FUNC: //            多项式
                    return "多项式";
                case emTagType.ATTR_LEVEL: //            级别
                    return "级别";
                case emTagType.ATTR_REMARK: //            备注
                    return "备注";
                case emTagType.ATTR_STATU: //            状态
                    return "状态";
                case emTagType.ATTR_TTILE: //            标题
                    return "标题";

                case emTagType.HAS_REMIND://            提醒
                    return "提醒";
                // =====
                // 结构标签
                // =====
                case emTagType.STRUCT_CATALOG: //        目录
                    return "目录";
                // =====
                // 标签
                // =====
                case emTagType.TAGS_ID: //        标签ID
                    return "标签ID";
                case emTagType.TAGS_NAME: //        标签名
                    return "标签名";
                case emTagType.TAGS_NAMES: //            便签全名
                    return "便签全名";

                // =====
                // 查询
                // =====
                case emTagType.QUERY_ALL:         //          全部事情
                    return "全部事情";
                case emTagType.QUERY_HAS_CHILD:         //          有子事情
                    return "有子事情";
                case emTagType.QUERY_HAS_DATE:         //          设有时间
                    return "设有时间";
                case emTagType.QUERY_HAS_PARENT:         //          有父事情
                    return "有父事情";
                case emTagType.QUERY_HAS_TAG:         //          设有标签
                    return "设有标签";
                case emTagType.QUERY_NO_TAG:         //          普通
                    return "普通";
                default:
                    return "";
            }

        }

        /// <summary>
        /// Color for hidden tags.
        /// </summary>
        internal static Color TAG_HIDE_COLOR = Color.DarkGray;
        #endregion
    }
}
