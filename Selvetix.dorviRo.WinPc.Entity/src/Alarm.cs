using System;

namespace Selvetix.dorviRo.WinPc.Entity
{
	/// <summary>
	/// Parses a trigger string after skipping its first 8 characters. It takes either a fixed time
	/// after "VALUE=DATE-TIME:" or a duration such as "-PT15M". The minus marks before and "PT"
	/// marks a time part, so that gives MINUTE with num -15, while "P1M" means one MONTH. Null or
	/// empty input, input under 8 characters, or any parse failure leaves ERROR.
	/// </summary>
	public sealed class AlarmTrigger
	{

		public AlarmTrigger(string trigger)
		{
			if (string.IsNullOrEmpty(trigger))
				return;
			try
			{
				string s = trigger.Substring(8);
				DateTime d;


				if (s.StartsWith("VALUE=DATE-TIME:"))
				{
					if (DateTimeSys.TryParseCaleDateStr(s.Substring(16), out d))
						alarmTime = d;
					else
						alarmTime = null;

					// An unparsable date leaves ERROR. Returning here skips the NOW check.
					if (alarmTime.HasValue) timeType = emTriggerType.VALUE;
					return;
				}



				if (s.StartsWith("-"))
				{
					isBefore = true;
					s = s.Substring(1);
				}
				else
				{
					isBefore = false;
				}

				bool isTime = s.StartsWith("PT");

				s = s.Substring(isTime ? 2 : 1);

				string szStar = s.Substring(s.Length - 1);
				switch (szStar)
				{
					case "M": timeType = isTime ? emTriggerType.MINUTE : emTriggerType.MONTH; break;
					case "W": timeType = emTriggerType.WEEK; break;
					case "H": timeType = emTriggerType.HOUR; break;
					case "D": timeType = emTriggerType.DAY; break;
					default:
						timeType = emTriggerType.ERROR;
						return;
				}

				num = int.Parse(s.Substring(0, s.Length - 1));

				if (isBefore)
					num = -num;

			}
			catch
			{
				timeType = emTriggerType.ERROR;
				return;
			}

			// A zero offset such as "PT0M" becomes NOW.
			if (num == 0)
				timeType = emTriggerType.NOW;
		}

		public int num;
		private bool isBefore = true;
		public emTriggerType timeType = emTriggerType.ERROR;
		public DateTime? alarmTime = null;
	}

	public sealed class Alarm : IEquatable<Alarm>
	{
		private string alarmId;
		public string AlarmId {
			get { return alarmId; }
			set { alarmId = value; }
		}

		private DateTime? alarmTime = null;
		public DateTime? AlarmTime {
			get { return alarmTime; }
			set { alarmTime = value; }
		}


		private string thingId;
		public string ThingId {
			get { return thingId; }
			set { thingId = value; }
		}
		private string thingRId = "";
		public string ThingRId {
			get { return thingRId; }
			set { thingRId = value; }
		}

		private emAlarmAction action;
		public emAlarmAction Action {
			get { return action; }
			set { action = value; }
		}

		private string trigger;
		public string Trigger {
			get { return trigger; }
			set { trigger = value; }
		}

		private DateTime lastAlarm;
		public DateTime LastAlarm {
			get { return lastAlarm; }
			set { lastAlarm = value; }
		}

		/// <summary>
		/// Two alarms match on thing, instance and trigger text. AlarmId and the times are ignored.
		/// </summary>
		public bool Equals(Alarm other)
		{
			if (ReferenceEquals(other, null)) return false;

			return (ThingId == other.ThingId && ThingRId == other.ThingRId && Trigger == other.Trigger);
		}

		public override int GetHashCode()
		{
			// ThingId and Trigger start null and must be set before hashing.
			return ThingId.GetHashCode() ^ ThingRId.GetHashCode() ^ Trigger.GetHashCode();
		}
	}
}
