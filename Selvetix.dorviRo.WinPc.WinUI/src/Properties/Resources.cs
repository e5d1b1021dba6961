using System.Drawing;

namespace Selvetix.dorviRo.WinPc.WinUI.Properties
{
	/// <summary>
	/// 程序的图片资源: 每个图片是 Properties/Resources/ 下嵌入的一个 PNG (缺少原图的, 为空白占位图).
	/// </summary>
	internal static class Resources
	{
		private static Bitmap Get(string name)
		{
			using (var s = typeof(Resources).Assembly.GetManifestResourceStream("Resources." + name + ".png"))
			using (var b = new Bitmap(s))
			{
				return new Bitmap(b);
			}
		}

		public static Bitmap Arrow_Down { get { return Get("Arrow_Down"); } }
		public static Bitmap Arrow_up { get { return Get("Arrow_up"); } }
		public static Bitmap NoteAdd1 { get { return Get("NoteAdd1"); } }
		public static Bitmap Recycle_Bin_16px { get { return Get("Recycle_Bin_16px"); } }
		public static Bitmap add { get { return Get("add"); } }
		public static Bitmap alarm { get { return Get("alarm"); } }
		public static Bitmap alarm16 { get { return Get("alarm16"); } }
		public static Bitmap ar_down { get { return Get("ar_down"); } }
		public static Bitmap ar_up { get { return Get("ar_up"); } }
		public static Bitmap arrow { get { return Get("arrow"); } }
		public static Bitmap arrowRw { get { return Get("arrowRw"); } }
		public static Bitmap bak { get { return Get("bak"); } }
		public static Bitmap bg1 { get { return Get("bg1"); } }
		public static Bitmap cale { get { return Get("cale"); } }
		public static Bitmap calendar { get { return Get("calendar"); } }
		public static Bitmap checkedd { get { return Get("checkedd"); } }
		public static Bitmap close { get { return Get("close"); } }
		public static Bitmap close_hei { get { return Get("close_hei"); } }
		public static Bitmap close_w { get { return Get("close_w"); } }
		public static Bitmap cycle { get { return Get("cycle"); } }
		public static Bitmap date_blue { get { return Get("date_blue"); } }
		public static Bitmap dui { get { return Get("dui"); } }
		public static Bitmap edit { get { return Get("edit"); } }
		public static Bitmap edit32 { get { return Get("edit32"); } }
		public static Bitmap elipShu { get { return Get("elipShu"); } }
		public static Bitmap export { get { return Get("export"); } }
		public static Bitmap file { get { return Get("file"); } }
		public static Bitmap file_star { get { return Get("file_star"); } }
		public static Bitmap folder { get { return Get("folder"); } }
		public static Bitmap folder_2 { get { return Get("folder_2"); } }
		public static Bitmap folder_star { get { return Get("folder_star"); } }
		public static Bitmap folder_yellow { get { return Get("folder_yellow"); } }
		public static Bitmap hearGray { get { return Get("hearGray"); } }
		public static Bitmap heartRed { get { return Get("heartRed"); } }
		public static Bitmap help1 { get { return Get("help1"); } }
		public static Bitmap info { get { return Get("info"); } }
		public static Bitmap kontact_date32 { get { return Get("kontact_date32"); } }
		public static Bitmap left { get { return Get("left"); } }
		public static Bitmap lev1 { get { return Get("lev1"); } }
		public static Bitmap lev2 { get { return Get("lev2"); } }
		public static Bitmap lev3 { get { return Get("lev3"); } }
		public static Bitmap lev4 { get { return Get("lev4"); } }
		public static Bitmap lev5 { get { return Get("lev5"); } }
		public static Bitmap list0 { get { return Get("list0"); } }
		public static Bitmap list16 { get { return Get("list16"); } }
		public static Bitmap listSearch16 { get { return Get("listSearch16"); } }
		public static Bitmap loadNo { get { return Get("loadNo"); } }
		public static Bitmap loading { get { return Get("loading"); } }
		public static Bitmap lock10 { get { return Get("lock10"); } }
		public static Bitmap lock_1 { get { return Get("lock_1"); } }
		public static Bitmap lock_b { get { return Get("lock_b"); } }
		public static Bitmap logo1 { get { return Get("logo1"); } }
		public static Bitmap logo_vip { get { return Get("logo_vip"); } }
		public static Bitmap loop12 { get { return Get("loop12"); } }
		public static Bitmap loop_h10 { get { return Get("loop_h10"); } }
		public static Bitmap mark { get { return Get("mark"); } }
		public static Bitmap max { get { return Get("max"); } }
		public static Bitmap min { get { return Get("min"); } }
		public static Bitmap min1 { get { return Get("min1"); } }
		public static Bitmap note12 { get { return Get("note12"); } }
		public static Bitmap null_1 { get { return Get("null_1"); } }
		public static Bitmap padlock { get { return Get("padlock"); } }
		public static Bitmap print { get { return Get("print"); } }
		public static Bitmap re { get { return Get("re"); } }
		public static Bitmap repeat { get { return Get("repeat"); } }
		public static Bitmap restore { get { return Get("restore"); } }
		public static Bitmap return_parent { get { return Get("return_parent"); } }
		public static Bitmap right { get { return Get("right"); } }
		public static Bitmap save { get { return Get("save"); } }
		public static Bitmap search16h { get { return Get("search16h"); } }
		public static Bitmap search_a { get { return Get("search_a"); } }
		public static Bitmap set { get { return Get("set"); } }
		public static Bitmap share_16px { get { return Get("share_16px"); } }
		public static Bitmap skin { get { return Get("skin"); } }
		public static Bitmap star { get { return Get("star"); } }
		public static Bitmap star_b { get { return Get("star_b"); } }
		public static Bitmap stock_alarm32 { get { return Get("stock_alarm32"); } }
		public static Bitmap t29 { get { return Get("t29"); } }
		public static Bitmap tag { get { return Get("tag"); } }
		public static Bitmap tag16 { get { return Get("tag16"); } }
		public static Bitmap tag_star { get { return Get("tag_star"); } }
		public static Bitmap trash { get { return Get("trash"); } }
		public static Bitmap trash_full32 { get { return Get("trash_full32"); } }
		public static Bitmap tree12 { get { return Get("tree12"); } }
		public static Bitmap view_list { get { return Get("view_list"); } }
		public static Bitmap window { get { return Get("window"); } }
		public static Bitmap x { get { return Get("x"); } }
	}
}
