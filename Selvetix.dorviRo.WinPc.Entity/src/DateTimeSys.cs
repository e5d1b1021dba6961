using System;
using System.Collections.Generic;

namespace Selvetix.dorviRo.WinPc.Entity
{
	/// <summary>
	/// Shared date helpers. The three settings below are static and process-wide, so changing one
	/// affects every later conversion.
	/// </summary>
	public static class DateTimeSys
	{
		private static int _weekOneDay = 1;
		private static string _sysZoneName = "";
		private static TimeSpan _sysUtcOffset = TimeSpan.Zero;

		/// <summary>
		/// 设置每周从哪一天开始算起. 0表示周日，1表示周一. 默认为周一开始.
		/// </summary>
		public static int WeekOneDay {
			get { return _weekOneDay; }
			set { _weekOneDay = value; }
		}

		/// <summary>
		/// 系统时区名
		/// </summary>
		public static string SysZoneName {
			get { return _sysZoneName; }
			set { _sysZoneName = value; }
		}

		/// <summary>
		/// 系统时区与当前本地时区的相差时间. 正值表示时间曲线增加的偏移量
		/// </summary>
		public static TimeSpan SysUtcOffset {
			get { return _sysUtcOffset; }
			set { _sysUtcOffset = value; }
		}

		/// <summary>
		/// 标记缺省值的NULL时间为“0001-01-01T00:00:00”.
		/// 存NULL到SQL数据库或转换CalDateStr时，转为该字符串。
		/// </summary>
		public const string NullDateStr = "0001-01-01T00:00:00";

		/// <summary>
		/// 当前软件时区对应的UTC时间
		/// </summary>
		public static string UtcNowIso
		{
			// The local clock is taken as software time. The result carries no Z suffix.
			get { return ToISOString(ToUtcTime(System.DateTime.Now)); }
		}

		/// <summary>
		/// 把时间转为UTC格林威治 0时区 时间,
		/// 因数据多以数据库格式的软件时间存储计算, 在相互连接计算时会有时区差异
		/// </summary>
		public static DateTime ToUtcTime(this DateTime d)
		{
			// Subtracts the offset; with +8h, 20:00 becomes 12:00. DateTime.Kind is left as it
			// was.
			return d.Add(-SysUtcOffset);
		}

		/// <summary>
		/// 把时间转为UTC格林威治 0时区 时间,
		/// 因数据多以数据库格式的软件时间存储计算, 在相互连接计算时会有时区差异
		/// </summary>
		public static DateTime? ToUtcTime(this DateTime? d)
		{
			if (!d.HasValue) return null;
			else return d.Value.Add(-SysUtcOffset);
		}

		/// <summary>
		/// 转为软件使用的时区数据库格式时间
		/// </summary>
		public static DateTime UtcToSoftwareTime(this DateTime utcTime)
		{
			return utcTime.Add(SysUtcOffset);
		}

		/// <summary>
		/// 转为软件使用的时区数据库格式时间
		/// </summary>
		public static DateTime? UtcToSoftwareTime(this DateTime? utcTime)
		{
			if (!utcTime.HasValue) return null;
			else return utcTime.Value.Add(SysUtcOffset);
		}

		/// <summary>
		/// 对当前的null时间型两个值进行比较
		/// </summary>
		public static int Comparer(this DateTime? a, DateTime? b)
		{
			if (!a.HasValue && !b.HasValue) return 0;
			// A missing value sorts after any present one, and two missing values compare equal.
			if (!a.HasValue) return 1;
			if (!b.HasValue) return -1;
			return a.Value.CompareTo(b.Value);
		}

		/// <summary>
		/// 转换成 iCalendar 中的时间字符串。格式依照中国用户的习惯为24小时制.
		/// </summary>
		/// <param name="isUTC">是否是世界标准时</param>
		public static string ToICalString(this DateTime d, bool isUTC)
		{
			// T and Z are not format specifiers, so they pass through literally, e.g.
			// "20100705T091231Z".
			return d.ToString("yyyyMMddTHHmmss" + (isUTC ? "Z" : ""));
		}

		/// <summary>
		/// 中国常用的短日期格式
		/// </summary>
		/// <returns></returns>
		public static string ToMonthDay(this DateTime d)
		{
			return d.ToString(@"M.d");
		}

		public static string[] Day = new String[] {"周日",
			"周一", 
            "周二",
            "周三",
            "周四",
            "周五",
            "周六"
        };

		/// <summary>
		/// 中国常用的短日期格式
		/// </summary>
		/// <returns></returns>
		public static string ToMonthDayWeek(this DateTime d)
		{
			// Format "d" yields the numeric value 0 to 6 with Sunday as 0, which matches the order
			// of Day.
			string s = d.DayOfWeek.ToString("d");

			return Day[Convert.ToInt32(s)] + " " + d.ToString(@"M.d");
		}


		/// <summary>
		/// 转换成 iCalendar 中的时间字符串, 无值时为空字符串
		/// </summary>
		/// <returns></returns>
		public static string ToICalString(this DateTime? d, bool isUTC)
		{
			if (d.HasValue)
				return ToICalString(d.Value, isUTC);
			else
				return "";
		}

		/// <summary>
		/// 高精度的大写字符时间格式，有毫秒. ex: “2010-07-05T09:12:31.460”
		/// </summary>
		public static string ToISOMillisecondString(this DateTime d)
		{
			// The quoted separators stay fixed whatever the culture's time separator is.
			return d.ToString(@"yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff");
		}

