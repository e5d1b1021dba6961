using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	public class SysTests
	{
		static ThingSys Sys()
		{
			TestDb.New();
			TagSys.SetCacheNullNotTagHandled();
			ThingSys.SetFolderCacheNull();
			return new ThingSys();
		}

		static Thing NewThing(string title, string parentId = Thing.ROOT_ID)
		{
			return new Thing { Title = title, ParentId = parentId, Body = "<p>" + title + "</p>" };
		}

		static Tag NewTag(string name)
		{
			var tag = new Tag(name, "");
			Assert.Equal(1, TagSys.Add(tag, null, true));
			return tag;
		}

		[Fact]
		public void QuickAddOfTypedLine()
		{
			var sys = Sys();
			var tag = NewTag("工作");
			Thing t = TextThingParse.Parse("写报告 #工作 ^3 !15 &2026-12-20");
			Assert.True(sys.Add(t));

			Thing back = sys.Get(t.ThingId, "");
			Assert.Equal("写报告", back.Title);
			Assert.Equal(3, back.Priority);
			Assert.Equal(new DateTime(2026, 12, 20), back.DTStart);
			Assert.Equal(new[] { tag.TagId }, back.TagList.Select(x => x.TagId));
			Assert.Equal(",工作,", back.Tags);
			Assert.Equal(new DateTime(2026, 12, 19, 23, 45, 0), back.AlarmList.Single().AlarmTime);
			Assert.True(back.hasAlarm());
		}

		[Fact]
		public void EditOneThenAllInstancesOfRepeatingThing()
		{
			var sys = Sys();
			var t = NewThing("晨跑");
			t.DTStart = new DateTime(2026, 12, 20, 7, 0, 0);
			t.DTEnd = new DateTime(2026, 12, 20, 8, 0, 0);
			t.RecurRule = "FREQ=DAILY;COUNT=3";
			Assert.True(sys.Add(t));
			IList<Thing> ls = sys.GetRecurList(t.ThingId);
			Assert.Equal(new[] { 20, 21, 22 }, ls.Select(x => x.DTStart.Value.Day));

			Thing one = sys.Get(ls[1]);
			Thing edit = one.Clone();
			edit.Title = "晨跑一次";
			Assert.True(sys.Edit(one, edit, emThingDoRange.One));
			Assert.Equal(new[] { "晨跑", "晨跑一次", "晨跑" }, sys.GetRecurList(t.ThingId).Select(x => x.Title));

			Thing first = sys.Get(ls[0]);
			edit = first.Clone();
			edit.Title = "慢跑";
			Assert.True(sys.Edit(first, edit, emThingDoRange.All));
			Assert.All(sys.GetRecurList(t.ThingId), x => Assert.Equal("慢跑", x.Title));
			Assert.Equal("慢跑", ThingSys.GetBase(t.ThingId, "").Title);
			Assert.Equal(3, sys.GetRecurList(t.ThingId).Count);
		}

		[Fact]
		public void CompleteClosesChildrenAndUncompleteReopens()
		{
			var sys = Sys();
			var parent = NewThing("装修");
			sys.Add(parent);
			var child = NewThing("买漆", parent.ThingId);
			sys.Add(child);

			Assert.True(sys.SetCompleted(parent, true));
			Assert.Equal(emThingStatus.Finish, ThingSys.GetBase(parent.ThingId, "").Status);
			Assert.NotNull(ThingSys.GetBase(parent.ThingId, "").DTFinish);
			Assert.Equal(emThingStatus.Finish, ThingSys.GetBase(child.ThingId, "").Status);

			Assert.True(sys.SetCompleted(parent, false));
			Assert.Equal(emThingStatus.Todo, ThingSys.GetBase(parent.ThingId, "").Status);
			Assert.Null(ThingSys.GetBase(parent.ThingId, "").DTFinish);
		}

		[Fact]
		public void FolderWithChildrenThroughRecycleBin()
		{
			var sys = Sys();
			var folder = new Thing { Title = "项目" };
			Assert.True(sys.AddFolder(folder));
			Assert.Contains(ThingSys.GetFolderCache().ChildList, f => f.ThingId == folder.ThingId);
			var child = NewThing("计划", folder.ThingId);
			sys.Add(child);

			Assert.True(sys.ToRecycleIncludeChild(folder, emThingDoRange.One));
			Assert.Equal(2, sys.GetRecycleCount());
			Assert.DoesNotContain(ThingSys.GetFolderCache().ChildList, f => f.ThingId == folder.ThingId);

			Assert.True(sys.ReDelFromRecycle(sys.GetRecycle()));
			Assert.Equal(0, sys.GetRecycleCount());
			Assert.False(ThingSys.GetBase(child.ThingId, "").IsDel);

			sys.ToRecycleIncludeChild(folder, emThingDoRange.One);
			Assert.True(sys.DelFromRecycle(sys.GetRecycle().Where(x => x.ThingId == child.ThingId).ToList()));
			Assert.Null(ThingSys.GetBase(child.ThingId, ""));
			Assert.True(sys.ClearRecycle());
			Assert.Equal(0, sys.GetRecycleCount());
			Assert.Null(ThingSys.GetBase(folder.ThingId, ""));
		}

		[Fact]
		public void EditKeepsAnUnchangedFixedTimeAlarm()
		{
			var sys = Sys();
			var t = NewThing("交报告");
			t.DTStart = new DateTime(2026, 12, 20, 9, 0, 0);
			t.AlarmList = new List<Alarm> { new Alarm { Trigger = AlarmSys.TRIGGER_VALUE_STR + "20261220T083000" } };
			sys.Add(t);

			Thing old = sys.Get(t);
			Thing edited = sys.Get(t);
			edited.Title = "交周报";
			Assert.True(sys.Edit(old, edited, emThingDoRange.One));
			Assert.Equal(old.AlarmList.Single().AlarmId, sys.Get(t).AlarmList.Single().AlarmId);
		}

		[Fact]
		public void SetTimeMovesThingAndItsAlarm()
		{
			var sys = Sys();
			var t = NewThing("开会");
			t.DTStart = new DateTime(2026, 12, 20, 9, 0, 0);
			t.AlarmList = new List<Alarm> { new Alarm { Trigger = "TRIGGER:-PT15M" } };
			sys.Add(t);

			var start = new DateTime(2026, 12, 22, 14, 0, 0);
			Assert.True(sys.SetTime(new List<Thing> { t }, start, start.AddHours(1)));
			Thing back = sys.Get(t);
			Assert.Equal(start, back.DTStart);
			Assert.Equal(start.AddHours(1), back.DTEnd);
			Assert.Equal(start.AddMinutes(-15), back.AlarmList.Single().AlarmTime);
		}

		[Fact]
		public void TagAddedToThingIsFoundByExpression()
		{
			var sys = Sys();
			var tag = NewTag("家");
			var t = NewThing("修灯");
			sys.Add(t);

			Assert.Equal(1, sys.ThingAddOneTag(t, tag));
			var found = new TagParse(new Tag("查", "tagName='家' or fullName='家'")).GetThings(emThingStatus.All, new List<string>());
			Assert.Equal(new[] { t.ThingId }, found.Select(x => x.ThingId));
		}

		[Fact]
		public void TagExpressionKeysUnitsAndATagNamedTwice()
		{
			var sys = Sys();
			var home = new Tag("家", "General=''") { IsOften = true };
			Assert.Equal(1, TagSys.Add(home, null, true));
			Assert.True(TagSys.GetCloneFromCache("家").IsOften);
			var lamp = NewThing("修灯");
			lamp.Body = "<p>灯泡坏了</p>";
			sys.Add(lamp);
			var bulb = NewThing("灯泡");
			sys.Add(bulb);
			Assert.Equal(1, sys.ThingAddOneTag(lamp, home));
			Func<string, IList<Thing>> find = e => new TagParse(new Tag("查", e)).GetThings(emThingStatus.All, new List<string>());

			// t is the title's short key.
			Assert.Equal(new[] { bulb.ThingId }, find("t='灯泡'").Select(x => x.ThingId));
			// The same tag twice is no loop.
			Assert.Equal(new[] { lamp.ThingId }, find("fullName='家' or fullName='家'").Select(x => x.ThingId));
			// An AllThings item of any length reads all things; a longer expression that starts
			// with one is multiterm.
			Assert.Equal(sys.GetAll(emThingStatus.All).Count, find("AllThings = \"all things\"").Count);
			Assert.Equal(emTagType.Multiterm, TagParse.GetTagType("AllThings=\"\" minus fullName='家'", true));
			// An uppercase M counts months.
			Assert.Equal(DateTime.Today.AddMonths(-2), TagParse.ParseTimeString("-2M~now")[0]);
		}

		[Fact]
		public void ThingAddOneTagRefusesDuplicateAndNonUserTags()
		{
			var sys = Sys();
			var tag = NewTag("读书");
			var t = NewThing("三体");
			sys.Add(t);
			Assert.Equal(1, sys.ThingAddOneTag(t, tag));
			Assert.Equal(-3, sys.ThingAddOneTag(t, tag));
			Assert.Equal(-2, sys.ThingAddOneTag(t, new Tag("分组", "Dir=''") { TagId = "x", TagType = emTagType.Dir }));
		}

		[Fact]
		public void DueAlarmsListOnlyPassedOnes()
		{
			var sys = Sys();
			var due = NewThing("到点");
			due.DTStart = DateTime.Now.AddMinutes(5);
			due.AlarmList = new List<Alarm> { new Alarm { Trigger = "TRIGGER:-PT10M" } };
			sys.Add(due);
			var later = NewThing("明天");
			later.DTStart = DateTime.Now.AddDays(1);
			later.AlarmList = new List<Alarm> { new Alarm { Trigger = "TRIGGER:-PT10M" } };
			sys.Add(later);

			Assert.Equal(new[] { due.ThingId }, AlarmSys.GetDueAlarms().Select(a => a.ThingId));
		}

		[Fact]
		public void EncryptThenDecryptBodyAndFile()
		{
			var sys = Sys();
			ConfigSys.UserPw = "secret-pw";
			var t = NewThing("日记");
			sys.Add(t);

			sys.SetEncrypt(t, true);
			Thing back = ThingSys.GetBase(t.ThingId, "");
			Assert.True(back.IsEncrypt);
			Assert.NotEqual("<p>日记</p>", back.Body);
			Assert.Equal("<p>日记</p>", PubSecurity.SimpleDecryptStr(back.Body));
			sys.SetEncrypt(t, false);
			Assert.Equal("<p>日记</p>", ThingSys.GetBase(t.ThingId, "").Body);

			string dir = Path.GetTempPath();
			string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(file, "附件内容");
			PubSecurity.SimpleEncryptFile(file, dir);
			Assert.NotEqual("附件内容", File.ReadAllText(file));
			PubSecurity.SimpleDecryptFile(file, dir);
			Assert.Equal("附件内容", File.ReadAllText(file));
			File.Delete(file);
		}

		[Fact]
		public void EventHandledRaisedWithTheChange()
		{
			var sys = Sys();
			var seen = new List<emThingHandleType>();
			TtThingHandler h = a => seen.Add(a.handleType);
			ThingSys.EventHandled += h;
			try
			{
				var t = NewThing("通知");
				sys.Add(t);
				sys.SetCompleted(t, true);
				sys.SetTime(new List<Thing> { t }, DateTime.Today, null);
				sys.ToRecycleIncludeChild(t, emThingDoRange.One);
				sys.ClearRecycle();
			}
			finally
			{
				ThingSys.EventHandled -= h;
			}
			Assert.Equal(new List<emThingHandleType> { emThingHandleType.Add, emThingHandleType.SetCompleted, emThingHandleType.SetTime,
				emThingHandleType.ToRecycle, emThingHandleType.ClearRecy }, seen);
		}

		[Fact]
		public void EditFolderRefusesLoop()
		{
			var sys = Sys();
			var a = new Thing { Title = "A" };
			sys.AddFolder(a);
			var b = new Thing { Title = "B", ParentId = a.ThingId };
			sys.AddFolder(b);

			Assert.Equal(-2, sys.EditFolder(new Thing { ThingId = a.ThingId, Title = "A", ParentId = b.ThingId }));
			Assert.Equal(-2, sys.EditFolder(new Thing { ThingId = a.ThingId, Title = "A", ParentId = a.ThingId }));
			Assert.Equal(1, sys.EditFolder(new Thing { ThingId = b.ThingId, Title = "B2", ParentId = Thing.ROOT_ID }));
			Assert.Equal("B2", ThingSys.GetFolderFromCache(b.ThingId).Title);
		}

		[Fact]
		public void OpenEndedWeeklyRepeatThatStartedLongAgoReachesTheComingWeeks()
		{
			var sys = Sys();
			var t = NewThing("周报");
			t.DTStart = DateTime.Today.AddYears(-2).AddHours(9);
			t.DTEnd = t.DTStart.Value.AddHours(1);
			t.RecurRule = "FREQ=WEEKLY;BYDAY=" + t.DTStart.Value.DayOfWeek.ToString().Substring(0, 2).ToUpper() + ";INTERVAL=1";
			Assert.True(sys.Add(t));
			Assert.Contains(sys.GetRecurList(t.ThingId), x => x.DTStart.Value > DateTime.Now);
		}

		[Fact]
		public void TypedRepeatTakesItsDayFromTheStart()
		{
			DateTime start = DateTime.Today.AddDays(2);
			Thing w = TextThingParse.Parse("周会 *week &" + start.ToString("yyyy-MM-dd"));
			Assert.Contains("BYDAY=" + start.DayOfWeek.ToString().Substring(0, 2).ToUpper() + ";", w.RecurRule);
			Thing m = TextThingParse.Parse("房租 *month &" + start.ToString("yyyy-MM-dd"));
			Assert.Contains("BYMONTHDAY=" + start.Day + ";", m.RecurRule);
		}
	}
}
