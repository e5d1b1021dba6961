/*
 * Hosts two child list forms, a parallel list and a tree list, inside panMain and relays their
 * events to its own subscribers. On load it hides the add textbox in select or test mode, wires
 * both children through InitFrm, and in normal mode binds the default view from ConfigCenter.
 * BindData shows the child that matches the list type and hides the other, and the children's
 * navigation events call BindData again to switch views. After each bind or list change the
 * textbox receives the currently displayed list parameter. The mode flags must be set before Load,
 * because InitFrm copies them into the children only once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList 
{
    public partial class FrmListThing : Form
    {
        /// <summary>
        /// Both child forms are created together with this form and reused for its whole lifetime;
        /// switching views only changes which one is visible.
        /// </summary>
        FrmListParallel mParallelListFrm = new FrmListParallel();
        FrmListTree mTreeListFrm = new FrmListTree();

        public event ThingSelectHandler ThingSelected;
        public event ThingSelectHandler ThingSelecteOne;
        public event ThingAddHandler ThingAddClick;
        public event EventHandler ListChanged;

        /// <summary>
        /// These flags are read during Load and copied into the children by InitFrm, so later
        /// changes do not reach the children.
        /// </summary>
        private bool mIsSelectThingMode = false;
        private bool mIsTestMode = false;
        private bool mIsInDesk = false;
        

        public FrmListThing()
        {
            InitializeComponent();
        }

        private void FrmListThingNew_Load(object sender, EventArgs e)
        {
            // In select or test mode the add textbox is hidden and no data is bound during Load,
            // so in those modes the list stays empty until BindData is called from outside.
            if (IsSelectThingMode || IsTestMode)
            {
                txtThing.Visible = false;
            }
            InitFrm();
            if (!IsSelectThingMode && !IsTestMode)
            {
                BindData(ConfigCenter.DefViewListParam);
            }
           
        }

        /// <summary>
        /// Handlers are detached from both children using new delegate instances; this works
        /// because delegate removal matches on target and method rather than on the instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mParallelListFrm.ThingSelected -= new ThingSelectHandler(List_ThingClicked);
            mParallelListFrm.ThingAddClick -= new ThingAddHandler(Frm_ToThingAdd);
            mParallelListFrm.ToTreeList -= new ThingSelectHandler(mParallelListFrm_ToTreeList);
            mParallelListFrm.ListChanged -= new EventHandler(Frm_ListChanged);
            mParallelListFrm.ThingSelecteOne -= new ThingSelectHandler(Frm_ThingSelecteOne);

            mTreeListFrm.ThingSelected -= new ThingSelectHandler(List_ThingClicked);
            mTreeListFrm.ThingAddClick -= new ThingAddHandler(Frm_ToThingAdd);
            mTreeListFrm.ToFilderList -= new ThingSelectHandler(mTreeListFrm_ToFilderList);
            mTreeListFrm.ListChanged -= new EventHandler(Frm_ListChanged);
            mTreeListFrm.ThingSelecteOne -= new ThingSelectHandler(Frm_ThingSelecteOne);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives each child the same setup: copy the mode flags, embed it as a non-top-level child
        /// filling panMain, and route its events to this form's handlers.
        /// </summary>
        private void InitFrm()
        {
            #region ParallelListFrm
            mParallelListFrm.IsSelectThingMode = IsSelectThingMode;
            mParallelListFrm.IsTestMode = IsTestMode;
            mParallelListFrm.IsInDesk = IsInDesk;
            mParallelListFrm.Size = panMain.Size;
            mParallelListFrm.TopLevel = false;    //不独立
            mParallelListFrm.Parent = panMain;    //将新窗口填补在panMain    
            mParallelListFrm.Dock = DockStyle.Fill;
            mParallelListFrm.ThingSelected += new ThingSelectHandler(List_ThingClicked);
            mParallelListFrm.ThingSelecteOne += new ThingSelectHandler(Frm_ThingSelecteOne);
            mParallelListFrm.ThingAddClick += new ThingAddHandler(Frm_ToThingAdd);
            mParallelListFrm.ToTreeList += new ThingSelectHandler(mParallelListFrm_ToTreeList);
            mParallelListFrm.ListChanged += new EventHandler(Frm_ListChanged);
            #endregion

            #region TreeListFrm
            mTreeListFrm.IsSelectThingMode = IsSelectThingMode;
            mTreeListFrm.IsTestMode = IsTestMode;
            mTreeListFrm.IsInDesk = IsInDesk;
            mTreeListFrm.Size = panMain.Size;
            mTreeListFrm.TopLevel = false;    //不独立
            mTreeListFrm.Parent = panMain;    //将新窗口填补在panMain    
            mTreeListFrm.Dock = DockStyle.Fill;
            mTreeListFrm.ThingSelected += new ThingSelectHandler(List_ThingClicked);
            mTreeListFrm.ThingSelecteOne += new ThingSelectHandler(Frm_ThingSelecteOne);
            mTreeListFrm.ThingAddClick += new ThingAddHandler(Frm_ToThingAdd);
            mTreeListFrm.ToFilderList += new ThingSelectHandler(mTreeListFrm_ToFilderList);
            mTreeListFrm.ListChanged += new EventHandler(Frm_ListChanged);
            #endregion
        }

        /// <summary>
        /// Returns false while the textbox popup is open.
        /// </summary>
        public bool CanCloseByEsc
        {
            get { return !txtThing.IsPopupOpen; }
        }

        public void SetInputTextFocus()
        {
            txtThing.Focus();
        }

        public void ClosePopup()
        {
            txtThing.ClosePopup();
        }

        public bool IsSelectThingMode
        {
            get { return mIsSelectThingMode; }
            set { mIsSelectThingMode = value; }
        }

        public bool IsTestMode
        {
            get { return mIsTestMode; }
            set { mIsTestMode = value; }
        }

        public bool IsInDesk
        {
            get { return mIsInDesk; }
            set { mIsInDesk = value; }
        }

        /// <summary>
        /// Which child is visible decides the answer: the tree view yields a Tree param built from
        /// its root thing's id, and otherwise the parallel form's own current param is returned.
        /// </summary>
        public ThingListParam DisListParam
        {
            get {
                if (mTreeListFrm.Visible)
                {
                    return new ThingListParam(emThingListType.Tree, mTreeListFrm.TreeThing.ThingId);
                }
                return this.mParallelListFrm.CurrListParam; }
        }

        /// <summary>
        /// Example: a Tree param with Factor "12" shows the tree form and binds it to
        /// ThingSys.GetBase("12", ""), while any other list type shows the parallel form and passes
        /// the param on unchanged.
        /// </summary>
        public void BindData(ThingListParam param)
        {
            if (param.ListType == emThingListType.Tree)
            {
                mTreeListFrm.Show();
                mParallelListFrm.Hide();
                mTreeListFrm.BindData(ThingSys.GetBase(param.Factor, ""));//展示树状
            }
            else
            {
                mParallelListFrm.Show();
                mTreeListFrm.Hide();
                mParallelListFrm.BindData(param);//展示平行
            }
            // This is read after the show/hide switch, so DisListParam reports the child that is
            // now visible.
            txtThing.CurrThingListParam = DisListParam;
        }

        void Frm_ThingSelecteOne(ThingSelectHandleArgs arg)
        {
            if (ThingSelecteOne != null)
            {
                ThingSelecteOne(arg);
            }
        }

        void mTreeListFrm_ToFilderList(ThingSelectHandleArgs arg)
        {
            // Switching from the tree to the folder list uses the selected thing's id, or "0" when
            // no thing is given.
            BindData(new ThingListParam(emThingListType.Folder, arg.thing == null ? "0" : arg.thing.ThingId));
        }

        void Frm_ListChanged(object sender, EventArgs e)
        {
            // A child can raise ListChanged without any BindData call here, so the textbox param
            // is refreshed before the event is forwarded.
            txtThing.CurrThingListParam = DisListParam;
            if (ListChanged != null)
            {
                ListChanged(sender, e);
            }
        }

        /// <summary>
        /// Each forwarder raises its event only when it has subscribers, which avoids invoking a
        /// null delegate.
        /// </summary>
        void List_ThingClicked(ThingSelectHandleArgs arg)
        {
            if (ThingSelected != null)
            {
                ThingSelected(arg);
            }
        }

        void Frm_ToThingAdd(ThingAddArgs arg)
        {
            if (ThingAddClick != null)
            {
                ThingAddClick(arg);
            }
        }

        void mParallelListFrm_ToTreeList(ThingSelectHandleArgs arg)
        {
            // A null thing is ignored here, unlike the tree-to-folder switch, which falls back to
            // "0".
            if (arg.thing == null) return;
            BindData(new ThingListParam(emThingListType.Tree, arg.thing.ThingId));
        }


        /// <summary>
        /// The textbox's add button opens the add window through the textbox itself.
        /// </summary>
        private void txtThing_BtnClick(object sender, EventArgs e)
        {
            txtThing.OpenAddFrm();
        }
    }
}
