using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.Sys;
using Selvetix.dorviRo.WinPc.WinUI;
using Selvetix.dorviRo.WinPc.WinUI.Alarms;
using Selvetix.dorviRo.WinPc.WinUI.Annex;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.WinUI.Controls;
using Selvetix.dorviRo.WinPc.WinUI.Tags;
using Selvetix.dorviRo.WinPc.WinUI.ThingList;
using Selvetix.dorviRo.WinPc.WinUI.Things;
using Xunit;

namespace Selvetix.dorviRo.WinPc.Tests
{
	/// <summary>
	/// The nav bar and its lists, adding (quick-add line, FrmAdd, child and siblings) and editing
	/// (FrmThingEdit and the list's commands), driven through the main window's forms on a started
	/// account.
	/// </summary>
	public class AppListEditTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Any).GetValue(o);
		}

		static void SetField(object o, string name, object value)
		{
			o.GetType().GetField(name, Any).SetValue(o, value);
		}

		static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, Any).Invoke(o, args);
		}

		static void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>Answers the next dialog of type T that the program opens with ShowDialog.</summary>
		static void WhenShown<T>(Action<T> answer) where T : Form
		{
			var tm = new Timer { Interval = 50 };
			tm.Tick += (s, e) =>
			{
				T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
				if (f == null) return;
				tm.Dispose();
				answer(f);
			};
			tm.Start();
		}

		static Thing AddThing(string title, string parentId = Thing.ROOT_ID, DateTime? start = null, DateTime? end = null)
		{
			var t = new Thing { Title = title, ParentId = parentId, DTStart = start, DTEnd = end };
			t.SortNumber = new ThingSys().GetThingSortNum(parentId, null, 0);
			Assert.True(new ThingSys().Add(t));
			return t;
		}

		static Tag AddTag(string name)
		{
			var tag = new Tag(name, "");
			Assert.Equal(1, TagSys.Add(tag, null, true));
			return tag;
		}

		/// <summary>The main window with the list screen inside it, as Program.Main shows it.</summary>
		static FrmThingsMain ShowMain()
		{
			ConfigCenter.IsFirstInit = 2;
			ConfigCenter.IsEditViewEnable = true;
			ConfigCenter.MainForm.Show();
			ConfigCenter.SetInnerForm("Selvetix.dorviRo.WinPc.WinUI.ThingList.FrmThingsMain");
			Application.DoEvents();
			return (FrmThingsMain)ConfigCenter.InnerForm;
		}

		static void EndMain()
		{
			ConfigCenter.MainForm.Dispose();
			ConfigCenter.MainForm = null;
			typeof(ConfigCenter).GetField("_innerForm", Any).SetValue(null, null);
		}

		static FrmListParallel Flat(FrmThingsMain main)
		{
			return Field<FrmListParallel>(Field<FrmListThing>(main, "thingListView"), "mParallelListFrm");
		}

		static List<string> Titles(FrmListParallel flat)
		{
			return Field<ListParallelDataProvider>(flat, "mDataProvider").List.Where(i => i.IsThing).Select(i => i.Thing.Title).ToList();
		}

		static List<string> Titles(FrmListTree tree)
		{
			return Field<ListTreeDataProvider>(tree, "mDataProvider").List.Select(i => i.Thing.Title).ToList();
		}

		static int Row(FrmListParallel flat, string title)
		{
			return Field<ListParallelDataProvider>(flat, "mDataProvider").List.ToList().FindIndex(i => i.IsThing && i.Thing.Title == title);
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

		/// <summary>Clicks a node of the nav bar (a click from code is refused by its BeforeSelect).</summary>
		static void Open(FrmLeftNavBar nav, Func<NavNodeData, bool> which)
		{
			var tv = Field<TreeView>(nav, "tvMain");
			TreeNode node = All(tv.Nodes).First(n => which((NavNodeData)n.Tag));
			SetField(nav, "isRightClick", true);
			tv.SelectedNode = node;
			SetField(nav, "isRightClick", false);
			Call(nav, "tvTag_AfterSelect", tv, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
		}

		static Thing ByTitle(string parentId, string title)
		{
			return ThingSys.GetChilds(parentId, emThingStatus.All).First(t => t.Title == title);
		}

		[Fact]
		public void NavBarOpensEachListInTheFlatAndTreeViewWithStatusAndSort()
		{
			TestApp.Start();
			var sys = new ThingSys();
			Thing plan = AddThing("计划");
			Thing a = AddThing("b-甲", plan.ThingId);
			Thing b = AddThing("a-乙", plan.ThingId);
			Thing meet = AddThing("开会", Thing.ROOT_ID, DateTime.Today.AddHours(10), DateTime.Today.AddHours(11));
			AddThing("收件", "inbox");
			Assert.True(sys.SetOften(new List<Thing> { plan }, true));
			Assert.True(sys.SetPriority(new List<Thing> { a }, 5));
			Tag tag = AddTag("项目");
			Assert.Equal(1, sys.ThingAddOneTag(a, tag));
			Assert.Equal(1, sys.ThingAddOneTag(b, tag));

			FrmThingsMain main = ShowMain();
			try
			{
				FrmLeftNavBar nav = Field<FrmLeftNavBar>(main, "navView");
				WaitFor(() => Field<Timer>(nav, "tmStartOneSync") == null);
				FrmListThing list = Field<FrmListThing>(main, "thingListView");
				FrmListParallel flat = Flat(main);

				Open(nav, n => n.mNodeType == emNavNodeType.FolderRoot);
				Assert.Equal(emThingListType.Folder, list.DisListParam.ListType);
				Assert.Equal("0", list.DisListParam.Factor);
				Assert.Contains("计划", Titles(flat));
				Open(nav, n => n.mNodeType == emNavNodeType.Often);
				Assert.Contains("计划", Titles(flat));
				Open(nav, n => n.mNodeType == emNavNodeType.OftenSchedule && n.mFactor == "ScheToday");
				Assert.Equal(new[] { "开会" }, Titles(flat));
				Open(nav, n => n.mNodeType == emNavNodeType.OftenSearch && n.mName == "5级事情");
				Assert.Contains("b-甲", Titles(flat));
				Open(nav, n => n.mNodeType == emNavNodeType.Folder && n.mFactor == "inbox");
				Assert.Equal(new[] { "收件" }, Titles(flat));

				// The tag's list, sorted by title, then the other way round.
				Open(nav, n => n.mNodeType == emNavNodeType.Tag && n.mFactor == tag.TagId);
				Call(flat, "tsmiTitle_Click", null, EventArgs.Empty);
				List<string> byTitle = Titles(flat);
				Call(flat, "tsmiOrder_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { "a-乙", "b-甲" }, byTitle.OrderBy(x => x, StringComparer.Ordinal));
				Assert.Equal(byTitle.AsEnumerable().Reverse(), Titles(flat));

				// Status filter of the root list.
				Open(nav, n => n.mNodeType == emNavNodeType.FolderRoot);
				Assert.True(sys.SetCompleted(meet, true));
				Call(flat, "tsmiTodo_Click", null, EventArgs.Empty);
				Assert.DoesNotContain("开会", Titles(flat));
				Call(flat, "tsmiComp_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { "开会" }, Titles(flat));
				Call(flat, "tsmiAllStatus_Click", null, EventArgs.Empty);

				// A double click opens the thing as a tree, which filters by status too.
				var dv = Field<DataGridViewMy>(flat, "dvList");
				Call(flat, "dvList_CellMouseDoubleClick", dv, new DataGridViewCellMouseEventArgs(1, Row(flat, "计划"), 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
				Assert.Equal(emThingListType.Tree, list.DisListParam.ListType);
				FrmListTree tree = Field<FrmListTree>(list, "mTreeListFrm");
				Assert.Equal(new[] { "计划", "b-甲", "a-乙" }, Titles(tree));
				Assert.True(sys.SetCompleted(ThingSys.GetBase(a.ThingId, ""), true));
				Call(tree, "tsmiTodo_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { "计划", "a-乙" }, Titles(tree));
			}
			finally
			{
				EndMain();
			}
		}

		[Fact]
		public void QuickAddLineTakesEachMarkerFromItsPopup()
		{
			TestApp.Start();
			Tag tag = AddTag("项目");
			var form = new Form();
			var box = new UcThingTextBox { Width = 500 };
			form.Controls.Add(box);
			form.Show();
			box.CurrThingListParam = new ThingListParam(emThingListType.Folder, "inbox");
			TextBox txt = box.txtMain;
			PropertyInfo capture = typeof(Application).GetProperty("KeyboardCapture", Any);

			Action<string> type = s =>
			{
				txt.SelectionStart = txt.TextLength;
				txt.SelectedText = s;
				Application.DoEvents();
			};
			Action<Keys> key = k => Call(box, "txtMain_KeyDown", txt, new KeyEventArgs(k));
			Action<Type> popupOpen = t =>
			{
				var host = Field<AutoPopupControlHost>(box, "_host");
				Assert.True(host.Visible);
				Assert.IsType(t, Field<IAutoPopup>(box, "_currPopup"));
				// Keys still reach the line while a popup is open.
				if (capture != null) Assert.NotSame(host, capture.GetValue(null));
			};

			type("周会 ");
			type("^");
			popupOpen(typeof(UcPriorSimplePopup));
			type("3");
			key(Keys.Space);
			type(" #");
			type("项");
			popupOpen(typeof(UcTagSimplePopup));
			key(Keys.Return);
			type(" &");
			popupOpen(typeof(UcTimeSimplePopup));
			key(Keys.Down);
			key(Keys.Return);
			type(" !");
			popupOpen(typeof(UcAlarmSimplePopup));
			key(Keys.Return);
			type(" *");
			popupOpen(typeof(UcRepeatSimplePopup));
			key(Keys.Down);
			key(Keys.Return);
			Assert.False(box.IsPopupOpen);
			key(Keys.Return);
			form.Close();

			Assert.Equal("", box.Text);
			Thing t = new ThingSys().Get(ByTitle("inbox", "周会").ThingId, "");
			Assert.Equal(3, t.Priority);
			Assert.Equal(",项目,", t.Tags);
			Assert.Equal(DateTime.Today.AddDays(1), t.DTStart.Value.Date);
			Assert.Single(t.AlarmList);
			Assert.Equal(RecurRule.emFreqType.DAILY, new RecurRule(t.RecurRule).FreqType);
		}

		[Fact]
		public void CtrlNOpensFrmAddThenTheListAddsAChildAndSiblingsAboveAndBelow()
		{
			TestApp.Start();
			Thing plan = AddThing("计划");
			FrmThingsMain main = ShowMain();
			try
			{
				Call(ConfigCenter.MainForm, "FrmMain_KeyDown", ConfigCenter.MainForm, new KeyEventArgs(Keys.Control | Keys.N));
				FrmAdd add = Application.OpenForms.OfType<FrmAdd>().Single();
				FrmThingEdit addEdit = Field<FrmThingEdit>(add, "frmEdit");
				Field<UcThingTextBox>(addEdit, "txtTitle").Text = "新的一件";
				Assert.True(addEdit.Save(false, false));
				add.Close();
				ByTitle(ConfigCenter.DefaultFolderId, "新的一件");

				// The list's menu on a row: the editor beside the list opens for the new thing.
				FrmListParallel flat = Flat(main);
				Field<FrmListThing>(main, "thingListView").BindData(new ThingListParam(emThingListType.Folder, "0"));
				FrmThingEdit edit = Field<FrmThingEdit>(main, "thingEditView");
				var dv = Field<DataGridViewMy>(flat, "dvList");
				foreach (var cmd in new[] { "tsmiAddBrother_Click:上面", "tsmiAddBelow_Click:下面", "tsmiAddChild_Click:子" })
				{
					dv.CurrentCell = dv.Rows[Row(flat, "计划")].Cells[1];
					Call(flat, cmd.Split(':')[0], null, EventArgs.Empty);
					Field<UcThingTextBox>(edit, "txtTitle").Text = cmd.Split(':')[1];
					Assert.True(edit.Save(false, false));
				}
			}
			finally
			{
				EndMain();
			}
			List<string> root = ThingSys.GetChilds(Thing.ROOT_ID, emThingStatus.All).OrderBy(t => t.SortNumber).Select(t => t.Title).ToList();
			int i = root.IndexOf("计划");
			Assert.Equal("上面", root[i - 1]);
			Assert.Equal("下面", root[i + 1]);
			ByTitle(plan.ThingId, "子");
		}

		[Fact]
		public void ThingEditSavesTitleNoteTagsPriorityAlarmRepeatParentAndTime()
		{
			TestApp.Start();
			Tag tag = AddTag("项目");
			Thing t = AddThing("草稿");
			Thing folder = ThingSys.GetFolderFromCache("inbox");
			DateTime start = DateTime.Today.AddDays(2).AddHours(9);

			var frm = new FrmEdit(ThingSys.GetBase(t.ThingId, ""));
			frm.Show();
			FrmThingEdit te = Field<FrmThingEdit>(frm, "frmEdit");
			Field<UcThingTextBox>(te, "txtTitle").Text = "终稿";
			Field<UcHtmlEdit>(te, "ucHtmEdit").Text = "第一行";
			Call(te, "SetTag", new List<Tag> { tag });
			Call(te, "tsmiLev_Click", new ToolStripMenuItem { Tag = "4" }, EventArgs.Empty);
			MyDateTimePicker dtpStart = Field<MyDateTimePicker>(te, "dtpStart");
			dtpStart.Value = start;
			Field<MyDateTimePicker>(te, "dtpEnd").Value = start.AddHours(2);
			// A click into the time field (it hides the caret where user32 is there).
			typeof(Control).GetMethod("OnMouseDown", Any).Invoke(dtpStart.txtDate, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
			WhenShown<FrmAlarmSet>(f => { Call(f, "btnAdd_Click", null, EventArgs.Empty); Call(f, "btnOk_Click", null, EventArgs.Empty); });
			Call(te, "btnAlarm_Click", null, EventArgs.Empty);
			WhenShown<FrmRepeatSet>(f =>
			{
				Field<RadioButton>(f, "rdbCount").Checked = true;
				Field<NumericUpDown>(f, "numCount").Value = 3;
				Call(f, "btnOk_Click", null, EventArgs.Empty);
			});
			Call(te, "btnRecur_Click", null, EventArgs.Empty);
			WhenShown<FrmThingSelect>(f => Call(f, "thingListView_ThingSelecteOne", new ThingSelectHandleArgs(folder)));
			try
			{
				// The picker's nav bar makes the main window on first use; it goes with the test.
				Call(te, "btnParent_Click", null, EventArgs.Empty);
			}
			finally
			{
				EndMain();
			}
			Assert.True(te.Save(false, false));
			frm.Close();

			Thing saved = new ThingSys().Get(t.ThingId, "");
			Assert.Equal("终稿", saved.Title);
			Assert.Equal("<p>第一行</p>", saved.Body);
			Assert.Equal(",项目,", saved.Tags);
			Assert.Equal(4, saved.Priority);
			Assert.Equal(start, saved.DTStart);
			Assert.Equal(start.AddHours(2), saved.DTEnd);
			Assert.Single(saved.AlarmList);
			Assert.Equal(3, new RecurRule(saved.RecurRule).Count);
			Assert.Equal("inbox", saved.ParentId);
		}

		[Fact]
		public void NoteEditKeepsItsPictureAndADeletedMarkerDropsIt()
		{
			TestApp.Start();
			string dir = AnnexUtil.GetAnnexDirPath();
			Directory.CreateDirectory(dir);
			string name = "AttAnnex" + Guid.NewGuid().ToString("N") + ".png";
			File.WriteAllBytes(dir + name, new byte[] { 1, 2, 3 });
			string img = "<img src=\"../annex/" + name + "\" tag=\"attAnnex\">";
			var t = new Thing { Title = "日记", ParentId = Thing.ROOT_ID, Body = "<p>今天[图片]</p>" + img };
			Assert.True(new ThingSys().Add(t));
			Assert.True(new AnnexSys().AddAnnex(new Entity.Annex { ThingId = t.ThingId, ThingRId = t.RecurId, FileName = name, FileLastModify = DateTime.UtcNow }));

			var frm = new FrmEdit(ThingSys.GetBase(t.ThingId, ""));
			frm.Show();
			FrmThingEdit te = Field<FrmThingEdit>(frm, "frmEdit");
			UcHtmlEdit note = Field<UcHtmlEdit>(te, "ucHtmEdit");
			// The first marker is the note's own text, the second its picture.
			Assert.Equal("今天[图片]\n[图片]", note.Text);
			note.SelectionStart = note.TextLength;
			note.SelectedText = " more";
			Assert.True(te.Save(false, false));
			Assert.Equal("<p>今天[图片]</p><p>" + img + " more</p>", ThingSys.GetBase(t.ThingId, "").Body);
			System.Threading.Thread.Sleep(300);
			Assert.Single(AnnexSys.GetByThing(t.ThingId, ""));

			note.Text = "今天[图片]\n more";
			Assert.True(te.Save(false, false));
			WaitFor(() => AnnexSys.GetByThing(t.ThingId, "").Count == 0 && !File.Exists(dir + name));
			frm.Close();
		}

		[Fact]
		public void PictureButtonInsertsAPictureThatIsSavedAsAnAttachment()
		{
			TestApp.Start();
			string src = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			using (var bmp = new Bitmap(8, 8))
				bmp.Save(src + ".png", ImageFormat.Png);
			File.WriteAllText(src + ".txt", "不是图片");
			File.Copy(src + ".png", src + ".webp");
			Thing t = AddThing("带图");

			var frm = new FrmEdit(ThingSys.GetBase(t.ThingId, ""));
			frm.Show();
			FrmThingEdit te = Field<FrmThingEdit>(frm, "frmEdit");
			UcHtmlEdit note = Field<UcHtmlEdit>(te, "ucHtmEdit");
			Assert.True(Field<Button>(note, "btnImage").Visible);
			note.Text = "看图";
			note.SelectionStart = 1;
			// Refused: not a picture, and webp.
			note.InsertImage(src + ".txt");
			note.InsertImage(src + ".webp");
			Assert.Equal("看图", note.Text);
			note.InsertImage(src + ".png");
			Assert.Equal("看[图片]图", note.Text);
			Assert.True(te.Save(false, false));

			WaitFor(() => AnnexSys.GetByThing(t.ThingId, "").Count == 1);
			string name = AnnexSys.GetByThing(t.ThingId, "")[0].FileName;
			Assert.Equal(File.ReadAllBytes(src + ".png"), File.ReadAllBytes(AnnexUtil.GetAnnexDirPath() + name));
			Assert.Equal("<p>看<img src=\"../annex/" + name + "\" tag=\"attAnnex\">图</p>", ThingSys.GetBase(t.ThingId, "").Body);
			frm.Close();
		}

		[Fact]
		public void ListCompletesSetsPriorityStarTimeMovesAndReordersByDrag()
		{
			TestApp.Start();
			Thing plan = AddThing("计划");
			Thing a = AddThing("甲", plan.ThingId);
			Thing b = AddThing("乙", plan.ThingId);
			FrmThingsMain main = ShowMain();
			try
			{
				FrmListParallel flat = Flat(main);
				Field<FrmListThing>(main, "thingListView").BindData(new ThingListParam(emThingListType.Folder, plan.ThingId));
				var dv = Field<DataGridViewMy>(flat, "dvList");
				Func<string, Thing> get = title => ThingSys.GetBase(ByTitle(plan.ThingId, title).ThingId, "");

				// The check column completes, a second click reopens.
				Call(flat, "dvUser_CellClick", dv, new DataGridViewCellEventArgs(2, Row(flat, "甲")));
				Assert.Equal(emThingStatus.Finish, get("甲").Status);
				Call(flat, "dvUser_CellClick", dv, new DataGridViewCellEventArgs(2, Row(flat, "甲")));
				Assert.Equal(emThingStatus.Todo, get("甲").Status);

				// Both rows selected; a right press on one keeps both for the menu.
				dv.ClearSelection();
				dv.Rows[0].Selected = dv.Rows[1].Selected = true;
				Rectangle r = dv.GetRowDisplayRectangle(1, false);
				typeof(Control).GetMethod("OnMouseDown", Any).Invoke(dv, new object[] { new MouseEventArgs(MouseButtons.Right, 1, r.X + 30, r.Y + 5, 0) });
				Assert.Equal(2, dv.SelectedRows.Count);
				Call(flat, "tsmiLev1_Click", new ToolStripMenuItem { Tag = "5" }, EventArgs.Empty);
				Call(flat, "tsmiSetOften_Click", null, EventArgs.Empty);
				DateTime start = DateTime.Today.AddDays(1).AddHours(9);
				WhenShown<FrmSetTime>(f =>
				{
					Field<MyDateTimePicker>(f, "dtpStart").Value = start;
					Field<MyDateTimePicker>(f, "dtpEnd").Value = start.AddHours(1);
					Call(f, "btnOk_Click", null, EventArgs.Empty);
				});
				Call(flat, "tsmSetTime_Click", null, EventArgs.Empty);
				foreach (Thing t in new[] { get("甲"), get("乙") })
				{
					Assert.Equal(5, t.Priority);
					Assert.True(t.IsOften);
					Assert.Equal(start, t.DTStart);
				}

				// 乙 dragged onto the first row goes first, and the list shows it so.
				WaitFor(() => Titles(flat).Count == 2);
				Rectangle first = dv.RectangleToScreen(dv.GetRowDisplayRectangle(0, false));
				var drop = new DragEventArgs(new DataObject(Field<ListParallelDataProvider>(flat, "mDataProvider").List[Row(flat, "乙")]), 0, first.X + 30, first.Y + 5, DragDropEffects.All, DragDropEffects.Move);
				Call(flat, "dvList_DragDrop", dv, drop);
				Assert.Equal(new[] { "乙", "甲" }, Titles(flat));
				Assert.True(get("乙").SortNumber < get("甲").SortNumber);

				// 移动到 another parent.
				dv.ClearSelection();
				dv.Rows[Row(flat, "甲")].Selected = true;
				WhenShown<FrmThingSelect>(f => Call(f, "thingListView_ThingSelecteOne", new ThingSelectHandleArgs(ThingSys.GetFolderFromCache("inbox"))));
				Call(flat, "tsmiParent_Click_1", null, EventArgs.Empty);
				Assert.Equal("inbox", ThingSys.GetBase(a.ThingId, "").ParentId);
			}
			finally
			{
				EndMain();
			}
		}

		[Fact]
		public void ScheduleDropMovesTheStartOfAThingWithoutEnd()
		{
			TestApp.Start();
			DateTime day = DateTime.Today.AddDays(1);
			Thing a = AddThing("甲", Thing.ROOT_ID, day.AddHours(9));
			Thing b = AddThing("乙", Thing.ROOT_ID, day.AddHours(10), day.AddHours(11));
			Assert.Null(ThingSys.GetBase(a.ThingId, "").DTEnd);
			new FrmListParallel().SortInSchDate(ThingSys.GetBase(a.ThingId, ""), ThingSys.GetBase(b.ThingId, ""), 0);
			Thing moved = ThingSys.GetBase(a.ThingId, "");
			Assert.Equal(day.AddHours(9.5), moved.DTStart);
			Assert.Null(moved.DTEnd);
		}

		[Fact]
		public void SpaceAndCtrlCOnTheCheckCellOfAListRow()
		{
			TestApp.Start();
			AddThing("甲");
			var form = new Form();
			var uc = new UcThingList();
			form.Controls.Add(uc);
			form.Show();
			uc.CurrListParam = new ThingListParam(emThingListType.Search, "甲");
			var dv = Field<DataGridViewMy>(uc, "dvUser");
			dv.CurrentCell = dv.Rows[0].Cells[1];
			Call(uc, "dvUser_KeyDown", dv, new KeyEventArgs(Keys.Space));
			Call(uc, "dvUser_KeyUp", dv, new KeyEventArgs(Keys.Control | Keys.C));
			form.Close();
		}

		[Fact]
		public void EditorOfAThingThatIsGoneSavesItsTextAsANewThing()
		{
			TestApp.Start();
			var frm = new FrmEdit(new Thing { ThingId = Guid.NewGuid().ToString("N") });
			frm.Show();
			FrmThingEdit te = Field<FrmThingEdit>(frm, "frmEdit");
			Field<UcThingTextBox>(te, "txtTitle").Text = "新事";
			Assert.True(te.Save(false, false));
			frm.Close();
			Assert.Contains(ThingSys.GetChilds(ConfigCenter.DefaultFolderId, emThingStatus.All), x => x.Title == "新事");
		}

		[Fact]
		public void PostponeToNextWeekOrMonthKeepsTheTimeSpan()
		{
			TestApp.Start();
			DateTime start = DateTime.Today.AddHours(9);
			foreach (string link in new[] { "1w", "1m" })
			{
				foreach (DateTime? end in new DateTime?[] { start.AddHours(2), null })
				{
					var frm = new FrmEdit(ThingSys.GetBase(AddThing("推迟", Thing.ROOT_ID, start, end).ThingId, ""));
					frm.Show();
					FrmThingEdit te = Field<FrmThingEdit>(frm, "frmEdit");
					Field<CheckBox>(te, "chkStart").Checked = true;
					Field<CheckBox>(te, "chkEnd").Checked = true;
					Call(te, "lnkPostpone_LinkClicked", new LinkLabel { Tag = link }, null);
					DateTime? s = Field<MyDateTimePicker>(te, "dtpStart").Value, e = Field<MyDateTimePicker>(te, "dtpEnd").Value;
					Assert.True(s > DateTime.Now);
					if (end.HasValue)
						Assert.Equal(TimeSpan.FromHours(2), e - s);
					else
						Assert.True(e > s);
					frm.Close();
				}
			}
		}

		[Fact]
		public void QuickAddOfMarkersWithoutATitleAddsNothing()
		{
			TestApp.Start();
			Assert.Null(TextThingParse.Parse("^3 &2026-12-20"));
			var form = new Form();
			var box = new UcThingTextBox();
			form.Controls.Add(box);
			form.Show();
			box.CurrThingListParam = new ThingListParam(emThingListType.Folder, "inbox");
			int before = ThingSys.GetChilds("inbox", emThingStatus.All).Count;
			box.Text = "^3 &2026-12-20";
			box.Add();
			form.Close();
			Assert.Equal(before, ThingSys.GetChilds("inbox", emThingStatus.All).Count);
		}

		[Fact]
		public void ThingCannotBeSortedUnderItsOwnChild()
		{
			TestApp.Start();
			Thing plan = AddThing("计划");
			Thing child = AddThing("步骤", plan.ThingId);
			Assert.Equal(-4, new ThingSys().SetChildSort(plan, child, false, emThingStatus.All));
			Assert.Equal(Thing.ROOT_ID, ThingSys.GetBase(plan.ThingId, "").ParentId);
		}

		[Fact]
		public void ClickThatReRootsTheTreeOnItsRowKeepsTheWindowRunning()
		{
			TestApp.Start();
			Thing plan = AddThing("计划");
			AddThing("甲", plan.ThingId);
			Thing b = AddThing("乙", plan.ThingId);
			var tree = new FrmListTree();
			tree.Show();
			tree.BindData(ThingSys.GetBase(plan.ThingId, ""));
			var dv = Field<DataGridViewMy>(tree, "dvList");
			Assert.Equal(3, dv.RowCount);
			Rectangle r = dv.GetCellDisplayRectangle(0, 2, false);
			// A second click on a row, not the one that entered it, opens the row as the tree.
			SetField(tree, "mRowEnterTicks", 0L);
			typeof(Control).GetMethod("OnMouseClick", Any).Invoke(dv, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + 30, r.Y + 5, 0) });
			Assert.Equal(b.ThingId, tree.TreeThing.ThingId);
			Assert.Equal(1, dv.RowCount);
			tree.Close();
		}

		[Fact]
		public void TreeWindowShowsItsSavedFilterAndKeepsItsRootWhenTheRootIsGone()
		{
			TestApp.Start();
			Thing plan = AddThing("计划");
			AddThing("甲", plan.ThingId);
			Thing b = AddThing("乙", plan.ThingId);
			Assert.True(new ThingSys().SetCompleted(ThingSys.GetBase(b.ThingId, ""), true));
			ConfigCenter.SetThingTreeStatus(plan.ThingId, emThingStatus.Todo);
			var tree = new FrmListTree();
			tree.Show();
			tree.BindData(ThingSys.GetBase(plan.ThingId, ""));
			Assert.Equal(new[] { "计划", "甲" }, Titles(tree));

			Assert.True(new ThingSys().DelFromRecycle(new List<Thing> { ThingSys.GetBase(plan.ThingId, "") }));
			DateTime end = DateTime.Now.AddMilliseconds(500);
			while (DateTime.Now < end)
				Application.DoEvents();
			Assert.Equal(plan.ThingId, tree.TreeThing.ThingId);
			tree.Close();
		}

		[Fact]
		public void ConfirmPromptShowsItsWholeQuestion()
		{
			Type t = typeof(MessageBoxMy).GetNestedType("FrmMsgBox", Any);
			string msg = "计划\r\n\r\n有 2 条未结束子事情，确定结束此事情及所有未结束的子孙事情？";
			var f = (Form)Activator.CreateInstance(t, Any, null, new object[] { msg, "提示", "确定", "取消", MessageBoxMy.emMsgIcon.Question, true }, null);
			Label lbl = f.Controls.OfType<Label>().Single();
			Assert.Equal(msg, lbl.Text);
			Assert.True(lbl.Height >= lbl.PreferredHeight);
			f.Dispose();
		}

		[Fact]
		public void PopupClickTakesTheClickedRow()
		{
			TestApp.Start();   // puts the level images it shows beside the test host
			var p = new UcPriorSimplePopup();
			p.BindData("");
			bool selected = false;
			p.Selected += (s, e) => selected = true;
			Call(p, "dvUser_CellClick", null, new DataGridViewCellEventArgs(1, 3));
			Assert.True(selected);
			Assert.Equal("4", p.SelectStr);
		}
	}
}
