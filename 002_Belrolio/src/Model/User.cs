/*
 * Holds one user account record as private fields behind plain get/set properties with no checks,
 * so any value, including a negative Balance or a null UserName, is accepted.
 * DataReaderToModel.ToUser fills every property from a row except ProductNum. ToUser never sets
 * ProductNum, so it stays 0 unless a caller assigns it.
 */
using System;

namespace Belrolio.Model
{
    /// <summary>
    /// 实体类User
    /// </summary>
    public class User
    {
        /// <summary>
        /// The empty constructor leaves the ints at 0, the strings at null and both DateTime fields
        /// at DateTime.MinValue.
        /// </summary>
        public User()
        { }
        #region Model
        /// <summary>
        /// UserID and UserName are independent fields; nothing here ties one to the other or
        /// enforces uniqueness.
        /// </summary>
        private int _userid;
        private string _username;
        /// <summary>
        /// Password is held exactly as assigned; this class does not transform or compare it.
        /// </summary>
        private string _password;
        private string _email;
        private string _realname;
        private string _address;
        private string _tel;
        private string _qq;
        private string _msn;
        private string _hi;
        private string _question;
        private string _answer;
        /// <summary>
        /// Balance is an int, so it holds whole values only, up to int.MaxValue (2147483647).
        /// </summary>
        private int _balance;
        /// <summary>
        /// UserStatus is a bare int with no named values here; ToUser copies it as parsed from the
        /// UserStatus column.
        /// </summary>
        private int _userstatus;
        private int _logintimes;
        private string _lastloginip;
        /// <summary>
        /// DateTime is a value type, so a login or registration time that was never set reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _lastlogintime;
        private DateTime _regtime;
        /// <summary>
        /// RegIP and LastLoginIP are strings with no format check, so any text can appear,
        /// including "" from a NULL column.
        /// </summary>
        private string _regip;
        private int _productnum;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserID
        {
            set { _userid = value; }
            get { return _userid; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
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
        /// Email
        /// </summary>
        public string Email
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string Realname
        {
            set { _realname = value; }
            get { return _realname; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        /// <summary>
        /// QQ
        /// </summary>
        public string QQ
        {
            set { _qq = value; }
            get { return _qq; }
        }
        /// <summary>
        /// MSN
        /// </summary>
        public string Msn
        {
            set { _msn = value; }
            get { return _msn; }
        }
        /// <summary>
        /// 百度Hi
        /// </summary>
        public string Hi
        {
            set { _hi = value; }
            get { return _hi; }
        }
        /// <summary>
        /// 密码提示问题
        /// </summary>
        public string Question
        {
            set { _question = value; }
            get { return _question; }
        }
        /// <summary>
        /// 密码提示答案
        /// </summary>
        public string Answer
        {
            set { _answer = value; }
            get { return _answer; }
        }
        /// <summary>
        /// 积分
        /// </summary>
        public int Balance
        {
            set { _balance = value; }
            get { return _balance; }
        }
        /// <summary>
        /// 用户状态
        /// </summary>
        public int UserStatus
        {
            set { _userstatus = value; }
            get { return _userstatus; }
        }
        /// <summary>
        /// 登录次数
        /// </summary>
        public int LoginTimes
        {
            // LoginTimes is a plain counter; nothing in this class increments it.
            set { _logintimes = value; }
            get { return _logintimes; }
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
        /// 注册时间
        /// </summary>
        public DateTime RegTime
        {
            set { _regtime = value; }
            get { return _regtime; }
        }
        /// <summary>
        /// 注册IP
        /// </summary>
        public string RegIP
        {
            set { _regip = value; }
            get { return _regip; }
        }
        /// <summary>
        /// 发布的商品数(表中无此列)
        /// </summary>
        public int ProductNum
        {
            set { _productnum = value; }
            get { return _productnum; }
        }
        #endregion Model

    }
}
