/*
 * Represents a map site with its order, its position and the servers placed at it, and converts it
 * to and from DashboardConfig.SiteRow. Longitude and Latitude check their Range attributes on
 * every set, so sites built from rows or by DefaultSite are validated too. GetSite and GetSites
 * open a DashboardContext, find rows by id and build new sites through FromSiteRow.
 */
namespace DashboardServer.Web.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;

    using CommonServersLib.Utility;

    using DashboardServer.Web.Managers;

    public class Site : SupportChanges
    {
        private System.Collections.Generic.List<Server> _servers = new System.Collections.Generic.List<Server>();
        private string _name;
        private int _order;
        private double _longitude;
        private double _latitude;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public int Order
        {
            get
            {
                return this._order;
            }
            set
            {
                this._order = value;
            }
        }

        public System.Collections.Generic.List<Server> Servers
        {
            get
            {
                return this._servers;
            }
            set
            {
                this._servers = value;
            }
        }


        [Range(-180, 180, ErrorMessage = "Illegal item position")]
        public double Longitude
        {
            get
            {
                return this._longitude;
            }
            set
            {

                // ValidateProperty throws a ValidationException for a value outside -180..180
                // before the field is assigned, so a rejected set keeps the old longitude.
                // Example: 200 throws, and 7.73 is stored.
                ValidationContext context = new ValidationContext(this, serviceProvider: null, items: null) { MemberName = "Longitude" };
                Validator.ValidateProperty(value, context);
                this._longitude = value;
            }
        }

        [Range(-85, 85, ErrorMessage = "Illegal item position")]
        public double Latitude
        {
            get
            {
                return this._latitude;
            }
            set
            {

                // The range here is -85..85, so 88 throws in the same way as an out-of-range
                // longitude.
                ValidationContext context = new ValidationContext(this, serviceProvider: null, items: null) { MemberName = "Latitude" };
                Validator.ValidateProperty(value, context);

                this._latitude = value;
            }
        }

        /// <summary>
        /// A new object is built on each read, so changing it does not affect later reads.
        /// </summary>
        public static Site DefaultSite
        {
            get
            {
                return new Site
                    {
                        Id = 1,
                        Name = "Default Site",
                        Order = 1,
                        Longitude = 7.734375499999975,
                        Latitude = 30.76060467999472
                    };
            }
        }
        internal Site()
        {
        }
        /// <summary>
        /// Copies name, order and coordinates onto an existing row, with longitude going to X and
        /// latitude to Y. Id and servers are not written, and a null row makes the call do nothing.
        /// </summary>
        internal void ToSiteRow(ref DashboardConfig.SiteRow result)
        {
            if (result == null)
            {
                return;
            }
            result.Name = this.Name;
            result.Order = this.Order;
            result.X = this.Longitude;
            result.Y = this.Latitude;
        }

        internal void FromSiteRow(DashboardConfig.SiteRow siteRow)
        {
            this.Id = siteRow.ID;
            this.Name = siteRow.Name;
            this.Order = siteRow.Order;
            this.Longitude = siteRow.X;
            this.Latitude = siteRow.Y;
            // Servers come from DataObjectManager rather than the row, keeping those whose SiteID
            // equals the row's ID. A row whose X or Y is out of range has already thrown in the
            // setters above.
            this._servers = DataObjectManager.Instance.GetServers().Where(sr => sr.SiteID == siteRow.ID).ToList();
        }

        /// <summary>
        /// Builds a new Site from the stored row matching this Id and leaves this instance
        /// unchanged.
        /// </summary>
        public Site GetSite()
        {
            using (DashboardContext context = new DashboardContext())
            {
                // When no row has this Id, there is no site.
                var siteRow = context.DataSet.Site.FirstOrDefault(s => s.ID == this.Id);
                if (siteRow == null)
                {
                    return null;
                }
                var site = new Site();
                site.FromSiteRow(siteRow);

                return site;
            }
        }

        public static List<SupportChanges> GetSites(List<int> ids)
        {
            using (DashboardContext context = new DashboardContext())
            {
                var where = ExpressionsHelper.BuildContainsExpression<DashboardConfig.SiteRow, int>(s => s.ID, ids);

                var siteRows = context.DataSet.Site.AsQueryable().Where(where);
                var result = new List<SupportChanges>();

                // The Where query is deferred, so rows are read here inside the using block while
                // the context is open. An id with no row yields no site.
                foreach (var siteRow in siteRows)
                {
                    var site = new Site();
                    site.FromSiteRow(siteRow);

                    result.Add(site);
                }

                return result;
            }
        }
    }
}
