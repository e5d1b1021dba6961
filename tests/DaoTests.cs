using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Selvetix.dorviRo.WinPc.DBAccess;
using Selvetix.dorviRo.WinPc.Entity;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	public class DaoTests
	{
		static Thing NewThing(string title)
		{
			var t = new Thing();
			t.ThingId = Guid.NewGuid().ToString();
			t.Title = title;
			t.Body = "<p>body</p>";
			t.Priority = 3;
			t.DTStart = new DateTime(2026, 12, 20, 9, 30, 0);
			t.LastEditTime = DateTime.Now;
			return t;
		}

		static Tag NewTag(string name)
		{
			var tag = new Tag(name, "");
			tag.TagId = Guid.NewGuid().ToString();
			return tag;
		}

		[Fact]
		public void ThingAddedReadsBackWithFieldsAndTags()
		{
			TestDb.New();
			var tag = NewTag("工作");
			Assert.True(new TagDao().Add(tag, null));
			var t = NewThing("写报告");
			t.TagList = new List<Tag> { tag };
			Assert.True(new ThingDao().Add(t));

			Thing back = new ThingDao().Get(t);
			Assert.Equal("写报告", back.Title);
			Assert.Equal("<p>body</p>", back.Body);
			Assert.Equal(3, back.Priority);
			Assert.Equal(emThingType.Thing, back.ThingType);
			Assert.Equal(t.DTStart, back.DTStart);
			Assert.Null(back.DTEnd);
			Assert.False(back.IsDel);
			Assert.Equal(new[] { tag.TagId }, new TagDao().GetByThing(t.ThingId).Select(x => x.TagId));
		}

		[Fact]
		public void FractionalSortNumbersAreWrittenUnderACommaCulture()
		{
			TestDb.New();
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var t = NewThing("排序");
				t.SortNumber = 1.5;
				Assert.True(new ThingDao().Add(t));
				Assert.Equal(1.5, new ThingDao().Get(t).SortNumber);
				t.SortNumber = 2.25;
				Assert.True(new ThingDao().SetParent(new List<Thing> { t }, Thing.ROOT_ID));
				Assert.Equal(2.25, new ThingDao().Get(t).SortNumber);

				var tag = NewTag("排序");
				tag.SortNumber = 3.5;
				Assert.True(new TagDao().Add(tag, null));
				tag.SortNumber = 4.75;
				Assert.True(new TagDao().SetSort(tag, null));
				Assert.Equal(4.75, new TagDao().GetAll().Single(x => x.TagId == tag.TagId).SortNumber);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}

		[Fact]
		public void TagListsItsOpenThings()
		{
			TestDb.New();
			var tag = NewTag("家");
			var t1 = NewThing("买菜");
			new TagDao().Add(tag, null);
			t1.TagList = new List<Tag> { tag };
			new ThingDao().Add(t1);
			var t2 = NewThing("修灯");
			t2.Status = emThingStatus.Finish;
			t2.TagList = new List<Tag> { tag };
			new ThingDao().Add(t2);

			Assert.Equal(new[] { "买菜" }, new ThingDao().GetByTag(tag.TagId, emThingStatus.Todo).Select(x => x.Title));
			Assert.Equal(2, new ThingDao().GetByTag(tag.TagId, emThingStatus.All).Count);
			Assert.Equal(1, TagDao.GetTagThingSum()[tag.TagId]);
		}

		[Fact]
		public void DeleteLeavesDoInfoRow()
		{
			TestDb.New();
			var t = NewThing("删我");
			var dao = new ThingDao();
			dao.Add(t);
			Assert.True(dao.ToRecycle(t, emThingDoRange.All));
			Assert.Single(dao.GetRecycle());
			Assert.True(dao.ClearRecycle());
			Assert.Null(ThingDao.GetBase(t.ThingId, ""));
			var rows = DAHelper.GetDtBySql("select DoUId, DoTable from tbDoInfo").Rows;
			Assert.Equal(1, rows.Count);
			Assert.Equal(t.ThingId, rows[0]["DoUId"]);
			Assert.Equal("tbThing", rows[0]["DoTable"]);
		}

		[Fact]
		public void SampleDataReadsBack()
		{
			TestDb.New();
			Assert.True(new ConfigDao().IsNullDb());
			new ConfigDao().AddSampleAfterNewUser();
			var folders = ThingDao.GetFolderChilds(Thing.ROOT_ID);
			Assert.Contains(folders, f => f.ThingId == Thing.INBOX_ID && f.Title == "收集箱");
			Assert.Equal(folders.OrderBy(f => f.SortNumber).Select(f => f.Title), folders.Select(f => f.Title));
			Assert.Contains(ThingDao.GetChilds(Thing.ROOT_ID, emThingStatus.All), x => x.ThingType == emThingType.Thing);
			Assert.Equal(2, new TagDao().GetAll().Count);
		}
	}
}
