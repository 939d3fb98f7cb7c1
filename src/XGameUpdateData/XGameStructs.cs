/*
 * Plain data containers for update information. UpdateStruct holds package versions, server info
 * and per-platform download URLs. Each UpdatePackageInfo lists AppUpdateInfo entries, and each of
 * those lists UpdateInfo file records. Every list starts non-null through a constructor or field
 * initializer. Most string fields start empty, but AppUpdateInfo.version starts null.
 */
using System.Collections.Generic;

namespace XGameUpdateData
{
    public class UpdateStruct
    {
        public List<UpdatePackageInfo> update_package_info;
        public List<SvrInfo> svr_info = new List<SvrInfo>();
        public List<PackageURL> package_url = new List<PackageURL>();

        public UpdateStruct()
        {
            update_package_info = new List<UpdatePackageInfo>();
        }
    }

    public class SvrInfo
    {
        /// <summary>
        /// This starts at 1, while AppUpdateInfo.appNameIndex starts at 0.
        /// </summary>
        public int appNameIndex = 1;
        public string version = "";
        public SvrInfo()
        {
        }

    }

    public class PackageURL
    {
        public int platform;
        public string version = "";
        public string m_maxVersion = "";
        public string update_url = "";
        public string m_updateDesc = "";
        public PackageURL()
        {
        }
    }

    public class UpdatePackageInfo
    {
        public string version;
        /// <summary>
        /// It starts empty, so readers can iterate it without a null check unless it is reassigned.
        /// </summary>
        public List<AppUpdateInfo> app_update_info;

        public UpdatePackageInfo()
        {
            version = "";
            app_update_info = new List<AppUpdateInfo>();
        }
    }

    public class AppUpdateInfo
    {
        public int appNameIndex;
        public int m_testSvrID;
        /// <summary>
        /// This is the only string field here left unset by its constructor, so it is null until
        /// assigned.
        /// </summary>
        public string version;
        public bool ignore;
        public bool ipack;
        public List<UpdateInfo> UpdateInfo;

        public AppUpdateInfo()
        {
            appNameIndex = 0;
            m_testSvrID = 0;
            UpdateInfo = new List<UpdateInfo>();
        }
    }

    public class UpdateInfo
    {
        public string name;
        public int size;
        public string md5;
        /// <summary>
        /// desize and demd5 form a second size/hash pair beside size and md5, starting at 0 and
        /// empty.
        /// </summary>
        public int desize;
        public string demd5;

        public UpdateInfo()
        {
            name = "";
            size = 0;
            md5 = "";
            desize = 0;
            demd5 = "";
        }
    }
}
