/*
 * A bindable clock that raises PropertyChanged for DateTime once a second, so bound views read the
 * current time again on each tick.
 */
using System;
using System.Windows.Threading;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PropertiesHelper;
using System.Windows;


namespace DashboardClient
{
  public class LocalTimer : INotifyPropertyChanged
  {
    DispatcherTimer timer;
    public LocalTimer()
    {
      timer = new DispatcherTimer();
      // One second, and the timer is started as soon as the instance is built.
      timer.Interval = new TimeSpan(0, 0, 1);
      timer.Tick += new EventHandler(TimerCallback);
      timer.Start();
    }

    private void TimerCallback(object sender, EventArgs e)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs("DateTime"));
    }


    public DateTime DateTime
    {
      get { return System.DateTime.Now; }
      // Assigned values are discarded, because the getter always reads System.DateTime.Now.
      set { }
    }

    public event PropertyChangedEventHandler PropertyChanged;
  }
}
