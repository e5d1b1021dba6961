/*
 * A borderless modal picker that returns a chosen Thing in selectThing. On load it restores the
 * saved size and splitter width and embeds a navigation form and a list form as child forms in the
 * two split panels. It then binds the list to the given parameter, or to folder "0" by default.
 * Choosing a nav node or typing a search rebinds the list. Picking a row, or confirming the
 * current Folder/Tree list, sets selectThing and closes with OK, and closing writes the size and
 * splitter width back to ConfigCenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.WinUI.Properties;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public partial class FrmThingSelect : Form
    {
        /// <summary>
        /// Null when the parameterless constructor is used; Load then falls back to the folder list
        /// with factor "0".
        /// </summary>
        private ThingListParam defListParam;
        /// <summary>
        /// Both child forms are created with this form but are only placed, wired and shown in
        /// Load.
        /// </summary>
        FrmLeftNavBar navListView = new FrmLeftNavBar();
        FrmListThing thingListView = new FrmListThing();
        /// <summary>
        /// 用户选择的事情
        /// </summary>
        public Thing selectThing;
        /// <summary>
        /// 创建父级选择窗体
        /// </summary>
        public FrmThingSelect()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 创建父级选择窗体
        /// </summary>
        /// <param name="listParam">加载后默认显示的列表</param>
        public FrmThingSelect(ThingListParam listParam)
        {
            InitializeComponent();
            defListParam = listParam;
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmThingSelect_Load(object sender, EventArgs e)
        {
            // Restored here and saved again in FormClosing, so the picker reopens at its last size
            // and navigation width.
            this.Size = ConfigCenter.ParentSelectWinSize;
            splMain.SplitterDistance=ConfigCenter.ParentSelectWinNavWidth;
            // Every keystroke in the inner text box runs a search through txtMain_TextChanged.
            txtSearch.txtMain.TextChanged += new System.EventHandler(txtMain_TextChanged);

            navListView.NodeSelected += tagList_AfterSelect;
            navListView.Size = splMain.Panel1.Size;
            // TopLevel must be false before Parent is set, since WinForms rejects a top-level form
            // as a child control.
            navListView.TopLevel = false;
            navListView.Parent = splMain.Panel1;
            navListView.Dock = System.Windows.Forms.DockStyle.Fill;
            navListView.Show();

            thingListView.IsSelectThingMode = true;
            thingListView.IsInDesk = false;
            thingListView.ThingSelecteOne += thingListView_ThingSelecteOne;
            thingListView.ListChanged += thingListView_ListChanged;
            thingListView.Size = splMain.Panel2.Size;
            thingListView.TopLevel = false;
            thingListView.Parent = splMain.Panel2;
            thingListView.Dock = System.Windows.Forms.DockStyle.Fill;
            thingListView.Show();
            // Without a default parameter the list starts at folder "0", the same target the
            // FolderRoot nav node uses.
            if (defListParam ==null)
            {
                thingListView.BindData(new ThingListParam(emThingListType.Folder, "0"));
            }
            else
            {
                thingListView.BindData(defListParam);
            }
        }
        void thingListView_ListChanged(object sender, EventArgs e)
        {
            // Keeps the "select this" button enabled only for Folder and Tree lists, the same
            // types btnSelectThis_Click accepts.
            var listParam = thingListView.DisListParam;
            emThingListType type = listParam.ListType;
            if (type == emThingListType.Folder || type == emThingListType.Tree)
            {
                btnSelectThis.Enabled = true;
              }
            else
            {
                btnSelectThis.Enabled = false;
            }
        }
        void thingListView_ThingSelecteOne(ThingSelectHandleArgs arg)
        {
            selectThing = arg.thing;
            // OK is set before Close so a caller using ShowDialog sees OK and can read
            // selectThing.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        private void tagList_AfterSelect(object sender, EventArgs e)
        {
            // The cast relies on this handler being attached only to navListView's NodeSelected.
            // Node types with no case leave the list unchanged. Often and Lately bind with an
            // empty factor, and FolderRoot binds folder "0".
            NavNodeData dataSelcet = ((FrmLeftNavBar)sender).SelectedNodeData;
            switch (dataSelcet.mNodeType)
            {
                case emNavNodeType.Folder:
                    this.SetList(dataSelcet.mFactor, emThingListType.Folder);
                    break;
                case emNavNodeType.Tag:
                    this.SetList(dataSelcet.mFactor, emThingListType.Tag);
                    break;
                case emNavNodeType.OftenSearch:
                    this.SetList(dataSelcet.mFactor, emThingListType.ExpreeSearch);
                    break;
                case emNavNodeType.Often:
                    this.SetList("", emThingListType.Often);
                    break;
                case emNavNodeType.FolderRoot:
                    this.SetList("0", emThingListType.Folder);
                    break;
                case emNavNodeType.Lately:
                    this.SetList("", emThingListType.Lately);
                    break;
                case emNavNodeType.OftenSchedule:
                    this.SetList(dataSelcet.mFactor, emThingListType.Schedule);
                    break;
            }
        }
        private void SetList(string s, emThingListType t)
        {
            // The search is cleared first. With empty text, txtMain_TextChanged only resets the
            // icon, so the list is bound just once, to the new parameter.
            this.ClearSearch();
            thingListView.BindData(new ThingListParam(t, s));
        }
        private void FrmThingSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Ctrl+F even when a child control has focus.
            if (e.KeyCode == Keys.F && e.Control)
            {
                txtSearch.Focus();
            }
        }
        private void FrmThingSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether OK, Cancel or Esc, so the layout is always persisted.
            ConfigCenter.ParentSelectWinSize = this.Size;
            ConfigCenter.ParentSelectWinNavWidth = splMain.SplitterDistance;
        }
        /// <summary>
        /// 左键按下调整窗体位置
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only left clicks on the form's own surface get here, which is mainly the padding
            // strip around the docked children. ReleaseCapture plus WM_SYSCOMMAND with SC_SIZE
            // hands the drag to the system resize loop. For example, a click at (5, 200) on a
            // 643×432 form hits no corner and has X<10, so iDirect 1 is sent as 0xF001 (left
            // edge). Clicks deeper inside return without sending anything.
            if (this.DesignMode || e.Button != System.Windows.Forms.MouseButtons.Left) return;
            WinAPI.ReleaseCapture();
            int iDirect = 0;

            if (e.X < 20 & e.Y < 20)//左上角
                iDirect = 4;
            else if (e.X > this.Width - 10 & e.Y > this.Height - 20)//右下角
                iDirect = 8;
            else if (e.X < 20 & e.Y > this.Height - 20)//左下角
                iDirect = 7;
            else if (e.X > this.Width - 20 & e.Y < 20)//右上角
                iDirect = 5;
            else if (e.X < 10)//左边
                iDirect = 1;
            else if (e.X > this.Width - 10)//右边：
                iDirect = 2;
            else if (e.Y < 10)  //上边：
                iDirect = 3;
            else if (e.Y > this.Height - 10)  //下边
                iDirect = 6;
            else return;

            iDirect = 0xF000 + iDirect;//SC_SIZE
            WinAPI.SendMessage(this.Handle, WinAPI.WM_SYSCOMMAND, iDirect, 0);
        }
        /// <summary>
        ///  窗体边框鼠标形状,无窗体边框窗口不会改变鼠标形状
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.DesignMode) return;

            // The cursor uses a 20-pixel band on every side, while OnMouseDown uses 10 pixels for
            // the plain edges. Corners are tested first, so (630, 420) on a 643×432 form gets
            // SizeNWSE.
            if (e.X < 20 & e.Y < 20//左上角
                | e.X > this.Width - 20 & e.Y > this.Height - 20)//右下角
                this.Cursor = Cursors.SizeNWSE;
            else if (e.X < 20 & e.Y > this.Height - 20//左下角
                | e.X > this.Width - 20 & e.Y < 20)//右上角
                this.Cursor = Cursors.SizeNESW;
            else if (e.X < 20 | e.X > this.Width - 20)//左边或右边
                this.Cursor = Cursors.SizeWE;
            else if (e.Y < 20 | e.Y > this.Height - 20)  //上边或下边
                this.Cursor = Cursors.SizeNS;
            else
                this.Cursor = Cursors.Default;
        }
        /// <summary>
        ///  窗体样式,有最大化按钮的窗体拉动窗体移动会闪烁
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var Result = base.CreateParams;
                // These style bits are OR'd onto the base parameters each time the window handle
                // is created, even though FormBorderStyle is None.
                int cs = 0x80000 | 0x10000 | 0x20000;//WS_SYSMENU | WS_MAXIMIZEBOX | WS_MINIMIZEBOX
                Result.Style = Result.Style | cs;
                return Result;
            }
        }
        private void txtMain_TextChanged(object sender, EventArgs e)
        {
            // Empty or whitespace-only text only restores the search icon. The list is not rebound
            // and keeps its last contents.
            if (txtSearch.txtMain.Text.Trim() == "")
            {
                txtSearch.BtnImg = Resources.search_a;
            }
            else
            {
                String k = txtSearch.txtMain.Text.Trim();
                if (k.Equals(string.Empty)) return;
                var listParam = new ThingListParam();
                listParam.ListType = emThingListType.Search;
                listParam.Factor = k;
                // Search uses the trimmed text as the factor. The button image then switches to
                // the close image, so clicking it clears the box.
                thingListView.BindData(listParam);
                txtSearch.Focus();
                txtSearch.BtnImg = Resources.close_hei;
            }
        }
        private void txtSearch_BtnClick(object sender, EventArgs e)
        {
            // Both the button click and the Enter key-up are wired here. Clearing the text fires
            // TextChanged, which resets the icon.
            txtSearch.txtMain.Text = "";
            txtSearch.txtMain.Focus();
        }
        private void ClearSearch()
        {
            txtSearch.txtMain.Text = "";
            txtSearch.BtnImg = Resources.search_a;
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSelectThis_Click(object sender, EventArgs e)
        {
            var listParam = thingListView.DisListParam;
            emThingListType type = listParam.ListType;
            if (type == emThingListType.Folder || type == emThingListType.Tree)
            {
                // Factor "0" is the root folder. The dialog still closes with OK, but selectThing
                // is null, so callers must treat null as the root. Any other folder is loaded
                // through ThingSys.GetBase.
                if (listParam.Factor == "0")
                {
                    selectThing = null;
                }
                else
                {
                    selectThing = ThingSys.GetBase(listParam.Factor, "");
                }
            }
            else
            {
                // Other list types leave the dialog open. Normally this is unreachable because
                // ListChanged disables the button for them.
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
    
}
