using System.Linq;

namespace DashboardClient.DashboardClientService {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Company", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Site))]
    public class Company : SupportChanges, ISupportChildrenChanges {
        
        private System.Collections.Generic.Dictionary<Company.IconMode, System.Uri> IconsUriField;
        
        private string NameField;

        private System.Collections.ObjectModel.ObservableCollection<Site> SitesField;

        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }

        #region ISupportChildrenChanges Members

        public void AddChild(SupportChanges child)
        {
            if (Sites.FirstOrDefault(s => s.Id == (child as Site).Id) == null)
            {
                Sites.Add(child as Site);
                UserObjects.SiteController.Instance.RaiseAddedEvent(child as Site, false);
                child.StartMonitoring();
            }
        }

        public void RemoveChild(int childId, string childType)
        {
            Site o = Sites.FirstOrDefault(g => g.Id == childId);
            if (o != null)
            {
                UserObjects.ChangesController.Instance.RemoveMonitoredObject(childId, childType);
                Sites.Remove(o);
                UserObjects.SiteController.Instance.RaiseDeletedEvent(o, false);
            }
        }

        public object Parent
        {
            get { return this; }
        }

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<Company.IconMode, System.Uri> IconsUri {
            get {
                return this.IconsUriField;
            }
            set {
                if ((object.ReferenceEquals(this.IconsUriField, value) != true)) {
                    this.IconsUriField = value;
                    this.RaisePropertyChanged("IconsUri");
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
        public System.Collections.ObjectModel.ObservableCollection<Site> Sites {
            get {
                return this.SitesField;
            }
            set {
                if ((object.ReferenceEquals(this.SitesField, value) != true)) {
                    this.SitesField = value;
                    this.RaisePropertyChanged("Sites");
                }
            }
        }


        public override void CopyObject(SupportChanges objToCopy)
        {
            Company company = objToCopy as Company;

            base.CopyObject(objToCopy);
            this.Name = company.Name;
        }
        
        [System.Runtime.Serialization.DataContractAttribute(Name="Company.IconMode", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        public enum IconMode : int {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Normal = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Grayscale = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            OverlayErrorSign = 2,
        }
    }
}
