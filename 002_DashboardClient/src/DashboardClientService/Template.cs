namespace DashboardClient.DashboardClientService {
    using System.Runtime.Serialization;
    using System;
    using System.Linq;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Template", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public partial class Template : DashboardClient.DashboardClientService.SupportChanges, DashboardClient.DashboardClientService.IGraphsContainer, DashboardClient.DashboardClientService.ISupportChildrenChanges {
        
        private string DescriptionField;
        
        private int DesignColsField;
        
        private int DesignRowsField;
        
        private System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraph> GraphsField;
        
        private string NameField;
        
        private bool SystemTemplateField;
        
        public System.Windows.Size Dimensions {
            get {
                return new System.Windows.Size(DesignCols, DesignRows);
            }
            set {
                DesignRows = (int)value.Height;
                DesignCols = (int)value.Width;
            }
        }
        
        public string StrDimensions {
            get {
                return string.Format("{0}x{1}", DesignCols, DesignRows);
            }
        }
        
        public System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraph> UserGraphs {
            get {
                return Graphs;
            }
        }
        
        public void SaveGraphs() {
            foreach (var graph in UserGraphs) {
                if (graph.IsChanged) {
                    graph.Update(null);
                }
            }
        }
        
        public void RestoreGraphs(System.Action<DashboardClient.DashboardClientService.UserGraph> graphAction) {
            foreach (var graph in UserGraphs) {
                graph.Restore();
                if ((graphAction != null)) {
                    graphAction(graph);
                }
            }
        }
        
        public void AddChild(DashboardClient.DashboardClientService.SupportChanges child) {
            if ((child is Template)) {
                if ((DashboardClient.UserObjects.TemplateController.Instance.Templates.FirstOrDefault(t => (t.Id == (child as Template).Id)) == null)) {
                    DashboardClient.UserObjects.TemplateController.Instance.Templates.Add((child as Template));
                    (child as Template).StartMonitoring();
                }
            }
            else {
                if ((child is DashboardClient.DashboardClientService.UserGraph)) {
                    if ((this.Graphs.FirstOrDefault(s => (s.Id == (child as DashboardClient.DashboardClientService.UserGraph).Id)) == null)) {
                        this.UserGraphs.Add((child as DashboardClient.DashboardClientService.UserGraph));
                        (child as DashboardClient.DashboardClientService.UserGraph).RestoreCopy = new PropertyUserGraph((child as DashboardClient.DashboardClientService.UserGraph));
                        child.StartMonitoring();
                    }
                }
            }
        }
        
        public void RemoveChild(int childId, string childType) {
            if ((childType == "Template")) {
                DashboardClient.DashboardClientService.Template temp = DashboardClient.UserObjects.TemplateController.Instance.Templates.FirstOrDefault(t => (t.Id == childId));
                if ((temp != null)) {
                    DashboardClient.UserObjects.ChangesController.Instance.RemoveMonitoredObject(childId, childType);
                    DashboardClient.UserObjects.TemplateController.Instance.Templates.Remove(temp);
                }
            }
            else {
                if (((childType == "UserGraph") 
                            && (this.UserGraphs != null))) {
                    DashboardClient.DashboardClientService.UserGraph graph = this.UserGraphs.FirstOrDefault(g => (g.Id == childId));
                    if ((graph != null)) {
                        DashboardClient.UserObjects.ChangesController.Instance.RemoveMonitoredObject(childId, childType);
                        this.UserGraphs.Remove(graph);
                    }
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DesignCols {
            get {
                return this.DesignColsField;
            }
            set {
                if ((this.DesignColsField.Equals(value) != true)) {
                    this.DesignColsField = value;
                    this.RaisePropertyChanged("DesignCols");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DesignRows {
            get {
                return this.DesignRowsField;
            }
            set {
                if ((this.DesignRowsField.Equals(value) != true)) {
                    this.DesignRowsField = value;
                    this.RaisePropertyChanged("DesignRows");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraph> Graphs {
            get {
                return this.GraphsField;
            }
            set {
                if ((object.ReferenceEquals(this.GraphsField, value) != true)) {
                    this.GraphsField = value;
                    this.RaisePropertyChanged("Graphs");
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
        public bool SystemTemplate {
            get {
                return this.SystemTemplateField;
            }
            set {
                if ((this.SystemTemplateField.Equals(value) != true)) {
                    this.SystemTemplateField = value;
                    this.RaisePropertyChanged("SystemTemplate");
                }
            }
        }
    }
}
