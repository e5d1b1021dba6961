/*
 * Reads and writes one row per ThingId and ThingRId pair in tbOutlineStatus, holding an outline's
 * list order string and its status filter. The two setters build an UPDATE that changes one column
 * plus LastModify, and they report success only when exactly one row changes, so they return false
 * until such a row exists. The static get looks the row up and, when none is found, inserts a
 * default row through add and returns it, so calling get first makes sure a row is there for the
 * setters.
 */
using System.Collections.Specialized;
using Selvetix.dorviRo.WinPc.Entity;


namespace Selvetix.dorviRo.WinPc.DBAccess
{
    /// <summary> 大纲状态 </summary>
    public sealed class OutlineStatusDao
    {
        public const string TB_OUTLINE_STATUS = "tbOutlineStatus";
       
        public const string THING_ID = "ThingId";
        /// <summary> 想法ReicResourceId </summary>
        public const string THING_RID = "ThingRId";
        public const string LIST_ORDER = "ListOrder";
        public const string LIST_STATUS = "ListStatus";


        public const string LAST_MODIFY = "LastModify";
        public const string CREATE_TIME = "CreateTime";

        /// <summary>
        /// Doubles each single quote so that a value placed between quotes in the hand-built WHERE
        /// clauses stays one literal. For example, O'Neil becomes O''Neil. A null value is returned
        /// as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        /// <summary> 设置顺序 </summary>
        public bool setOutLineListOrder(string thingId, string rId, string orderStr)
        {
            NameValueCollection columnCollection = new NameValueCollection();
            columnCollection.Add(LIST_ORDER, DAHelper.Q(orderStr));

            columnCollection.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));

            string sql = DAHelper.GetUpdateSql(TB_OUTLINE_STATUS
                    , columnCollection
                    ,"where " + THING_ID + "='" + EscapeSql(thingId)+"'"+" and "+THING_RID+"='"+ EscapeSql(rId) + "'"
                    );

            // The update matches on both keys, and the method returns false when no row or more
            // than one row is affected.
            return DAHelper.ExecNonQuery(sql) == 1;
        }



        /// <summary> 设置状态 </summary>
        public bool setOutLineListStatus(string thingId, string rId, emThingStatus status)
        {
            NameValueCollection columnCollection = new NameValueCollection();
            // Format "D" writes the enum's numeric value, which matches how add stores the status
            // and how get parses it back.
            columnCollection.Add(LIST_STATUS, status.ToString("D"));

            columnCollection.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));

            string sql = DAHelper.GetUpdateSql(TB_OUTLINE_STATUS
                    , columnCollection
                    , "where " + THING_ID + "='" + EscapeSql(thingId) + "'" + " and " + THING_RID + "='" + EscapeSql(rId) + "'"
                    );

            return DAHelper.ExecNonQuery(sql) == 1;
        }



        /// <summary>
        /// Called only from get when no row matches. The insert's row count is not checked, so the
        /// default model is returned even if the insert did not take effect.
        /// </summary>
        OutlineStatus add(string thingId,string thingRId)
        {
            OutlineStatus model = new OutlineStatus();

            // A new outline starts showing all statuses with an empty order string, and the status is stored
            // as its numeric value.
            model.ListStatus = emThingStatus.All;
            model.ListOrder = "";
            model.ThingRId = thingRId;
            model.ThingId = thingId;

            NameValueCollection columnCollection = new NameValueCollection();
            columnCollection.Add(THING_ID, DAHelper.Q(model.ThingId));
            columnCollection.Add(THING_RID, DAHelper.Q(model.ThingRId));
            columnCollection.Add(LIST_ORDER, DAHelper.Q(model.ListOrder));
            columnCollection.Add(LIST_STATUS, model.ListStatus.ToString("D"));

            columnCollection.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
            columnCollection.Add(CREATE_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));

            string insertSql = DAHelper.GetInsertSql(TB_OUTLINE_STATUS
                    , columnCollection);

            DAHelper.ExecNonQuery(insertSql);
            return model;
        }
        
        /// <summary> 获取 </summary>
        public static OutlineStatus get(string thingId, string thingRId)
        {
            string  getOklineSqlTemplate = "select * from tbOutlineStatus " +
                    "where ThingId=\'{0}\' and ThingRId=\'{1}\';";
            string sql = string.Format(getOklineSqlTemplate, EscapeSql(thingId), EscapeSql(thingRId));

            System.Data.DataRowView drv = DAHelper.GetRowBySql(sql);
            if(drv == null)
            {
                return new OutlineStatusDao().add(thingId,thingRId);
            }

            OutlineStatus model = new OutlineStatus();
            model.ThingId = thingId;
            model.ThingRId = thingRId;
            model.ListOrder = drv[LIST_ORDER].ToString();
            // The stored number is parsed as an int, narrowed to a byte, then cast to the enum. A
            // non-numeric value makes int.Parse throw.
            model.ListStatus = (emThingStatus)(byte)(int.Parse(drv[LIST_STATUS].ToString()));

            return model;
        }




    }
}
