using System;

namespace Selvetix.dorviRo.WinPc.Entity
{
    /// <summary>
    /// Two entries are equal when both ThingId and ThingRId match. ListOrder and ListStatus are
    /// ignored, so entries that differ only in display state count as the same entry.
    /// </summary>
    public sealed class OutlineStatus : IEquatable<OutlineStatus>
    {
        #region 私有变量
        private string thingId;
        private string thingRId;
        private string listOrder = "";
        private emThingStatus listStatus = emThingStatus.All;
        #endregion

        public OutlineStatus()
        { 
        }

        #region 对象属性
        public string ThingId
        {
            get { return thingId; }
            set { thingId = value; }
        }

        public string ThingRId
        {
            get { return thingRId; }
            set { thingRId = value; }
        }

        public string ListOrder
        {
            get { return listOrder; }
            set { listOrder = value; }
        }

        public emThingStatus ListStatus
        {
            get { return listStatus; }
            set { listStatus = value; }
        }
        #endregion

        public bool Equals(OutlineStatus other)
        {
            //Check whether the compared object is null.
            if (Object.ReferenceEquals(other, null)) return false;

            //Check whether the compared object references the same data.
            if (Object.ReferenceEquals(this, other)) return true;

            //Check whether the ids are equal.
            return string.Equals(ThingId, other.ThingId) && string.Equals(ThingRId, other.ThingRId);
        }

        /// <summary>
        /// The hash uses only the two ids, so equal entries hash alike. XOR is symmetric, so
        /// swapping the ids gives the same hash, and identical ids hash to 0.
        /// </summary>
        public override int GetHashCode()
        {

            //Get hash code for the ThingId field if it is not null.
            int hashThingId = ThingId == null ? 0 : ThingId.GetHashCode();

            //Get hash code for the ThingRId field if it is not null.
            int hashThingRId = ThingRId == null ? 0 : ThingRId.GetHashCode();

            return hashThingId ^ hashThingRId;
        }

    }
}
