/*
 * Hosts the event workspace inside a DockPanel with five panels: the event list, remarks, a month
 * calendar, an event-editing dock and a tag tree. On load it rebuilds the layout from
 * EvMain.config in the startup folder, creating panels through GetContentFromPersistString. It
 * falls back to a default layout when the file is missing or restores no panes. On closing it
 * writes the layout back and saves the tag tree state. Calendar date changes and tag selections
 * become filters for the list through SetList, and selecting an event feeds the remark and edit
 * panels. The form also relays focus and popup-closing requests to the panels and sets view-menu
 * check marks on the main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.EventList;
using Selvetix.dorviRo.WinPc.WinUI.Events;
using Selvetix.dorviRo.WinPc.WinUI.Tags;


namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    public class FrmEventMain : FrmMainParent
    {
        /// <summary>
        /// Appended directly to Application.StartupPath, so it carries its own leading backslash.
        /// </summary>
        private const string conPath = "\\EvMain.config";
        private IContainer components;
        private DockPanel dockPanel;

        /// <summary>
        /// 左侧 数据改变 再生成 创建dockpane 使用
        /// </summary>
        private DeserializeDockContent deserializeDockContent;

        private FrmRemark evRemark;
        private FrmEvMonthCaledar mthCale;       
        /// <summary>
        /// Created up front, unlike the other panels, because both the restore callback and
        /// SetNullPlan reuse this single instance; the other panel fields stay null until their
        /// panel is created.
        /// </summary>
        private FrmEvList evList = new FrmEvList();

        private FrmEventDock eventDock;
        private FrmTagList tagList;
        /// <summary>
        /// Set when a list selection loads an event into the edit dock, so the next focus on the
        /// event text box clears the dock once and then resets the flag.
        /// </summary>
        private bool isEventListSelected;
                
        public FrmEventMain()
        {
            InitializeComponent();            
            
            // Must exist before FrmEventMain_Load passes it to LoadFromXml.
            deserializeDockContent = new DeserializeDockContent(
                            GetContentFromPersistString);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.SuspendLayout();
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel.Location = new System.Drawing.Point(0, 0);

            this.dockPanel.Margin = new System.Windows.Forms.Padding(0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(747, 449);
            DockPanelSkin dockPanelSkin1 = new DockPanelSkin();
            AutoHideStripSkin autoHideStripSkin1 = new AutoHideStripSkin();
            DockPanelGradient dockPanelGradient1 = new DockPanelGradient();
            dockPanelGradient1.EndColor = System.Drawing.Color.FromArgb(233, 233, 233);
            dockPanelGradient1.StartColor = System.Drawing.Color.FromArgb(233, 233, 233);
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            TabGradient tabGradient1 = new TabGradient();
            tabGradient1.EndColor = System.Drawing.Color.FromArgb(233, 233, 233);
            tabGradient1.StartColor = System.Drawing.Color.FromArgb(233, 233, 233);
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("宋体", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            DockPaneStripSkin dockPaneStripSkin1 = new DockPaneStripSkin();
            DockPaneStripGradient dockPaneStripGradient1 = new DockPaneStripGradient();
            TabGradient tabGradient2 = new TabGradient();
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            DockPanelGradient dockPanelGradient2 = new DockPanelGradient();
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            TabGradient tabGradient3 = new TabGradient();
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new DockPaneStripToolWindowGradient();
            TabGradient tabGradient4 = new TabGradient();
            tabGradient4.EndColor = System.Drawing.Color.Gainsboro;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.Color.WhiteSmoke;
            tabGradient4.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            TabGradient tabGradient5 = new TabGradient();
            tabGradient5.EndColor = System.Drawing.Color.White;
            tabGradient5.StartColor = System.Drawing.Color.White;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            DockPanelGradient dockPanelGradient3 = new DockPanelGradient();
            dockPanelGradient3.EndColor = System.Drawing.Color.FromArgb(233, 233, 233);
            dockPanelGradient3.StartColor = System.Drawing.Color.FromArgb(233, 233, 233);
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            TabGradient tabGradient6 = new TabGradient();
            tabGradient6.EndColor = System.Drawing.Color.Gainsboro;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.Color.WhiteSmoke;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            TabGradient tabGradient7 = new TabGradient();
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Skin = dockPanelSkin1;
            this.dockPanel.TabIndex = 0;
            // 
            // FrmEventMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.ClientSize = new System.Drawing.Size(747, 449);
            this.Controls.Add(this.dockPanel);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmEventMain";
            this.ShowInTaskbar = false;
            this.Text = "FrmEventMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEventMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmEventMain_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private void FrmEventMain_Load(object sender, EventArgs e)
        {
            string configFile = Application.StartupPath + conPath;
            // Subscribed before the layout is restored, so the list is wired up whichever path
            // shows it.
            evList.EventSelected += new TtEventHandler(evList_EventSelected);
            evList.TextEventFocued += new EventHandler(evList_TextEventFocued);           
            if (File.Exists(configFile))
            {
                // The library calls deserializeDockContent once for each saved panel; a null
                // result means that entry is not restored.
                dockPanel.LoadFromXml(configFile, deserializeDockContent);
                
                if (dockPanel.Panes.Count < 1)//主窗体不能为空
                {
                    SetNullPlan();
                }                
             }
             else
            {
                SetNullPlan();
               
            }
        }

        private void FrmEventMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves to the same path that Load reads, before the panels are torn down.
            dockPanel.SaveAsXml(Application.StartupPath + conPath);
            // tagList is null when no tag panel was restored or created.
            if (tagList != null)
                tagList.SaveTagTreeStatus();
           
        }

        /// <summary>
        /// Matches persisted strings against full type names. The list returns its existing
        /// instance. Every other recognized panel is built new, has its handlers re-attached and,
        /// except the tag panel, gets its view-menu item checked, just as the Dis* methods do.
        /// </summary>
        private IDockContent GetContentFromPersistString(String persistString)
        {
            if (persistString == typeof(FrmEvList).ToString())
                return evList;
            else if (persistString == typeof(FrmRemark).ToString())
            {
                evRemark = new FrmRemark();
                SetMainFormMenu("remark", true);
                return evRemark;
            }
            else if (persistString == typeof(FrmEvMonthCaledar).ToString())
            {
                mthCale = new FrmEvMonthCaledar();
                mthCale.DateChanged += new DateRangeEventHandler(mthCale_DateChanged);
                SetMainFormMenu("month", true);
                return mthCale;
            }
            else if (persistString == typeof(FrmEventDock).ToString())
            {
                eventDock = new FrmEventDock();
                eventDock.SaveClick += new EventHandler(evAddDock_AddClick);
                SetMainFormMenu("eventdock", true);
                return eventDock;
            }
            else
            {
                // A tag panel is stored as three comma-separated parts: the FrmTagList type name,
                // the tag id and the tab text. Any other count, or a different first part, returns
                // null.
                string[] dockStr = persistString.Split(',');
                if (dockStr.Length != 3)
                    return null;           
                if (dockStr[0] != typeof(FrmTagList).ToString())
                    return null;

                tagList = new FrmTagList();
                tagList.TagId = dockStr[1];
                // Turns "/," sequences in the stored text back into commas.
                tagList.TabText = dockStr[2].Replace("/,", ",");
                tagList.AfterSelect += new EventHandler(tagList_AfterSelect);
                return tagList;
            }            
        }

        /// <summary>
        /// 无配置文件初始化
        /// </summary>
        private void SetNullPlan()
        {
            // Default layout: the list, a floating calendar, then the remark and edit docks at the
            // bottom, and finally a fresh tag tree.
            evList.Show(dockPanel);                       
            DisMonth(true);
            DisRemark(true);
            DisEventDock(true);

            tagList = new FrmTagList();
            tagList.AfterSelect += new EventHandler(tagList_AfterSelect);
            tagList.Show(dockPanel);                                          
        }

        /// <summary>
        /// 控制显示提示文件标签view
        /// </summary>
        /// <param name="isDis"></param>
        public void DisEventDock(bool isDis)
        {
            // true always creates and shows a new dock and replaces the field, even if one is
            // already open; false closes the current dock only if it is still alive.
            if (isDis)
            {
                eventDock = new FrmEventDock();
                eventDock.Show(dockPanel, DockState.DockBottom);
                eventDock.SaveClick += new EventHandler(evAddDock_AddClick);
                SetMainFormMenu("eventdock", true);
            }
            else
                if(eventDock != null && !eventDock.IsDisposed)eventDock.Close();
        }
        /// <summary>
        /// 控制显示提示文件标签view
        /// </summary>
        /// <param name="isDis"></param>
        public void DisRemark(bool isDis)
        {
            if (isDis)
            {
                evRemark = new FrmRemark();
                evRemark.Show(dockPanel, DockState.DockBottom);
                SetMainFormMenu("remark", true);
            }
            else
                if (evRemark != null && !evRemark.IsDisposed) evRemark.Close();
                
        }

        /// <summary>
        /// Same pattern as DisEventDock, except that the calendar opens floating and its
        /// DateChanged event drives the list filter.
        /// </summary>
        public void DisMonth(bool isDis)
        {
            if (isDis)
            {
                mthCale = new FrmEvMonthCaledar();
                mthCale.DateChanged += new DateRangeEventHandler(mthCale_DateChanged);
                mthCale.Show(dockPanel, DockState.Float);
                SetMainFormMenu("month", true);
            }
            else
                if (mthCale != null && !mthCale.IsDisposed) mthCale.Close();            
        }

        private void SetMainFormMenu(string mentName, bool isCheck)
        {
             // Dereferences WUIConfig.MainForm directly, so that must be set before any panel is
             // created.
             WUIConfig.MainForm.SetViewMenuItemChecked(mentName, isCheck);
        }

        #region 右侧事务列表
        /// <summary>
        /// 添加事务
        /// </summary>
        private void evAddDock_AddClick(object sender, EventArgs e)
        {
            evList.AddEvent();
        }

        private void evList_EventSelected(TtEventHandleArgs arg)
        {
            // Either panel may be closed or never created, so each one is checked on its own.
            if (evRemark != null)
                evRemark.SetRemark(arg);
            if (eventDock != null)
            {
                isEventListSelected = true;
                eventDock.InitEvent(arg.theEvent);
            }
        }
        #endregion

        #region 右侧事务文本框
        /// <summary>
        /// 显示自动隐藏的停靠窗口
        /// </summary>
        private void SetActive(DockContent dc)
        {
            // Shows a hidden panel. If its pane is auto-hidden, the pane is moved to the matching
            // pinned state so it stays open, for example DockBottomAutoHide becomes DockBottom;
            // other states are left alone.
            if (dc == null || dc.IsDisposed) return;
            if (!dc.Visible)
                dc.Activate();
            if (!dc.Pane.IsAutoHide) return;
            switch (dc.Pane.DockState)
            {
                case DockState.DockBottomAutoHide:
                    dc.Pane.DockState = DockState.DockBottom;
                    break;
                case DockState.DockLeftAutoHide:
                    dc.Pane.DockState = DockState.DockLeft;
                    break;
                case DockState.DockRightAutoHide:
                    dc.Pane.DockState = DockState.DockRight;
                    break;
                case DockState.DockTopAutoHide:
                    dc.Pane.DockState = DockState.DockTop;
                    break;
            }
        }

        /// <summary>
        /// 右侧事务文本框获得焦点
        /// </summary>
        private void evList_TextEventFocued(object sender, EventArgs e)
        {
            if (eventDock == null) return;
            SetActive(eventDock);
            if (isEventListSelected)
            {
                isEventListSelected = false;
                eventDock.InitEvent(null);
                return;
            }
            // The sender is cast to UcEventTextBox; if that box is blank, the edit dock is reset
            // to an empty event.
            if (sender != null && string.IsNullOrWhiteSpace(((UcEventTextBox)sender).Text))
                eventDock.InitEvent(null);

        }                
        #endregion

        #region tag/month/write时间点右侧列表
        /// <summary>
        ///日历改变的时候 更改右侧 列表
        /// </summary>
        void mthCale_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Sends the range as "start~end" ISO strings, the format that EventListParam's Date
            // label splits on '~'.
            SetList(DateTimeSys.ToISOString(e.Start) + "~" + DateTimeSys.ToISOString(e.End),
                emEventListType.Date);            
        }

        /// <summary>
        /// tagList tree node 选择的时候 右侧事务列表
        /// </summary>
        void tagList_AfterSelect(object sender, EventArgs e)
        {            
            // The selected tag's UId becomes the filter factor, which the Tag label later looks up
            // by id.
            SetList(((FrmTagList)sender).SelectedTag.UId,
                emEventListType.Tag);
        }

        public void SetList(string s, emEventListType t)
        {
            evList.SetList(s, t);
        }
        #endregion

        #region 快捷键focus
        public override bool CanCloseByEsc
        {
            get
            {
                // Esc may close this form only when the list allows it and the edit dock shows no
                // popup.
                return evList.CanCloseByEsc &&//弹开窗口显示的优先关闭
                    (eventDock == null || !eventDock.PopupVisiable);
            }
        }

        public void SetInputTextFocus()
        {
            evList.SetInputTextFocus();
        }

        public void SetTagTreeFocus()
        {
            // Does nothing when no tag panel has been created.
            if (tagList == null) return;
            tagList.SetTagTreeFocus();
        }

        public void SetListFocus()
        {
            evList.SetListFocus();
        }
        
        /// <summary>
        /// 设置日历下视图的focus
        /// </summary>
        public void SetMonthFocus()
        {
            if (mthCale == null || mthCale.IsDisposed) return;
            mthCale.SetMonthFocus();
        }

        public void SetEventEditFocus()
        {
            if (eventDock == null || eventDock.IsDisposed) return;
            eventDock.SetFocus();
        }

        public override void ClosePopup()
        {
            evList.ClosePopup();
            if (eventDock != null)
                eventDock.ClosePopup();
        }
        
        #endregion

        /// <summary>
        /// Outputs through ref, and leaves both arguments untouched when the edit dock is missing,
        /// disposed or hidden, so callers keep their own initial values.
        /// </summary>
        public void GetSetEvent(ref Event setEvent, ref RRule setRRule)
        {
            if (eventDock == null || eventDock.IsDisposed || !eventDock.Visible)
                return;
            setEvent = eventDock.SetEvent;
            setRRule = eventDock.RecuRule;
        }

        public void ClearAdd()
        {
            if (eventDock == null || eventDock.IsDisposed) return;
            // Clears the dock's inputs, then resets it to no event.
            eventDock.Clear();
            eventDock.InitEvent(null);
        }       
    }
}
