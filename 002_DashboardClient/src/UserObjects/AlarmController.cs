/*
 * A lazily created singleton that holds open and closed alarms in two observable collections.
 * LoadAlarms fills them from the service, CloseAlarm moves an alarm from open to closed, and
 * DeleteAlarm removes one. Each of these changes the collections in the service callback and then
 * raises AlarmsUpdated, so listeners should react to that event and not to the call returning.
 * Alarms are matched by Id throughout.
 */
using System.Linq;
using System.ServiceModel;
using System.Collections.ObjectModel;
using PropertiesHelper.Resources.Messages;

using DashboardClient.DashboardClientService;
using PropertiesHelper.Resources.Captions;
using System;
using System.Windows;
using CommonControlLib;

namespace DashboardClient.UserObjects
{
  public class AlarmController
  {
    public event EventHandler AlarmsUpdated;

    protected DashboardAlarm _selectedAlarm;
    public DashboardAlarm SelectedAlarm { get { return _selectedAlarm; } set { _selectedAlarm = value; } }

    public ObservableCollection<DashboardAlarm> NewAlarms { get; set; }
    public ObservableCollection<DashboardAlarm> ClosedAlarms { get; set; }

    private static AlarmController _instance = null;
    public static AlarmController Instance
    {
      get
      {
        if (_instance == null)
          _instance = new AlarmController();
        return _instance;
      }
    }

    /// <summary>
    /// An extra alarm that belongs to neither collection; StartMonitoring is called on it once,
    /// when the singleton is built.
    /// </summary>
    DashboardAlarm _alarmForMonitor = new DashboardAlarm { ObjectType = "DashboardAlarm" };
    /// <summary>
    /// The constructor is private, so the only instance comes from Instance, and both collections
    /// exist before any load.
    /// </summary>
    AlarmController()
    {
      if (NewAlarms == null)
        NewAlarms = new ObservableCollection<DashboardAlarm>();
      if (ClosedAlarms == null)
        ClosedAlarms = new ObservableCollection<DashboardAlarm>();
      _alarmForMonitor.StartMonitoring();
    }

    public void LoadAlarms(Action action)
    {
      // Alarms already present with the same Id are kept rather than replaced, so repeated loads
      // add no duplicates. For example, if open alarm Id 5 is already listed, the newly received
      // object is not added, but StartMonitoring is still called on it. Statuses other than Open
      // and Done are ignored, and alarms no longer returned are not removed.
      ServerProxy.Instance.DashboardClientService.GetAlarmsAsync(new PbAction<Action<ObservableCollection<DashboardAlarm>>>((alarms) =>
      {
        foreach (DashboardAlarm alarm in alarms)
        {
          alarm.GetText();
          if (alarm.Status == AlarmStatus.Open)
          {
            if (NewAlarms.FirstOrDefault(a => a.Id == alarm.Id) == null)
              NewAlarms.Add(alarm);
            alarm.StartMonitoring();
          }
          if (alarm.Status == AlarmStatus.Done)
          {
            if (ClosedAlarms.FirstOrDefault(a => a.Id == alarm.Id) == null)
              ClosedAlarms.Add(alarm);
          }
        }

        // The caller's action runs before AlarmsUpdated is raised.
        if (action != null)
          action();

        RaiseAlarmsUpdatedEvent();
      }
      ));
    }

    public void RaiseAlarmsUpdatedEvent()
    {
      if (AlarmsUpdated != null)
      {
        AlarmsUpdated(this,new EventArgs());
      }
    }

    internal void DeleteAlarm(DashboardAlarm p)
    {
      // The alarm's own Status decides which collection is searched. If no entry is found, or the
      // status is neither Open nor Done, nothing is removed, but the event is still raised.
      ServerProxy.Instance.DashboardClientService.DeleteAlarmAsync(p.Id, new PbAction<Action>(delegate
      {
        if (p.Status == AlarmStatus.Open)
        {
          DashboardAlarm alarm = NewAlarms.FirstOrDefault(a => a.Id == p.Id);
          if (alarm != null)
            NewAlarms.Remove(alarm);
        }
        else if (p.Status == AlarmStatus.Done)
        {
          DashboardAlarm alm = ClosedAlarms.FirstOrDefault(a => a.Id == p.Id);
          if (alm != null)
            ClosedAlarms.Remove(alm);
        }
        RaiseAlarmsUpdatedEvent();
      }
      ));
    }

    internal void CloseAlarm(DashboardAlarm alarm)
    {
      ServerProxy.Instance.DashboardClientService.CloseAlarmAsync(alarm.Id, new PbAction<Action>(() =>
        {
          // IsChecked is cleared before the alarm is moved and the event is raised.
          alarm.IsChecked = false;
          AlarmClosedAction(alarm);
        }
      ));
    }

    /// <summary>
    /// Also callable directly. The object passed in is the one added to ClosedAlarms, and it is not
    /// added if that Id is already there.
    /// </summary>
    public void AlarmClosedAction(DashboardAlarm alarm)
    {
      DashboardAlarm openalarm = NewAlarms.FirstOrDefault(a => a.Id == alarm.Id);
      if (openalarm != null)
        NewAlarms.Remove(openalarm);

      DashboardAlarm closedalarm = ClosedAlarms.FirstOrDefault(a => a.Id == alarm.Id);
      if (closedalarm == null)
        ClosedAlarms.Add(alarm);
      RaiseAlarmsUpdatedEvent();
    }

    /// <summary>
    /// Only open alarms are counted, so closed alarms for the server do not make this true.
    /// </summary>
    internal bool HasNewAlarms(int serverId)
    {
      return NewAlarms.Count(al => al.ServerID == serverId) > 0;
    }
  }
}
