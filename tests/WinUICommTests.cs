using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	public class WinUICommTests
	{
		[Fact]
		public void ListParamReadsBackItsText()
		{
			emThingListType type = emThingListType.Search;
			string factor = "a=b";
			var p = new ThingListParam(type, factor);
			var back = new ThingListParam(p.ToString());
			Assert.Equal(type, back.ListType);
			Assert.Equal(factor, back.Factor);
			Assert.True(p.Equals(back));
		}

		[Fact]
		public void DateListCoversWholeLastDay()
		{
			DateTime[] d = new ThingListParam(emThingListType.Date, "2024-01-01T00:00:00~2024-01-31T00:00:00").GetParamDate();
			Assert.Equal(new DateTime(2024, 1, 1), d[0]);
			Assert.Equal(new DateTime(2024, 1, 31, 23, 59, 59), d[1]);
		}

		[Fact]
		public void MonthTimeChoicesEndOnTheMonthsLastDay()
		{
			var first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			IList<ThingEncoding> ls = new ThingHelper().TimeDescEncoding;
			Assert.EndsWith("~" + first.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + "T23:59", ls.Single(x => x.Desc == "本月").Encoding);
			Assert.EndsWith("~" + first.AddMonths(2).AddDays(-1).ToString("yyyy-MM-dd") + "T23:59", ls.Single(x => x.Desc == "下月").Encoding);
		}

		[Fact]
		public void ReadingADateBoxKeepsTextThatIsNoDateYet()
		{
			var box = new TextDateTime();
			box.Value = new DateTime(2024, 3, 31, 9, 0, 0);
			int changes = 0;
			box.ValueChanged += (s, e) => changes++;
			box.Text = "2024-02-31 09:00";
			Assert.Equal(new DateTime(2024, 3, 31, 9, 0, 0), box.Value);
			Assert.Equal("2024-02-31 09:00", box.Text);
			Assert.Equal(0, changes);
		}

		[Fact]
		public void TreeOrderKeepsPositionsCloserThanAThousandth()
		{
			var low = new Thing { Title = "a", SortNumber = 1.0, Priority = 1 };
			var high = new Thing { Title = "b", SortNumber = 1.0004, Priority = 5 };
			Assert.Equal(new[] { "a", "b" }, ThingSort.SortListTree(new List<Thing> { high, low }).Select(x => x.Title));
		}

		[Fact]
		public void DeskWinConfigReadsBackItsText()
		{
			var c = new DeskWinConfig();
			c.ListParam = new ThingListParam(emThingListType.Tag, "5");
			c.DeskWinProp.x = 1480; c.DeskWinProp.y = 12; c.DeskWinProp.w = 420; c.DeskWinProp.h = 250;
			c.DeskWinProp.hide = true; c.DeskWinProp.backColor = Color.FromArgb(10, 20, 30);

			var back = new DeskWinConfig(c.ToString());
			Assert.True(back.Equals(c));
			Assert.Equal(new[] { 1480, 12, 420, 250 }, new[] { back.DeskWinProp.x, back.DeskWinProp.y, back.DeskWinProp.w, back.DeskWinProp.h });
			Assert.True(back.DeskWinProp.hide);
			Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), back.DeskWinProp.backColor.ToArgb());
		}

		[Fact]
		public void LocalCheckOfStoredAccount()
		{
			TestDb.New();
			UserVerify.UserEmail = "a@b.c";
			UserVerify.Pw = "right";
			UserVerify.EndDate = null;
			new UserVerify().SaveConfig();

			NameValueCollection stored = new ConfigSys().GetClientConfig();
			Assert.NotEqual("right", stored[ConfigSys.UserPwKey]);
			new UserVerify().Init(stored[ConfigSys.UserEmailKey], stored[ConfigSys.UserPwKey], stored[ConfigSys.EndDateKey]);
			Assert.Equal(1, new UserVerify().UserVerifyClient("A@b.c", "right"));
			Assert.Equal(0, new UserVerify().UserVerifyClient("a@b.c", "wrong"));
			Assert.True(UserVerify.IsFreeUser);
		}

		[Fact]
		public void PastEndDateIsFreeUser()
		{
			var ps = new PubSecurity();
			new UserVerify().Init("a@b.c", "", ps.Encrypt(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), PubSecurity.ClientRijKey));
			Assert.True(UserVerify.IsFreeUser);
			new UserVerify().Init("a@b.c", "", ps.Encrypt(DateTime.Now.ToString("yyyy-MM-dd"), PubSecurity.ClientRijKey));
			Assert.False(UserVerify.IsFreeUser);
		}

		[Fact]
		public void HotkeyTextGivesModifiers()
		{
			string[] parts = "Shift + Control + D".Split('+');
			Hotkey.HotkeyModifiers mod = Hotkey.HotkeyModifiers.MOD_NONE;
			for (int i = 0; i < parts.Length - 1; i++)
				mod |= Hotkey.GetHotkeyMod(parts[i]);
			Assert.Equal(Hotkey.HotkeyModifiers.MOD_SHIFT | Hotkey.HotkeyModifiers.MOD_CONTROL, mod);
			Assert.Equal(Keys.D, (Keys)Enum.Parse(typeof(Keys), parts[parts.Length - 1].Trim()));
			Assert.Equal(Hotkey.HotkeyModifiers.MOD_NONE, Hotkey.GetHotkeyMod("F7"));
		}

		[Fact]
		public void HotkeyRegistrationDoesNotThrow()
		{
			Hotkey.HotKeyCallBackHanlder call = () => { };
			Assert.Null(Record.Exception(() => Hotkey.Regist(IntPtr.Zero, Hotkey.HotkeyModifiers.MOD_CONTROL, Keys.F12, call)));
			Hotkey.UnRegist(IntPtr.Zero, call);
		}
	}
}
