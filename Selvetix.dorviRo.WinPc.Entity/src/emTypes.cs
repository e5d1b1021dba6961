namespace Selvetix.dorviRo.WinPc.Entity
{
	/// <summary>
	/// 事件的循环类型。包括：非循环、元循环事件，循环事件. 
	/// 是由查询时根据当前Thing记录的其他属性确定，数据库中不存储.
	/// </summary>
	public enum emThingRecurType : byte
	{
		NoRecur = 0,
		MetaRecur = 1,
		EvRecur = 2
	}

	/// <summary>
	/// 重复更新 某个事件时，使用的分支方式， 既选择影响一个事件，还是多个事件。
	/// </summary>
	public enum emThingDoRange
	{
		One = 0,
		Next = 1,
		All = 2
	}

	/// <summary>
	/// Backed by byte, so any new value must fit in 0 to 255.
	/// </summary>
	public enum emThingStatus : byte
	{
		Todo = 0,
		Finish = 201,
		All = 250
	}

	public enum emTriggerType
	{
		/// <summary>
		/// Members after NOW are numbered implicitly from 1, so inserting one shifts the values of
		/// the members after it, including VALUE and ERROR.
		/// </summary>
		NOW = 0,
		MINUTE,
		HOUR,
		DAY,
		WEEK,
		MONTH,
		/// <summary>
		/// 触发时间为一个指定值
		/// </summary>
		VALUE,
		/// <summary>
		/// 格式错误
		/// </summary>
		ERROR
	}

	public enum emAlarmAction
	{
		Display
	}

	/// <summary>
	/// Values are explicit, so members can be reordered without changing their numbers.
	/// </summary>
	public enum emTagType
	{
		/// <summary>
		/// 11. 所有事件
		/// </summary>
		AllThings = 11,
		OutTimeTodo = 15,
		/// <summary>
		/// 51. 收件箱
		/// </summary>
		Inbox = 51,

		/// <summary>
		/// 101. 普通，表示一个存在的标签且不是任何系统定义类型
		/// </summary>
		General = 101,
		/// <summary>
		/// 106. 目录
		/// </summary>
		Dir = 106,

		TagId = 130,
		TagName = 131,
		TagFullName = 132,

		Title = 140,
		Prority = 141,
		Remark = 142,
		Status = 143,

		InTime = 150,
		StartTime = 151,
		EndTime = 152,
		FinishTime = 153,
		CreateTime = 154,
		ModifyTime = 155,

		/// <summary>
		/// 循环类型 有3种： 非循环 NonCycle 循环 Cycle 和元循环 MetaCycle
		/// </summary>
		Cycle = 160,
		/// <summary>
		/// 于告警有关
		/// </summary>
		Alarm = 165,

		HasTag = 170,
		HasInTime = 171,
		HasChild = 172,
		HasParent = 173,
		Outline = 174,
		HasRemark = 175,

		/// <summary>
		/// 多条表达式
		/// </summary>
		Multiterm = 201
	}

	/// <summary>
	/// thing 数据类型, 存于 tbThing.ThingType: 文件夹为 0, 事情为 51.
	/// </summary>
	public enum emThingType
	{
		Folder = 0,
		Thing = 51,
		Diary = 52,
		MssageType = 53,
		BoxFolder = 54,
		/// <summary>
		/// 只用于计数, 不存储
		/// </summary>
		All = 255
	}

	/// <summary>
	/// Thing.Flag 的各个位
	/// </summary>
	public static class FlagBit
	{
		public const int SPEECH = 1;
		public const int ALARM = 2;
		public const int REMARK = 4;
	}

}
