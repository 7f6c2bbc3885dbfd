/*
 * Process-wide account record reached through GetInstance, which creates one UserAccount lazily
 * and then keeps returning the same object. It stores the ID, type, organization, access-window
 * settings and an equipment list. IsParentAccount tests the type, and IsAuthorityExpired decides
 * from facilityOpen and openEndTime whether access has lapsed.
 */
using System;
using System.Collections.Generic;
using SelreLin.Model.LoginModel;

namespace SelreLin.Model.AppModel
{
    public   class UserAccount
    {

        private static object _lock = new object();
        private static UserAccount instance { get; set; }
       
        public static UserAccount GetInstance()
        {
            // The outer null check skips the lock once the instance exists; the inner check stops
            // a thread that waited on the lock from creating a second instance.
            if (instance==null)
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

        //账户id
        private string id;

        //账户类型
        private int type;

        
        private string organization;

        //是否无限时
        private int facilityOpen;

        //开始时间
        private string openStartTime;

        //截止时间
        private string openEndTime;
        
        //设置器材列表
        private List<Equipment> equipmentList;
        public int Type { get => type; set => type = value; }
        public String Organization { get => organization; set => organization = value; }
        public int FacilityOpen { get => facilityOpen; set => facilityOpen = value; }
        public string OpenStartTime { get => openStartTime; set => openStartTime = value; }
        public string OpenEndTime { get => openEndTime; set => openEndTime = value; }
        public List<Equipment> EquipmentList { get => equipmentList; set => equipmentList = value; }
        public string Id { get => id; set => id = value; }

        //判断是否为大账号
        public bool IsParentAccount()
        {
            if(type==1)
            {
                return true;
            }
            return false;
        }

        //判断使用期限是否到期
        public bool IsAuthorityExpired()
        {
            // Only facilityOpen 0 can yield false: openEndTime is parsed and the result is true
            // once the local time is past it. A null end time converts to DateTime.MinValue and so
            // returns true, and unparseable text throws FormatException; 1 and any other value
            // return true.
            if(facilityOpen==1)
            {
                return true;
            }else if(facilityOpen==0){
                DateTime activeDateTime = Convert.ToDateTime(openEndTime);
                if(DateTime.Now>activeDateTime)
                {
                    return true;
                }else
                {
                    return false;
                }
            }else
            {
                return true;
            }
        }

    }
}
