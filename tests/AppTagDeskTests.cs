using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Folder;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// Tags and folders, the month calendar, toolbar, search and review, and the desk windows,
	/// driven through the program's forms on a started account.
	/// </summary>
	public class AppTagDeskTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Any).GetValue(o);
		}

		static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
		}

		static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		static Thing AddThing(string title, string parentId = Thing.ROOT_ID, DateTime? start = null, DateTime? end = null)
		{
			var t = new Thing { Title = title, ParentId = parentId, DTStart = start, DTEnd = end };
			Assert.True(new ThingSys().Add(t));
			return t;
		}

		/// <summary>The nav bar shown with its tree bound, as the main window shows it.</summary>
		static FrmLeftNavBar ShowNav()
		{
			var nav = new FrmLeftNavBar();
			nav.Show();
			// The tree binds itself from a one-shot timer 500 ms after Shown.
			for (int i = 0; i < 40 && Field<Timer>(nav, "tmStartOneSync") != null; i++)
			{
				System.Threading.Thread.Sleep(50);
				Application.DoEvents();
			}
			Assert.Null(Field<Timer>(nav, "tmStartOneSync"));
			return nav;
		}

		static TreeNode NavNode(FrmLeftNavBar nav, string factor)
		{
			return All(Field<TreeView>(nav, "tvMain").Nodes).First(n => ((NavNodeData)n.Tag).mFactor == factor);
		}

		static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode c in All(n.Nodes))
					yield return c;
			}
		}

		/// <summary>Drops data on a node of the nav tree the way the tree receives a drop.</summary>
		static void DropOn(FrmLeftNavBar nav, TreeNode node, IDataObject data)
		{
			var tv = Field<TreeView>(nav, "tvMain");
			node.EnsureVisible();
			Point p = tv.PointToScreen(new Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
			Call(nav, "tvTag_DragDrop", tv, new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Move));
		}

		static Entity.Tag AddTagByForm(string name)
		{
			var f = new FrmTagSet(new Entity.Tag { TagId = "0" }, false);
			f.Show();
			Field<TextBox>(f, "txtName").Text = name;
			Click(f, "btnSave_Click");
			Assert.Equal(DialogResult.OK, f.DialogResult);
			return TagSys.GetFormCacheByFullName(name);
		}

		[Fact]
		public void TagsAddEditSortAndTagAThingByDroppingItOnATag()
		{
			TestApp.Start();
			Entity.Tag tag = AddTagByForm("项目");
			Entity.Tag other = AddTagByForm("客户");
			Thing t = AddThing("写周报");

			// A list row dragged onto the tag in the nav bar tags the thing; the count beside the
			// tag is already the new one when the tree rebuilds.
			FrmLeftNavBar nav = ShowNav();
			DropOn(nav, NavNode(nav, tag.TagId), new DataObject(new ListItemData(t)));
			Assert.Equal(",项目,", ThingSys.GetBase(t.ThingId, "").Tags);
			Assert.Equal("项目 1", NavNode(nav, tag.TagId).Text);

			// A tag dragged onto another goes before it.
			DropOn(nav, NavNode(nav, tag.TagId), new DataObject(new NavNodeData(emNavNodeType.Tag, other.TagId, other.TagId, "", 0)));
			Assert.True(TagSys.GetFromCacheById(other.TagId).SortNumber < TagSys.GetFromCacheById(tag.TagId).SortNumber);

			// Renaming the tag renames it in the things that carry it.
			var edit = new FrmTagSet(TagSys.GetFromCacheById(tag.TagId), true);
			edit.Show();
			Field<TextBox>(edit, "txtName").Text = "大项目";
			Click(edit, "btnSave_Click");
			Assert.Equal(DialogResult.OK, edit.DialogResult);
			Assert.Equal(",大项目,", ThingSys.GetBase(t.ThingId, "").Tags);

			Assert.True(new TagSys().Del(TagSys.GetFromCacheById(tag.TagId)));
			Assert.Null(TagSys.GetFromCacheById(tag.TagId));
			nav.Close();
		}

		[Fact]
		public void ThingDroppedOnTagRefusesADuplicateAndDroppedOnAFolderDoesNothing()
		{
			TestApp.Start();
			Entity.Tag tag = AddTagByForm("家务");
			Thing t = AddThing("洗衣服");
			Assert.Equal(1, new ThingSys().ThingAddOneTag(t, tag));

			FrmLeftNavBar nav = ShowNav();
			DropOn(nav, NavNode(nav, tag.TagId), new DataObject(new ListItemData(t)));
			Assert.Single(new TagSys().GetByThing(t.ThingId));
			Thing folder = ThingSys.GetFolderCache().ChildList[0];
			DropOn(nav, NavNode(nav, folder.ThingId), new DataObject(new ListItemData(t)));
			Assert.Equal(Thing.ROOT_ID, ThingSys.GetBase(t.ThingId, "").ParentId);
			nav.Close();
		}

		[Fact]
		public void FoldersAddChildEditAndNeverMoveIntoTheirOwnChild()
		{
			TestApp.Start();
			var add = new FrmFolderEdit(new Thing { ThingId = "0" }, false);
			add.Show();
			Field<TextBox>(add, "txtName").Text = "项目";
			Click(add, "btnSave_Click");
			Assert.Equal(DialogResult.OK, add.DialogResult);
			Thing parent = ThingSys.GetFolderCache().ChildList.Single(f => f.Title == "项目");

			// "Add child" opens the editor with the folder picked as the parent.
			var child = new FrmFolderEdit(ThingSys.GetFolderFromCache(parent.ThingId), false);
			child.Show();
			Assert.Equal(parent.ThingId, ((Thing)Field<ComboBox>(child, "cbxParnet").SelectedItem).ThingId);
			Field<TextBox>(child, "txtName").Text = "子项目";
			Click(child, "btnSave_Click");
			Thing sub = ThingSys.GetFolderFromCache(parent.ThingId).ChildList.Single();
			Assert.Equal("子项目", sub.Title);

			// The editor offers neither the folder itself nor its children as its parent.
			var edit = new FrmFolderEdit(ThingSys.GetFolderFromCache(parent.ThingId), true);
			edit.Show();
			var parents = Field<ComboBox>(edit, "cbxParnet").Items.Cast<Thing>().Select(f => f.ThingId).ToList();
			Assert.DoesNotContain(parent.ThingId, parents);
			Assert.DoesNotContain(sub.ThingId, parents);
			Field<TextBox>(edit, "txtName").Text = "大项目";
			Click(edit, "btnSave_Click");
			Assert.Equal("大项目", ThingSys.GetFolderFromCache(parent.ThingId).Title);

			// A folder cannot be put under itself or its own child.
			var move = new Thing { ThingId = parent.ThingId, Title = "大项目", ParentId = sub.ThingId, ThingType = emThingType.Folder };
			Assert.Equal(-2, new ThingSys().EditFolder(move));
			move.ParentId = parent.ThingId;
			Assert.Equal(-2, new ThingSys().EditFolder(move));
			Assert.Equal(Thing.ROOT_ID, ThingSys.GetFolderFromCache(parent.ThingId).ParentId);

			// Of two folders with one name, the editor keeps the later one as the parent.
			var first = new Thing { Title = "同名", ParentId = Thing.ROOT_ID };
			var second = new Thing { Title = "同名", ParentId = Thing.ROOT_ID };
			Assert.True(new ThingSys().AddFolder(first) && new ThingSys().AddFolder(second));
			var inner = new Thing { Title = "里", ParentId = second.ThingId };
			Assert.True(new ThingSys().AddFolder(inner));
			var keep = new FrmFolderEdit(ThingSys.GetFolderFromCache(inner.ThingId), true);
			keep.Show();
			Click(keep, "btnSave_Click");
			Assert.Equal(second.ThingId, ThingSys.GetFolderFromCache(inner.ThingId).ParentId);
		}

		[Fact]
		public void MonthCalendarBoldsOpenDaysAndAPickedDayListsItsThings()
		{
			TestApp.Start();
			DateTime day = DateTime.Today.AddDays(3);
			Thing t = AddThing("开会", Thing.ROOT_ID, day.AddHours(9), day.AddHours(10));
			ConfigCenter.IsMonthViewEnable = true;
			ConfigCenter.IsFirstInit = 2;
			ConfigCenter.MainForm.Show();
			ConfigCenter.SetInnerForm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmThingsMain");
			try
			{
				var main = (FrmThingsMain)ConfigCenter.InnerForm;
				FrmMonthCaledar cal = Field<FrmMonthCaledar>(main, "monthView");
				var mth = Field<MonthCalendar>(cal, "mth");
				cal.SetBold(true);
				Assert.Contains(day, mth.BoldedDates);

				mth.SetDate(day);
				Assert.Equal(emThingListType.Date, main.DisListParam.ListType);
				var list = new ListParallelDataProvider();
				list.BindData(main.DisListParam, emThingStatus.All, new ThingsOrderParam());
				Assert.Contains(list.List, i => i.IsThing && i.Thing.ThingId == t.ThingId);

				// Completing it unbolds the day once the calendar's reload has run on the UI thread.
				Assert.True(new ThingSys().SetCompleted(t, true));
				for (int i = 0; i < 20 && mth.BoldedDates.Contains(day); i++)
				{
					System.Threading.Thread.Sleep(50);
					Application.DoEvents();
				}
				Assert.DoesNotContain(day, mth.BoldedDates);
			}
			finally
			{
				ConfigCenter.MainForm.Dispose();
				ConfigCenter.MainForm = null;
				typeof(ConfigCenter).GetField("_innerForm", Any).SetValue(null, null);
			}
		}

		[Fact]
		public void OverdueButtonAndToolbarButtonsAddedAndRemoved()
		{
			TestApp.Start();
			AddThing("交房租", Thing.ROOT_ID, DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-2));
			FrmMain m = ConfigCenter.MainForm;
			try
			{
				m.InitToolBtn();
				Assert.Equal("超期待办 1", Field<ToolStripButton>(m, "tsbtnTodo").Text);

				// The nav bar's "add to toolbar" on the starred list adds a button and saves it.
				FrmLeftNavBar nav = ShowNav();
				typeof(FrmLeftNavBar).GetField("isRightClick", Any).SetValue(nav, true);
				nav.SelectedNodeData = new NavNodeData(emNavNodeType.Often, "", "often", "", 0);
				Click(nav, "tsmiAddToTopMenu_Click");
				var tools = Field<ToolStrip>(m, "tsTool");
				Assert.Equal(2, tools.Items.Count);
				Assert.Equal("type=Often;factor=", ConfigSys.ToolBtns);
				nav.Close();

				// Its list opens; a folder opened in that list leaves the button's own list alone.
				Call(m, "toolBtn_Click", tools.Items[1], EventArgs.Empty);
				var list = Field<FrmListParallel>(Field<FrmListThing>(ConfigCenter.InnerForm, "thingListView"), "mParallelListFrm");
				Call(list, "OpenThing", ThingSys.GetFolderFromCache("inbox"));
				Assert.Equal("type=Often;factor=;", tools.Items[1].Tag.ToString());

				// Its context menu removes it and saves the rest.
				Field<ContextMenuStrip>(m, "cmsTagTool").Tag = tools.Items[1];
				Click(m, "tsmiTagToolBtnRemove_Click");
				Assert.Single(tools.Items.Cast<ToolStripItem>());
				Assert.Equal("", ConfigSys.ToolBtns);
			}
			finally
			{
				m.Dispose();
				ConfigCenter.MainForm = null;
			}
		}

		[Fact]
		public void ToolbarButtonOfATagFollowsItsRenameAndGoesWithIt()
		{
			TestApp.Start();
			var tag = new Entity.Tag("工具", "");
			Assert.Equal(1, TagSys.Add(tag, null, true));
			FrmMain m = ConfigCenter.MainForm;
			try
			{
				ConfigCenter.ToolBtnsConfig = new List<ThingListParam> { new ThingListParam(emThingListType.Tag, tag.TagId) };
				m.InitToolBtn();
				var tools = Field<ToolStrip>(m, "tsTool");
				Entity.Tag renamed = TagSys.GetFromCacheById(tag.TagId).Clone();
				renamed.Name = "工具箱";
				Assert.Equal(1, new TagSys().Edit(renamed, TagSys.GetFromCacheById(tag.TagId)));
				Assert.Equal("工具箱", tools.Items[1].Text);
				Assert.True(new TagSys().Del(TagSys.GetFromCacheById(tag.TagId)));
				Assert.Single(tools.Items.Cast<ToolStripItem>());
				Assert.Equal("", ConfigSys.ToolBtns);
			}
			finally
			{
				m.Dispose();
				ConfigCenter.MainForm = null;
			}
		}

		[Fact]
		public void SearchWindowFindsThingsByTitle()
		{
			TestApp.Start();
			AddThing("查找甲一");
			AddThing("查找甲二");
			AddThing("查找乙");
			var f = new FrmSearch();
			f.Show();
			Field<TextBox>(f, "txtKey").Text = "查找甲";
			Click(f, "btnSearch_Click");
			Assert.Equal(2, Field<ListView>(f, "lvResult").Items.Count);
			f.Close();
		}

		[Fact]
		public void ReviewListsTheThingsOfThePickedTag()
		{
			TestApp.Start();
			Entity.Tag tag = AddTagByForm("读书");
			Thing t = AddThing("读完一本书");
			AddThing("别的事");
			Assert.Equal(1, new ThingSys().ThingAddOneTag(t, tag));
			ConfigCenter.IsReviewSingle = true;

			var f = new FrmReview();
			f.Show();
			var tree = Field<TreeView>(f, "tvReview");
			tree.SelectedNode = All(tree.Nodes).First(n => n.Name == tag.TagId);
			var items = Field<ListView>(f, "lvThings").Items;
			Assert.Single(items.Cast<ListViewItem>());
			Assert.Equal(t.ThingId, ((Thing)items[0].Tag).ThingId);
			f.Close();
		}

		[Fact]
		public void DeskWindowsEditColourHideAndComeBackAtTheNextStart()
		{
			string email = TestApp.Start();
			Thing folder = ThingSys.GetFolderCache().ChildList[0];
			Thing t = AddThing("桌面上的事", folder.ThingId);
			var cc = new ConfigCenter();
			cc.DeskWinPrompt = true;
			var owner = new Form();
			owner.Show();
			try
			{
				cc.AddDeskWin(owner, new ThingListParam(emThingListType.Folder, folder.ThingId));
				cc.AddDeskWin(owner, new ThingListParam(emThingListType.Thing, t.ThingId));
				var list = ConfigCenter.DeskFrmLs.OfType<FrmDeskList>().Single();
				var desk = ConfigCenter.DeskFrmLs.OfType<FrmDeskThing>().Single();
				Assert.Equal(folder.ThingId, Field<FrmListThing>(list, "frmThing").DisListParam.Factor);

				// Edit and save on the desk.
				Field<Control>(desk, "txtEvent").Text = "桌面上改的事";
				Field<RichTextBox>(desk, "htmEvent").Text = "备注";
				Click(desk, "btnSave_Click");
				Thing saved = ThingSys.GetBase(t.ThingId, "");
				Assert.Equal("桌面上改的事", saved.Title);
				Assert.Contains("备注", saved.Body);

				// Skin colour and hide, saved as at exit.
				Click(desk, "btnSkin_Click");
				var skin = Field<ContextMenuStrip>(desk, "_cmsSkin");
				skin.Items[2].PerformClick();
				skin.Close();
				Assert.Equal(CmsDeskWinSkin.SkinColorDesk[2].ToArgb(), desk.BackColor.ToArgb());
				Click(list, "btnHide_Click");
				cc.SaveDeskConfig();

				// The next start builds both again, the list hidden, the thing in its colour.
				cc.InitConfig(email);
				cc.ReDeskWin();
				Assert.Equal(2, ConfigCenter.DeskFrmLs.Count);
				var list2 = ConfigCenter.DeskFrmLs.OfType<FrmDeskList>().Single();
				var desk2 = ConfigCenter.DeskFrmLs.OfType<FrmDeskThing>().Single();
				Assert.False(list2.Visible);
				Assert.Equal(CmsDeskWinSkin.SkinColorDesk[2].ToArgb(), desk2.BackColor.ToArgb());
				Assert.Equal("桌面上改的事", Field<Control>(desk2, "txtEvent").Text);

				// Pinning the hidden list again shows it with its own list.
				cc.AddDeskWin(owner, new ThingListParam(emThingListType.Folder, folder.ThingId));
				Assert.True(list2.Visible);
				Assert.Equal(folder.ThingId, Field<FrmListThing>(list2, "frmThing").DisListParam.Factor);

				// Closing a desk window by the user deletes it.
				desk2.Close();
				Assert.Single(ConfigCenter.DeskWinsConfig);
				Assert.DoesNotContain("type=Thing", ConfigSys.DeskWins);
			}
			finally
			{
				cc.ClearAllDeskWin();
				owner.Close();
			}
		}
	}
}