		/// <summary>
		/// 把时刻转化为可排序的 ISO 格式字符串
		/// </summary>
		public static string ToISOString(this DateTime d)
		{
			// The "s" pattern does not depend on culture. DateTime.MinValue gives exactly
			// NullDateStr, which SetDateTimeNULL relies on.
			return d.ToString(@"s");
		}

		public static string ToISOString(this DateTime? d)
		{
			if (d.HasValue)
				return d.Value.ToString(@"s");
			else
				return NullDateStr;
		}

		public static string ToShortDateStr(this DateTime d)
		{
			return d.ToString(@"yyyy-MM-dd");
		}

		public static string ToShortDateTimeStr(this DateTime d)
		{
			return d.ToString(@"yyyy-MM-dd HH:mm");
		}

		public static string ToShortDateTimeStr(this DateTime? d)
		{
			if (d.HasValue)
				return d.Value.ToString(@"yyyy-MM-dd HH:mm");
			else
				return "";
		}

		public static string ToDateStr(this DateTime? d)
		{
			if (d.HasValue)
				return d.Value.ToString(@"yyyy-MM-dd");
			else
				return "";
		}

		/// <summary>
		/// 分析日历格式的字符串
		/// </summary>
		public static bool TryParseCaleDateStr(string s, out DateTime d)
		{
			// d is set to the current time even when parsing fails.
			d = DateTime.Now;
			if (string.IsNullOrWhiteSpace(s))
				return false;

			// Rebuilds "yyyyMMddTHHmmss[Z]" as "yyyy-MM-dd HH:mm:ss", so "20100705T091231Z"
			// becomes "2010-07-05 09:12:31". Each Insert index counts the characters added before
			// it. Input must hold at least "yyyyMMddTHH", because shorter input throws from
			// Insert.
			s = s.Replace('T', ' ');
			s = s.Insert(4, "-").Insert(7, "-").Insert(13, ":");
			// Only a string with seconds is longer than 17 here: "2010-07-05 09:12" is 16
			// characters and "2010-07-05 09:1231" is 18.
			if (s.Length > 17)
				s = s.Insert(16, ":");
			// The Z is dropped, so the parsed value is not marked as UTC.
			if (s.EndsWith("Z", StringComparison.CurrentCultureIgnoreCase))
				s = s.Remove(s.Length - 1);
			return DateTime.TryParse(s, out d);
		}

		/// <summary>
		/// Finds a weekday by its position in the month of d. Week 1 and up counts from the Sunday
		/// on or before d and moves one week forward if that lands in another month, so
		/// d=2010-07-01, week 1, Monday gives 2010-07-05. A negative week counts back from the next
		/// month, so week -1, Friday gives 2010-07-30.
		/// </summary>
		public static DateTime GetMonthWeekDay(DateTime d, int week, DayOfWeek day)
		{
			DateTime t;
			if (week >= 0)
			{
				t = (d.DayOfWeek == DayOfWeek.Sunday) ? d : d.AddDays(-(int)d.DayOfWeek);
				t = t.AddDays((week - 1) * 7 + Convert.ToInt32(day));
				if (t.Month != d.Month)
					return t.AddDays(7);
				else
					return t;
			}
			else
			{
				d = d.AddMonths(1);
				DateTime e = (d.DayOfWeek == DayOfWeek.Sunday) ? d.AddDays(-7) : d.AddDays(-Convert.ToInt32(d.DayOfWeek));
				DateTime f = e.AddDays((week + 1) * 7 + Convert.ToInt32(day));
				// The value -11 covers the December to January wrap of the month difference.
				int months = d.Month - f.Month;
				if (months != 1 && months != -11)
					return f.AddDays(-7);
				else
					return f;
			}
		}

		#region 星期换算

		/// <summary>
		/// 获取时刻接近日期本身的周起始日期(所称的”一周“, 可以为周日为起始, 也可以以周一 为起始)
		/// </summary>
		public static DateTime GetWeekOneDate(DateTime d)
		{
			// Without this branch, a Sunday with Monday-start weeks would map to the next day.
			// With it, Sunday 2010-07-04 gives Monday 2010-06-28.
			if (d.DayOfWeek == DayOfWeek.Sunday && WeekOneDay != 0)
			{
				DateTime t = d.AddDays(-(int)d.DayOfWeek + WeekOneDay - 7);
				return t.Date;
			}
			else
				return d.AddDays(-(int)d.DayOfWeek + WeekOneDay).Date;
		}

		#endregion

		#region RecordReader 扩展

		public static DateTime? SetDateTimeNULL(object s)
		{
			// The value must be a boxed DateTime; DBNull or any other type throws. The NullDateStr
			// sentinel maps back to null.
			DateTime dt = (DateTime)s;
			if (dt.ToISOString() == NullDateStr)
				return null;
			else
				return dt;
		}

		public static bool IsNearTime(DateTime? c1, DateTime? c2)
		{
			// A missing value is never near.
			if (!c1.HasValue || !c2.HasValue)
				return false;

			DateTime t1 = c1.Value;
			DateTime t2 = c2.Value;

			// True when both fall on the same calendar day, or when c2 is at most one minute
			// before c1 or up to 24 hours after it.
			if (t1.Date == t2.Date)
				return true;

			long t = (t2.Ticks - t1.Ticks) / TimeSpan.TicksPerMillisecond;
			if (t < -60000 || t > 86400000)
				return false;
			else
				return true;
		}

		private static int Default_Hour = 9;

		/// <summary>
		/// 返回该日期当天的默认时刻
		/// </summary>
		public static DateTime SetDayDefaultHour(DateTime d)
		{
			// Example: 2010-07-05 15:30 gives 2010-07-05 09:00.
			return d.Date.AddHours(Default_Hour);
		}

		#endregion
	}
}
