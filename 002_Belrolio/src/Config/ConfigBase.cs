/*
 * Reads one configuration object from an XML file with XmlSerializer and writes it back. The
 * constructor stores a default object only so that its runtime type can steer deserialization, and
 * Load then replaces it with the file's contents. Save writes the current object and reloads it,
 * which also refreshes UpdateTime from the file's last write time.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Belrolio.Config
{
	public class ConfigBase
	{
		private string configFilePath;
		public string ConfigFilePath
		{
			set{configFilePath=value;}
			get{return configFilePath;}
		}
		private DateTime updateTime;
		public DateTime UpdateTime
		{
			get{return updateTime;}
		}
		private object configInfo=null;
		protected object ConfigInfo
		{
			set{configInfo=value;}
			get{return configInfo;}
		}


		protected ConfigBase(string filePath,object  defaultInfo)
		{
			ConfigFilePath=filePath;
			ConfigInfo=defaultInfo;
			Load();
		}
		private object lockHelper=new object();
		private void Load() 
		{
			updateTime=File.GetLastWriteTime(configFilePath);			
			lock(lockHelper)
			{
				FileStream fs=null;
				try
				{
					fs=new FileStream(configFilePath,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
					// The serializer type comes from the object held now, so that object must be
					// non-null here; on first load the constructor's default object ensures this.
					XmlSerializer xmlSer = new XmlSerializer(configInfo.GetType());
					ConfigInfo= xmlSer.Deserialize(fs);
				}
				catch(Exception ex)
				{
					throw ex;
				}
				finally
				{
					if(fs!=null)
					{
						fs.Close();
					}
				}
			}

		}

		public bool Save()
		{
			bool result=false;
			FileStream fs=null;
			try
			{
				 // FileMode.Create empties an existing file first. Save either returns true or
				 // lets the exception escape, and its final Load rereads what was just written.
				 fs=new FileStream(ConfigFilePath,FileMode.Create,FileAccess.Write,FileShare.ReadWrite);
					XmlSerializer xmlSer = new XmlSerializer(ConfigInfo.GetType());
					xmlSer.Serialize(fs,ConfigInfo);	
					result=true;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(fs!=null)
				{
					fs.Close();
				}				
			}
			Load();
			return result;
		}

		public void Reset()
		{
			ConfigInfo=null;
		}

	}
}
