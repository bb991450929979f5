namespace DashboardClient
{
    /// <summary>
    /// A page or control whose edits are saved or restored together, as the save prompt asks.
    /// </summary>
    public interface ISaveChanges
    {
        bool IsNeedSave { get; }

        void Save();

        void Restore();
    }
}
