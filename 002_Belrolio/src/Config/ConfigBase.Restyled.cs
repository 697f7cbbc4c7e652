/*
 * Keeps one configuration object in memory, read from and written to an XML file with
 * XmlSerializer. The constructor stores the path and a default object, whose runtime type tells
 * the serializer what to read, then loads the file at once; a missing or invalid file therefore
 * makes construction throw. Save writes the current object and reloads it from disk.
 */
using System;
using System.IO;
using System.Timers;
using System.Xml.Serialization;

using Belrolio.Common;

namespace Belrolio.Config
{
    /// <summary>
    /// 配置基类
    /// </summary>
    public class ConfigBase
    {
        private string configFilePath;
        private DateTime updateTime;
        private object configInfo = null;
        private object lockHelper = new object();

        protected ConfigBase(string filePath, object defaultInfo)
        {
            ConfigFilePath = filePath;
            ConfigInfo = defaultInfo;
            Load();
        }

        public string ConfigFilePath
        {
            get { return configFilePath; }
            set { configFilePath = value; }
        }

        public DateTime UpdateTime
        {
            get { return updateTime; }
        }

        protected object ConfigInfo
        {
            get { return configInfo; }
            set { configInfo = value; }
        }

        private void Load()
        {
            // Records the file's last write time before reading it; Save refreshes this value by
            // calling Load.
            updateTime = File.GetLastWriteTime(configFilePath);

            // The lock serializes loads within this instance, while FileShare.ReadWrite still lets
            // other processes read or write the file meanwhile.
            lock (lockHelper)
            {
                FileStream fileStream = null;
                try
                {
                    //锁文件
                    fileStream = new FileStream(configFilePath, FileMode.Open,
                        FileAccess.Read, FileShare.ReadWrite);
                    // Uses the type of the current object, so ConfigInfo must not be null here;
                    // after Reset, Save fails on GetType until a new value is set.
                    XmlSerializer mySerializer = new XmlSerializer(configInfo.GetType());
                    ConfigInfo = mySerializer.Deserialize(fileStream);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally { if (fileStream != null) fileStream.Close(); }
            }
        }
        /// <summary>
        /// 保存配置文件信息
        /// </summary>
        /// <returns></returns>

        public bool Save()
        {
            bool bl = false;
            FileStream file = null;
            try
            {
                //锁文件
                file = new FileStream(ConfigFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                XmlSerializer _XmlSerializer = new XmlSerializer(this.ConfigInfo.GetType());
                _XmlSerializer.Serialize(file, this.ConfigInfo);
                bl = true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally { if (file != null) file.Close(); }
            // Reloading replaces ConfigInfo with a fresh copy read back from disk and updates
            // UpdateTime; the method returns true or throws, never false.
            Load();
            return bl;
        }

        public void Reset() { ConfigInfo = null; }
    }
}
