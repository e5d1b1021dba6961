/*
 * A dockable document pane that shows an event list above an input box for adding events. On load
 * it applies the saved default order and list settings through SetList, which picks a helper by
 * list type; each helper builds an EventListParam and assigns it to the list control. The checkbox
 * shows whether the current list is the saved default, and checking it saves the list's current
 * list and order parameters as the new default. Selection and input-focus events from the child
 * controls are raised again to the host.
 */
using System;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Events;
using WeifenLuo.WinFormsUI.Docking;

namespace Selvetix.dorviRo.WinPc.WinUI.EventList
{
    public sealed partial class FrmEvList : DockContent
    {
        public FrmEvList()
        {
            InitializeComponent();
        }

        private void FrmEvList_Load(object sender, EventArgs e)
        {
            // The saved order is assigned before SetList sets the list parameters.
            ucEvList.DisOrderParam = WUIConfig.DefViewFactor.OrderParam;
            SetList(WUIConfig.DefViewFactor.ListParam.Factor, WUIConfig.DefViewFactor.ListParam.ListType);
            
        }

        public bool CanCloseByEsc
        {
            get
            {
                // Returns false while the input box's popup is open.
                return !txtEvent.IsPopupOpen;
            }
        }

        public void SetInputTextFocus()
        {
            txtEvent.Focus();
        }

        public void SetListFocus()
        {
            ucEvList.SetListFocus();
        }

        public void ClosePopup()
        {
            txtEvent.ClosePopup();
        }

        public void AddEvent()
        {
            txtEvent.Add();
        }

        public event TtEventHandler EventSelected;
        public event EventHandler TextEventFocued;

        internal void SetList(string s ,emEventListType t)
        {
            switch (t)
            {
                case emEventListType.Search:
                    SetSearchList(s);
                    break;
                case emEventListType.Date:
                    SetTimeList(s);
                    break;
                case emEventListType.AllEvent:
                case emEventListType.OutTime:
                    SetEvList(t);         
                    break;
                case emEventListType.Tag:
                    // Tag lists are found by id in the cache; when nothing is found, SetTagList
                    // only clears the search and the early return below leaves the checkbox as it
                    // was.
                    Tag tag = TagSys.GetFromCacheById(s);
                    this.SetTagList(tag);
                    if (tag == null)
                    {
                        return;
                    }
                    break;
                case emEventListType.ExpSearch:
                    SetExpSearchList(s);
                    break;
                // Any other type leaves the list unchanged but still updates the checkbox.
                default:
                    break;
            }
            // For example, with a saved default of type Date and factor s, calling SetList(s,
            // Date) checks and disables the box, so the default cannot be unchecked here. If the
            // box was unchecked, setting Checked fires chkDef_CheckedChanged, which saves the
            // default again from the list's current parameters.
            if (t == WUIConfig.DefViewFactor.ListParam.ListType && s == WUIConfig.DefViewFactor.ListParam.Factor)
            {
                chkDef.Enabled = false;
                chkDef.Checked = true;
                return;
            }
            // Unchecking also fires chkDef_CheckedChanged, which does nothing when the box is
            // unchecked.
            chkDef.Checked = false;
            chkDef.Enabled = true;

        }

        private void SetTagList(Tag t)
        {
            WUIConfig.ClearSearch();
            if (t == null)
            {
                return;
            }
            EventListParam p = new EventListParam();
            p.ListType = emEventListType.Tag;
            p.Factor = t.UId;
            ucEvList.DisListParam = p;
        }

        private void SetTimeList(string dateStr)
        {
            WUIConfig.ClearSearch();
            EventListParam p = new EventListParam();
            p.ListType = emEventListType.Date;
            p.Factor = dateStr;
            ucEvList.DisListParam = p;
            txtEvent.DefDTStart = null;
            txtEvent.DefTag = null;
        }

        private void SetSearchList(string key)
        {
            // Only an empty string returns early, keeping the current list and the input box
            // defaults.
            if (key == string.Empty)
            {
                return;
            }
            EventListParam p = new EventListParam();
            p.ListType = emEventListType.Search;
            p.Factor = key;
            ucEvList.DisListParam = p;
            txtEvent.DefDTStart = null;
            txtEvent.DefTag = null;           

        }

        private void SetExpSearchList(string exp)
        {
            if (exp == string.Empty)
            {
                return;
            }
            EventListParam p = new EventListParam();
            p.ListType = emEventListType.ExpSearch;
            p.Factor = exp;
            ucEvList.DisListParam = p;
            txtEvent.DefDTStart = null;
            txtEvent.DefTag = null;           

        }

        private void SetEvList(emEventListType type)
        {
            EventListParam p = new EventListParam();
            p.ListType = type;
            // Lists of all events and out-of-time events use an empty factor.
            p.Factor = "";
            ucEvList.DisListParam = p;
            txtEvent.DefDTStart = null;
            txtEvent.DefTag = null;
        }

        private void ucEvList_EventSelected(TtEventHandleArgs arg)
        {
            if (EventSelected != null)
            {
                EventSelected(arg);
            }
        }

        private void txtEvent_BtnClick(object sender, EventArgs e)
        {
            txtEvent.OpenAddFrm();
        }

        private void FrmEvList_Shown(object sender, EventArgs e)
        {
            txtEvent.Focus();
        }

        private void txtEvent_Enter(object sender, EventArgs e)
        {
            if (TextEventFocued != null)
            {
                TextEventFocued(txtEvent, e);
            }
        }

        private void chkDef_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking does nothing, so the saved default stays until another list is made the
            // default.
            if (chkDef.Checked)
            {
                WUIConfig.DefViewFactor = new EventListFactor(ucEvList.DisListParam, ucEvList.DisOrderParam);
                chkDef.Enabled = false;
            }
        }

        private void ucEvList_ListOrderChanged(object sender, EventArgs e)
        {
            // When the current list is the default, and so the box is checked, an order change
            // saves the default again with the new order; otherwise nothing happens.
            chkDef_CheckedChanged(sender, e);
        }
    }
}
