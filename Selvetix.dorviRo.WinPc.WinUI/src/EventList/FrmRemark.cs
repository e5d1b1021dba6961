/*
 * Shows and edits the HTML remark of the selected event in a docking pane. SetRemark or an
 * edit/save notification from EventSys loads the stored record into the editor through Get. Get
 * also records which event is shown and its remark text at load time. Save uses that snapshot to
 * write back only changed text, and it runs whenever the pane loses focus or closes. The EventSys
 * subscription made in the constructor is removed again in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using WeifenLuo.WinFormsUI.Docking;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    /// <summary>
    /// 事件备注窗体
    /// </summary>
    public sealed class FrmRemark : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private IContainer components;
        private Controls.UcHtmlEdit htmRemark;        
        private Event _oldSelectEvent = null;
        private string _oldDescription = "";

        public FrmRemark()
        {
            InitializeComponent();
            // EventSys.EventHandled is reached through the type, so it holds a reference to this
            // form until Dispose unsubscribes.
            EventSys.EventHandled += new TtEventHandler(EventSys_EventHandled);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRemark));
            this.htmRemark = new Controls.UcHtmlEdit();
            this.SuspendLayout();
            // 
            // htmRemark
            // 
            this.htmRemark.AllowNavigation = false;
            this.htmRemark.AllowWebBrowserDrop = false;
            this.htmRemark.Dock = DockStyle.Fill;
            this.htmRemark.Location = new Point(0, 0);
            this.htmRemark.MinimumSize = new Size(20, 20);
            this.htmRemark.Name = "htmRemark";
            this.htmRemark.Size = new Size(447, 167);
            this.htmRemark.TabIndex = 1;
            // 
            // FrmRemark
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(447, 167);
            this.Controls.Add(this.htmRemark);
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            this.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FrmRemark";
            this.ShowHint = DockState.DockBottom;
            this.TabText = "备注";
            this.Text = "FrmRemark";
            this.FormClosed += new FormClosedEventHandler(this.FrmRemark_FormClosed);
            this.Load += new EventHandler(this.FrmRemark_Load);
            this.Leave += new EventHandler(this.FrmRemark_Leave);
            this.ResumeLayout(false);
        }

        private void FrmRemark_Load(object sender, EventArgs e)
        {
            htmRemark.Load();
        }         

        void EventSys_EventHandled(TtEventHandleArgs arg)
        {            
            // Edit and save notifications always reload from storage, even for the event already
            // shown, so the pane reflects the saved state.
            switch (arg.handleType)
            {
                    //事件编辑
                    case emEventHandleType.编辑:
                    case emEventHandleType.保存:
                    SetRemarkByEvent(arg.theEvent);                    
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            htmRemark.Dispose();
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added in the constructor.
            EventSys.EventHandled -= new TtEventHandler(EventSys_EventHandled);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmRemark_FormClosed(object sender, FormClosedEventArgs e)
        {
            Save();

            // Only a user close unchecks the "remark" view menu item; closes for other reasons
            // leave the menu state alone.
            if (e.CloseReason == CloseReason.UserClosing)
                WUIConfig.MainForm.SetViewMenuItemChecked("remark", false);
        }

        private void FrmRemark_Leave(object sender, EventArgs e)
        {
            //保存
            Save();
        }

        /// <summary>
        /// 捆绑备注
        /// </summary>
        /// <param name="arg">The event handle args.</param>
        public void SetRemark(TtEventHandleArgs arg)
        {             
            // A null event clears the editor and both snapshot fields, so a later Save writes
            // nothing.
            if (arg.theEvent == null)
            {
                htmRemark.Html = "";
                this.TabText = "备注";
                _oldDescription = "";
                _oldSelectEvent = null;
                return;
            }            

            // Selecting the event already shown does nothing, so text typed but not yet saved is
            // not overwritten by a reload.
            if (arg.theEvent == null || arg.theEvent.Equals(_oldSelectEvent))
                return;
            Get(arg.theEvent);                        
        }
                
        private void SetRemarkByEvent(Event ev)
        {            
            if (ev == null)  return;
            Get(ev);
        }

        private void Get(Event theEvent)
        {
            // Loads the stored record by UId and Rid rather than trusting the passed object's
            // remark; a missing record shows an empty editor.
            var ev = EventSys.GetBase(theEvent.UId, theEvent.Rid);
            htmRemark.Html = ev == null ? "" : ev.Remark;
            this.TabText = ev == null ? "备注" : "备注:" + ev.Title;
            // Snapshot of the loaded text; Save compares against it to detect edits.
            _oldDescription = ev == null ? "" : ev.Remark;
            _oldSelectEvent = theEvent;            
        }

        private void Save()
        {            
            // The editor text is trimmed before comparing, so whitespace-only edits at either end
            // do not count as changes.
            string desc = htmRemark.Html.Trim();            
       
            //保存备注
            if (_oldSelectEvent != null && (!_oldDescription.Equals(desc)))
            {
                EventSys.SaveDescription(_oldSelectEvent, desc);
                // Updating the snapshot stops the next Leave or close from saving the same text
                // again.
                _oldDescription = desc;
            }
        }
    }    
}
