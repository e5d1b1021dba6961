/*
 * Declares a tag-expression item: a tag type and its expression text, with change and pre-removal
 * events and an emptiness check.
 */
using System;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.Comm
{
    interface ITagExpItem
    {
        event EventHandler TagExpChanged;

        event EventHandler RemoveBefore;

        /// <summary>
        /// 标签类型
        /// </summary>
        emTagType TagType { set; get; }

        /// <summary>
        /// 表达式
        /// </summary>
        string TagExpress { set; get; }

        bool IsEmpty { get; }
    }
}
