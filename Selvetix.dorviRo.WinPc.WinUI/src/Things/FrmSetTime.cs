/*
 * Edits the start and end times of one or more Thing items. Load fills two nullable pickers, the
 * link handlers shift or replace their values, and btnOk_Click completes a missing value, checks
 * the order and saves every item through ThingSys.SetTime. Both pickers share
 * dtpStart_ValueChanged, which fills an empty picker from the other one. The mIsInit flag turns
 * that off while Load or lnkClear assigns values, and chkStart and chkEnd choose which pickers the
 * shift links move.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;

namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
	/// <summary>
	/// 设置起止时间时间
	/// </summary>
	public sealed partial class FrmSetTime : Form
	{
		#region 变量
		/// <summary>
		/// 事件表
		/// </summary>
		private IList<Thing> thingLs;

		/// <summary>
		/// True until Load finishes, and again while lnkClear empties both pickers, so
		/// dtpStart_ValueChanged does not refill them.
		/// </summary>
		private bool mIsInit = true;
		#endregion

		#region 构造函数
		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="ls"></param>
		public FrmSetTime(IList<Thing> ls)
		{
			InitializeComponent();
			thingLs = ls;
		}
		#endregion

		#region 窗口事件
		private void FrmSetTime_Load(object sender, EventArgs e)
		{
			#region 设置表单数据
			if (thingLs == null || thingLs.Count < 1)
			{
				MessageBoxMy.WinMsg(this, "未能取得数据", MessageBoxIcon.Error);
				Close();
				return;
			}

			if (thingLs.Count == 1)
			{
				dtpStart.Value = thingLs[0].DTStart;
				dtpEnd.Value = thingLs[0].DTEnd;
			}
			else
			{
				// Several items get a shared default of today 09:00 to 23:59 tomorrow; on the 10th
				// that is 10th 09:00 to 11th 23:59.
				var dt = DateTime.Now.Date;
				dtpStart.Value = dt.AddHours(9);
				dtpEnd.Value = dt.AddDays(2).AddMinutes(-1);
			}
			#endregion

			mIsInit = false;
		}
		#endregion

		#region 链接点击
		private void lnkThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The Tag is a range expression such as "0d~2d"; the first element becomes the start
			// and the second the end.
			var ls = new ThingHelper().GetDateTimeByExpr(((LinkLabel)sender).Tag.ToString());
			dtpEnd.Value = ls[1];
			dtpStart.Value = ls[0];
		}

		private void lnkTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DateTime? oldStart;
			switch (((LinkLabel)sender).Tag.ToString())
			{
				case "1d":
					SetDate(1);
					break;
				case "2d":
					SetDate(2);
					break;
				case "3d":
					SetDate(3);
					break;
				case "4d":
					SetDate(4);
					break;
				case "5d":
					SetDate(5);
					break;
				case "7d":
					SetDate(7);
					break;
				case "1w":
					oldStart = dtpStart.Value;
					if (chkStart.Checked)
						dtpStart.Value = DateTimeSys.GetWeekOneDate(DateTime.Now).Date.AddDays(7);
					if (chkEnd.Checked)
						SetEndTimeForToTime(oldStart);
					break;
				case "1m":
					oldStart = dtpStart.Value;
					if (chkStart.Checked)
						dtpStart.Value = DateTime.Now.AddDays(-(DateTime.Now.Day - 1)).Date.AddMonths(1);
					if (chkEnd.Checked)
						SetEndTimeForToTime(oldStart);
					break;
				case "1mm":
					if (chkStart.Checked)
					{
						if (dtpStart.Value != null)
							dtpStart.Value = dtpStart.Value.Value.AddMonths(1);
					}
					if (chkEnd.Checked)
					{
						if (dtpEnd.Value != null)
							dtpEnd.Value = dtpEnd.Value.Value.AddMonths(1);
					}
					break;
			}
		}

		private void SetEndTimeForToTime(DateTime? oldDateStart)
		{
			if (dtpStart.Value == null || dtpEnd.Value == null)
				return;
			DateTime newStart = dtpStart.Value.Value;
			// Keeps the old duration: an old start of 09:00 with an end of 18:00, moved to a new
			// start of 00:00, gives an end of 09:00. Without an old start, the end becomes 23:59
			// of the new start's day.
			if (oldDateStart != null)
				dtpEnd.Value = newStart.AddTicks((dtpEnd.Value.Value - oldDateStart.Value).Ticks);
			else
				dtpEnd.Value = newStart.AddDays(1).Date.AddMinutes(-1);
		}

		private void SetDate(int addDays)
		{
			if (chkStart.Checked)
			{
				if (dtpStart.Value != null)
					dtpStart.Value = dtpStart.Value.Value.AddDays(addDays);
			}
			if (chkEnd.Checked)
			{
				if (dtpEnd.Value != null)
					dtpEnd.Value = dtpEnd.Value.Value.AddDays(addDays);
			}
		}

		private void lnkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			mIsInit = true;
			dtpEnd.Value = null;
			dtpStart.Value = null;
			mIsInit = false;
			// With both pickers empty, saving passes a null start and a null end to SetTime.
			this.btnOk_Click(sender, EventArgs.Empty);
		}

		private void linkLabel25_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var dt = dtpStart.Value == null ? DateTime.Now : dtpStart.Value.Value;
			dt = dt.Date;
			var strTag = ((LinkLabel)sender).Tag.ToString();
			if (strTag == "now")
			{
				dt = DateTime.Now;
				dt = dt.AddMinutes(1);
			}
			else
			{
				int iTag = 9;
				// A tag that does not parse adds zero hours, since TryParse writes 0 on failure.
				int.TryParse(strTag, out iTag);
				dt = dt.AddHours(iTag);
			}
			dtpStart.Value = dt;
			// If the end is empty or not after the new start, it becomes 23:59 of that day.
			if (dtpEnd.Value == null||dt.CompareTo(dtpEnd.Value) >= 0)
			{
				dtpEnd.Value = dt.Date.AddDays(1).AddMinutes(-1);
			}
		} 
		#endregion

		#region 功能方法

		private void DisMsg(string msg)
		{
			Tool.DisFrmMsg(msg, this);
		}
		
		#endregion

		#region 按钮点击

		private void btnOk_Click(object sender, EventArgs e)
		{
			var dtStart = dtpStart.Value;
			var dtEnd = dtpEnd.Value;
			// A lone end gets a start one hour before it, written back to the picker. A lone start
			// gets an end of 23:59 that day, which is only used for saving.
			if (dtStart == null && dtEnd != null)
			{
				dtpStart.Value = dtpEnd.Value.Value.AddHours(-1);
				dtStart = dtpStart.Value;
			}
			if (dtEnd == null && dtStart != null)
			{
				dtEnd = dtStart.Value.Date.AddDays(1).AddMinutes(-1);
			}
			if (dtStart != null && dtEnd != null)
			{
				if (dtStart.Value >= dtEnd.Value)
				{
					dtpEnd.Focus();
					DisMsg("截止时间必须大于开始时间！");
					return;
				}
			}

			var sys = new ThingSys();
			bool isSave = sys.SetTime(thingLs, dtStart, dtEnd);

			if (isSave)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				DisMsg("保存失败，请稍后再试");
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		/// <summary>
		/// Handles ValueChanged for both pickers and fills whichever one is empty from the other:
		/// the start as the end's midnight, or the end as 23:59 of the start's day.
		/// </summary>
		private void dtpStart_ValueChanged(object sender, EventArgs e)
		{
			if (mIsInit)
				return;
			if (dtpStart.Value == null)
			{
				if (dtpEnd.Value != null)
				{
					var dt = dtpEnd.Value.Value;
					dtpStart.Value = dt.Date;
				}
			}
			if (dtpStart.Value != null)
			{
				if (dtpEnd.Value == null)
				{
					var dt = dtpStart.Value.Value;
					dtpEnd.Value = dt.Date.AddDays(1).AddMinutes(-1);
				}
			}
		}
	}
}
