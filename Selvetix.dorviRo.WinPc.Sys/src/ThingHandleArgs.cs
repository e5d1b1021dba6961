/*
 * Carries the affected Thing and the kind of handling done to it as event data for listeners.
 */
using System;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys {
	/// <summary>
	/// 个人事件处理事件参数。
	/// </summary>
	public sealed class ThingHandleArgs:EventArgs {
		public Thing thing;
		public emThingHandleType handleType;
		public ThingHandleArgs(Thing t, emThingHandleType doType) {
			thing = t;
			handleType = doType;
		}
	}

}
