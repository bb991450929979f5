namespace DashboardServer.Web.Managers
{
    using System;
    using System.Data;
    using System.IO;
    using System.Web.Hosting;

    using CommonServersLib;

    /// <summary>
    /// Base of the data stores: a typed DataSet kept as an XML file in the application folder. The
    /// backup file is read when the main one cannot be, and defaults are used when neither exists.
    /// </summary>
    public abstract class DataContext
    {
        public abstract string ConfigurationFile { get; }

        public abstract string BackupFile { get; }

        protected abstract DataSet Load();

        protected abstract DataSet LoadDefaultData();

        protected DataSet LoadDataSet(DataSet newSet)
        {
            Exception error = null;
            foreach (string file in new[] { ConfigurationFile, BackupFile })
            {
                string path = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, file);
                if (!File.Exists(path))
                {
                    continue;
                }
                try
                {
                    newSet.ReadXml(path, XmlReadMode.IgnoreSchema);
                    newSet.AcceptChanges();
                    return newSet;
                }
                catch (Exception e)
                {
                    LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, e);
                    newSet.Clear();
                    error = e;
                }
            }
            // Stored data that cannot be read is not replaced by the defaults.
            if (error != null)
            {
                throw error;
            }
            return LoadDefaultData();
        }

        protected static void SaveDataSet(string file, DataSet dataSet)
        {
            dataSet.WriteXml(file);
        }

        protected void Save(DataSet dataSet)
        {
            SaveDataSet(Path.Combine(HostingEnvironment.ApplicationPhysicalPath, ConfigurationFile), dataSet);
        }
    }
}
