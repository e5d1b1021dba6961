/*
 * Supplies fixed lookup data for the UI: named date ranges for review, display labels for tag
 * types, preset searches built as Tag objects, and a shared colour for hidden tags. Each list is
 * built fresh on every call, so a caller may change what it gets back without affecting later
 * callers. Range strings in both lists share one format, start~end, where each end is a signed
 * offset followed by a unit suffix.
 */
using Selvetix.dorviRo.WinPc.Entity;
using System.Collections.Generic;
using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    sealed class TagHelper
    {
        #region 时间词汇到时间范围

        /// <summary>
        /// Returns 13 pairs: index 0 is the label shown and index 1 the range text. Equal ends, as
        /// in -1d~-1d, select a single period, while -2d~0d spans the offsets -2 through 0. Unlike
        /// the other members this is an instance method, so a caller needs a TagHelper object.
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
        /// Maps a tag type to its display label through a switch. Any value not listed falls to the
        /// default and yields an empty string, so an empty result means the type has no label here.
        /// </summary>
        internal static string GetTagTypeName(emTagType ty)
        {
            switch (ty)
            {
                case emTagType.Cycle:
                    return "循环";
                case emTagType.CreateTime: //            创建时间
                    return "创建时间";
                case emTagType.EndTime: //        截止时间
                    return "截止时间";
                case emTagType.FinishTime: //             结束时间
                    return "结束时间";
                case emTagType.InTime: //            起止时间
                    return "起止时间";
                case emTagType.StartTime: //            起始时间
                    return "起始时间";
                case emTagType.ModifyTime: //            最后修改
                    return "最后修改";

                // =====
                // 属性标签
                // =====
                case emTagType.Multiterm: //            多项式
                    return "多项式";
                case emTagType.Prority: //            级别
                    return "级别";
                case emTagType.Remark: //            备注
                    return "备注";
                case emTagType.Status: //            状态
                    return "状态";
                case emTagType.Title: //            标题
                    return "标题";

                case emTagType.Alarm://            提醒
                    return "提醒";
                // =====
                // 结构标签
                // =====
                case emTagType.Dir: //        目录
                    return "目录";
                // =====
                // 标签
                // =====
                case emTagType.TagId: //        标签ID
                    return "标签ID";
                case emTagType.TagName: //        标签名
                    return "标签名";
                case emTagType.TagFullName: //            便签全名
                    return "便签全名";

                // =====
                // 查询
                // =====
                case emTagType.AllThings:         //          全部事情
                    return "全部事情";
                case emTagType.HasChild:         //          有子事情
                    return "有子事情";
                case emTagType.HasInTime:         //          设有时间
                    return "设有时间";
                case emTagType.HasParent:         //          有父事情
                    return "有父事情";
                case emTagType.HasTag:         //          设有标签
                    return "设有标签";
                case emTagType.General:         //          普通
                    return "普通";
                default:
                    return "";
            }

        }

        /// <summary>
        /// 常用搜索: the preset searches of the navigation bar, each a tag whose Expression is the
        /// search.
        /// </summary>
        internal static IList<Tag> GetOftenSearch()
        {
            // Ten preset searches. Each Expression names a field and quotes either a range in the
            // same start~end format as GetReviewTime or, for Prority, a single level value.
            return new List<Tag> {
                new Tag("今天更改", "ModifyTime='0d~0d'"),
                new Tag("昨天更改", "ModifyTime='-1d~-1d'"),
                new Tag("今天添加", "create='0d~0d'"),
                new Tag("昨天添加", "create='-1d~-1d'"),
                new Tag("这3天添加", "create='-2d~0d'"),
                new Tag("今天完成", "finish='0d~0d'"),
                new Tag("昨天完成", "finish='-1d~-1d'"),
                new Tag("这3天完成", "finish='-3d~0d'"),
                new Tag("4级事情", "Prority='4'"),
                new Tag("5级事情", "Prority='5'"),
            };
        }

        /// <summary>
        /// This field is static and shared by every user of TagHelper, so assigning it changes the
        /// colour for all of them.
        /// </summary>
        internal static Color TAG_HIDE_COLOR = Color.DarkGray;
        #endregion
    }
}
