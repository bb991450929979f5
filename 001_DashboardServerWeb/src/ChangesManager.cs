/*
 * Keeps one process-wide, lock-guarded list of changes to monitored objects, each keyed by id,
 * type and status, and optionally by a parent. SetChange either refreshes the timestamp of a
 * matching entry or adds a new one, then calls DashboardContext.CreateConfigBackup. GetChanges
 * copies the list under the lock and returns the entries newer than the matching object the caller
 * supplies. It then attaches loaded objects to the copied entries through LoadObjects, grouped by
 * type. ClearChanges removes entries older than one hour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardServer.Web.DataObjects;

namespace DashboardServer.Web
{
	namespace Managers
	{
		public class ChangesManager
		{
			/// <summary>
			/// Created by the static initializer, so concurrent first calls share one instance and
			/// its list of changes.
			/// </summary>
			private static readonly ChangesManager _instance = new ChangesManager();

			public static ChangesManager Instance
			{
				get
				{
					return _instance;
				}
			}

			private readonly List<Change> _changes = new List<Change>();

			#region Constructor

			private ChangesManager()
			{

			}

			#endregion

			#region Methods

			public void SetChange(int id, string type, ChangeStatus status)
			{
				Change change;

				lock (_changes)
				{
					// Status is part of the match, so one object with two statuses gets two
					// entries. A repeat call only moves the timestamp forward.
					change = _changes.FirstOrDefault(c => c.Id == id && c.Type == type && c.Status == status);
					if (change != null)
					{
						change.Timestamp = DateTime.Now.ToUniversalTime();
					}
					else
					{
						_changes.Add(new Change()
						{
							Id = id,
							Type = type,
							Status = status,
							Timestamp = DateTime.Now.ToUniversalTime()
						});
					}
				}

				// Runs after the lock is released, on every call, whether an entry was added or
				// refreshed.
				DashboardContext.CreateConfigBackup();
			}

			public void SetChange(int id, string type, int parentId, string parentType, ChangeStatus status)
			{
				Change change;

				lock (_changes)
				{
					// Entries that differ only in parent are kept apart.
					change = _changes.FirstOrDefault(c => c.Id == id && c.Type == type && c.Status == status && c.ParentId == parentId && c.ParentType == parentType);
					if (change != null)
					{
						change.Timestamp = DateTime.Now.ToUniversalTime();
					}
					else
					{
						_changes.Add(new Change()
						{
							Id = id,
							Type = type,
							Status = status,
							ParentId = parentId,
							ParentType = parentType,
							Timestamp = DateTime.Now.ToUniversalTime()
						});
					}
				}

				DashboardContext.CreateConfigBackup();
			}

			public List<Change> GetChanges(List<MonitorObject> objects)
			{
				var changes = new List<Change>();
				var result = new List<Change>();
				var types = new Dictionary<string, List<Change>>();

				// The copy lets the filtering below run without holding the lock. It holds the
				// same Change instances, so later assignments reach the shared entries.
				lock (_changes)
				{
					foreach (var change in _changes)
					{
						changes.Add(change);
					}
				}

				foreach (var change in changes)
				{
					// Move and Update compare against the object itself; other statuses compare
					// against the parent. For example, a change with ParentId 5 and ParentType
					// "Site" is returned only if objects contains Site 5 with an older Timestamp.
					if (change.Status == ChangeStatus.Move || change.Status == ChangeStatus.Update)
					{
						var obj = objects.FirstOrDefault(o => o.Id == change.Id && o.ObjectType == change.Type);
						if (obj != null && change.Timestamp > obj.Timestamp)
							result.Add(change);
					}
					else
					{
						var obj = objects.FirstOrDefault(o => o.Id == change.ParentId && o.ObjectType == change.ParentType);
						if (obj != null && change.Timestamp > obj.Timestamp)
							result.Add(change);
					}


					// Every copied change is grouped, including those not returned.
					if (!types.ContainsKey(change.Type))
						types.Add(change.Type, new List<Change>() { change });
					else
						types[change.Type].Add(change);
				}

				foreach (var t in types)
					LoadObjects(t.Value, t.Key);

				return result;
			}

			public void LoadObjects(List<Change> changes, string type)
			{
				var objects = new List<SupportChanges>();
				var ids = new List<int>();

				foreach (var change in changes)
				{
					ids.Add(change.Id);
				}

				// An unlisted type leaves objects empty, so ChangedObject becomes null for its
				// non-Delete changes.
				switch (type)
				{
					case "Site":
						objects = Site.GetSites(ids);
						break;
					case "Server":
						objects = Server.GetServers(ids);
						break;
					case "UserGraph":
						objects = UserGraph.GetUserGraphs(ids);
						break;
					case "License":
						objects = License.GetLicenses(ids);
						break;
					case "UserData":
						objects = UserData.GetUsers(ids);
						break;
					case "Template":
						objects = Template.GetTemplates(ids);
						break;
					case "DashboardAlarm":
						objects = DashboardAlarm.GetAlarms(ids);
						break;
					case "DashboardConfiguration":
						objects = DashboardConfiguration.GetDashbordConfigs(ids);
						break;
				}

				foreach (var change in changes)
				{
					// Delete entries are skipped and keep their current ChangedObject.
					if (change.Status != ChangeStatus.Delete)
						change.ChangedObject = objects.FirstOrDefault(s => s.Id == change.Id && s.ObjectType == change.Type);
				}
			}

			public void ClearChanges()
			{
				lock (_changes)
				{
					// The cutoff is one hour before now in UTC, the same clock SetChange stamps
					// with.
					var olderThan = DateTime.Now.ToUniversalTime().AddHours(-1.0);
					// ToList finishes the query before Remove changes the list.
					var oldChanges = _changes.Where(c => c.Timestamp < olderThan).ToList();

					foreach (Change change in oldChanges)
					{
						_changes.Remove(change);
					}
				}
			}

			#endregion
		}
	}
}
