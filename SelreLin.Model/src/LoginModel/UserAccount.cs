/*
 * Keeps the logged-in account's type, organization, opening period and equipment list in one
 * lazily created process-wide instance. GetInstance builds it on first call; after that, values
 * are written through plain setters and read by IsParentAccount and IsAuthorityExpired, which
 * decide from type and facilityOpen.
 */
using System;
using System.Collections.Generic;

namespace SelreLin.Model.LoginModel
{
    public class UserAccount
    {
        private static UserAccount instance;
        private static object _lock = new object();
        private string id;
        private  int type;
        private string organization;
        private  int facilityOpen;
        private string openStartTime;
        private string openEndTime;
        private List<Equipment> equipmentList;

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each creating one.
        /// </summary>
        public static UserAccount GetInstance()
        {
            if (instance == null)
            {
                lock (_lock)
                {
                    if (instance == null)
                    {
                        instance = new UserAccount();
                    }
                }
            }
            return instance;
        }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Organization
        {
            get { return organization; }
            set { organization = value; }
        }

        public int FacilityOpen
        {
            get { return facilityOpen; }
            set { facilityOpen = value; }
        }

        public string OpenStartTime
        {
            get { return openStartTime; }
            set { openStartTime = value; }
        }

        public string OpenEndTime
        {
            get { return openEndTime; }
            set { openEndTime = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public List<Equipment> EquipmentList { get => equipmentList; set => equipmentList = value; }

        /// <summary>
        /// Only type 1 counts as a parent account; 0 or any other value returns false.
        /// </summary>
        public bool IsParentAccount()
        {
            if (this.type == 1)
            {
                return true;
            }else
            {
                return false;
            }
        }

        /**
         * 判断权限是否到期
         */
        public bool IsAuthorityExpired()
        {
            // 0 means expired; 1 compares now with openEndTime, so an end of tomorrow gives false
            // and one of yesterday true; any other value falls through to true. Convert.ToDateTime
            // turns a null end time into DateTime.MinValue, which reads as expired, and throws on
            // text it cannot parse.
            if (this.facilityOpen == 0)
            {
                return true;
            }else if(this.facilityOpen == 1)
            {
                DateTime et = Convert.ToDateTime(this.openEndTime);
                if (DateTime.Now > et)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;

        }
    }
}
