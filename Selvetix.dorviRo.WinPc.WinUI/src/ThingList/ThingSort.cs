/*
 * Sorts lists of Thing entities. SortData picks one of sixteen paired comparison methods from the
 * requested field and direction, while SortListByIdStartDate and SortListTree apply fixed
 * orderings. Each public method copies the input into a new List and sorts the copy. The time,
 * title and last-edit comparers share one shape: null items first, then ThingType ascending, then
 * the chosen key, then Priority, then CreateTime. List.Sort is not stable, so these tie-breaks
 * narrow the cases where equal-key items end up in an order that depends on the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvetix.dorviRo.WinPc.Entity;
using System.Windows.Forms;
using Selvetix.dorviRo.WinPc.WinUI.Comm;
using Selvetix.dorviRo.WinPc.Sys;

namespace Selvetix.dorviRo.WinPc.WinUI.ThingList
{
    /// <summary>
    /// Stateless holder of static sorting helpers; every private comparer is reached only through
    /// the three public sort methods.
    /// </summary>
    public class ThingSort
    {
        /// <summary>
        /// Returns a new sorted list, or null when list is null. order.OrderField picks the
        /// comparer pair and order.OrderDir picks its ascending or descending member; a field not
        /// listed in the switch throws.
        /// </summary>
        public static IList<Thing> SortData(ThingsOrderParam order, IList<Thing> list)
        {
            if (list == null) 
                return null;

            // Any direction other than Asc is treated as descending.
            bool IsAsc = order.OrderDir == emThingsOrderDir.Asc;
            // ToList copies the items, so sorting never reorders the caller's list.
            List<Thing> tList = list.ToList();
            switch (order.OrderField)
            {
                case emThingsOrderField.StartTime:
                    if(IsAsc)
                        tList.Sort(StartTimeAscComparison);
                    else
                        tList.Sort(StartTimeDescComparison);
                    break;
                case emThingsOrderField.EndTime:
                    if (IsAsc)
                        tList.Sort(EndTimeAscComparison);
                    else
                        tList.Sort(EndTimeDescComparison);
                    break;
                case emThingsOrderField.Level:
                // Tag shares the Level comparers, so sorting by tag orders by Priority.
                case emThingsOrderField.Tag:
                    if (IsAsc)
                        tList.Sort(LevelAscComparison);
                    else
                        tList.Sort(LevelDescComparison);
                    break;
                case emThingsOrderField.Title:
                    if (IsAsc)
                        tList.Sort(TitleAscComparison);
                    else
                        tList.Sort(TitleDescComparison);
                    break;
                case emThingsOrderField.CompleteTime:
                    if (IsAsc)
                        tList.Sort(CompleteTimeAscComparison);
                    else
                        tList.Sort(CompleteTimeDescComparison);
                    break;
                case emThingsOrderField.LastEdit:
                    if (IsAsc)
                        tList.Sort(LastEditAscComparison);
                    else
                        tList.Sort(LastEditDescComparison);
                    break;
                case emThingsOrderField.CreateTime:
                    if (IsAsc)
                        tList.Sort(CreateTimeAscComparison);
                    else
                        tList.Sort(CreateTimeDescComparison);
                    break;
                case emThingsOrderField.Custom:
                    if (IsAsc) 
                        tList.Sort(CustomAscComparison);
                    else
                        tList.Sort(CustomDescComparison);
                    break;
                default:
                    throw new Exception("not exist the emOrderFilder class");
            }
            return tList;
        }

        /// <summary>
        /// Orders by ThingId ascending regardless of the flag; isStartDateAsc only sets the
        /// direction of DTStart among items with the same ThingId. Null entries go last in both
        /// directions.
        /// </summary>
        public static IList<Thing> SortListByIdStartDate(IList<Thing> things, bool isStartDateAsc)
        {
            List<Thing> tmpThings = things.ToList();
            if (isStartDateAsc)
                tmpThings.Sort(IdStartTimeAscComparison);
            else
                tmpThings.Sort(IdStartTimeDescComparison);
            return tmpThings;
        }

        /// <summary>
        /// Orders by SortNumber ascending, then higher Priority first, then earlier CreateTime
        /// first, with null items last.
        /// </summary>
        public static IList<Thing> SortListTree(IList<Thing> things)
        {
            List<Thing> tmpThings = things.ToList();
            tmpThings.Sort(TreeComparison);
            return tmpThings;
        }

        private static int TreeComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            // Positions are compared directly, so any fractional gap keeps its order. Only equal
            // positions fall through to Priority.
            int result = a.SortNumber.CompareTo(b.SortNumber);
            // The reversed subtraction puts higher Priority first: a.Priority 1 and b.Priority 3
            // give 2, so b sorts before a.
            if (result == 0)
                result = b.Priority - a.Priority;

            // Last tie-break: earlier CreateTime first.
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);

            return result;
        }
        private static int IdStartTimeDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            // ThingId stays ascending in both directions; only the DTStart tie-break is negated.
            int result = a.ThingId.CompareTo(b.ThingId);
            if (result == 0)
                result = -DateTimeSys.Comparer(a.DTStart,b.DTStart);

            return result;
        }
        private static int IdStartTimeAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = a.ThingId.CompareTo(b.ThingId);
            if (result == 0)
                result = DateTimeSys.Comparer(a.DTStart, b.DTStart);

            return result;
        }

        /// <summary>
        /// Plain ascending CreateTime comparison used as the final tie-break by every comparer;
        /// callers have already handled null items.
        /// </summary>
        private static int getCreateTimeAscCompare(Thing a, Thing b)
        {
            int result = 0;
            DateTime aTime = a.CreateTime;
            DateTime bTime = b.CreateTime;
            result = aTime.CompareTo(bTime);
            return result;
        }

        /// <summary>
        /// Returns b.Priority - a.Priority, negated when isAsc is false. Every call here passes
        /// false, which yields a.Priority - b.Priority: a at 2 and b at 5 gives -3, so the lower
        /// Priority value sorts first.
        /// </summary>
        private static int getLevelDescCompare(Thing a, Thing b, bool isAsc)
        {
            int result = b.Priority - a.Priority ;
            if(!isAsc)
                return -result;
            return result;
        }
        /// <summary>
        /// Items without a DTStart sort after dated ones, and the whole result, including that
        /// rule, is negated when isAsc is false. The Level and Custom comparers call it with true.
        /// </summary>
        private static int getStartTimeAscCompare(Thing a, Thing b,bool isAsc)
        {
            int result;
            DateTime? aTime = a.DTStart;
            DateTime? bTime = b.DTStart;
            if (!aTime.HasValue && !bTime.HasValue)
                result = 0;
            else if (!aTime.HasValue)
                result = 1;
            else if (!bTime.HasValue)
                result = -1;
            else
                result = DateTimeSys.Comparer(aTime, bTime);
            
            if(!isAsc)
                return -result;
            return result;
        }

        /// <summary>
        /// Ascending start-time order with null items last. Items are first grouped by ThingType in
        /// ascending enum order, so two types never interleave.
        /// </summary>
        private static int StartTimeAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            // Example: ThingType values 0 and 2 give -2, so the type-0 item comes first whatever
            // the requested direction.
            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = DateTimeSys.Comparer(a.DTStart, b.DTStart);
            // Ties on DTStart fall back to lower Priority first, then earlier CreateTime.
            if (result == 0)
                result = getLevelDescCompare(a, b,false);
            if(result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result;
        }

        /// <summary>
        /// Descending mirror of the start-time comparer. Null items move to the front and only the
        /// DTStart step is negated; the ThingType grouping and the Priority and CreateTime
        /// tie-breaks keep their ascending order.
        /// </summary>
        private static int StartTimeDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = -DateTimeSys.Comparer(a.DTStart, b.DTStart);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result; 
        }

        /// <summary>
        /// Same structure as the start-time comparer but keyed on DTEnd.
        /// </summary>
        private static int EndTimeAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = DateTimeSys.Comparer(a.DTEnd, b.DTEnd);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);

            return result;
        }
        /// <summary>
        /// Descending DTEnd with null items first; ThingType and the tie-breaks stay ascending.
        /// </summary>
        private static int EndTimeDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = -DateTimeSys.Comparer(a.DTEnd, b.DTEnd);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result; 
        }
        /// <summary>
        /// Keyed on DTFinish, which the switch uses for the CompleteTime field; null items last.
        /// </summary>
        private static int CompleteTimeAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = DateTimeSys.Comparer(a.DTFinish, b.DTFinish);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);

            return result;
        }
        /// <summary>
        /// Descending DTFinish with null items first; the tie-breaks stay ascending.
        /// </summary>
        private static int CompleteTimeDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = -DateTimeSys.Comparer(a.DTFinish, b.DTFinish);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result;  
        }
        /// <summary>
        /// Keyed on LastEditTime through its own CompareTo rather than DateTimeSys.Comparer.
        /// </summary>
        private static int LastEditAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = a.LastEditTime.CompareTo(b.LastEditTime);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result; 
        }
        /// <summary>
        /// Descending LastEditTime with null items first; ThingType and the tie-breaks stay
        /// ascending.
        /// </summary>
        private static int LastEditDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = -a.LastEditTime.CompareTo(b.LastEditTime);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result;  
        }
        /// <summary>
        /// Keyed on CreateTime, with lower Priority as the tie-break.
        /// </summary>
        private static int CreateTimeAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = a.CreateTime.CompareTo(b.CreateTime);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result; 
        }
        /// <summary>
        /// Descending CreateTime with null items first.
        /// </summary>
        private static int CreateTimeDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = -a.CreateTime.CompareTo(b.CreateTime);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result;   
        }
        /// <summary>
        /// Keyed on Title through its CompareTo; ties fall back to lower Priority, then earlier
        /// CreateTime.
        /// </summary>
        private static int TitleAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = a.Title.CompareTo(b.Title);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result; 
        }
        /// <summary>
        /// Descending Title with null items first; the tie-breaks stay ascending.
        /// </summary>
        private static int TitleDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = -a.Title.CompareTo(b.Title);
            if (result == 0)
                result = getLevelDescCompare(a, b, false);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result; 
        }
        /// <summary>
        /// Lower Priority values first; ties go to earlier DTStart with undated items last, then
        /// earlier CreateTime.
        /// </summary>
        private static int LevelAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = a.Priority - b.Priority;
            if (result == 0)
                result = getStartTimeAscCompare(a, b,true);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result; 
        }

        /// <summary>
        /// Higher Priority first and null items first, while the DTStart and CreateTime tie-breaks
        /// stay ascending.
        /// </summary>
        private static int LevelDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = b.Priority - a.Priority;
            if (result == 0)
                result =getStartTimeAscCompare(a, b, true);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result;  
        }
        /// <summary>
        /// Keyed on SortNumber ascending; ties go to earlier DTStart with undated items last, then
        /// earlier CreateTime.
        /// </summary>
        private static int CustomAscComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return 1;
            if (b == null)
                return -1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = a.SortNumber.CompareTo(b.SortNumber);
            if (result == 0)
                result = getStartTimeAscCompare(a, b, true);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result;  
        }
        /// <summary>
        /// Descending SortNumber with null items first; the DTStart and CreateTime tie-breaks are
        /// unchanged.
        /// </summary>
        private static int CustomDescComparison(Thing a, Thing b)
        {
            if (a == null && b == null)
                return 0;
            if (a == null)
                return -1;
            if (b == null)
                return 1;

            int result = (int)a.ThingType - (int)b.ThingType;
            if (result != 0)
                return result;
            result = -a.SortNumber.CompareTo(b.SortNumber);
            if (result == 0)
                result = getStartTimeAscCompare(a, b, true);
            if (result == 0)
                result = getCreateTimeAscCompare(a, b);
            return result;  
        }

    }
}
