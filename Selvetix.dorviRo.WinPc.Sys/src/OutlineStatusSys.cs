/*
 * Passes outline order and status updates, and outline status lookups, keyed by a thing ID and its
 * rId, straight to OutlineStatusDao. Each update creates a new DAO and returns its success flag.
 */
using Selvetix.dorviRo.WinPc.Entity;
using Selvetix.dorviRo.WinPc.DBAccess;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class OutlineStatusSys
    {
        public bool setOutLineListOrder(string thingId, string rId, string orderStr)
        {
            return new OutlineStatusDao().setOutLineListOrder(thingId, rId, orderStr);
        }

        public bool setOutLineListStatus(string thingId, string rId, emThingStatus status)
        {
            return new OutlineStatusDao().setOutLineListStatus(thingId, rId, status);
        }

        public static OutlineStatus get(string thingId, string thingRId)
        {
            return OutlineStatusDao.get(thingId, thingRId);
        }
    }
}
