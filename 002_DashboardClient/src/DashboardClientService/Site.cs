namespace DashboardClient.DashboardClientService {
    using System.Runtime.Serialization;
    using System;
    using System.Linq;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Site", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class Site : DashboardClient.DashboardClientService.SupportChanges, DashboardClient.DashboardClientService.ISupportChildrenChanges {
        
        private bool _isSelected;
        
        private bool _isExpanded;
        
        private double LatitudeField;
        
        private double LongitudeField;
        
        private string NameField;
        
        private int OrderField;
        
        private System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.Server> ServersField;
        
        public bool IsSelected {
            get {
                return this._isSelected;
            }
            set {
                this._isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }
        
        public bool IsExpanded {
            get {
                return this._isExpanded;
            }
            set {
                this._isExpanded = value;
                this.RaisePropertyChanged("IsExpanded");
            }
        }
        
        internal void Update(Action<object> action, object context)
        {
            UserObjects.SiteController.Instance.UpdateItem(this,action,context);
        }

        internal void Expand()
        {
            UserObjects.CompanyController.Instance.Company[0].IsExpanded = true;
            this.IsExpanded = true;
        }

        public void AddChild(DashboardClient.DashboardClientService.SupportChanges child)
        {
            if (this.Servers.FirstOrDefault<Server>(s => s.Id == (child as Server).Id) == null)
            {
                this.Servers.Add(child as Server);
                child.StartMonitoring();
            }
        }

        public void RemoveChild(int childId,string childType)
        {
            Server serverToRemove = this.Servers.FirstOrDefault<Server>(s => s.Id == childId);
            if (serverToRemove != null)
            {
                UserObjects.ChangesController.Instance.RemoveMonitoredObject(childId, childType);
                this.Servers.Remove(serverToRemove);
                DashboardClient.UserObjects.ServerController.Instance.RaiseDeletedEvent(serverToRemove);
            }

        }

        public override void CopyObject(SupportChanges objToCopy)
        {
            base.CopyObject(objToCopy);
            Site site = objToCopy as Site;
            this.Name = site.Name;
            this.Order = site.Order;
            this.Longitude = site.Longitude;
            this.Latitude = site.Latitude;
            UserObjects.SiteController.Instance.RaiseUpdatedEvent(site,false,false);
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.Server> Servers {
            get {
                return this.ServersField;
            }
            set {
                if ((object.ReferenceEquals(this.ServersField, value) != true)) {
                    this.ServersField = value;
                    this.RaisePropertyChanged("Servers");
                }
            }
        }
    }
}
