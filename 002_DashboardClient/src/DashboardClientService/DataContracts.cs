/*
 * Declares two contracts: one for objects that add or remove child items, and one for named
 * holders of user graphs that save and restore them.
 */
using System;
using System.Collections.ObjectModel;
using CommonControlLib.MapControl;



namespace DashboardClient.DashboardClientService
{
    public interface ISupportChildrenChanges
    {
        /// <summary>
        /// Removal identifies the child by an id plus a type name, not by the child object that
        /// AddChild takes.
        /// </summary>
        void RemoveChild(int childId, string childType);
        void AddChild(SupportChanges child);
    }

    public interface IGraphsContainer
    {
        ObservableCollection<UserGraph> UserGraphs { get; }
        int Id { get; }
        string Name { get; }
        void SaveGraphs();
        void RestoreGraphs(Action<UserGraph> graphAction);
    }


}
