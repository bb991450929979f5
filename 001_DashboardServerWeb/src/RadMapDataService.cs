/*
 * Exposes MapsManager's tile addresses, map uploads and company icon handling as WCF operations
 * that ASP.NET compatibility mode allows. Each operation passes its arguments to the MapsManager
 * method of the same name. Every one but GetTileUri first calls
 * Authentication.CheckUserAuthentication, so a caller without a logged-in dashboard user gets its
 * SecurityException before MapsManager is reached. Any exception is written to the debug log when
 * that log is enabled, then rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using DashboardServer.Web.DataObjects;
using DashboardServer.Web.Managers;
using CommonServersLib;

namespace DashboardServer.Web
{
    /// <summary>
    /// Offline map tiles and the company icon, over MapsManager.
    /// </summary>
    [ServiceContract, AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class RadMapDataService
    {
        [OperationContract]
        public Uri GetTileUri(int zoomLevel, int tilePositionX, int tilePositionY)
        {
            // Tile addresses are served without the user check that the other five operations
            // make.
            try
            {
                return MapsManager.Instance.GetTileUri(zoomLevel, tilePositionX, tilePositionY);
            }
            catch (Exception e)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, e);
                // throw; rethrows the same exception with its original stack trace, so logging
                // does not change what reaches the caller.
                throw;
            }
        }

        [OperationContract]
        public string UploadFile(RemoteFileInfo request)
        {
            try
            {
                // The check comes first, so an unauthenticated upload never reaches MapsManager,
                // and the resulting SecurityException is logged like any other error.
                Authentication.CheckUserAuthentication();
                return MapsManager.Instance.UploadFile(request);
            }
            catch (Exception e)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        [OperationContract]
        public void ConfirmUploadFile(string requestfilename, bool confirmed)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The confirmed flag is passed on unchanged; what it does to the upload is decided
                // in MapsManager.
                MapsManager.Instance.ConfirmUploadFile(requestfilename, confirmed);
            }
            catch (Exception e)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        [OperationContract]
        public void RestoreMaps()
        {
            try
            {
                Authentication.CheckUserAuthentication();
                MapsManager.Instance.RestoreMaps();
            }
            catch (Exception e)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        [OperationContract]
        public Dictionary<int, Uri> SetCompanyIcon(RemoteFileInfo uploadRequestInfo)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // Returns the icon addresses keyed by mode, the same Dictionary<int, Uri> shape
                // that DataObjectManager.UpdateCompanyIcons takes.
                return MapsManager.Instance.SetCompanyIcon(uploadRequestInfo);
            }
            catch (Exception e)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        [OperationContract]
        public void ClearCompanyIcon()
        {
            try
            {
                Authentication.CheckUserAuthentication();
                MapsManager.Instance.ClearCompanyIcon();
            }
            catch (Exception e)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }
    }
}
