/*
 * Holds one administrator row as plain settable properties with no checks. The OleDb data layer
 * copies each property to and from the Belrolio_Admin column of the same name.
 */
using System;

namespace Belrolio.Model
{
    /// <summary>
    /// 实体类Admin
    /// </summary>
    public class Admin
    {
        public Admin()
        { }
        #region Model
        /// <summary>
        /// DateTime fields left unset stay DateTime.MinValue and ints stay 0, and those values are
        /// written as they are when the object is saved.
        /// </summary>
        private int _adminstatus;
        /// <summary>
        /// The data layer binds this as VarChar of 15, which is exactly the length of a dotted IPv4
        /// address such as 192.168.100.200.
        /// </summary>
        private string _lastloginip;
        private DateTime _lastlogintime;
        private DateTime _lastlogouttime;
        private int _logintimes;
        private string _password;
        /// <summary>
        /// UserName is the key the data layer matches on for lookups, updates and deletes.
        /// </summary>
        private string _username;
        /// <summary>
        /// 管理员状态
        /// </summary>
        public int AdminStatus
        {
            set { _adminstatus = value; }
            get { return _adminstatus; }
        }
        /// <summary>
        /// 最后登录IP
        /// </summary>
        public string LastLoginIP
        {
            set { _lastloginip = value; }
            get { return _lastloginip; }
        }
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public DateTime LastLoginTime
        {
            set { _lastlogintime = value; }
            get { return _lastlogintime; }
        }
        /// <summary>
        /// 最后退出时间
        /// </summary>
        public DateTime LastLogoutTime
        {
            set { _lastlogouttime = value; }
            get { return _lastlogouttime; }
        }
        /// <summary>
        /// 登录次数
        /// </summary>
        public int LoginTimes
        {
            set { _logintimes = value; }
            get { return _logintimes; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        #endregion Model

    }
}
