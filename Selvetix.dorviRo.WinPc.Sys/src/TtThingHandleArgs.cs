/*
 * Event arguments that carry a Thing and an emThingHandleType value, both set by the constructor
 * and exposed as public fields.
 */
using System;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class TtThingHandleArgs : EventArgs
    {
        public Thing theEvent;
        public emThingHandleType handleType;

        public TtThingHandleArgs(Thing ev, emThingHandleType doType)
        {
            this.theEvent = ev;
            this.handleType = doType;
        }
    }
}
