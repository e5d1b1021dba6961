/*
 * A toolbar control that holds a list's display choices: which item status to show, which field to
 * sort by and in which direction, and requests to print, export or share. Menu and button clicks
 * assign the DisStatus, OrderField and OrderDir properties. Each setter ignores an unchanged
 * value, updates the button text or arrow image, then raises DisStautsChanged or OrderChanged so
 * the host can react. Print, export and share clicks store the requested kind before raising
 * PrintOutShareClick, so a handler reads PrintOutShareType to tell them apart. OrderParam reads or
 * restores field and direction together without raising any event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    public sealed partial class UcListToolScript : UserControl
    {
        /// <summary>
        /// Raised after OrderField or OrderDir takes a new value, whether from a click or from
        /// code; the OrderParam setter does not raise it.
        /// </summary>
        public event EventHandler OrderChanged;
        public event EventHandler DisStautsChanged;
        /// <summary>
        /// Raised by the print, export and share actions alike; PrintOutShareType already holds the
        /// requested kind when handlers run.
        /// </summary>
        public event EventHandler PrintOutShareClick;

        /// <summary>
        /// Keeps the last requested output kind; it reads Share until a print, export or share
        /// action sets it.
        /// </summary>
        FrmPrintOut.emOutType _printOutType = FrmPrintOut.emOutType.Share;

        public UcListToolScript()
        {
            InitializeComponent();
            tsMain.ClickThrough = true;
        }

        /// <summary>
        /// Passes straight through to the status split button, which holds the state; there is no
        /// separate field.
        /// </summary>
        public bool StatusBtnEnabled
        {
            set { tsbtnStatus.Enabled = value; }
            get { return tsbtnStatus.Enabled; }
        }

        public bool StatusBtnVisible
        {
            set { tsbtnStatus.Visible = value; }
            get { return tsbtnStatus.Visible; }
        }


        /// <summary>
        /// Shows or hides the order field button and the direction button together; the getter
        /// reports the order field button alone.
        /// </summary>
        public bool UserSortVisible
        {
            set { tsbtnOrder.Visible = tsbtnOrderDesc.Visible = value; }
            get { return tsbtnOrder.Visible; }
        }

        /// <summary>
        /// Shows or hides the user (custom) order item of the order field menu.
        /// </summary>
        public bool CustomOrderFieldVisible
        {
            set { tsmiCustom.Visible = value; }
            get { return tsmiCustom.Visible; }
        }

        /// <summary>
        /// Shows or hides the print and share buttons together; the getter reports the print button
        /// alone.
        /// </summary>
        public bool PrintShareBtnVisible
        {
            set { tsbPrint.Visible = tsbtnShare.Visible = value; }
            get { return tsbPrint.Visible; }
        }

        Entity.emThingStatus _disStatus = Entity.emThingStatus.Todo;
        public Entity.emThingStatus DisStatus
        {
            get { return _disStatus; }
            set
            {
                if (_disStatus == value) return;
                _disStatus = value;
                switch (value)
                {
                    case emThingStatus.Finish:
                        tsbtnStatus.Text = "已结束";
                        break;
                    case emThingStatus.All:
                        tsbtnStatus.Text = "全 部";
                        break;
                    default:
                        tsbtnStatus.Text = "待 办";
                        break;
                }

                // Raised only after the field and button text are updated, so handlers reading
                // DisStatus see the new value.
                if (DisStautsChanged != null)
                    DisStautsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts as Desc, matching the designer's initial ar_up arrow image.
        /// </summary>
        Comm.emThingsOrderDir _orderDir = Comm.emThingsOrderDir.Desc;

        public Comm.emThingsOrderDir OrderDir
        {
            get { return _orderDir; }
            set
            {
                if (_orderDir == value) return;
                _orderDir = value;
                // The arrow image is updated before OrderChanged is raised, so the toolbar already
                // shows the new direction when handlers run.
                SetOrderDirDis();
                if (OrderChanged != null)
                    OrderChanged(this, EventArgs.Empty);
            }
        }

       [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Comm.ThingsOrderParam OrderParam
        {
            get
            {
                // Builds a new object on every read, so a caller changing the result does not
                // change the toolbar. Hidden from designer serialization so it is not written
                // into a form's designer code.
                return new Comm.ThingsOrderParam(_orderField, _orderDir);
            }
            set
            {
                // Writes the fields directly instead of going through OrderField and OrderDir, so
                // restoring saved settings updates the button text and arrow but raises no
                // OrderChanged.
                _orderField = value.OrderField;
                _orderDir = value.OrderDir;
                SetOrderDirDis();
                SetOrderFieldDis();
            }
        }

        void SetOrderDirDis()
        {
            // Desc shows ar_up and every other direction shows ar_down.
            if (_orderDir == Comm.emThingsOrderDir.Desc)
                tsbtnOrderDesc.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.ar_up;
            else
                tsbtnOrderDesc.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.ar_down;
        }

        /// <summary>
        /// Starts as StartTime, matching the designer's initial button text "起始时间".
        /// </summary>
        Comm.emThingsOrderField _orderField = Comm.emThingsOrderField.StartTime;
        public Comm.emThingsOrderField OrderField
        {
            get { return _orderField; }
            set
            {
                if (_orderField == value) return;
                _orderField = value;
                SetOrderFieldDis();
                if (OrderChanged != null)
                    OrderChanged(this, EventArgs.Empty);
            }
        }

        void SetOrderFieldDis()
        {
            switch (_orderField)
            {
                case Comm.emThingsOrderField.StartTime:
                    tsbtnOrder.Text = "起始时间";
                    break;
                case Comm.emThingsOrderField.EndTime:
                    tsbtnOrder.Text = "截止时间";
                    break;
                case Comm.emThingsOrderField.Title:
                    tsbtnOrder.Text = "标题";
                    break;
                case Comm.emThingsOrderField.CompleteTime:
                    tsbtnOrder.Text = "结束时间";
                    break;
                case Comm.emThingsOrderField.Level:
                    tsbtnOrder.Text = "级别";
                    break;
                case Comm.emThingsOrderField.CreateTime:
                    tsbtnOrder.Text = "创建时间";
                    break;
                case Comm.emThingsOrderField.LastEdit:
                    tsbtnOrder.Text = "最后更改";
                    break;
                case Comm.emThingsOrderField.Custom:
                    tsbtnOrder.Text = "用户排序";
                    break;
                // Tag has a label but no entry in the order field menu, so it arrives only through
                // OrderField or OrderParam set from code.
                case Comm.emThingsOrderField.Tag:
                    tsbtnOrder.Text = "标签";
                    break;
                default:
                    // Every order field needs a case here; a new value reaching this switch
                    // through OrderField or OrderParam throws, but only after _orderField has
                    // been stored.
                    throw new Exception("not exist the order filder");
            }
        }

        /// <summary>
        /// PrintOutShareClick handlers read this to learn which action raised the event; PrintOut
        /// overwrites any value set here on the next click.
        /// </summary>
        public FrmPrintOut.emOutType PrintOutShareType
        {
            get { return _printOutType; }
            set { _printOutType = value; }
        }        

        private void tsbtnOrderDesc_Click(object sender, EventArgs e)
        {
            // Asc becomes Desc and any other value becomes Asc. From the initial Desc, the first
            // click gives Asc, shows ar_down and raises OrderChanged.
            OrderDir = _orderDir == Comm.emThingsOrderDir.Asc ? Comm.emThingsOrderDir.Desc : Comm.emThingsOrderDir.Asc;
        }

        private void 按起始时间排序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.StartTime;
        }

        /// <summary>
        /// The menu text 按结束时间排序 maps to CompleteTime, whose button label is "结束时间". Both
        /// tsmiFinish and toolStripMenuItem2 are wired here.
        /// </summary>
        private void 按完成时间排序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.CompleteTime;
        }

        private void 按级别排序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.Level;
        }

        private void 按标题排序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.Title;
        }

        /// <summary>
        /// Wired to tsmiEnd, the one order item kept as a field besides tsmiCustom.
        /// </summary>
        private void 按截止时间排序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.EndTime;
        }

        private void tsmiCreateTime_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.CreateTime;
        }

        private void tsmiLastMod_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.LastEdit;
        }

        private void tsmiCustom_Click(object sender, EventArgs e)
        {
            OrderField = Comm.emThingsOrderField.Custom;
        }

        /// <summary>
        /// The only item on the print button's drop-down; the button face itself prints.
        /// </summary>
        private void tsmiOut_Click(object sender, EventArgs e)
        {
            PrintOut(FrmPrintOut.emOutType.Out);
        }

        private void tsbPrint_ButtonClick(object sender, EventArgs e)
        {
            PrintOut(FrmPrintOut.emOutType.Print);
        }

        /// <summary>
        /// The type must be stored before the event is raised, because handlers take it from
        /// PrintOutShareType and not from the event arguments.
        /// </summary>
        void PrintOut(FrmPrintOut.emOutType t)
        {
            _printOutType = t;
            if (PrintOutShareClick != null)
                PrintOutShareClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// The share button is a plain button whose Click is wired here despite the ButtonClick
        /// name.
        /// </summary>
        private void tsbtnShare_ButtonClick(object sender, EventArgs e)
        {
            PrintOut(FrmPrintOut.emOutType.Share);
           
        }

        /// <summary>
        /// Each status menu item assigns one fixed value, so picking the value already shown does
        /// nothing.
        /// </summary>
        private void 待办ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisStatus = Entity.emThingStatus.Todo;
        }

        private void 已完成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisStatus = Entity.emThingStatus.Finish;
        }

        private void 全部ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisStatus = Entity.emThingStatus.All;
        }

        private void tsbtnStatus_ButtonClick(object sender, EventArgs e)
        {
            switch (_disStatus)
            {
                case emThingStatus.Todo:
                    DisStatus = emThingStatus.Finish;
                    break;
                case emThingStatus.Finish:
                    DisStatus = emThingStatus.All;
                    break;
                default:
                    DisStatus = emThingStatus.Todo;
                    break;
            }
        }
    }
}
