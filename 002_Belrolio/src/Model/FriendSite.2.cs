using System;
namespace Belrolio.Model
{
    /// <summary>
    /// 数据库表FriendSite实体类
    /// </summary>
    [Serializable]
    public class FriendSite
    {
        private bool passed = true;
        private int siteID;
        private string siteName;
        private string siteURL;
        private string siteIntro;
        private string logoURL;
        private DateTime adTime;
        private DateTime endTime;
        private int hits = 0;
        private int linkType = 0;
        private int? orderID = 0;

        public FriendSite()
        { }
        public DateTime AddTime
        {
            set { adTime = value; }
            get { return adTime; }
        }
        public DateTime EndTime
        {
            set { endTime = value; }
            get { return endTime; }
        }
        public int Hits
        {
            set { hits = value; }
            get { return hits; }
        }
        public int LinkType
        {
            set { linkType = value; }
            get { return linkType; }
        }
        public string LogoUrl
        {
            set { logoURL = value; }
            get { return logoURL; }
        }
        public int? OrderID
        {
            set { orderID = value; }
            get { return orderID; }
        }
        public bool Passed
        {
            set { passed = value; }
            get { return passed; }
        }
        public int SiteID
        {
            set { siteID = value; }
            get { return siteID; }
        }
        public string SiteIntro
        {
            set { siteIntro = value; }
            get { return siteIntro; }
        }
        public string SiteName
        {
            set { siteName = value; }
            get { return siteName; }
        }
        public string SiteUrl
        {
            set { siteURL = value; }
            get { return siteURL; }
        }
    }
}
