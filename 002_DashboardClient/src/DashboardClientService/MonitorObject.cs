using System;

namespace DashboardClient.DashboardClientService {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorObject", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObject" +
        "s")]
    public class MonitorObject : SupportChanges 
{
        private System.Collections.Generic.List<Change> _changes;
        private System.WeakReference _obj;

        event System.EventHandler<SupportChangesEventArgs> OnChangedLocal;
        public event System.EventHandler<SupportChangesEventArgs> OnChanged
        {
            add
            {
                this.OnChangedLocal += value;
            }

            remove
            {
                this.OnChangedLocal -= value;
            }
        }
		
		public MonitorObject() 
        {
		}

        public MonitorObject(SupportChanges obj)
        {
            this.Id = obj.Id;
            this.Timestamp = DateTime.Now.AddMinutes(-5).ToUniversalTime();
            this.ObjectType = obj.GetType().Name;
            _obj = new WeakReference(obj);
        }

        public MonitorObject(SupportChanges obj, System.Collections.ICollection children)
        {
            this.Id = obj.Id;
            this.Timestamp = DateTime.Now.AddMinutes(-5).ToUniversalTime();
            this.ObjectType = obj.GetType().Name;
            _obj = new WeakReference(obj);
        }

        public SupportChanges Obj
        {
            get
            {
                if (_obj != null)
                    return _obj.Target as SupportChanges;

                return null;
            }
        }

        public void UpdateTimestamp()
        {
            SupportChanges obj = this.Obj;

            if (obj != null)
            {
                if (obj.Timestamp < this.Timestamp)
                {
                    obj.Timestamp = this.Timestamp;
                }
            }
        }

        public void MarkAsChanged(Change change)
        {
            if (this.Timestamp < change.Timestamp)
                this.Timestamp = change.Timestamp;

            //mark as changed
            if (this._changes == null)
                this._changes = new System.Collections.Generic.List<Change>();

            this._changes.Add(change);
        }

        public void RaiseChangedEvent()
        {
            if (this.IsChanged)
            {
                if (OnChangedLocal != null)
                {
                    //call changed event
                    this.OnChangedLocal(this, new SupportChangesEventArgs(_changes));
                }

                //clear changes
                if (this._changes != null)
                    this._changes = null;
            }
        }

        public bool IsChanged
        {
            get { return (this._changes != null && this._changes.Count > 0); }
        }

        public void StopMonitoring()
        {
            UserObjects.ChangesController.Instance.RemoveMonitoredObject(this);
        }
    }
}
