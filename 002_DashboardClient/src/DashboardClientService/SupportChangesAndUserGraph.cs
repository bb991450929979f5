namespace DashboardClient.DashboardClientService {
    using System.Runtime.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using DashboardClient.Controls;
    

    public class InvalidGraphsDataException : Exception
    {
        public InvalidGraphsDataException(string message) : base(message)
        { }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="SupportChanges", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.MonitorObject))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.Site))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.Server))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.UserGraph))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.DashboardAlarm))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.DashboardConfiguration))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.UserData))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.Template))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.License))]
    [KnownTypeAttribute(typeof(DashboardClient.DashboardClientService.Company))]
    public abstract class SupportChanges : object, System.ComponentModel.INotifyPropertyChanged {
        private int IdField;
        
        private string ObjectTypeField;
        
        private System.DateTime TimestampField;

        /// <remarks/>
        [DataMemberAttribute()]
        public int Id {
            get {
                return IdField;
            }
            set {
                if ((IdField.Equals(value) != true)) {
                    IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [DataMemberAttribute()]
        public string ObjectType {
            get {
                return ObjectTypeField;
            }
            set {
                if ((object.ReferenceEquals(ObjectTypeField, value) != true)) {
                    ObjectTypeField = value;
                    this.RaisePropertyChanged("ObjectType");
                }
            }
        }

        /// <remarks/>
        [DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return TimestampField;
            }
            set {
                if ((TimestampField.Equals(value) != true)) {
                    TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region UserCode

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged;
            propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public void StartMonitoring()
        {
            var mo = new MonitorObject(this);
            
            DashboardClient.UserObjects.ChangesController.Instance.AddMonitoredObject(mo);
        }

        /// <summary>
        /// Copy data from source object to current one
        /// </summary>
        /// <param name="objToCopy">Source object</param>
        public virtual void CopyObject(SupportChanges objToCopy)
        {

        }

        /// <summary>
        /// Copy data from source object to current one and set default values in source object
        /// </summary>
        /// <param name="objToCopy">Source object</param>
        public virtual void MoveObject(SupportChanges objToCopy)
        {
            
        }
        #endregion
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="UserGraph", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class UserGraph : DashboardClient.DashboardClientService.SupportChanges, System.ComponentModel.INotifyPropertyChanged {
        private bool _isChanging;

        private bool _isSelected;
        private bool _isRowSelected;

        private GraphControl _graph;

        private Category Category1Field;

        private Category Category2Field;

        private TemplateType DataTypeField;

        private GraphType GraphTypeField;

        private double HeightField;

        private HistoryType HistoryField;

        private bool IsAlarmField;

        private bool IsRelativeField;

        private bool IsThreshCrossedField;

        private int LocationNumField;

        private string NameField;

        private int ServerIDField;

        private int TemplateIDField;

        private int ThresholdField;

        private GraphValue ValueTypeField;

        private System.Collections.ObjectModel.ObservableCollection<UserGraphValue> ValuesField;

        private bool VisibleField;

        private double WidthField;

        private double XField;

        private double YField;

        public bool IsChanged
        {
            get
            {
                try
                {
                    bool valuesEqual = AreValuesEqual();
                    if (RestoreCopy.Cat1.Equals(Category1) &&
                        RestoreCopy.Cat2.Equals(Category2) &&
                        RestoreCopy.GraphType == GraphType &&
                        RestoreCopy.History == History &&
                        RestoreCopy.IsAlarm == IsAlarm &&
                        RestoreCopy.IsRelative == IsRelative &&
                        RestoreCopy.Location == LocationNum &&
                        RestoreCopy.Name == Name &&
                        RestoreCopy.Threshold == Threshold &&
                        RestoreCopy.Visible == Visible &&
                        valuesEqual)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                catch (NullReferenceException )
                {// Values are null
                    return true;
                }
            }
        }

        public bool IsChanging
        {
            get { return _isChanging; }
            set
            {
                _isChanging = value;
                RaisePropertyChanged("IsChanging");
            }
        }

        public bool IsRowSelected
         {
            get { return _isRowSelected; }
            set
            {
                _isRowSelected = value;
                RaisePropertyChanged("IsRowSelected");
            } 
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// GraphOption is expanded or not
        /// </summary>
        public bool IsExpanded
        {
            get;
            set;
        }

        /// <summary>
        /// Is Graph with Single or Multiple selection of values
        /// </summary>
        public bool IsMultiSelect
        {
            get
            {
                if (GraphType == GraphType.Gauge || GraphType == GraphType.Meter)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// The chart kinds this graph can be shown as: those of its data kind, narrowed to the
        /// kinds offered for each of its values, as GraphOptions offers them for a new graph.
        /// </summary>
        public List<GraphType> GraphTypes
        {
            get
            {
                var dataTypes = DashboardClient.UserObjects.GraphController.Instance.GraphDataTypes;
                GraphDataType dataType = dataTypes == null ? null : dataTypes.FirstOrDefault(t => t.DataType == DataType);
                if (dataType == null)
                    return new List<GraphType> { GraphType };

                IEnumerable<GraphType> kinds = dataType.Graphs;
                if (Values != null)
                {
                    foreach (UserGraphValue value in Values)
                    {
                        GraphValues valueGraphs = dataType.GetGraphsList(value.Name);
                        if (valueGraphs != null)
                            kinds = kinds.Intersect(valueGraphs.ValueGraphs);
                    }
                }
                return kinds.ToList();
            }
        }

        /// <summary>
        /// The intervals a time-based graph can show its history over.
        /// </summary>
        public List<HistoryType> HistoryTypes
        {
            get { return new List<HistoryType> { HistoryType.Hour, HistoryType.Day, HistoryType.Week, HistoryType.Month }; }
        }

        /// <summary>
        /// Current GraphControl instance
        /// </summary>
        public GraphControl Graph { get { return (_graph); } set { _graph = value; RaisePropertyChanged("Graph"); } }

        /// <summary>
        /// Series of DataPoints
        /// </summary>
        public CollectionSeries Series { get; set; }

        public PropertyUserGraph RestoreCopy { get; set; }

        public UserGraph()
        {
            
        }

        public UserGraph(GraphDataType graphData, GraphType type, IGraphsContainer serverOrTemplate)
        {
            // Set ServerID or TemplateID
            if (serverOrTemplate is Server)
            {
                ServerID = serverOrTemplate.Id;
                TemplateID = -1;
            }

            if (serverOrTemplate is Template)
            {
                TemplateID = serverOrTemplate.Id;
                ServerID = -1;
            }
            
            SetCategories(graphData);
            
            SetValues(graphData);

            DataType = graphData.DataType;
            ValueType = graphData.ValuesType;

            GraphType = type;

            if (GraphType == GraphType.Gauge || GraphType == GraphType.Meter)
            {
                if (Values.Count > 1)
                {
                    // we need to show and  alert and cancel the import
                    throw new InvalidGraphsDataException(String.Format(PropertiesHelper.Resources.Messages.MessageResources.Dashboard_EditDash_SelecOneValue, CommonControlLib.MessageBoxIconType.Error));
                }
            }

            if (GraphType == GraphType.Bar)
            {// Set default History for bar
                History = HistoryType.Hour;
            }

            Graph = SelectGraph();

            Visible = true;

            RestoreCopy = new PropertyUserGraph(this);
        }

        private void SetValues(GraphDataType graphData)
        {
            Values = new System.Collections.ObjectModel.ObservableCollection<UserGraphValue>();
            foreach (var val in graphData.SelectedValues)
            {
                if(val.IsSelected && val.Value != PropertiesHelper.Resources.Properties.PropertyResources.All)
                {   // Add only not 'All' values
                    var gv = new UserGraphValue(graphData.ValuesType, val.Value);
                    Values.Add(gv);
                }
            }

            if (Values.Count == 0)
            {
                throw new InvalidGraphsDataException(String.Format(PropertiesHelper.Resources.Messages.MessageResources.Dashboard_EditDash_SelectValues, CommonControlLib.MessageBoxIconType.Error));
            }
        }

        private void SetCategories(GraphDataType graphData)
        {
            if ((graphData.Category1 != GraphCategory.None && graphData.SelectedCategory1 == null) 
                ||
                (graphData.Category2 != GraphCategory.None && graphData.SelectedCategory2 == null))
            {
                throw new InvalidGraphsDataException(String.Format(PropertiesHelper.Resources.Messages.MessageResources.Dashboard_EditDash_SelectCategories, CommonControlLib.MessageBoxIconType.Error));
            }
        

            Category1 = new Category(graphData.Category1, graphData.SelectedCategory1 != null ? graphData.SelectedCategory1.ToString() : GraphCategory.None.ToString());
            Category2 = new Category(graphData.Category2, graphData.SelectedCategory2 != null ? graphData.SelectedCategory2.ToString() : GraphCategory.None.ToString());
        }

        public event EventHandler GraphSaveFailed;

        [OnDeserialized]
        public void OnDeserializedUserGraph(StreamingContext context)
        {
            SetXY(UserObjects.ConfigController.Config.NumOfRows, UserObjects.ConfigController.Config.NumOfCols);                
        }

        /// <summary>
        /// Restore UserGraph properties
        /// </summary>
        public void Restore()
        {
            var graph = this;
            if (RestoreCopy == null)
                RestoreCopy = new PropertyUserGraph(graph);

            RestoreCopy.ToUserGraph(ref graph);
        }


        /// <summary>
        /// Create GraphControl
        /// </summary>
        public GraphControl SelectGraph()
        {
            GraphControl retControl = new GraphControl();
            switch (GraphType)
            {
                case GraphType.Bar:
                    retControl = new Controls.BarControl(ServerID);
                    break;
                case GraphType.Pie:
                    retControl = new Controls.PieControl(ServerID);
                    break;
                case GraphType.Gauge:
                    retControl = new Controls.GaugeControl(ServerID);
                    break;
                case GraphType.Meter:
                    retControl = new Controls.MeterControl(ServerID);
                    break;
                case GraphType.Counter:
                    retControl = new Controls.CounterControl(ServerID);
                    break;
                default:
                    retControl = new Controls.LineGraphControl(ServerID);
                    break;
            }

            return retControl;
        }

        /// <summary>
        /// Update Graph, Save new or updated Graph
        /// </summary>
        /// <param name="action">Action to execute after Save completed</param>
        public void Update(Action action)
        {
            // check if graph will have no values.
            if (Values.Count == 0)
            {
                var win = new CommonControlLib.MessageBoxWindow(string.Format(PropertiesHelper.Resources.Messages.MessageResources.Dashboard_EditDash_SelectValues, CommonControlLib.MessageBoxIconType.Error));
                win.Show();
                // fire event to notify anyone waiting for UserGraph.SaveCompled
                if (GraphSaveFailed != null) 
                    GraphSaveFailed(this, new EventArgs());
                return;
            }

            var savedGVals = Values;
            Values = null;

            ServerProxy.Instance.SetExceptionHandler(new GraphOpExceptionHandler(() => {
                // fire event to notify anyone waiting for UserGraph.SaveCompled
                if (GraphSaveFailed != null)
                    GraphSaveFailed(this, new EventArgs());
            }));

            if (GraphType != GraphType.Bar)
            {
                History = HistoryType.None;
            }
            else if (History == HistoryType.None)
            {
                History = HistoryType.Hour;
            }

            ServerProxy.Instance.DashboardClientService.SetUserGraphsAsync(this, savedGVals,
                new CommonControlLib.PbAction<Action<int>>((id) => {
                    bool firstSave = Id == 0;
                    Id = id;

                    if (Graph == null)
                    {
                        Graph = SelectGraph();
                    }

                    if (!RestoreCopy.Cat1.Equals(Category1) ||
                        !RestoreCopy.Cat2.Equals(Category2) ||
                        RestoreCopy.History != History ||
                        RestoreCopy.IsRelative != IsRelative ||
                        !AreValuesEqual()
                        )
                    {
                        Graph.DataSource = null;
                    }

                    if (Graph.GetType() != SelectGraph().GetType())
                    {
                        Graph = SelectGraph();
                    }

                    Graph.SetThreshold(Threshold);
                    if ((Visible && !RestoreCopy.Visible) || (IsRelative && !RestoreCopy.IsRelative))
                    {
                        Server srv =UserObjects.ServerController.ServerCollection.FirstOrDefault(s => s.Id == ServerID);
                        if (srv != null)
                            srv.UpdateData(null);
                    }
                    RestoreCopy.FromUserGraph(this);
                    RaisePropertyChanged("SaveCompleted");
                    if (firstSave)
                    {
                        StartMonitoring();
                    }
                    if (action != null)
                        action();
                }));
            Values = savedGVals;
        }

        /// <summary>
        /// Remove GraphOption from DB
        /// </summary>
        /// <param name="action">Action to execute after Remove completed</param>
        public void Remove(Action<int> action)
        {
           ServerProxy.Instance.DashboardClientService.RemoveUserGraphsAsync(this,
               new CommonControlLib.PbAction<Action>((() =>
               {
                   if (action != null)
                       action(Id);
               })));
        }

        public void SetXY(int numOfRows, int numOfCols)
        {
            int y = (int)Math.Ceiling((double)LocationNum / (double)numOfCols);
            int x = (LocationNum % numOfCols);
            if (x == 0)
            {
                x = numOfCols - 1;
            }
            else
            {
                x--;
            }
            if (y > 0)
            {
                y--;
            }
            X = x;
            Y = y;
        }

        /// <summary>
        /// Copy data from source object to current one
        /// </summary>
        /// <param name="objToCopy">Source object</param>
        public override void CopyObject(SupportChanges objToCopy)
        {
            var graph = objToCopy as UserGraph;

            base.CopyObject(objToCopy);

            RestoreCopy = new PropertyUserGraph(graph);

            Name = graph.Name;
            Visible = graph.Visible;
            IsRelative = graph.IsRelative;
            DataType = graph.DataType;
            LocationNum = graph.LocationNum;
            Threshold = graph.Threshold;
            GraphType = graph.GraphType;
            History = graph.History;
            IsAlarm = graph.IsAlarm;

            X = graph.X;
            Y = graph.Y;
            Category1 = graph.Category1;
            Category2 = graph.Category2;
            Values = graph.Values;
        }

        private bool AreValuesEqual()
        {

            bool bret = false;

            if(Values != null && RestoreCopy.Values != null)
            {
                // remove 'All' values
                var allVal = RestoreCopy.Values.FirstOrDefault(v => v.Name == PropertiesHelper.Resources.Properties.PropertyResources.All);
                if(allVal != null)
                    RestoreCopy.Values.Remove(allVal);
                allVal = Values.FirstOrDefault(v => v.Name == PropertiesHelper.Resources.Properties.PropertyResources.All);
                if(allVal != null)
                    Values.Remove(allVal);

                bret = Utility.HelperMethods.ArraysEqual(Values.ToArray(), RestoreCopy.Values.ToArray());
            }

            return bret;
        }

        /// <summary>
        /// check if category is back panel
        /// </summary>
        public bool IsBackPanel
        {
            get
            {
                if (DataType == TemplateType.Panel &&
                    Category2 != null &&
                    Category2.Name == "Back")
                    return true;
                
                return false;

            }
        }

        /// <summary>
        /// Get a list of values for an SwitchMini
        /// </summary>
        public List<string> GetValues()
        {
            List<string> panVals = new List<string>();
            if (DataType == TemplateType.Panel &&
                    Category2 != null &&
                    Category2.Name == "Back")
            {
                int i = 0;
                while(i<Values.Count)
                {
                    if(Values[i].Name != "Used" && Values[i].Name != "Unused")
                    {
                        Values.Remove(Values[i]);
                    }
                    else
                    {
                        i++;
                    }
                }
                panVals.Add(PropertiesHelper.Helper.GetEnumValueName(PanelPortStatus.Used).ToString());
                panVals.Add(PropertiesHelper.Helper.GetEnumValueName(PanelPortStatus.Unused).ToString());
            }
            return panVals;
        }

        [DataMemberAttribute()]
        public Category Category1 {
            get {
                return Category1Field;
            }
            set {
                if ((object.ReferenceEquals(Category1Field, value) != true)) {
                    Category1Field = value;
                    this.RaisePropertyChanged("Category1");
                }
            }
        }
        
        [DataMemberAttribute()]
        public Category Category2 {
            get {
                return Category2Field;
            }
            set {
                if ((object.ReferenceEquals(Category2Field, value) != true)) {
                    Category2Field = value;
                    this.RaisePropertyChanged("Category2");
                }
            }
        }
        
        [DataMemberAttribute()]
        public TemplateType DataType {
            get {
                return DataTypeField;
            }
            set {
                if ((DataTypeField.Equals(value) != true)) {
                    DataTypeField = value;
                    this.RaisePropertyChanged("DataType");
                }
            }
        }

        [DataMemberAttribute()]
        public GraphType GraphType {
            get {
                return GraphTypeField;
            }
            set {
                if ((GraphTypeField.Equals(value) != true)) {
                    GraphTypeField = value;
                    this.RaisePropertyChanged("GraphType");
                }
            }
        }
        
        [DataMemberAttribute()]
        public double Height {
            get {
                return HeightField;
            }
            set {
                if ((HeightField.Equals(value) != true)) {
                    HeightField = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }
        
        [DataMemberAttribute()]
        public HistoryType History {
            get {
                return HistoryField;
            }
            set {
                if ((HistoryField.Equals(value) != true)) {
                    HistoryField = value;
                    this.RaisePropertyChanged("History");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool IsAlarm {
            get {
                return IsAlarmField;
            }
            set {
                if ((IsAlarmField.Equals(value) != true)) {
                    IsAlarmField = value;
                    this.RaisePropertyChanged("IsAlarm");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool IsRelative {
            get {
                return IsRelativeField;
            }
            set {
                if ((IsRelativeField.Equals(value) != true)) {
                    IsRelativeField = value;
                    this.RaisePropertyChanged("IsRelative");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool IsThreshCrossed {
            get {
                return IsThreshCrossedField;
            }
            set {
                if ((IsThreshCrossedField.Equals(value) != true)) {
                    IsThreshCrossedField = value;
                    this.RaisePropertyChanged("IsThreshCrossed");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int LocationNum {
            get {
                return LocationNumField;
            }
            set {
                if ((LocationNumField.Equals(value) != true)) {
                    LocationNumField = value;
                    this.RaisePropertyChanged("LocationNum");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Name {
            get {
                return NameField;
            }
            set {
                if ((object.ReferenceEquals(NameField, value) != true)) {
                    NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int ServerID {
            get {
                return ServerIDField;
            }
            set {
                if ((ServerIDField.Equals(value) != true)) {
                    ServerIDField = value;
                    this.RaisePropertyChanged("ServerID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int TemplateID {
            get {
                return TemplateIDField;
            }
            set {
                if ((TemplateIDField.Equals(value) != true)) {
                    TemplateIDField = value;
                    this.RaisePropertyChanged("TemplateID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int Threshold {
            get {
                return ThresholdField;
            }
            set {
                if ((ThresholdField.Equals(value) != true)) {
                    ThresholdField = value;
                    this.RaisePropertyChanged("Threshold");
                }
            }
        }
        
        [DataMemberAttribute()]
        public GraphValue ValueType {
            get {
                return ValueTypeField;
            }
            set {
                if ((ValueTypeField.Equals(value) != true)) {
                    ValueTypeField = value;
                    this.RaisePropertyChanged("ValueType");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<UserGraphValue> Values {
            get {
                return ValuesField;
            }
            set {
                if ((object.ReferenceEquals(ValuesField, value) != true)) {
                    ValuesField = value;
                    this.RaisePropertyChanged("Values");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool Visible {
            get {
                return VisibleField;
            }
            set {
                if ((VisibleField.Equals(value) != true)) {
                    VisibleField = value;
                    this.RaisePropertyChanged("Visible");
                }
            }
        }
        
        [DataMemberAttribute()]
        public double Width {
            get {
                return WidthField;
            }
            set {
                if ((WidthField.Equals(value) != true)) {
                    WidthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }
    
        [DataMemberAttribute()]
        public double X {
            get {
                return XField;
            }
            set {
                if ((XField.Equals(value) != true)) {
                    XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }
        
        [DataMemberAttribute()]
        public double Y {
            get {
                return YField;
            }
            set {
                if ((YField.Equals(value) != true)) {
                    YField = value;
                    this.RaisePropertyChanged("Y");
                }
            }
        }

        private class GraphOpExceptionHandler : CommonControlLib.ExceptionHandler
        {
            Action _actionFail;

            public GraphOpExceptionHandler(Action actionFail)
            {
                _actionFail = actionFail;
            }

            public override void HandleException(Exception ex)
            {
                if (_actionFail != null)
                    _actionFail();
                base.HandleException(ex);
            }
        }
    }
}
