using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.DBAccess;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Alarms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// Recycle bin, repeats and alarms, driven through the program's forms on a started account.
	/// </summary>
	public class AppRecycleRepeatAlarmTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Any).GetValue(o);
		}

		static object Call(object o, string name, params object[] args)
		{
			Type t = o as Type ?? o.GetType();
			return t.GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o is Type ? null : o, args);
		}

		static Thing Add(ThingSys sys, string title, string parentId, DateTime? start, string rule = "", bool alarm = true)
		{
			var t = new Thing { Title = title, ParentId = parentId ?? Thing.ROOT_ID, DTStart = start, DTEnd = start.HasValue ? start.Value.AddHours(1) : (DateTime?)null, RecurRule = rule };
			if (alarm)
				t.AlarmList = new List<Alarm> { new Alarm { Trigger = AlarmSys.TRIGGER_STR + "-PT15M" } };
			Assert.True(sys.Add(t));
			return t;
		}

		static int AlarmsOf(string thingId)
		{
			return int.Parse(DAHelper.ExecScalar("select count(*) from tbAlarm where ThingId='" + thingId + "';").ToString());
		}

		static int RowOf(FrmRecycle f, string thingId)
		{
			return Field<IList<Thing>>(f, "_eventLs").Select(x => x.ThingId).ToList().IndexOf(thingId);
		}

		[Fact]
		public void RecycleBinRestoresDeletesForGoodAndEmpties()
		{
			TestApp.Start();
			var sys = new ThingSys();
			DateTime start = DateTime.Now.AddDays(2);
			Thing parent = Add(sys, "父", null, start);
			Thing child = Add(sys, "子", parent.ThingId, start);
			Thing other = Add(sys, "另一件", null, start);
			Assert.True(sys.ToRecycleIncludeChild(parent, emThingDoRange.One));
			Assert.True(sys.ToRecycleIncludeChild(other, emThingDoRange.One));

			var f = new FrmRecycle();
			f.Show();
			var grid = Field<DataGridView>(f, "dvUser");
			Assert.Equal(3, grid.RowCount);

			// Column 5 restores a row, column 6 deletes it for good.
			Call(f, "dvUser_CellClick", grid, new DataGridViewCellEventArgs(5, RowOf(f, parent.ThingId)));
			Assert.False(ThingSys.GetBase(parent.ThingId, "").IsDel);
			Call(f, "dvUser_CellClick", grid, new DataGridViewCellEventArgs(6, RowOf(f, child.ThingId)));
			Assert.Null(ThingSys.GetBase(child.ThingId, ""));
			Assert.Equal(0, AlarmsOf(child.ThingId));
			Assert.Equal("1 项", Field<Label>(f, "lblCount").Text);

			Call(f, "Clear");
			Assert.Equal(0, sys.GetRecycleCount());
			Assert.Null(ThingSys.GetBase(other.ThingId, ""));
			Assert.Equal(0, AlarmsOf(other.ThingId));
			Assert.Equal(1, AlarmsOf(parent.ThingId));
			Assert.True(f.IsDisposed);
		}

		[Fact]
		public void RepeatListThenEditThisAndNext()
		{
			TestApp.Start();
			var sys = new ThingSys();
			Thing t = Add(sys, "晨跑", null, new DateTime(2027, 1, 4, 9, 0, 0), "FREQ=DAILY;UNTIL=20270108T230000Z");
			var list = new FrmRecurList(t.ThingId);
			list.Show();
			var grid = Field<DataGridView>(list, "dvList");
			Assert.Equal(5, grid.RowCount);

			Thing third = sys.GetRecurList(t.ThingId)[2];
			var range = new FrmDoRangeSelect(third, emThingHandleType.Edit);
			Field<RadioButton>(range, "rdbNext").Checked = true;
			Assert.Equal(emThingDoRange.Next, range.DoRange);

			var edit = new FrmEdit(third, range.DoRange);
			edit.Show();
			FrmThingEdit te = Field<FrmThingEdit>(edit, "frmEdit");
			Field<Control>(te, "txtTitle").Text = "晚跑";
			Assert.True(te.Save(false, false));
			edit.Close();
			range.Dispose();

			Assert.Equal(2, sys.GetRecurList(t.ThingId).Count);
			Assert.Equal(2, grid.RowCount);
			string newId = sys.GetByTitle("晚跑", emThingStatus.All).Select(x => x.ThingId).Distinct().Single();
			Assert.Equal(new[] { 6, 7, 8 }, sys.GetRecurList(newId).Select(x => x.DTStart.Value.Day));
			// The alarms of the instances moved to the new series went with them.
			Assert.Equal(3, AlarmsOf(t.ThingId));
			Assert.Equal(4, AlarmsOf(newId));
			list.Close();
		}

		[Fact]
		public void NextInstancesOfEndlessRepeatBuiltAtStart()
		{
			TestApp.Start();
			var sys = new ThingSys();
			Thing t = Add(sys, "每天读书", null, DateTime.Today.AddHours(20), "FREQ=DAILY");
			string keepTo = DateTimeSys.ToICalString(DateTimeSys.ToUtcTime(DateTime.Today.AddDays(10)), true);
			DAHelper.ExecNonQuery("delete from tbAlarm where ThingId=@id and ThingRId>@rid;", new SQLiteParameter("@id", t.ThingId), new SQLiteParameter("@rid", keepTo));
			DAHelper.ExecNonQuery("delete from tbThing where ThingId=@id and RecurId>@rid;", new SQLiteParameter("@id", t.ThingId), new SQLiteParameter("@rid", keepTo));
			Assert.Equal(10, sys.GetRecurList(t.ThingId).Count);
			ConfigCenter.BuildEventNextDate = DateTime.Now.AddDays(-1);

			// The tick of the timer that StartBuildRecuEvNext sets going.
			Call(new ThingHelper(), "st_Tick", new Timer(), EventArgs.Empty);

			IList<Thing> ls = sys.GetRecurList(t.ThingId);
			Assert.True(ls.Last().DTStart.Value >= DateTime.Today.AddDays(375));
			Assert.Equal(ls.Count + 1, AlarmsOf(t.ThingId));
			Assert.Equal(DateTime.Today, ConfigCenter.BuildEventNextDate.Date);
		}

		[Fact]
		public void AlarmSetThenPopupKnowAndKnowAll()
		{
			TestApp.Start();
			var sys = new ThingSys();
			new ConfigCenter().IsAlarmNoVoice = false;
			var things = new[] { "交报告", "打电话" }.Select(s => Add(sys, s, null, DateTime.Now.AddMinutes(5), "", false)).ToList();
			foreach (Thing t in things)
			{
				var f = new FrmSetAlarm(t);
				f.Show();
				Call(f, "btnAdd_Click", f, EventArgs.Empty);
				Call(f, "btnOk_Click", f, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, f.DialogResult);
				Assert.Equal("TRIGGER:-PT15M", sys.Get(t).AlarmList.Single().Trigger);
				Assert.True(ThingSys.GetBase(t.ThingId, "").hasAlarm());
			}

			Call(typeof(AlarmHelper), "CheckAlarm");
			FrmAlarm pop = FrmAlarm.SingFrmAlarm;
			var grid = Field<DataGridView>(pop, "dvUser");
			Assert.True(pop.Visible);
			Assert.Equal(2, grid.RowCount);

			grid.Rows[0].Cells[3].Value = true;
			Call(pop, "btnKonw_Click", pop, EventArgs.Empty);
			Assert.Equal(1, grid.RowCount);
			Assert.Single(AlarmSys.GetDueAlarms());
			Call(pop, "btnKnowAll_Click", pop, EventArgs.Empty);
			Assert.Empty(AlarmSys.GetDueAlarms());
			Assert.False(pop.Visible);
		}

		[Fact]
		public void WeeklyRepeatShowsAllSevenDayBoxes()
		{
			var f = new FrmRepeatSet();
			f.Show();
			Field<ComboBox>(f, "cbxFreq").SelectedIndex = 1;
			Application.DoEvents();
			var pan = Field<FlowLayoutPanel>(f, "panWeek");
			Assert.True(pan.Visible);
			Assert.All(Field<CheckBox[]>(f, "chkWeeks"), c => Assert.True(pan.ClientRectangle.Contains(c.Bounds), c.Text + c.Bounds));
			f.Dispose();
		}

		[Fact]
		public void RepeatRuleEndingBeforeItStartsSavesTheThingAlone()
		{
			TestApp.Start();
			var sys = new ThingSys();
			Thing t = Add(sys, "过期的重复", null, new DateTime(2027, 3, 1, 9, 0, 0), "FREQ=DAILY;UNTIL=20270201T000000Z");
			Assert.NotNull(ThingSys.GetBase(t.ThingId, ""));
			Assert.Empty(sys.GetRecurList(t.ThingId));
		}
	}
}
