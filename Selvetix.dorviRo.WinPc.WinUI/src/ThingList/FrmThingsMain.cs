/*
 * Lays out the things workspace as nested split containers. spcMain splits a left column from the
 * right side, spcTag stacks the navigation tree above an optional month calendar, and spcListEdit
 * places the thing list beside an optional editor. Each view is a Form embedded by
 * setViewForPanel; the calendar and editor are built lazily and reused after hiding. Navigation
 * nodes and calendar ranges become ThingListParam values for the list, and list clicks feed the
 * editor. ConfigCenter supplies and stores panel flags and splitter widths, while isSetView blocks
 * saving widths during layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Things;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// 文本事务--主窗体
    /// </summary>
    public class FrmThingsMain : FrmMainParent
    {

        /// <summary>
        /// Created on first use when the calendar or editor panel is enabled; hiding a panel keeps
        /// the instance for reuse.
        /// </summary>
        private FrmMonthCaledar monthView = null;
        private FrmThingEdit thingEditView = null;
        private FrmLeftNavBar navView = new FrmLeftNavBar();
        private FrmListThing thingListView = new FrmListThing();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 左侧月历容器
        /// </summary>
        private SplitContainer spcTag;
        /// <summary>
        /// 列表和编辑区域容器
        /// </summary>
        private SplitContainer spcListEdit;
        /// <summary>
        /// 左右容器
        /// </summary>
        private SplitContainer spcMain;
        /// <summary>
        /// True while the layout is set in code, so the SplitterMoved handlers do not write
        /// programmatic distances back to ConfigCenter.
        /// </summary>
        private bool isSetView;

        public FrmThingsMain()
        {
            // Set before InitializeComponent, because its SplitterDistance assignments happen
            // before Load.
            isSetView = true;
            InitializeComponent();
        }


        private void FrmEventMain_Load(object sender, EventArgs e)
        {
            // Handlers are attached on Load, before setView builds and shows the child views.
            thingListView.ThingSelected += thingListView_ThingClicked;
            thingListView.ThingAddClick += thingListView_ToThingAdd;
            navView.NodeSelected += navView_AfterSelect;
            setView();
            isSetView = false;
        }
        /// <summary>
        /// 设置界面
        /// </summary>
        private void setView()
        {
            isSetView = true;
            try
            {
                // A stored width of 10 or less falls back to 200, and if assigning the stored
                // width throws, 200 is used instead.
                spcMain.SplitterDistance = ConfigCenter.TagViewWidth > 10 ? ConfigCenter.TagViewWidth : 200;
            }
            catch
            {
                spcMain.SplitterDistance = 200;
            }
            //设置菜单
            setViewForPanel(spcTag.Panel1, navView);
            //月历

            spcTag.Panel2Collapsed = !ConfigCenter.IsMonthViewEnable;
            // The calendar is created and placed only when the flag is set; otherwise its panel
            // just stays collapsed.
            if (ConfigCenter.IsMonthViewEnable)
            {
                if (monthView == null)
                {
                    monthView = new FrmMonthCaledar();
                    monthView.DateChanged += mthCale_DateChanged;
                }
                setViewForPanel(spcTag.Panel2, monthView);

                try
                {
                    // Keeps 210 px below the splitter for the calendar, so a height of 500 gives a
                    // distance of 290; heights of 210 or less use 150.
                    spcTag.SplitterDistance = spcTag.Height > 210 ? spcTag.Height - 210 : 150;
                }
                catch
                {
                    spcTag.SplitterDistance = 150;
                }
            }
            //编辑界面
            spcListEdit.Panel2Collapsed = !ConfigCenter.IsEditViewEnable;
            if (ConfigCenter.IsEditViewEnable)
            {
                try
                {
                    // A stored width of 0 or less becomes 50; if the assignment throws, 300 is
                    // used.
                    spcListEdit.SplitterDistance = ConfigCenter.ThingListViewWidth > 0 ? ConfigCenter.ThingListViewWidth : 50;
                }
                catch
                {
                    spcListEdit.SplitterDistance = 300;
                }
                if (thingEditView == null)
                {
                    thingEditView = new FrmThingEdit();
                    thingEditView.WebBrowerCtrlQEvent += thingEditView_WebBrowerCtrlQEvent;
                }
                setViewForPanel(spcListEdit.Panel2, thingEditView);
            }
            //列表
            setViewForPanel(spcListEdit.Panel1, thingListView);
            isSetView = false;
        }
        /// <summary>
        /// 设置f面板中的界面
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="frm"></param>
        private void setViewForPanel(Panel panel, Form frm)
        {
            // TopLevel must be false before a Form can be given a parent control; Dock Fill then
            // keeps it sized to the panel.
            frm.Size = panel.Size;
            frm.TopLevel = false;
            frm.Parent = panel;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }
        /// <summary>
        /// 当前列表参数
        /// </summary>
        public ThingListParam DisListParam
        {
            get { return thingListView.DisListParam; }
        }
        /// <summary>
        /// 左侧日历视图切换
        /// </summary>
        public void toggleMonthView()
        {
            if (ConfigCenter.IsMonthViewEnable)
            {
                spcTag.Panel2Collapsed = true;
                // Controls.Clear removes the calendar form from the panel without disposing it, so
                // monthView is reused when the view is shown again.
                spcTag.Panel2.Controls.Clear();
                ConfigCenter.IsMonthViewEnable = false;
            }
            else
            {
                // Leaves 210 px below the splitter for the calendar.
                spcTag.SplitterDistance = spcTag.Height - 210;
                spcTag.Panel2Collapsed = false;
                if (monthView == null)
                {
                    monthView = new FrmMonthCaledar();
                    monthView.DateChanged += mthCale_DateChanged;
                }
                setViewForPanel(spcTag.Panel2, monthView);
                ConfigCenter.IsMonthViewEnable = true;
            }
        }
        /// <summary>
        /// 事项编辑区域切换
        /// </summary>
        public void toggleThingEditView()
        {
            if (ConfigCenter.IsEditViewEnable)
            {
                spcListEdit.Panel2Collapsed = true;
                spcListEdit.Panel2.Controls.Clear();
                ConfigCenter.IsEditViewEnable = false;
            }
            else
            {
                // Restores the list width last saved by spcListEdit_SplitterMoved.
                spcListEdit.SplitterDistance = ConfigCenter.ThingListViewWidth;
                spcListEdit.Panel2Collapsed = false;
                if (thingEditView == null)
                {
                    thingEditView = new FrmThingEdit();
                    thingEditView.WebBrowerCtrlQEvent += thingEditView_WebBrowerCtrlQEvent;
                }
                setViewForPanel(spcListEdit.Panel2, thingEditView);
                ConfigCenter.IsEditViewEnable = true;
            }
        }
        /// <summary>
        /// 网页编辑控件内的Q键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thingEditView_WebBrowerCtrlQEvent(object sender, EventArgs e)
        {
            // The Q key event from the editor closes or exits through the main form.
            ConfigCenter.MainForm.CloseOrExit();
        }
        /// <summary>
        /// 判断主窗体左侧是否已隐藏
        /// </summary>
        public bool IsTagFromOpen
        {
            get
            {
                // Returns true when the left column is collapsed.
                return spcMain.Panel1Collapsed;
            }
        }
        /// <summary>
        /// 左侧主视图切换
        /// </summary>
        public void toggleTagView()
        {
            // Only hides or shows the left column; ConfigCenter is not updated.
            spcMain.Panel1Collapsed = !spcMain.Panel1Collapsed;
        }
        private void spcListEdit_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isSetView)
            {
                return;
            }
            // Only user drags reach this line, so the saved width is what setView and
            // toggleThingEditView restore.
            ConfigCenter.ThingListViewWidth = spcListEdit.SplitterDistance;
        }

        private void spcMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isSetView)
            {
                return;
            }
            // setView reads this width back and ignores values of 10 or less.
            ConfigCenter.TagViewWidth = spcMain.SplitterDistance;
        }

        #region 事项切换

        /// <summary>
        /// 事项列表中事项切换
        /// </summary>
        /// <param name="arg"></param>
        private void thingListView_ThingClicked(ThingSelectHandleArgs arg)
        {
            // The editor loads the clicked thing only when it exists and its panel is enabled;
            // otherwise the click has no effect on editing.
            if (thingEditView != null && ConfigCenter.IsEditViewEnable)
            {
                thingEditView.InitEdit(arg.thing, emThingDoRange.One);
            }
        }
        /// <summary>
        /// 新增事项
        /// </summary>
        /// <param name="arg"></param>
        private void thingListView_ToThingAdd(ThingAddArgs arg)
        {
            if (thingEditView != null && ConfigCenter.IsEditViewEnable)
            {
                // Add requests reach the editor under the same condition as selections.
                thingEditView.InitAdd(arg.mDoType, arg.mThingId, arg.mTagId, arg.mDateStr);
            }
        }

        /// <summary>
        /// 切换月历
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mthCale_DateChanged(object sender, DateRangeEventArgs e)
        {
            // A calendar range becomes a Date list whose factor is the ISO start and end joined by
            // '~'.
            SetList(new ThingListParam(emThingListType.Date, DateTimeSys.ToISOString(e.Start) + "~" + DateTimeSys.ToISOString(e.End)));
        }

        private void navView_AfterSelect(object sender, EventArgs e)
        {
            // The sender is cast to FrmLeftNavBar, so this handler fits only that navigator's
            // NodeSelected event.
            NavNodeData arg = ((FrmLeftNavBar)sender).SelectedNodeData;
            // Node types not listed leave the list unchanged; Often and Lately pass an empty
            // factor, and FolderRoot passes folder "0".
            switch (arg.mNodeType)
            {
                case emNavNodeType.Folder:
                    SetList(new ThingListParam(emThingListType.Folder, arg.mFactor));
                    break;
                case emNavNodeType.OftenSchedule:
                    SetList(new ThingListParam(emThingListType.Schedule, arg.mFactor));
                    break;
                case emNavNodeType.Tag:
                    SetList(new ThingListParam(emThingListType.Tag, arg.mFactor));
                    break;
                case emNavNodeType.OftenSearch:
                    SetList(new ThingListParam(emThingListType.OftenSearch, arg.mFactor));
                    break;
                case emNavNodeType.Often:
                    SetList(new ThingListParam(emThingListType.Often, ""));
                    break;
                case emNavNodeType.FolderRoot:
                    SetList(new ThingListParam(emThingListType.Folder, "0"));
                    break;
                case emNavNodeType.Lately:
                    SetList(new ThingListParam(emThingListType.Lately, ""));
                    break;
            }
        }
        /// <summary>
        /// 设置列表
        /// </summary>
        /// <param name="param"></param>
        public void SetList(ThingListParam param)
        {
            thingListView.BindData(param);
        }
        #endregion

        /// <summary>
        /// 判断是否可以通过esc关闭当前程序
        /// </summary>
        public override bool CanCloseByEsc
        {
            get
            {
                // Esc may close only when the list allows it and no editor popup is visible; with
                // no editor, the list alone decides.
                return thingListView.CanCloseByEsc && (thingEditView == null || !thingEditView.PopupVisiable);
            }
        }
        /// <summary>
        /// 主界面间切换时，输入焦点指向列表查询输入框
        /// </summary>
        public void SetInputTextFocus()
        {
            if (thingListView == null)
            {
                return;
            }
            thingListView.SetInputTextFocus();
        }
        /// <summary>
        /// 主界面间切换时，焦点指向目录树区域
        /// </summary>
        public void SetTagTreeFocus()
        {
            if (navView == null)
            {
                return;
            }
            navView.SetTagTreeFocus();
        }
        /// <summary>
        /// 隐去弹出框
        /// </summary>
        public override void ClosePopup()
        {
            if (thingListView == null)
            {
                return;
            }
            // The list popup is closed even when no editor exists; the editor's popup is closed
            // next if the editor was created.
            thingListView.ClosePopup();
            if (thingEditView != null)
            {
                thingEditView.ClosePopup();
            }
        }

        /// <summary>
        /// 保存获取焦点的控件位置信息
        /// </summary>
        public override void SaveFocus()
        {
            // Focus save and restore involve only the editor; with no editor, both do nothing.
            if (thingEditView == null)
            {
                return;
            }
            thingEditView.SaveFocus();
        }
        /// <summary>
        /// 恢复获取焦点的控件位置信息
        /// </summary>
        public override void RestoreFocus()
        {
            if (thingEditView == null)
            {
                return;
            }
            thingEditView.RestoreFocus();
        }
        /// <summary>
        /// 关闭左侧导航窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmThingsMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (navView != null && !navView.IsDisposed)
            {
                // The navigation form is closed when this form closes, unless it is already
                // disposed.
                navView.Close();
            }
        }
        /// <summary>
        /// 关闭主窗体事件
        /// </summary>
        public void doOnMainClose()
        {
            if (thingEditView != null && ConfigCenter.IsEditViewEnable)
            {
                // Edits are auto-saved on main close only when the editor exists and its panel is
                // enabled.
                thingEditView.AutoSave();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// spcTag's splitter is fixed, so its distance changes only from code. spcListEdit keeps at
        /// least 200 px for the list and 300 px for the editor, and only spcMain and spcListEdit
        /// report SplitterMoved.
        /// </summary>
        private void InitializeComponent()
        {
            this.spcMain = new SplitContainer();
            this.spcTag = new SplitContainer();
            this.spcListEdit = new SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcTag)).BeginInit();
            this.spcTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcListEdit)).BeginInit();
            this.spcListEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Dock = DockStyle.Fill;
            this.spcMain.Location = new Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Panel1.Controls.Add(this.spcTag);
            this.spcMain.Panel2.Controls.Add(this.spcListEdit);
            this.spcMain.Size = new Size(902, 466);
            this.spcMain.SplitterDistance = 247;
            this.spcMain.TabIndex = 0;
            this.spcMain.SplitterMoved += new SplitterEventHandler(this.spcMain_SplitterMoved);
            // 
            // spcTag
            // 
            this.spcTag.Dock = DockStyle.Fill;
            this.spcTag.IsSplitterFixed = true;
            this.spcTag.Location = new Point(0, 0);
            this.spcTag.Name = "spcTag";
            this.spcTag.Orientation = Orientation.Horizontal;
            this.spcTag.Panel1.BackColor = Color.White;
            this.spcTag.Panel2.BackColor = Color.White;
            this.spcTag.Size = new Size(247, 466);
            this.spcTag.SplitterDistance = 304;
            this.spcTag.TabIndex = 0;
            // 
            // spcListEdit
            // 
            this.spcListEdit.Dock = DockStyle.Fill;
            this.spcListEdit.Location = new Point(0, 0);
            this.spcListEdit.Name = "spcListEdit";
            this.spcListEdit.Panel1.BackColor = Color.White;
            this.spcListEdit.Panel1MinSize = 200;
            this.spcListEdit.Panel2.BackColor = Color.White;
            this.spcListEdit.Panel2MinSize = 300;
            this.spcListEdit.Size = new Size(651, 466);
            this.spcListEdit.SplitterDistance = 317;
            this.spcListEdit.TabIndex = 0;
            this.spcListEdit.SplitterMoved += new SplitterEventHandler(this.spcListEdit_SplitterMoved);
            // 
            // FrmThingsMain
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(902, 466);
            this.Controls.Add(this.spcMain);
            this.Font = new Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmThingsMain";
            this.ShowInTaskbar = false;
            this.Text = "FrmThingsMain";
            this.FormClosed += new FormClosedEventHandler(this.FrmThingsMain_FormClosed);
            this.Load += new EventHandler(this.FrmEventMain_Load);
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcTag)).EndInit();
            this.spcTag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcListEdit)).EndInit();
            this.spcListEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
