using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.dorviRo.WinPc.WinUI.Controls
{
    /// <summary>
    /// 日期时间选择弹出框：月历选日期，下面选时间（时:分）。
    /// 用户每改一次值发 DateChanged；点选月历中的一天、今天、清除、确定 发 DateSelected（选择完成）。
    /// </summary>
    [DefaultEvent("DateChanged")]
    public sealed partial class UcDateTimePopup : UserControl
    {
        public event EventHandler DateChanged;
        public event EventHandler DateSelected;

        private DateTime? _value;
        private DateTime _minDate = DateTime.MinValue;
        private DateTime _maxDate = DateTime.MaxValue;
        /// <summary>
        /// 程序设置值时，月历与时间的改变不算用户修改
        /// </summary>
        private bool mIsSetting = false;

        public UcDateTimePopup()
        {
            InitializeComponent();
            mIsSetting = true;
            dtpTime.Value = DateTime.Today.AddHours(9);
            mIsSetting = false;
            btnDel.Visible = false;
            // The calendar sizes itself to its font, so the popup follows it.
            Size = new Size(Math.Max(calMain.Width, panBottom.GetPreferredSize(Size.Empty).Width), calMain.Height + panBottom.Height);
        }

        /// <summary>
        /// 选择的日期时间，null 为无
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (!value.HasValue)
                    return;
                mIsSetting = true;
                calMain.SetDate(ClampToCalendar(value.Value.Date));
                dtpTime.Value = DateTime.Today + value.Value.TimeOfDay;
                mIsSetting = false;
            }
        }

        public DateTime MinDate
        {
            get { return _minDate; }
            set { _minDate = value; ApplyRange(); }
        }

        public DateTime MaxDate
        {
            get { return _maxDate; }
            set { _maxDate = value; ApplyRange(); }
        }

        /// <summary>
        /// 允许清除（值为 null）
        /// </summary>
        public bool AllowDel
        {
            get { return btnDel.Visible; }
            set { btnDel.Visible = value; }
        }

        /// <summary>
        /// The calendar accepts only DateTimePicker.MinimumDateTime to MaximumDateTime, and its
        /// MinDate may never pass its MaxDate, so the lower bound is reset first.
        /// </summary>
        private void ApplyRange()
        {
            mIsSetting = true;
            calMain.MinDate = DateTimePicker.MinimumDateTime;
            calMain.MaxDate = ClampToCalendar(_maxDate.Date);
            DateTime min = ClampToCalendar(_minDate.Date);
            calMain.MinDate = min > calMain.MaxDate ? calMain.MaxDate : min;
            mIsSetting = false;
        }

        private DateTime ClampToCalendar(DateTime d)
        {
            if (d < calMain.MinDate) return calMain.MinDate;
            if (d > calMain.MaxDate) return calMain.MaxDate;
            return d;
        }

        /// <summary>
        /// 用户改了日期或时间：值为所选日期加所选时间，限于 MinDate 到 MaxDate
        /// </summary>
        private void ChangeByUser(DateTime date)
        {
            DateTime v = date.Date + dtpTime.Value.TimeOfDay;
            if (v < _minDate) v = _minDate;
            if (v > _maxDate) v = _maxDate;
            if (_value == v)
                return;
            _value = v;
            if (DateChanged != null)
                DateChanged(this, EventArgs.Empty);
        }

        private void Selected()
        {
            if (DateSelected != null)
                DateSelected(this, EventArgs.Empty);
        }

        private void calMain_DateChanged(object sender, DateRangeEventArgs e)
        {
            if (mIsSetting) return;
            ChangeByUser(e.Start);
        }

        private void calMain_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (mIsSetting) return;
            ChangeByUser(e.Start);
            Selected();
        }

        private void dtpTime_ValueChanged(object sender, EventArgs e)
        {
            if (mIsSetting) return;
            ChangeByUser(calMain.SelectionStart);
        }

        private void btnToday_Click(object sender, EventArgs e)
        {
            mIsSetting = true;
            calMain.SetDate(ClampToCalendar(DateTime.Today));
            mIsSetting = false;
            ChangeByUser(calMain.SelectionStart);
            Selected();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (_value.HasValue)
            {
                _value = null;
                if (DateChanged != null)
                    DateChanged(this, EventArgs.Empty);
            }
            Selected();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ChangeByUser(calMain.SelectionStart);
            Selected();
        }
    }
}
