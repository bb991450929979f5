/*
 * Wraps a UserGraph so a property editor can edit a detached copy of its fields. The base
 * constructor stores the graph as ReferencedObject, and FromUserGraph copies its fields into this
 * object. SetProperties writes them back through ToUserGraph, and Restore builds an independent
 * copy by round-tripping through a new UserGraph. Only the Values collection is rebuilt: the
 * Category objects and the UserGraphValue items stay shared by reference.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace DashboardClient.DashboardClientService
{
    public class PropertyUserGraph : UserObjects.PropertyObject
    {
        #region Fields
        [ReadOnly(true)]
        public string Name { get; set; }
        [ReadOnly(true)]
        public TemplateType DataType { get; set; }
        /// <summary>
        /// History, GraphType, IsAlarm, Cat1, Cat2 and Values are public fields, not properties,
        /// and carry no ReadOnly attribute.
        /// </summary>
        public HistoryType History;
        [ReadOnly(true)]
        public int Location { get; set; }
        [ReadOnly(true)]
        public bool Visible { get; set; }
        [ReadOnly(true)]
        public bool IsRelative { get; set; }
        [ReadOnly(true)]
        public int Threshold { get; set; }
        /// <summary>
        /// No property exposes the position; it is kept only so ToUserGraph can write X and Y back
        /// unchanged.
        /// </summary>
        private double _x;
        private double _y;
        public GraphType GraphType;
        public bool IsAlarm;
        
        public Category Cat1;
        public Category Cat2;
        public ObservableCollection<UserGraphValue> Values;
        #endregion Fields

        public PropertyUserGraph(UserGraph userGraph)
            : base(userGraph)
        {
            FromUserGraph(userGraph);
        }

        public void FromUserGraph(UserGraph userGraph)
        {
            // A null graph leaves every field at its default and does not rebind ReferencedObject.
            if (userGraph == null)
                return;
            // Rebinds ReferencedObject, so SetProperties and IsModified then act on this graph
            // rather than the one given to the constructor.
            FromObject(userGraph);
            Name = userGraph.Name;
            Visible = userGraph.Visible;
            IsRelative = userGraph.IsRelative;
            DataType = userGraph.DataType;
            Location = userGraph.LocationNum;
            Threshold = userGraph.Threshold;
            this.GraphType = userGraph.GraphType;
            History = userGraph.History;
            IsAlarm = userGraph.IsAlarm;
            _x = userGraph.X;
            _y = userGraph.Y;
            Cat1 = userGraph.Category1;
            Cat2 = userGraph.Category2;
            // A fresh collection is built, so later adds or removes here do not touch
            // userGraph.Values, although both hold the same item instances.
            Values = new ObservableCollection<UserGraphValue>();
            foreach (UserGraphValue val in userGraph.Values)
            {
                Values.Add(val);
            }
        }

        public void ToUserGraph(ref UserGraph refUserGraph)
        {
            if (refUserGraph == null)
                return;
            refUserGraph.Name = this.Name;
            refUserGraph.Visible = this.Visible;
            refUserGraph.IsRelative = this.IsRelative;
            refUserGraph.DataType = this.DataType;
            refUserGraph.LocationNum = this.Location;
            refUserGraph.Threshold = this.Threshold;
            refUserGraph.GraphType = this.GraphType;
            refUserGraph.History = this.History;
            refUserGraph.IsAlarm = this.IsAlarm;
            refUserGraph.X = _x;
            refUserGraph.Y = _y;
            refUserGraph.Category1 = this.Cat1;
            refUserGraph.Category2 = this.Cat2;
            // Gives the target its own collection instance, replacing whatever it held, so it
            // doesn't alias this object's Values.
            refUserGraph.Values = new ObservableCollection<UserGraphValue>();
            foreach (UserGraphValue val in Values)
            {
                refUserGraph.Values.Add(val);
            }
        }
        public override void SetProperties()
        {
            UserGraph thisObj = this.ReferencedObject as UserGraph;
            if (thisObj == null)
                return;
            ToUserGraph(ref thisObj);
        }

        /// <summary>
        /// Only Name is compared, so an edit confined to any other field reports false.
        /// </summary>
        public override bool IsModified()
        {
            UserGraph thisObj = this.ReferencedObject as UserGraph;
            return thisObj.Name != this.Name;
        }

        internal override UserObjects.PropertyObject Restore()
        {
            UserGraph userGraph = new UserGraph();
            ToUserGraph(ref userGraph);
            // FromUserGraph then rebinds the new object to userGraph, so the restored copy refers
            // to the detached graph, not to the edited one.
            PropertyUserGraph propRestoringObject = new PropertyUserGraph(new UserGraph());
            propRestoringObject.FromUserGraph(userGraph);
            return propRestoringObject;
        }

        public override void Save(Action action)
        {
        }
    }
}
