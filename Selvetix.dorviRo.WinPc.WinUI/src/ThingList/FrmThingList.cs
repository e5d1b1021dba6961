/*
 * Borderless form with a thing list filling the top and an input box docked below it. On Load it
 * applies the default view from ConfigCenter through SetList, which picks a builder by list type.
 * Each builder makes a ThingListParam and assigns it to the list; the outline, tag and date
 * builders also give the input box a clone. Selections in the list are raised again as
 * EventSelected, and the input box gets focus once the form is shown.
 */
using System;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public sealed class FrmThingList : Form
    {
        private System.ComponentModel.IContainer components;
        private UcThingTextBox txtEvent;
        private UcThingList ucEvList;

        public FrmThingList()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucEvList = new UcThingList();
            this.txtEvent = new UcThingTextBox();
            this.SuspendLayout();
            // 
            // ucEvList
            // 
            this.ucEvList.BackColor = System.Drawing.Color.Transparent;
            this.ucEvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEvList.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucEvList.IsFullMode = true;
            this.ucEvList.IsSelectMode = false;
            this.ucEvList.Location = new System.Drawing.Point(0, 0);
            this.ucEvList.Margin = new System.Windows.Forms.Padding(0);
            this.ucEvList.Name = "ucEvList";
            this.ucEvList.Size = new System.Drawing.Size(612, 255);
            this.ucEvList.TabIndex = 6;
            this.ucEvList.ThingListType = emlistType.none;
            this.ucEvList.ThingSelected += new TtThingHandler(this.ucEvList_EventSelected);
            // 
            // txtEvent
            // 
            this.txtEvent.BackColor = System.Drawing.Color.Transparent;
            this.txtEvent.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtEvent.BorderColorHover = System.Drawing.Color.FromArgb(164, 200, 239);
            this.txtEvent.BtnFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel);
            this.txtEvent.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtEvent.BtnHoverImg = null;
            this.txtEvent.BtnImg = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.add;
            this.txtEvent.BtnText = "";
            this.txtEvent.BtnToolTip = "Ctrl+I取得焦点，Enter保存";
            this.txtEvent.BtnVisible = true;
            this.txtEvent.CurrThingListParam = null;
            this.txtEvent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtEvent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEvent.IsDisBtnAll = true;
            this.txtEvent.Location = new System.Drawing.Point(0, 255);
            this.txtEvent.Margin = new System.Windows.Forms.Padding(0);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.Padding = new System.Windows.Forms.Padding(1);
            this.txtEvent.PrompteText = "输入事务，Enter键添加。F5 快捷输入说明。";
            this.txtEvent.PromptFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEvent.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtEvent.Size = new System.Drawing.Size(612, 25);
            this.txtEvent.TabIndex = 2;
            this.txtEvent.txtMainMarginTop = 6;
            this.txtEvent.BtnClick += new System.EventHandler(this.txtEvent_BtnClick);
            // 
            // FrmThingList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(612, 280);
            this.Controls.Add(this.ucEvList);
            this.Controls.Add(this.txtEvent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmThingList";
            this.Load += new System.EventHandler(this.FrmThingList_Load);
            this.Shown += new System.EventHandler(this.FrmEvList_Shown);
            this.ResumeLayout(false);
        }

        #region 事件处理

        private void FrmThingList_Load(object sender, EventArgs e)
        {
            // Load runs before Shown, so the list is filled before the input box takes focus.
            SetList(ConfigCenter.DefViewListParam.Factor, ConfigCenter.DefViewListParam.ListType);
        }


        private void FrmEvList_Shown(object sender, EventArgs e)
        {
            txtEvent.Focus();
        }


        #endregion

        #region 属性/常用过程
        /// <summary>
        /// 快捷栏是否允许按Esc直接关闭
        /// </summary>
        public bool CanCloseByEsc
        {
            // Esc may close the bar only while the input box's popup is closed, so the first Esc
            // is left for the popup.
            get { return !txtEvent.IsPopupOpen; }
        }

        /// <summary>
        /// 设置右边输入框的焦点
        /// </summary>
        public void SetInputTextFocus()
        {
            txtEvent.Focus();
        }

        /// <summary>
        /// 设置列表获取接点
        /// </summary>
        public void SetListFocus()
        {
            this.ucEvList.SetListFocus();
        }

        /// <summary>
        /// 关闭输入框的弹出列表
        /// </summary>
        public void ClosePopup()
        {
            txtEvent.ClosePopup();
        }

        /// <summary>
        /// 当前显示列表参数
        /// </summary>
        public ThingListParam DisListParam
        {
            // Returns whatever param a builder last assigned to the list.
            get { return ucEvList.CurrListParam; }
        }

        public emlistType ThingListType
        {
            get { return ucEvList.ThingListType; }
            set { ucEvList.ThingListType = value; }
        }

        #endregion

        #region 事物选择事件
        /// <summary>
        /// 当前事件被选择事件
        /// </summary>
        public event TtThingHandler EventSelected;

        #endregion

        #region 实现：设置列表
        /// <summary>
        /// 设置列表内容
        /// </summary>
        /// <param name="s">元素字符串</param>
        /// <param name="t">类型</param>
        internal void SetList(string s, emThingListType t)
        {
            // Types not listed fall to default and leave the list unchanged.
            switch (t)
            {
                case emThingListType.Outline:
                    this.setOutlineList(s);
                    break;
                case emThingListType.Search:
                    this.SetSearchList(s);
                    break;
                case emThingListType.Date:
                    this.SetTimeList(s);
                    break;
                case emThingListType.Tag:
                    // The tag id is resolved from the tag cache; a null result makes SetTagList
                    // return after clearing the search.
                    this.SetTagList(TagSys.GetFromCacheById(s));
                    break;
                case emThingListType.ExpreeSearch:
                    this.SetExpSearchList(s);
                    break;
                default:
                    break;
            }
        }

                /// <summary>
        /// 设置提纲显示
        /// </summary>
        /// <param name="idStr">要显示的id</param>
        private void setOutlineList(string idStr)
        {
            // The search is cleared before the empty check, so an empty id still clears it but
            // leaves the list as it was.
            ConfigCenter.ClearSearch();
            if (string.IsNullOrEmpty(idStr))
            {
                return;
            }
            var param = new ThingListParam();
            param.ListType = emThingListType.Outline;
            param.Factor = idStr;
            this.ucEvList.CurrListParam = param;
            // The input box is given param.Clone() rather than the instance the list holds.
            this.txtEvent.CurrThingListParam = param.Clone();
        }
        /// <summary>
        /// 设置标签显示
        /// </summary>
        /// <param name="t">要显示的标签</param>
        private void SetTagList(Entity.Tag t)
        {
            ConfigCenter.ClearSearch();
            if (t == null)
            {
                return;
            }
            var param = new ThingListParam();
            param.ListType = emThingListType.Tag;
            param.Factor = t.TagId;
            this.ucEvList.CurrListParam = param;
            this.txtEvent.CurrThingListParam = param.Clone();
        }
        /// <summary>
        /// 设置时间线列表
        /// </summary>
        /// <param name="dateStr"></param>
        private void SetTimeList(string dateStr)
        {
            // Unlike the other builders there is no empty check, so an empty date string still
            // builds a Date list.
            ConfigCenter.ClearSearch();
            var param = new ThingListParam();
            param.ListType = emThingListType.Date;
            param.Factor = dateStr;
            this.ucEvList.CurrListParam = param;
            this.txtEvent.CurrThingListParam = param.Clone();
        }

        /// <summary>
        /// 设置搜索列表
        /// </summary>
        /// <param name="key"></param>
        private void SetSearchList(string key)
        {
            // Only the exact empty string is skipped; null passes through as the factor. Neither
            // search builder clears the saved search or updates the input box's param, so the
            // input box keeps its previous one.
            if (key == string.Empty)
            {
                return;
            }
            var param = new ThingListParam();
            param.ListType = emThingListType.Search;
            param.Factor = key;
            this.ucEvList.CurrListParam = param;
        }
        /// <summary>
        ///  设置搜索列表
        /// </summary>
        /// <param name="exp">搜索表达式</param>
        private void SetExpSearchList(string exp)
        {
            if (exp == string.Empty)
            {
                return;
            }
            var param = new ThingListParam();
            param.ListType = emThingListType.ExpreeSearch;
            param.Factor = exp;
            this.ucEvList.CurrListParam = param;
        }

        #endregion

        #region 设置工作任务列表
        /// <summary>
        /// 设置今日事务列表
        /// </summary>
        /// <param name="type"></param>
        private void SetEvList(emThingListType type)
        {
            var param = new ThingListParam();
            param.ListType = type;
            // Builds a list of the given type with an empty factor and gives the input box a
            // clone.
            param.Factor = "";
            this.ucEvList.CurrListParam = param;
            this.txtEvent.CurrThingListParam = param.Clone();
        }
        #endregion

        #region 事物处理事件
        /// <summary>
        /// 列表中事物被选择
        /// </summary>
        private void ucEvList_EventSelected(ThingHandleArgs arg)
        {
            // The null check covers the case where no handler is attached.
            if (EventSelected != null)
            {
                EventSelected(arg);
            }
        }

        #endregion

        #region 标题区域按钮事件

        private void txtEvent_BtnClick(object sender, EventArgs e)
        {
            // The side button of the input box opens its add form.
            this.txtEvent.OpenAddFrm();
        }

        #endregion
    }
}
