/*
 * Event data that carries a Site and a flag telling whether the current client made the change.
 * Both values are set at construction and can only be read afterwards.
 */
using System;

namespace DashboardClient.DashboardClientService
{
    public class SiteEventArgs : EventArgs
    {
        Site _site;
        bool _changeByCurrClient;
        #region Ctor
        public SiteEventArgs(Site s, bool changeByCurrClient)
        {
           _site = s;
           _changeByCurrClient = changeByCurrClient;
        }
        #endregion
        #region Properties
       public Site ReferredSite
       {
           get
           {
               return _site;
           }
       }

       public bool ChangeByCurrClient
       {
           get
           {
               return _changeByCurrClient;
           }
       }
        #endregion
    }
}
