/*
 * Editable wrapper that holds a Site's name and coordinates. The constructor reads the Site into
 * the wrapper. SetProperties writes the values back through ToSite, IsModified compares them with
 * the Site, and Save asks the Site to update itself and then runs an optional callback. Each
 * coordinate assignment is range-checked with data annotations and rounded to six decimal places,
 * so storage and comparison both work at that precision.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DashboardClient.DashboardClientService
{
    public class PropertySite : DashboardClient.UserObjects.PropertyObject
    {
        public string Name
        { get; set; }
        private double _longitude;
        private double _latitude;

        #region Overrided Properties

        /// <summary>
        /// ValidateProperty throws a ValidationException when the value is outside the inclusive
        /// range, before anything is stored. The raw value is checked, so rounding never brings an
        /// out-of-range input back into range.
        /// </summary>
        [Range(-180, 180, ErrorMessage = "Illegal item position")]
        public double Longitude {
            get { return _longitude; }
            set {
                ValidationContext vc = new ValidationContext(this, null, null);
                vc.MemberName = "Longitude";
                Validator.ValidateProperty(value, vc);

                // Rounds by formatting to six decimals and parsing the result back, so 12.34567891
                // becomes 12.345679.
                _longitude = Double.Parse(string.Format("{0:0.000000}", value));
            }
        }

        [Range(-85, 85, ErrorMessage = "Illegal item position")]
        public double Latitude {
            get { return _latitude; }
            set
            {
                ValidationContext vc = new ValidationContext(this, null, null);
                vc.MemberName = "Latitude";
                Validator.ValidateProperty(value, vc);

                _latitude = Double.Parse(string.Format("{0:0.000000}", value));
            }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// A null site is still passed to the base, and the fields keep their defaults because
        /// FromSite returns early.
        /// </summary>
        public PropertySite(Site site)
            : base(site as object)
        {
            FromSite(site);
        }

        #endregion



        #region Utils

        private void FromSite(Site site)
        {
            if (site == null)
                return;

            FromObject(site);
            Name = site.Name;
            Longitude = site.Longitude;
            Latitude = site.Latitude;
        }

        #endregion

        #region Base methods

        public override void SetProperties()
        {
            Site site = ReferencedObject as Site;
            if (site == null)
                return;
            ToSite(ref site);
        }


        public override bool IsModified()
        {
            Site site = ReferencedObject as Site;

            // The Site's coordinates are rounded the same way as the stored ones, so differences
            // below the sixth decimal do not count as a change.
            return ((site.Name != Name) ||
                (Double.Parse(string.Format("{0:0.000000}", site.Longitude)) != this.Longitude) ||
                (Double.Parse(string.Format("{0:0.000000}", site.Latitude)) != this.Latitude));
        }

        internal override UserObjects.PropertyObject Restore()
        {
            // The returned wrapper refers to a second new Site, and FromSite loads its values from
            // this copy.
            Site site = new Site();
            this.ToSite(ref site);
            PropertySite propertySite = new PropertySite(new Site());
            propertySite.FromSite(site);
            return propertySite;
        }

        #endregion

        #region Utils

        public void ToSite(ref Site refSite)
        {
            if (refSite == null)
                return;

            refSite.Id = (ReferencedObject as Site).Id;
            refSite.Name = Name;
            refSite.Longitude = Longitude;
            refSite.Latitude = Latitude;
        }

        #endregion

        #region Save object

        public override void Save(Action action)
        {
            Site referencedSite = ReferencedObject as Site;
            if (referencedSite == null)
                throw new NullReferenceException("Property Referenced Object is Empty");

            // Only the referenced Site is updated here; the wrapper's edited values reach it
            // through SetProperties. The callback runs inside the completion delegate, when Update
            // invokes it.
            referencedSite.Update(context =>
            {
                if (action != null)
                    action();
            }, null);
        }

        #endregion
    }
}
