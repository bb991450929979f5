/*
 * Manages dashboard graph definitions and the live graph data for one process-wide instance.
 * Graph, value, category and template rows are read and written through a new DashboardContext in
 * each call. SetUserGraphs inserts a graph or syncs an existing one and records changes through
 * ChangesManager, and the template methods build on it and on GetUserGraphs. Servers push series
 * through DataStatisticsUpdate, which replaces that server's cached absolute series, derives
 * per-step differences into a second cache and passes each series to AlarmsManager. GetGraphData
 * then pairs each stored graph of a server with the relative or absolute cache, chosen by its
 * IsRelative flag. Both caches are guarded by locking the lists themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DashboardServer.Web.DataObjects;
using static DashboardServer.Web.DashboardConfig;
using PropertiesHelper.Resources.Messages;
using PropertiesHelper.Resources.Exceptions;
using PropertiesHelper;
using CommonServersLib;
using System.ServiceModel.Syndication;

namespace DashboardServer.Web.Managers
{
    public class GraphManager
    {
        /// <summary>
        /// Stored as ServerID or TemplateID to mean the graph has no parent of that kind. Every
        /// check for a server or template parent compares against this value.
        /// </summary>
        private static int EMPTY_PARENT_ID = -1;

        /// <summary>
        /// Created by the static initializer, so concurrent first calls share one instance and its
        /// data.
        /// </summary>
        private static readonly GraphManager _instance = new GraphManager();

        /// <summary>
        /// Returns the single instance. The constructor is private, so every caller shares the
        /// caches below.
        /// </summary>
        public static GraphManager Instance
        {
            get
            {
                return _instance;
            }
        }
        /// <summary>
        /// Holds one descriptor per supported data type, ten in all. GetCategory1 finds the entry
        /// whose DataType matches a template type to learn which enum its first category uses.
        /// </summary>
        private List<GraphDataType> _dataTypes = new List<GraphDataType>
        {
            new AlarmsData(),
            new WorkOrdersData(),
            new ScannerData(),
            new ScannerPortData(),
            new PanelPortData(),
            new SwitchData(),
            new OutletData(),
            new DeviceData(),
            new PassiveData(),
            new ServerData()
        };
        /// <summary>
        /// Holds the latest absolute series pushed by servers. DataStatisticsUpdate replaces all
        /// entries of one server name at once, ClearGraphData drops the entries of servers that
        /// have gone silent, and every access locks the list.
        /// </summary>
        private List<CollectionSeries> _data = new List<CollectionSeries>();

        /// <summary>
        /// Holds the per-step differences that CalculateChanges derives from incoming series, with
        /// at most one entry per series Id. GetGraphData reads it for relative graphs, and every
        /// access locks this list.
        /// </summary>
        private List<CollectionSeries> _changesdata = new List<CollectionSeries>();
        
        private GraphManager()
        {
			
        }


        /// <summary>
        /// Returns the field itself, not a copy, so a caller that changes the list changes it for
        /// every later caller.
        /// </summary>
        public List<GraphDataType> GetGraphDataTypes()
        {
            return _dataTypes;
        }

        /// <summary>
        /// Reads the stored threshold of one graph. An unknown ID gives 0 rather than an error.
        /// </summary>
        public int GetGraphThreshold(int graphId)
        {
            using (DashboardContext context = new DashboardContext())
            {
                UserGraphRow row = context.DataSet.UserGraph.FirstOrDefault(s => s.ID == graphId);
                if(row != null)
                {
                    return row.Threshold;
                }

                return 0;
            }
        }

        /// <summary>
        /// Loads every graph of one server or one template, depending on whether type is Server or
        /// Template, with its categories and values filled in.
        /// </summary>
        public List<UserGraph> GetUserGraphs(int parentId, Type type)
        {
            using (DashboardContext context = new DashboardContext())
            {
                Func<UserGraphRow, bool> predicate = null;
                // Only Server and Template are accepted as parent types. Any other type, including
                // null, ends in the exception below.
                if(type == typeof(Server))
                {
                    predicate = (s) => s.ServerID == parentId;
                }
                else if(type == typeof(Template))
                {
                    predicate = (s) => s.TemplateID == parentId;
                }
                else
                {
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference); 
                }

				// Each row is mapped with its first two categories and its values, and GetCategory
				// and GetValues each open their own context to load them. The parent ID of the
				// other kind is reported as EMPTY_PARENT_ID, so a server graph comes back with
				// TemplateID -1.
				List<UserGraph> list = context.DataSet.UserGraph
					.Where(predicate).Select(graphRow => new UserGraph
					{
						Id = graphRow.ID,
						DataType = (TemplateType)Helper.ParseEnum(typeof(TemplateType), graphRow.DataType),
						Category1 = GetCategory(graphRow.ID, 0),
						Category2 = GetCategory(graphRow.ID, 1),
						Values = GetValues(graphRow.ID),
						IsRelative = graphRow.IsRelative,
						Height = graphRow.height,
						ServerID = (type == typeof(Server) ? graphRow.ServerID : EMPTY_PARENT_ID),
						TemplateID = (type == typeof(Template) ? graphRow.TemplateID : EMPTY_PARENT_ID),
						Visible = graphRow.Visible,
						Width = graphRow.width,
						X = graphRow.X,
						Y = graphRow.Y,
						Name = graphRow.Name,
						GraphType = (GraphType)graphRow.GraphType,
						ValueType = (GraphValue)graphRow.ValueType,
						Threshold = graphRow.Threshold,
						IsAlarm = graphRow.IsAlarm,
						History = (HistoryType)graphRow.History,
						LocationNum = graphRow.Location,
						IsThreshCrossed = graphRow.IsThreshCrossed
					}).ToList();
				// Sorting gives callers the graphs in ascending LocationNum order rather than in
				// table order.
				return list.OrderBy(l => l.LocationNum).ToList();
            }
        }

        /// <summary>
        /// Parses a category string with Helper.ParseEnum into the enum that the data type's
        /// Category1 selects, then returns that value's name. When Category1 is None or not one of
        /// the three kinds listed, value stays null and an empty string is returned.
        /// </summary>
        private string GetCategory1(TemplateType type, string category)
        {
            GraphDataType dataType = _dataTypes.FirstOrDefault(d => d.DataType == type);

            Enum value = null;

            switch(dataType.Category1)
            {
                case GraphCategory.ScannerPortType:
                    value = (ScannerPortType)Helper.ParseEnum(typeof(ScannerPortType), category);
                    break;
                case GraphCategory.PanelSide:
                    value = (PanelSide)Helper.ParseEnum(typeof(PanelSide), category);
                    break;
                case GraphCategory.ConnectType:
                    value = (ConnectType)Helper.ParseEnum(typeof(ConnectType), category);
                    break;
                case GraphCategory.None:
                default:
                    break;
            }
            if(value == null)
            {
                return "";
            }
            return value.ToString();
        }

        /// <summary>
        /// Returns category number catNum of a graph, where 0 and 1 are the first and second
        /// CategoryRow of that graph in table order. When fewer rows exist, the result has Type
        /// None and no Name, so a graph with one category row gives None for catNum 1.
        /// </summary>
        public Category GetCategory(int graphId, int catNum)
        {
            using (DashboardContext context = new DashboardContext())
            {
                List<CategoryRow> rows = context.DataSet.Category.Where(g => g.UserGraphID == graphId).ToList();
                Category c = new Category();
                if (rows.Count > catNum)
                {
                    c.Name = rows[catNum].Name;
                    c.Type = (GraphCategory)rows[catNum].Type;
                }
                else
                {
                    c.Type = GraphCategory.None;
                }
                return c;
            }
        }

        /// <summary>
        /// Maps the stored value rows of a graph to their name and GraphValue type. A graph with no
        /// value rows gives an empty list.
        /// </summary>
        public List<UserGraphValue> GetValues(int graphId)
        {
            using (DashboardContext context = new DashboardContext())
            {
                List<UserGraphValue> values = context.DataSet.UserGraphValue.Where(g => g.UserGraphID == graphId).Select(u =>
                            new UserGraphValue()
                            {
                                Name = u.Name,
                                Type = (GraphValue)u.Type
                            }).ToList();
                return values;
            }
        }
        /// <summary>
        /// Lists the graph setup of a server found by name. Each of its graphs contributes its
        /// history type, template type, first two category names and ID, and graphs without a
        /// server row are skipped by the filter.
        /// </summary>
        public List<ServerConfiguration> GetServerConfiguration(string serverName)
        {
            using (DashboardContext context = new DashboardContext())
            {
                List<ServerConfiguration> config = context.DataSet.UserGraph.Where(s => s.ServerRow != null && s.ServerRow.Name == serverName).Select(user =>
                            new ServerConfiguration()
                            {
                                History = (HistoryType)user.History,
                                Template = (TemplateType)Helper.ParseEnum(typeof(TemplateType), user.DataType),
                                Category1 = Instance.GetCategory(user.ID, 0).Name,
                                Category2 = Instance.GetCategory(user.ID, 1).Name,
                                Id = user.ID
                            }).ToList();

                return config;
            }
        }

        /// <summary>
        /// Inserts a graph when no row has graph.Id; otherwise it updates that row and syncs its
        /// values and categories. It returns the row ID either way. Graphs of a system template are
        /// refused before anything is written.
        /// </summary>
        public int SetUserGraphs(UserGraph graph, List<UserGraphValue> values)
        {
            using (DashboardContext context = new DashboardContext())
            {
                TemplateRow templateRow = context.DataSet.Template.FirstOrDefault(t => t.ID == graph.TemplateID);

                if (templateRow != null && templateRow.SystemTemplate)
                {
                    throw new InvalidOperationException(MessageResources.Dashboard_SystemTemplateModified);
                }

                UserGraphRow userGraphRow = context.DataSet.UserGraph.FirstOrDefault(s => s.ID == graph.Id);

                int userGraphId;

                // Insert path. Both parent IDs are taken from the graph, so a template graph
                // carries ServerID -1 and only the template change below is recorded.
                if (userGraphRow == null)
                {
                    userGraphRow = context.DataSet.UserGraph.NewUserGraphRow();
                    userGraphRow.ServerID = graph.ServerID;
                    userGraphRow.TemplateID = graph.TemplateID;

                    graph.SetDetails(userGraphRow);

                    context.DataSet.UserGraph.AddUserGraphRow(userGraphRow);

                    // The ID is read after the row is added and is passed to each value and
                    // category row, so they point at this graph.
                    userGraphId = userGraphRow.ID;

                    if (values != null)
                    {
                        foreach (UserGraphValue value in values)
                        {
                            value.AddValueRow(userGraphId);
                        }
                    }
                    if (graph.Category1 != null)
                    {
                        graph.Category1.AddCategoryRow(userGraphId);
                    }
                    if (graph.Category2 != null)
                    {
                        graph.Category2.AddCategoryRow(userGraphId);
                    }

                    // One Insert change is recorded for each parent the graph has, so a graph with
                    // both a server and a template gets two.
                    if (graph.ServerID != EMPTY_PARENT_ID)
                    {
                        ChangesManager.Instance.SetChange(userGraphId, "UserGraph", userGraphRow.ServerID, "Server", ChangeStatus.Insert);
                    }

                    if (graph.TemplateID != EMPTY_PARENT_ID)
                    {
                        ChangesManager.Instance.SetChange(userGraphId, "UserGraph", userGraphRow.TemplateID, "Template", ChangeStatus.Insert);
                    }
                }
                else
                {
                    // Update path. Parent IDs are not assigned here; only SetDetails is applied to
                    // the existing row.
                    graph.SetDetails(userGraphRow);
                    userGraphId = userGraphRow.ID;

                    // Values are synced in two passes, matching on name and type together. The
                    // first pass removes stored values missing from the new list. The second
                    // re-reads the table and adds new values not yet stored, so matching values
                    // keep their existing rows. A null list, as on insert, means no values.
                    List<UserGraphValueRow> graphValues = context.DataSet.UserGraphValue.Where(s => s.UserGraphID == graph.Id).ToList();
                    foreach (UserGraphValueRow value in graphValues)
                    {
                        if (values?.FirstOrDefault(val => val.Name == value.Name && (int)val.Type == value.Type) == null)
                        {
                            context.DataSet.UserGraphValue.RemoveUserGraphValueRow(value);
                        }
                    }
                
                    graphValues = context.DataSet.UserGraphValue.Where(s => s.UserGraphID == graph.Id).ToList();
                    foreach (UserGraphValue value in values ?? new List<UserGraphValue>())
                    {
                        if (graphValues.FirstOrDefault(val => val.Name == value.Name && val.Type == (int)value.Type) == null)
                        {
                            value.AddValueRow(userGraphId);
                        }
                    }

                    // Categories go through the same two passes, but removal matches on name alone
                    // while adding matches on name and type. With stored categories "A" and "B"
                    // and new categories "A" and "C", row "B" is removed, "A" is kept and "C" is
                    // added.
                    List<CategoryRow> rows = context.DataSet.Category.Where(s => s.UserGraphID == graph.Id).ToList();
                    foreach (CategoryRow row in rows)
                    {
                        if (row.Name != graph.Category1?.Name && row.Name != graph.Category2?.Name)
                        {
                            context.DataSet.Category.RemoveCategoryRow(row);
                        }
                    }

                    // The table is re-read so that the checks below see it as it stands after the
                    // removals.
                    rows = context.DataSet.Category.Where(s => s.UserGraphID == graph.Id).ToList();
                    if (graph.Category1 != null)
                    {
                        if (rows.FirstOrDefault(val => val.Name == graph.Category1.Name && val.Type == (int)graph.Category1.Type) == null)
                        {
                            graph.Category1.AddCategoryRow(userGraphId);
                        }
                    }
                    if (graph.Category2 != null)
                    {
                        if (rows.FirstOrDefault(val => val.Name == graph.Category2.Name && val.Type == (int)graph.Category2.Type) == null)
                        {
                            graph.Category2.AddCategoryRow(userGraphId);
                        }
                    }

                    // An update records one change on the graph itself, with no parent.
                    ChangesManager.Instance.SetChange(userGraphId, "UserGraph", ChangeStatus.Update);
                }

                // On both insert and update, a graph with a server stamps that server's
                // ConfigTimestamp with the local time. A missing server row is skipped.
                if (graph.ServerID != EMPTY_PARENT_ID)
                {
                    ServerRow server = context.DataSet.Server.FirstOrDefault(s => s.ID == graph.ServerID);
                    if (server != null)
                    {
                        server.ConfigTimestamp = DateTime.Now;
                    }
                }
                return userGraphId;
            }
        }

        /// <summary>
        /// Deletes the stored graph with graph.Id together with its alarm, after the same
        /// system-template check as SetUserGraphs. An unknown Id does nothing. The change records
        /// use the parent IDs of the passed graph, not those of the stored row.
        /// </summary>
        public void RemoveUserGraph(UserGraph graph)
        {
            using (DashboardContext context = new DashboardContext())
            {
                UserGraphRow userGraphRow = context.DataSet.UserGraph.FirstOrDefault(s => s.ID == graph.Id);
                if (userGraphRow != null)
                {
                    if (userGraphRow.TemplateRow != null && userGraphRow.TemplateRow.SystemTemplate)
                    {
                        throw new InvalidOperationException(MessageResources.Dashboard_SystemTemplateModified);
                    }

                    // The graph's alarm is deleted by the row's ID before the row itself is
                    // removed.
                    AlarmsManager.Instance.DeleteGraphAlarm(userGraphRow.ID);

                    context.DataSet.UserGraph.RemoveUserGraphRow(userGraphRow);

                    if (graph.ServerID != EMPTY_PARENT_ID)
                    {
                        ServerRow server = context.DataSet.Server.FirstOrDefault(s => s.ID == graph.ServerID);
                        server.ConfigTimestamp = DateTime.Now;
                    }

                    if (graph.ServerID != EMPTY_PARENT_ID)
                    {
                        ChangesManager.Instance.SetChange(graph.Id, "UserGraph", graph.ServerID, "Server", ChangeStatus.Delete);
                    }

                    if (graph.TemplateID != EMPTY_PARENT_ID)
                    {
                        ChangesManager.Instance.SetChange(graph.Id, "UserGraph", graph.TemplateID, "Template", ChangeStatus.Delete);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the full set of series that one server sent. It caches them, fills in the server
        /// ID, derives their deltas and creates alarms for each series. It always returns true.
        /// </summary>
        public bool DataStatisticsUpdate(string serverName, List<CollectionSeries> dataStatistic)
        {
            // The lock covers only the swap, so readers that lock see either all old or all new
            // series of the server, while the database work below runs without the lock.
            lock (_data)
            {
                _data.RemoveAll(d => d.ServerName == serverName);
                _data.AddRange(dataStatistic);
            }

            using (DashboardContext context = new DashboardContext())
            {
                ServerRow server = context.DataSet.Server.FirstOrDefault(s => s.Name == serverName);
                foreach (CollectionSeries series in dataStatistic)
                {
                    // A series keeps its incoming ServerID when no server has that name.
                    if (server != null)
                    {
                        series.ServerID = server.ID;
                    }
                    CalculateChanges(series);
                    AlarmsManager.Instance.CreateDashboardAlarms(series);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the relative form of one series. The copy keeps the identifying fields and
        /// replaces each data series with the differences between neighbouring points.
        /// </summary>
        private void CalculateChanges(CollectionSeries data)
        {
            CollectionSeries dataStatistic = new CollectionSeries();
            dataStatistic.Id = data.Id;
            dataStatistic.ServerID = data.ServerID;
            dataStatistic.ServerName = data.ServerName;
            dataStatistic.TemplateType = data.TemplateType;
            dataStatistic.HistoryType = data.HistoryType;
            dataStatistic.Timestamp = data.Timestamp;
            dataStatistic.Category1 = data.Category1;
            dataStatistic.Category2 = data.Category2;
            // Values come from the stored graph with the same Id, not from the incoming series.
            dataStatistic.Values = GetValues(dataStatistic.Id);

            List<SingleSeries> changes = new List<SingleSeries>();

            foreach (SingleSeries series in data.DataSeries)
            {
                SingleSeries sSeries = new SingleSeries();
                sSeries.Name = series.Name;

                // A series needs at least two points to give a difference, so shorter series are
                // left out of the result.
                if (series.Data.Length > 1)
                {
                    sSeries.Data = new DataEntry[series.Data.Length - 1];
                    for (int i = 1; i < series.Data.Length; i++)
                    {
                        // Each entry keeps the later point's timestamp and the change from the
                        // point before it. For example, values 10, 15 and 12 give 5 and then -3.
                        sSeries.Data[i - 1] = new DataEntry(series.Data[i].TimeStamp, series.Data[i].Value - series.Data[i - 1].Value);
                    }

                    changes.Add(sSeries);
                }
            }
            dataStatistic.DataSeries = changes.ToArray();

            // Replacing the entry by Id keeps one delta entry per series.
            lock (_changesdata)
            {
                _changesdata.RemoveAll(c => c.Id == data.Id);
                _changesdata.Add(dataStatistic);
            }
        }

        /// <summary>
        /// Builds the data to show for one server. It pairs each of the server's stored graphs with
        /// its cached series and attaches the graph's threshold.
        /// </summary>
        public List<CollectionSeries> GetGraphData(int serverID)
        {
			CommonServersLib.LogDebug.WriteInfo(ConfigurationManager.Instance.IsDebugLogEnabled, "GetGraphData for server id" + serverID);
            List<CollectionSeries> relGraphs = null;
            List<CollectionSeries> absGraphs = new List<CollectionSeries>();
            List<CollectionSeries> relCChanges = new List<CollectionSeries>();
            // Each cache is snapshotted into a local list under its own lock, so the matching
            // below runs without holding either lock.
            lock (_data)
            {
                relGraphs = _data.Where(r => r.ServerID == serverID).ToList();


                foreach (CollectionSeries series in relGraphs)
                {
                    absGraphs.Add(series);
                }
            }

            lock (_changesdata)
            {
                // relGraphs is a list built by ToList, so clearing it does not touch _data. The
                // variable is then reused, and finally it holds the result.
                relGraphs.Clear();

                relGraphs = _changesdata.Where(r => r.ServerID == serverID).ToList();

                foreach (CollectionSeries series in relGraphs)
                {
                    relCChanges.Add(series);
                }
            }

            relGraphs.Clear();

            List<UserGraph> graphs = Instance.GetUserGraphs(serverID, typeof(Server));

            foreach (UserGraph graph in graphs)
            {
                CollectionSeries userGraph = null;
                // IsRelative picks the delta cache; otherwise the absolute cache is used. An entry
                // must match both the graph ID and its data type, and graphs with no pushed data
                // are left out.
                if (graph.IsRelative)
                {
                    userGraph = relCChanges.FirstOrDefault(c => c.Id == graph.Id && c.TemplateType == graph.DataType);
                }
                else
                {
                    userGraph = absGraphs.FirstOrDefault(c => c.Id == graph.Id && c.TemplateType == graph.DataType);
                }

                if (userGraph != null)
                {
                    // The series list is replaced by what GetSeriesByValues returns for this graph
                    // ID, and the stored threshold is attached.
                    userGraph.DataSeries = userGraph.GetSeriesByValues(userGraph.Id);

                    userGraph.Threshold = graph.Threshold;

                    relGraphs.Add(userGraph);
                }
            }

			CommonServersLib.LogDebug.WriteInfo(ConfigurationManager.Instance.IsDebugLogEnabled, "GetGraphData for server id " + serverID + "(" + relGraphs.Count + " records)");
			return relGraphs;
        }

        /// <summary>
        /// Drops the cached absolute series of every server whose LastCommunication is more than
        /// seven days old.
        /// </summary>
        public void ClearGraphData()
        {
            DateTime now = DateTime.Now;

            // The cutoff is taken in UTC, so LastCommunication is compared as a UTC time. If now
            // is day 10, the cutoff is day 3.
            DateTime testTime = now.ToUniversalTime().AddDays(-7);
            using (DashboardContext context = new DashboardContext())
            {
                List<ServerRow> servers = context.DataSet.Server.ToList();
                foreach(ServerRow server in servers)
                {
                    if(server.LastCommunication < testTime)
                    {
                        lock (_data)
                        {
                            _data.RemoveAll(d => d.ServerName == server.Name);
                        }
                    }
                }
            }
        }

		#region Update/Insert into Template Tables
		/// <summary>
		/// Reads every template with its graphs. Each template calls GetUserGraphs, which opens
		/// further contexts for every graph.
		/// </summary>
		internal List<Template> GetAllTemplates()
		{
			using (DashboardContext context = new DashboardContext())
			{
				List<Template> templates = new List<Template>();

				List<TemplateRow> rows = context.DataSet.Template.ToList();
				if (rows != null)
				{
					foreach (TemplateRow row in rows)
					{
						Template template = new Template
						{
							Id = row.ID,
							Name = row.Name,
							Description = row.Description,
							SystemTemplate = row.SystemTemplate,
							DesignRows = row.DesignRows,
							DesignCols = row.DesignCols,
						};
						template.Graphs = GetUserGraphs(template.Id, typeof(Template));
						templates.Add(template);
					}
				}

				return templates;
			}
		}

		/// <summary>
		/// Creates a template from addTemplate, rejecting null and any name already in the table.
		/// It then copies the graphs under the new template and returns the template as re-read
		/// from the tables.
		/// </summary>
		internal Template AddTemplate(Template addTemplate)
		{
			using (DashboardContext context = new DashboardContext())
			{
				if (addTemplate == null)
				{
					throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
				}

				if (context.DataSet.Template.FirstOrDefault(t => t.Name == addTemplate.Name) != null)
				{
					throw new InvalidOperationException(ExceptionsResources.Dashboard_Template_Exists);
				}

				TemplateRow newTemplate = context.DataSet.Template.NewTemplateRow();
				newTemplate.Name = addTemplate.Name;
				newTemplate.Description = addTemplate.Description;
				newTemplate.SystemTemplate = addTemplate.SystemTemplate;
				newTemplate.DesignRows = addTemplate.DesignRows;
				newTemplate.DesignCols = addTemplate.DesignCols;
				context.DataSet.Template.AddTemplateRow(newTemplate);

				foreach (UserGraph graph in addTemplate.Graphs)
				{
					// Setting Id to -1 sends the lookup in SetUserGraphs to a row that is not
					// expected to exist, so it takes the insert path. ServerID is cleared so that
					// only the template parent is recorded.
					graph.Id = -1;
					graph.TemplateID = newTemplate.ID;
					graph.ServerID = EMPTY_PARENT_ID;
					graph.Id = SetUserGraphs(graph, graph.Values);

				}

				// Template changes are recorded with 0 as the parent ID and "Template" as the
				// parent kind.
				ChangesManager.Instance.SetChange(newTemplate.ID, "Template", 0, "Template", ChangeStatus.Insert);

				Template result = new Template
				{
					Id = newTemplate.ID,
					Name = newTemplate.Name,
					Description = newTemplate.Description,
					SystemTemplate = newTemplate.SystemTemplate,
					DesignRows = newTemplate.DesignRows,
					DesignCols = newTemplate.DesignCols,
				};
				// The graphs are re-read rather than copied, so the result shows their stored IDs
				// in LocationNum order.
				result.Graphs = GetUserGraphs(result.Id, typeof(Template));
				return result;
			}
		}

		/// <summary>
		/// Deletes a non-system template. It checks in order for null input, a missing row and the
		/// system flag, and each of these throws. The template's graph rows are removed before the
		/// change is recorded and the template row itself is removed.
		/// </summary>
		internal void DeleteTemplate(Template toDelete)
		{
			using (DashboardContext context = new DashboardContext())
			{
				if (toDelete == null)
				{
					throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
				}
				TemplateRow templateRow = context.DataSet.Template.FirstOrDefault(t => t.ID == toDelete.Id);
				if (templateRow == null)
				{
					throw new InvalidOperationException(ExceptionsResources.Dashboard_Template_NotExistsInDB);
				}

				if (templateRow.SystemTemplate)
				{
					throw new InvalidOperationException(MessageResources.Dashboard_SystemTemplateModified);
				}

				// ToList collects the rows first, so removing them does not alter the sequence
				// being iterated.
				List<UserGraphRow> rows = context.DataSet.UserGraph
					.Where(g => g.TemplateID == templateRow.ID)
					.ToList();

				foreach (var userGraphRow in rows)
				{
					context.DataSet.UserGraph.RemoveUserGraphRow(userGraphRow);
				}

				ChangesManager.Instance.SetChange(templateRow.ID, "Template", 0, "Template", ChangeStatus.Delete);

				context.DataSet.Template.RemoveTemplateRow(templateRow);
			}
		}
		#endregion

    }
}
