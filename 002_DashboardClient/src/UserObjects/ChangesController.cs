/*
 * Polls the server for changes to a registered set of monitored objects and applies them on the
 * thread that created the controller. A background thread wakes every three seconds, copies the
 * monitored list under a lock, and calls KeepAliveAsync. It then waits up to ten seconds for
 * KeepAliveCompleted to store the result and pulse a shared context. Matching changes are marked
 * on each object, then a post to the captured SynchronizationContext raises their events.
 * HandleObjectChanged turns those events into updates, moves, or child additions and removals
 * reported through the static CollectionChanged event. Polling begins only after InitChangesThread
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;
using DashboardClient.DashboardClientService;
using System.Linq;

namespace DashboardClient.UserObjects
{
    /// <summary>
    /// Property change arguments that also carry the value held before the change.
    /// </summary>
    public class PropertyChangedExEventArgs : System.ComponentModel.PropertyChangedEventArgs
    {
        private object _oldValue;

        public PropertyChangedExEventArgs(string propertyName, object oldValue)
            : base(propertyName)
        {
            _oldValue = oldValue;
        }

        public object OldValue { get { return _oldValue; } }
    }
    
    public class ChangesController
    {
        private Thread _changesThread;
        private AutoResetEvent _event;

        /// <summary>
        /// This context is captured from whichever thread first reads Instance, and the change
        /// events posted from KeepAlive run on that thread.
        /// </summary>
        private SynchronizationContext _context;

        public static event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// A per-request box shared by the polling thread and the completion handler. It serves as
        /// the lock, the Monitor signal object and the carrier of the result.
        /// </summary>
        private class KeepAliveContext
        {
            public ObservableCollection<Change> Changes;
        }

        private static ChangesController _instance;
        public static ChangesController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ChangesController();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Guarded by locking the list itself. The polling thread works on a copy, so objects can
        /// be registered or removed during a request.
        /// </summary>
        private List<MonitorObject> _monitoredObjects = new List<MonitorObject>();

        private ChangesController()
        {
            _context = SynchronizationContext.Current;
            ServerProxy.Instance.DashboardClientService.KeepAliveCompleted += KeepAliveCompleted;
        }

        /// <summary>
        /// Each call starts one more polling thread and replaces _event.
        /// </summary>
        public void InitChangesThread()
        {
            _event = new AutoResetEvent(false);
            _changesThread = new Thread(KeepAlive);
            _changesThread.Name = "ChangesThread";
            _changesThread.IsBackground = true;
            _changesThread.Start();
        }

        public void KeepAlive()
        {
            while (true)
            {
                // _event is private and never set, so each pass waits the full 3000 ms before
                // polling.
                _event.WaitOne(3000);
                if ((ServerProxy.Instance.IsAuthenticated))
                {
                    ObservableCollection<MonitorObject> objectsToMonitor = new ObservableCollection<MonitorObject>();
                    lock (_monitoredObjects)
                    {
                        for (int i = 0; i < _monitoredObjects.Count; i++)
                        {
                            var item = _monitoredObjects[i];
                            objectsToMonitor.Add(item);
                        }
                    }

                    KeepAliveContext context = new KeepAliveContext();
                    // The lock is taken before the asynchronous call so the completion handler,
                    // which needs the same lock to pulse, cannot signal before Monitor.Wait
                    // releases it. Wait gives up the lock and takes it back on return.
                    lock (context)
                    {
                        context.Changes = null;
                        ServerProxy.Instance.DashboardClientService.KeepAliveAsync(objectsToMonitor, context);
                        // If no pulse comes within 10 seconds, this pass is dropped and the loop
                        // starts the next one. A late completion then pulses a context that no
                        // thread is waiting on.
                        if (!Monitor.Wait(context, 10000))
                        {
                            continue;
                        }
                    }

                    if (context.Changes != null)
                    {
                        bool foundChanges = false;
                        foreach (Change change in context.Changes)
                        {
                            foreach (MonitorObject monitorObj in objectsToMonitor)
                            {
                                // Add and Delete alter a parent's children, so they match on
                                // ParentId and ParentType, while other statuses match the object's
                                // own Id and Type. For example, a Delete with ParentId 7 and
                                // ParentType "Folder" marks the monitor with Id 7 and ObjectType
                                // "Folder".
                                if ((change.Status == ChangeStatus.Add) || (change.Status == ChangeStatus.Delete))
                                {
                                    if ((monitorObj.Id == change.ParentId) && (monitorObj.ObjectType == change.ParentType))
                                    {
                                        monitorObj.MarkAsChanged(change);
                                        foundChanges = true;
                                    }
                                }
                                else if ((monitorObj.Id == change.Id) && (monitorObj.ObjectType == change.Type))
                                {
                                    monitorObj.MarkAsChanged(change);
                                    foundChanges = true;
                                }
                            }
                        }

                        if (foundChanges)
                        {
                            // Events are posted to the captured context so that handlers touching
                            // bound objects run on that thread rather than the polling one.
                            _context.Post(delegate(object state)
                            {
                                ObservableCollection<MonitorObject> changedObjects = state as ObservableCollection<MonitorObject>;
                                foreach (MonitorObject monitorObj in objectsToMonitor)
                                {
                                    // Only objects whose IsChanged flag is set raise their change
                                    // event.
                                    if (monitorObj.IsChanged) 
                                        monitorObj.RaiseChangedEvent();
                                }

                                objectsToMonitor = null;
                                context = null;
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                            }, objectsToMonitor);
                        }
                        else
                        {
                            objectsToMonitor = null;
                            context = null;
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                    }
                }
            }
        }

        void KeepAliveCompleted(object sender, KeepAliveCompletedEventArgs e)
        {
            // UserState is the KeepAliveContext handed to KeepAliveAsync.
            KeepAliveContext context = e.UserState as KeepAliveContext;
            // A failed call brings no changes; the worker is woken all the same.
            context.Changes = e.Error == null ? e.Result : null;
            // Monitor requires the lock for PulseAll, so this blocks until the polling thread is
            // inside Wait or has left the lock.
            lock (context)
            {
                Monitor.PulseAll(context);
            }
        }

        /// <summary>
        /// Duplicates are allowed: adding the same object twice lists it twice and subscribes the
        /// handler twice.
        /// </summary>
        public void AddMonitoredObject(MonitorObject obj)
        {
            lock (_monitoredObjects)
            {
                _monitoredObjects.Add(obj);
                obj.OnChanged += HandleObjectChanged;
            }
        }

        public void RemoveMonitoredObject(MonitorObject obj)
        {
            lock (_monitoredObjects)
            {
                // List.Remove drops only the first occurrence of the object.
                _monitoredObjects.Remove(obj);
                obj.OnChanged -= HandleObjectChanged;
            }
        }

        /// <summary>
        /// The object is found by id and type under the lock, then removed through the other
        /// overload, which locks again.
        /// </summary>
        public void RemoveMonitoredObject(int objId, string type)
        {
            MonitorObject obj = null;
            lock (_monitoredObjects)
            {
                obj = _monitoredObjects.FirstOrDefault(o => ((o.Id == objId) && (o.ObjectType == type)));
            }

            if (obj != null)
            {
                RemoveMonitoredObject(obj);
            }
        }

        /// <summary>
        /// Update and Move act on the monitored object itself, and every other status is handled as
        /// a change to its children.
        /// </summary>
        void HandleObjectChanged(object sender, SupportChangesEventArgs e)
        {
            MonitorObject monitorObj = sender as MonitorObject;
            monitorObj.UpdateTimestamp();
            
            foreach (Change change in e.Changes)
            {
                if ((change.Status == ChangeStatus.Update) || (change.Status == ChangeStatus.Move))
                {
                    OnObjectChanged(monitorObj, change);    
                }
                else
                {
                    OnCollectionChanged(monitorObj, change);
                }    
            }
        }
        

        private static void OnObjectChanged(MonitorObject monitorObj, Change change)
        {
            if (monitorObj.Obj != null)
            {
                if (change.Status == ChangeStatus.Update)
                {
                    // For Update, the changed object from the server is passed to CopyObject on
                    // the held object.
                    monitorObj.Obj.CopyObject(change.ChangedObject);
                }
                else
                {
                    // For Move, the monitor is dropped and registered again around MoveObject, so
                    // it ends up at the end of the list with a single subscription.
                    Instance.RemoveMonitoredObject(change.Id, change.Type);
                    monitorObj.Obj.MoveObject(change.ChangedObject);
                    Instance.AddMonitoredObject(monitorObj);
                }
            }
        }

        private static void OnCollectionChanged(MonitorObject monitorObj, Change change)
        {
            // An Add without a ChangedObject is ignored, and every non-Add status is handled as a
            // removal by id and type.
            if (change.Status == ChangeStatus.Add)
            {
                if (change.ChangedObject != null)
                {
                    (monitorObj.Obj as ISupportChildrenChanges).AddChild(change.ChangedObject);
                    // The event reports the added child at index 0.
                    RaiseCollectionChanged(monitorObj, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, change.ChangedObject, 0));
                }
            }
            else
            {
                (monitorObj.Obj as ISupportChildrenChanges).RemoveChild(change.Id, change.Type);
                // For removals, the arguments carry the parent object rather than the removed
                // child, also at index 0.
                RaiseCollectionChanged(monitorObj, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, monitorObj.Obj, 0));
            }
        }

        private static void RaiseCollectionChanged(MonitorObject monitor, NotifyCollectionChangedEventArgs args)
        {
            if (CollectionChanged != null)
            {
                // The sender is the monitored parent object, or null when no monitor is given.
                CollectionChanged(monitor != null ? monitor.Obj : null, args);
            }
        }
    }
}
