/*
 * Keeps the user's list of frequently used outline things, stored through ConfigSys as
 * "thingId,recurId" strings, plus a static cache of the matching Thing objects.
 * getOftenThingsCache rebuilds the cache only when it is null. The rebuild looks up each stored
 * ID, drops entries whose thing is missing, deleted, not an outline or repeated, and writes the
 * pruned list back. Every add or delete method edits the stored ID list, sets the cache to null so
 * the next read rebuilds it, and raises the static OftenOutlineChanged event.
 */
using System;
using System.Collections.Generic;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    public sealed class OutlineHelper
    {
        public const string KEY_OFTEN_OUTLINE = "OftenOutline";
        public const string KEY_SEARCH_OUTLINE = "SearchOutline";
        /// <summary>
        /// Joins ThingId and RecurId in each stored entry; for example, thing "T1" with RecurId
        /// "R2" is stored as "T1,R2".
        /// </summary>
        private const char ID_SPLIT_CAR = ',';

        /// <summary>
        /// Shared by all instances; null marks it as stale and makes the next getOftenThingsCache
        /// call rebuild it from config.
        /// </summary>
        private static IList<Thing> oftenThingsCache = null;
        public static IList<Thing> getOftenThingsCache()
        {
            // A throwaway instance runs the private rebuild, which assigns the static field
            // directly.
            if (oftenThingsCache == null)
                new OutlineHelper().buildOftenOutline();

            return oftenThingsCache;
        }

        public void clearOftenThingsCache()
        {
            oftenThingsCache = null;
        }

        private void buildOftenOutline()
        {
            oftenThingsCache = null;
            oftenThingsCache = new List<Thing>();
            IList<string> ls = ConfigSys.getOftenOutLineID();
            IList<string> lsDel = new List<string>();
            ThingSys sys = new ThingSys();
            foreach (string id in ls)
            {
                if (string.IsNullOrEmpty(id))
                    continue;

                // An entry without a comma splits into one element, so RecurId falls back to
                // empty; "T1" is looked up as GetBase("T1", "").
                string[] re = id.Split(ID_SPLIT_CAR);
                Thing t = ThingSys.GetBase(re[0], re.Length < 2 ? "" : re[1]);
                // Bad or repeated entries are collected here and removed after the loop, because
                // ls is being enumerated.
                if (t == null || t.IsDel || !t.IsOutline || isHasTheThing(oftenThingsCache, t))
                    lsDel.Add(id);
                else
                    oftenThingsCache.Add(t);
            }
            // Config is written back only when at least one entry was pruned.
            if (lsDel.Count > 0)
            {
                foreach (string id in lsDel)
                    ls.Remove(id);

                ConfigSys.setOftenOutLineID(ls);
            }
        }

        private bool isHasTheThing(IList<Thing> ls, Thing t)
        {
            bool r = false;
            foreach (Thing tt in ls)
                if (t.Equals(tt))
                {
                    r = true;
                    break;
                }
            return r;
        }

        public void addToOftenOutline(Thing t)
        {
            // This check reads the cache, which may first be rebuilt from config.
            if (isInOftenOutline(t))
                return;

            IList<string> ls = ConfigSys.getOftenOutLineID();
            ls.Add(t.ThingId + ID_SPLIT_CAR + t.RecurId);
            ConfigSys.setOftenOutLineID(ls);
            // Setting the cache to null makes the next read pick up the new ID list.
            oftenThingsCache = null;
            if (OftenOutlineChanged != null)
                OftenOutlineChanged(this, EventArgs.Empty);
        }

        public void addToOftenOutline(IList<Thing> ls)
        {
            IList<string> lsId = ConfigSys.getOftenOutLineID();
            foreach (Thing t in ls)
            {
                // Things already in the cached list are not added again.
                if (!isInOftenOutline(t))
                    lsId.Add(t.ThingId + ID_SPLIT_CAR + t.RecurId);
            }
            ConfigSys.setOftenOutLineID(lsId);
            oftenThingsCache = null;
            if (OftenOutlineChanged != null)
                OftenOutlineChanged(this, EventArgs.Empty);
        }

        public void delFromOftenOutline(Thing t)
        {
            IList<string> ls = ConfigSys.getOftenOutLineID();
            // Only an entry whose string exactly matches "ThingId,RecurId" is removed; if none
            // matches, the list is unchanged.
            ls.Remove(t.ThingId + ID_SPLIT_CAR + t.RecurId);
            ConfigSys.setOftenOutLineID(ls);
            oftenThingsCache = null;
            if (OftenOutlineChanged != null)
                OftenOutlineChanged(this, EventArgs.Empty);
        }

        public void delFromOftenOutline(IList<Thing> ls)
        {
            IList<string> lsId = ConfigSys.getOftenOutLineID();
            foreach (Thing t in ls)
                lsId.Remove(t.ThingId + ID_SPLIT_CAR + t.RecurId);
            ConfigSys.setOftenOutLineID(lsId);
            oftenThingsCache = null;
            if (OftenOutlineChanged != null)
                OftenOutlineChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Static so callers can test membership without an instance; it compares with Thing.Equals
        /// against the possibly rebuilt cache.
        /// </summary>
        public static bool isInOftenOutline(Thing t)
        {
            IList<Thing> ls = getOftenThingsCache();
            bool r = false;
            foreach (Thing tt in ls)
                if (tt.Equals(t))
                {
                    r = true;
                    break;
                }
            return r;
        }

        /// <summary>
        /// Static, so subscribers are notified of changes made through any OutlineHelper instance.
        /// </summary>
        public static event EventHandler OftenOutlineChanged = null;

        public Tag getOftenTag()
        {
            return new Tag
            {
                TagId = KEY_OFTEN_OUTLINE,
                TagType = emTagType.Outline
            };
        }
    }
}
