/*
 * Holds the one shared list of sites, plus the selected site, and wraps the server calls that
 * change them. Add, update, delete and reorder send the request through ServerProxy and change the
 * local collection only inside the completion callback. Each change then raises SiteAdded,
 * SiteUpdated or SiteDeleted, carrying a flag that says whether the current client made it. The
 * update path also moves the site so the collection stays sorted by Order.
 */
using System;
using System.Collections.ObjectModel;
using DashboardClient.DashboardClientService;
using System.Linq;
using System.ComponentModel;
using Telerik.Windows.Controls;
using System.Windows;

namespace DashboardClient.UserObjects
{
    public class SiteController
    {
        public static int DEFAULT_SITE_ID = 1;

        public event EventHandler<SiteEventArgs> SiteUpdated;
        public event EventHandler<SiteEventArgs> SiteAdded;
        public event EventHandler<SiteEventArgs> SiteDeleted;

        private ObservableCollection<Site> _collection;
        private Site _selectedData;
        private static SiteController _instance = null;

        // private c'tor
        private SiteController()
        {
            _collection = new ObservableCollection<Site>();
        }

        // singleton
        public static SiteController Instance
        {
            // The instance is created on first access and reused afterwards.
            get
            {
                if (_instance == null)
                    _instance = new SiteController();

                return _instance;
            }
        }

        public ObservableCollection<Site> SitesCollection
        {
            get
            {
                return _collection;
            }
            set
            {
                _collection = value;
                OnPropertyChanged("SitesCollection");
            }
        }

        public Site SelectedSite
        {
            get
            {
                return _selectedData;
            }
            set
            {
                // Notifies only when a different value is assigned.
                if (_selectedData != value)
                {
                    _selectedData = value;
                    OnPropertyChanged("SelectedSite");
                }
            }
        }

        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// The caller's action runs with its context before SiteUpdated fires, and both run only
        /// after the server call completes.
        /// </summary>
        public void UpdateItem(Site site, Action<object> action, object context)
        {
            ServerProxy.Instance.DashboardClientService.UpdateSiteAsync(
                site,
                new CommonControlLib.PbAction<Action>(
                    () =>
                    {
                        if (action != null)
                        {
                            action(context);
                        }
                        RaiseUpdatedEvent(site, true);
                    },
                    new object[] { }
                    ));
        }

        public void RaiseUpdatedEvent(Site site, bool changeByCurrClient, bool reordered = false)
        {
            if (!reordered)
            {
                // reorderedIndex counts the other sites with a lower Order, which is the site's
                // position in Order-sorted sequence. Example: orders [1,2,5,7] where the second
                // site's order became 6: the count is 2, so the site is removed and reinserted at
                // 2, giving [1,5,6,7].
                var currSite = SitesCollection.FirstOrDefault(s => s.Id == site.Id);
                int reorderedIndex = SitesCollection.Where(s => s.Order < currSite.Order &&  s.Id != currSite.Id).Count();
                if (reorderedIndex != SitesCollection.IndexOf(currSite))
                {
                    SitesCollection.Remove(currSite);
                    SitesCollection.Insert(reorderedIndex, currSite);
                }
            }
            if (SiteUpdated != null)
            {
                SiteUpdated(this, new SiteEventArgs(site, changeByCurrClient));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal void DeleteSite(int siteId)
        {
            ServerProxy.Instance.DashboardClientService.DeleteSiteAsync(
                siteId,
                new CommonControlLib.PbAction<Action>(
                () =>
                {
                    // The site is looked up by id only after the server confirms the delete.
                    var site = _collection.FirstOrDefault(s => s.Id == siteId);
                    _collection.Remove(site);
                    RaiseDeletedEvent(site, true);
                },
                new object[] { }
                ));
        }

        public void RaiseDeletedEvent(Site site, bool changeByCurrClient)
        {
            if (SiteDeleted != null)
            {
                SiteDeleted(this, new SiteEventArgs(site, changeByCurrClient));
            }
        }

        /// <summary>
        /// Builds a new collection on each call, so sites added afterwards do not appear in it.
        /// </summary>
        internal ObservableCollection<SiteMapPinPoint> GetSitesLocation()
        {
            ObservableCollection<SiteMapPinPoint> sitesMapPoints = new ObservableCollection<SiteMapPinPoint>();
            foreach (var item in _collection)
            {
                sitesMapPoints.Add(new SiteMapPinPoint(item));
            }
            return sitesMapPoints;
        }

        internal void AddSite(Site site)
        {
            ServerProxy.Instance.DashboardClientService.AddSiteAsync(
                site, 
                new CommonControlLib.PbAction<Action<Site>>(
                    (Site newSite) => {
                        // The site object returned by the server, not the one passed in, is added,
                        // monitored and announced.
                        _collection.Add(newSite);
                        newSite.StartMonitoring();
                        RaiseAddedEvent(newSite, true);
                    },
                    new object[] { }));
        }

        internal void RaiseAddedEvent(Site site, bool changeByCurrClient)
        {
            if (SiteAdded != null)
            {
                SiteAdded(this, new SiteEventArgs(site, changeByCurrClient));
            }
        }

        internal void ReorderSites(DropPosition pos, Site site, Site movedSite)
        {
            ///////// if the movedSite position is replaced with another site a swap will be performed. otherwise
            ///////// the movedSite is entered before / after the site according to the pos (DropPosition)

            Site siteToSwap = null;
            // Example for Inside: with orders 1 to 5, dropping the site with Order 5 onto the one
            // with Order 2 searches orders 3 to 5 and picks 3, while Before picks 2. In the other
            // direction, Before with site Order 4 and moved Order 1 picks the last of orders 1 to
            // 3, so 3.
            if (pos == DropPosition.Inside)
            {
                
                if (site.Order < movedSite.Order)
                {
                    siteToSwap = SitesCollection.Where(s => s.Order > site.Order && s.Order <= movedSite.Order).OrderBy(s => s.Order).FirstOrDefault();
                }
                else
                {
                    siteToSwap = SitesCollection.Where(s => s.Order >= movedSite.Order && s.Order <= site.Order).OrderBy(s => s.Order).LastOrDefault();
                }

            }
            else if (pos == DropPosition.Before)
            {
                if (site.Order < movedSite.Order)
                {
                    siteToSwap = SitesCollection.Where(s => s.Order >= site.Order && s.Order <= movedSite.Order).OrderBy(s => s.Order).FirstOrDefault();
                }
                else
                {
                    siteToSwap = SitesCollection.Where(s => s.Order >= movedSite.Order && s.Order < site.Order).OrderBy(s => s.Order).LastOrDefault();
                }
            }
            // Positions other than Inside and Before, or no candidate found, leave everything
            // unchanged.
            if (siteToSwap == null)
            {
                return;
            }
            // Only the moved site's Order changes locally. The callback passes reordered true, so
            // its place in the collection is not re-sorted.
            movedSite.Order = siteToSwap.Order;
            ServerProxy.Instance.DashboardClientService.SetSiteOrderAsync(movedSite, new CommonControlLib.PbAction<Action>(
                            () => { RaiseUpdatedEvent(movedSite, true, true); },
                            new object[] { }));
        }
    }
}
