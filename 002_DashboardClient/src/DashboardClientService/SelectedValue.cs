/*
 * Pairs a string with a selection flag that a view can bind to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace DashboardClient.DashboardClientService
{
  public class SelectedValue : INotifyPropertyChanged
  {
    public string Value { get; set; }

    private bool _isSelected = false;
    public bool IsSelected
    {
      get { return _isSelected; }
      // Raises PropertyChanged on every assignment, even when the new value equals the old one.
      set
      {
        _isSelected = value;
        OnPropertyChanged("IsSelected");
      }
    }
    public SelectedValue(string value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Does nothing when there are no subscribers.
    /// </summary>
    private void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }
    public event PropertyChangedEventHandler PropertyChanged;
  }
}
