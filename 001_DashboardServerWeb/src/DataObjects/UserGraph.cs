/*
 * Holds the layout and settings of one dashboard graph and copies them between the object and rows
 * of the DashboardConfig data set. SetDetails writes the editable fields onto a UserGraphRow.
 * GetUserGraph and GetUserGraphs build graphs back from rows and fetch each graph's two categories
 * and its value list from GraphManager by the row ID. GetDefaultGraphs builds ten preset graphs in
 * memory, each with value names made by GetValuesList. Category and UserGraphValue turn their
 * names into the matching enum names, choosing the enum from their Type, and add rows to their
 * tables under a UserGraph ID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CommonServersLib.Utility;
using DashboardServer.Web.Managers;

namespace DashboardServer.Web.DataObjects
{
	/// <summary>
	/// Only members marked DataMember take part in data-contract serialization.
	/// </summary>
	[System.Serializable]
	[DataContract]
	public class UserGraph : SupportChanges
	{
		#region Properties

		[DataMember]
		public double X { get; set; }

		[DataMember]
		public double Y { get; set; }

		[DataMember]
		public double Height { get; set; }

		[DataMember]
		public double Width { get; set; }

		/// <summary>
		/// Stored in the row as the enum name rather than its number, and parsed back by name when
		/// read.
		/// </summary>
		[DataMember]
		public TemplateType DataType { get; set; }

		[DataMember]
		public GraphValue ValueType { get; set; }

		[DataMember]
		public Category Category1 { get; set; }

		[DataMember]
		public Category Category2 { get; set; }

		[DataMember]
		public HistoryType History { get; set; }

		/// <summary>
		/// Read back from the row by GetUserGraph and GetUserGraphs, but SetDetails does not write
		/// it; the same holds for TemplateID.
		/// </summary>
		[DataMember]
		public int ServerID { get; set; }

		[DataMember]
		public bool IsRelative { get; set; }

		[DataMember]
		public bool Visible { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public bool IsAlarm { get; set; }

		[DataMember]
		public int Threshold { get; set; }

		[DataMember]
		public int LocationNum { get; set; }

		/// <summary>
		/// Null unless it is assigned after construction or filled from GraphManager when the graph
		/// is loaded.
		/// </summary>
		[DataMember]
		public List<UserGraphValue> Values { get; set; }

		[DataMember]
		public GraphType GraphType { get; set; }

		[DataMember]
		public bool IsThreshCrossed { get; set; }

		[DataMember]
		public int TemplateID { get; set; }

		#endregion

		#region C'Tor

		/// <summary>
		/// Used by GetUserGraph and by object initializers; it leaves Visible false and both
		/// categories and Values null.
		/// </summary>
		internal UserGraph()
		{
		}

		/// <summary>
		/// Both categories start as GraphCategory.None named "None", Visible starts true, and
		/// History defaults to Hour; Values stays null for the caller to fill.
		/// </summary>
		internal UserGraph(TemplateType type, int locNum, string name, GraphType graphType, GraphValue valueType, HistoryType historyType = HistoryType.Hour)
		{
			DataType = type;
			LocationNum = locNum;
			Name = name;
			GraphType = graphType;
			History = historyType;
			ValueType = valueType;
			Category1 = new Category(GraphCategory.None, GraphCategory.None.ToString());
			Category2 = new Category(GraphCategory.None, GraphCategory.None.ToString());
			Visible = true;
		}

		#endregion

		/// <summary>
		/// Only copies fields onto the given row and saves nothing itself. The enums are written as
		/// ints, except DataType, which is written as its name. Id, ServerID, TemplateID, the
		/// categories and Values are not written.
		/// </summary>
		public void SetDetails(DashboardConfig.UserGraphRow row)
		{
			row.DataType = DataType.ToString();
			row.History = (int)History;
			row.IsRelative = IsRelative;
			row.height = Height;
			row.width = Width;
			row.X = X;
			row.Y = Y;
			row.Name = Name;
			row.Visible = Visible;
			row.GraphType = (int)GraphType;
			row.ValueType = (int)ValueType;
			row.Threshold = Threshold;
			row.IsAlarm = IsAlarm;
			row.Location = LocationNum;
			row.IsThreshCrossed = IsThreshCrossed;
		}

		/// <summary>
		/// Looks up the row whose ID equals this instance's Id and returns a new UserGraph, leaving
		/// this instance unchanged. It returns null when no row has that ID.
		/// </summary>
		public UserGraph GetUserGraph()
		{
			var result = new UserGraph();
			using (var db = new DashboardContext())
			{
				var tempRow = db.DataSet.UserGraph.FirstOrDefault(u => u.ID == Id);
				if (tempRow == null)
				{
					return null;
				}
				// Reads the row's editable fields; SetDetails is their writer.
				result.IsRelative = tempRow.IsRelative;
				result.Height = tempRow.height;
				result.Width = tempRow.width;
				result.X = tempRow.X;
				result.Y = tempRow.Y;
				result.Name = tempRow.Name;
				result.Visible = tempRow.Visible;
				result.GraphType = (GraphType)tempRow.GraphType;
				result.ValueType = (GraphValue)tempRow.ValueType;
				result.Threshold = tempRow.Threshold;
				result.IsAlarm = tempRow.IsAlarm;
				result.History = (HistoryType)tempRow.History;
				result.LocationNum = tempRow.Location;
				result.IsThreshCrossed = tempRow.IsThreshCrossed;

				result.Id = tempRow.ID;
				// Reverses SetDetails, which stores DataType as the enum name.
				result.DataType = (TemplateType)PropertiesHelper.Helper.ParseEnum(typeof(TemplateType), tempRow.DataType);
				// Index 0 gives the first category and index 1 gives the second.
				result.Category1 = GraphManager.Instance.GetCategory(tempRow.ID, 0);
				result.Category2 = GraphManager.Instance.GetCategory(tempRow.ID, 1);
				result.Values = GraphManager.Instance.GetValues(tempRow.ID);
				result.ServerID = tempRow.ServerID;
				result.TemplateID = tempRow.TemplateID;
			}
			return result;
		}

		/// <summary>
		/// Filters the table to rows whose ID is in ids. An id with no row adds nothing, so the
		/// result can be shorter than ids, and its order follows the query rather than ids. It
		/// returns the base type so callers can treat these graphs with other SupportChanges items.
		/// </summary>
		public static List<SupportChanges> GetUserGraphs(List<int> ids)
		{
			using (var db = new DashboardContext())
			{
				var exp = ExpressionsHelper.BuildContainsExpression<DashboardConfig.UserGraphRow, int>(s => s.ID, ids);
				var queryRows = db.DataSet.UserGraph.AsQueryable().Where(exp);

				var results = new List<SupportChanges>();
				// Each row makes three GraphManager calls, for two categories and the values,
				// while the context is still open.
				foreach (var row in queryRows)
				{
					var graph = new UserGraph
												{
													Id = row.ID,
													DataType = (TemplateType)PropertiesHelper.Helper.ParseEnum(typeof(TemplateType), row.DataType),
													Category1 = GraphManager.Instance.GetCategory(row.ID, 0),
													Category2 = GraphManager.Instance.GetCategory(row.ID, 1),
													Values = GraphManager.Instance.GetValues(row.ID),
													IsRelative = row.IsRelative,
													Height = row.height,
													ServerID = row.ServerID,
													TemplateID = row.TemplateID,
													Visible = row.Visible,
													Width = row.width,
													X = row.X,
													Y = row.Y,
													Name = row.Name,
													GraphType = (GraphType)row.GraphType,
													ValueType = (GraphValue)row.ValueType,
													Threshold = row.Threshold,
													IsAlarm = row.IsAlarm,
													History = (HistoryType)row.History,
													LocationNum = row.Location,
													IsThreshCrossed = row.IsThreshCrossed
												};
					results.Add(graph);
				}
				return results;
			}
		}

		/// <summary>
		/// Builds one preset graph per template type with LocationNum running from 1 to 10, all
		/// with the default Hour history. Nothing is written to the data set here.
		/// </summary>
		public static List<UserGraph> GetDefaultGraphs()
		{
			var result = new List<UserGraph>();
			var graph = new UserGraph(TemplateType.Alarm, 1, "Alarm", GraphType.Line, GraphValue.AlarmState);
			graph.Values = GetValuesList(GraphValue.AlarmState, new List<System.Enum> { AlarmState.New, AlarmState.Open });
			result.Add(graph);

			graph = new UserGraph(TemplateType.WO, 2, "Work Order", GraphType.Gauge, GraphValue.WoStatus);
			graph.Values = GetValuesList(GraphValue.WoStatus, new List<System.Enum> { WoStatus.Current });
			result.Add(graph);

			graph = new UserGraph(TemplateType.Device, 3, "Device", GraphType.Pie, GraphValue.DeviceType);
			graph.Values = GetValuesList(GraphValue.DeviceType, new List<System.Enum> { DeviceType.Laptop, DeviceType.Other, DeviceType.PC, DeviceType.Printer, DeviceType.VoIPPhone });
			result.Add(graph);

			graph = new UserGraph(TemplateType.Outlet, 4, "Outlet", GraphType.Bar, GraphValue.OutletServerStatus);
			graph.Values = GetValuesList(GraphValue.OutletServerStatus, new List<System.Enum>
			                                                            	{
			                                                            		OutletServerStatus.Unused,
			                                                            		OutletServerStatus.Undetected,
			                                                            		OutletServerStatus.Detected,
			                                                            		OutletServerStatus.Partial,
			                                                            		OutletServerStatus.FullChannel
			                                                            	});
			result.Add(graph);

			graph = new UserGraph(TemplateType.Panel, 5, "Panel", GraphType.Counter, GraphValue.PanelPortStatus);
			// "PP" is kept as a raw string. Category.GetCategoryName parses it against
			// ScannerPortType only when a category row is added, and keeps "PP" unchanged if that
			// parse throws.
			graph.Category1 = new Category(GraphCategory.ScannerPortType, "PP");
			graph.Category2 = new Category(GraphCategory.PanelSide, PanelSide.Front.ToString());
			graph.Values = GetValuesList(GraphValue.PanelPortStatus, new List<System.Enum>
			                                                         	{
			                                                         		PanelPortStatus.Unused,
			                                                         		PanelPortStatus.Detected,
			                                                         		PanelPortStatus.Missing,
			                                                         		PanelPortStatus.Patched
			                                                         	});
			result.Add(graph);

			graph = new UserGraph(TemplateType.Scanner, 6, "Scanner", GraphType.Meter, GraphValue.ScannerStatus);
			graph.Values = GetValuesList(GraphValue.ScannerStatus, new List<System.Enum> { ScannerStatus.Online });
			result.Add(graph);

			graph = new UserGraph(TemplateType.ScannerPort, 7, "Scanner Port", GraphType.Counter, GraphValue.ScannerPortStatus);
			graph.Category1 = new Category(GraphCategory.ConnectType, ConnectType.CrossConnect.ToString());
			graph.Category2 = new Category(GraphCategory.ScannerPortType, "PP");
			graph.Values = GetValuesList(GraphValue.ScannerPortStatus, new List<System.Enum>
			                                                           	{
			                                                           		ScannerPortStatus.Unused,
			                                                           		ScannerPortStatus.Detected,
			                                                           		ScannerPortStatus.Missing,
			                                                           		ScannerPortStatus.Patched
			                                                           	});
			result.Add(graph);

			graph = new UserGraph(TemplateType.Switch, 8, "Switch", GraphType.Pie, GraphValue.SwitchUsage);
			graph.Values = GetValuesList(GraphValue.SwitchUsage, new List<System.Enum> { SwitchUsage.Used, SwitchUsage.Unused });
			result.Add(graph);

			graph = new UserGraph(TemplateType.PassivePort, 9, "Passive Port", GraphType.Pie, GraphValue.PassivePortStatus);
			graph.Category1 = new Category(GraphCategory.PanelSide, PanelSide.Front.ToString());
			graph.Values = GetValuesList(GraphValue.PassivePortStatus, new List<System.Enum> { PassivePortStatus.Used, PassivePortStatus.Unused });
			result.Add(graph);

			graph = new UserGraph(TemplateType.ServerPort, 10, "Server Port", GraphType.Pie, GraphValue.ServerPortStatus);
			graph.Category1 = new Category(GraphCategory.PanelSide, PanelSide.Front.ToString());
			graph.Values = GetValuesList(GraphValue.ServerPortStatus, new List<System.Enum> { ServerPortStatus.Used, ServerPortStatus.Unused });
			result.Add(graph);

			return result;
		}

		/// <summary>
		/// Makes one value per enum, in list order, from its ToString name. The UserGraphValue
		/// constructor then parses that name again under valueType. An empty list gives an empty
		/// result.
		/// </summary>
		public static List<UserGraphValue> GetValuesList(GraphValue valueType, List<System.Enum> names)
		{
			var result = new List<UserGraphValue>();
			foreach (System.Enum name in names)
			{
				result.Add(new UserGraphValue(valueType, name.ToString()));
			}
			return result;
		}
	}

	/// <summary>
	/// Type chooses the enum that GetCategoryName parses Name against when a row is written.
	/// </summary>
	public class Category
	{
		#region Propeties

		public string Name { get; set; }

		public GraphCategory Type { get; set; }

		#endregion

		#region CTor

		public Category()
		{
		}

		public Category(GraphCategory type, string name)
		{
			Type = type;
			Name = name;
		}

		#endregion

		/// <summary>
		/// id is the owning UserGraph's ID. The row is added to the in-memory Category table with
		/// the normalised name, not the raw Name.
		/// </summary>
		public void AddCategoryRow(int id)
		{
			using (var db = new DashboardContext())
			{
				var newRow = db.DataSet.Category.NewCategoryRow();
				newRow.Name = GetCategoryName(Type, Name);
				newRow.Type = (int)Type;
				newRow.UserGraphID = id;
				db.DataSet.Category.AddCategoryRow(newRow);
			}
		}

		/// <summary>
		/// For ScannerPortType, PanelSide or ConnectType it returns the parsed enum's name. Every
		/// other type, None included, gives "None" whatever catValue holds; for example, a None
		/// category named "Front" is stored as "None". If parsing throws, catValue is returned
		/// unchanged.
		/// </summary>
		private string GetCategoryName(GraphCategory graphCat, string catValue)
		{
			System.Enum name = null;
			string result;
			try
			{
				switch (graphCat)
				{
					case GraphCategory.ScannerPortType:
						name = (ScannerPortType)PropertiesHelper.Helper.ParseEnum(typeof(ScannerPortType), catValue);
						break;
					case GraphCategory.PanelSide:
						name = (PanelSide)PropertiesHelper.Helper.ParseEnum(typeof(PanelSide), catValue);
						break;
					case GraphCategory.ConnectType:
						name = (ConnectType)PropertiesHelper.Helper.ParseEnum(typeof(ConnectType), catValue);
						break;
					case GraphCategory.None:
					default:
						name = GraphCategory.None;
						break;
				}
				result = name.ToString();
			}
			catch
			{
				result = catValue;
			}
			return result;
		}
	}

	/// <summary>
	/// Unlike Category, it normalises its name in the constructor rather than when its row is
	/// written.
	/// </summary>
	public class UserGraphValue
	{
		#region Properties

		public string Name { get; set; }

		public GraphValue Type { get; set; }

		#endregion

		#region CTor

		public UserGraphValue()
		{
		}

		public UserGraphValue(GraphValue type, string name)
		{
			Type = type;
			Name = GetValueName(type, name);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds the row to the in-memory UserGraphValue table under the owning graph's id, using
		/// Name exactly as the constructor stored it.
		/// </summary>
		public void AddValueRow(int id)
		{
			using (var db = new DashboardContext())
			{
				var newRow = db.DataSet.UserGraphValue.NewUserGraphValueRow();
				newRow.Name = Name;
				newRow.Type = (int)Type;
				newRow.UserGraphID = id;
				db.DataSet.UserGraphValue.AddUserGraphValueRow(newRow);
			}
		}

		/// <summary>
		/// Picks the enum to parse against from valueType, so name "Open" with AlarmState yields
		/// AlarmState.Open's name. The bare catch returns name unchanged on any failure.
		/// </summary>
		private string GetValueName(GraphValue valueType, string name)
		{
			object enumtype;
			string result;
			try
			{
				enumtype = null;
				switch (valueType)
				{
					case GraphValue.AlarmState:
						enumtype = (AlarmState)PropertiesHelper.Helper.ParseEnum(typeof(AlarmState), name);
						break;
					case GraphValue.DeviceType:
						enumtype = (DeviceType)PropertiesHelper.Helper.ParseEnum(typeof(DeviceType), name);
						break;
					case GraphValue.OutletServerStatus:
						enumtype = (OutletServerStatus)PropertiesHelper.Helper.ParseEnum(typeof(OutletServerStatus), name);
						break;
					case GraphValue.PanelPortStatus:
						enumtype = (PanelPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PanelPortStatus), name);
						break;
					case GraphValue.ScannerPortStatus:
						enumtype = (ScannerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerPortStatus), name);
						break;
					case GraphValue.ScannerStatus:
						enumtype = (ScannerStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerStatus), name);
						break;
					case GraphValue.SwitchUsage:
						enumtype = (SwitchUsage)PropertiesHelper.Helper.ParseEnum(typeof(SwitchUsage), name);
						break;
					case GraphValue.WoStatus:
						enumtype = (WoStatus)PropertiesHelper.Helper.ParseEnum(typeof(WoStatus), name);
						break;
					case GraphValue.PassivePortStatus:
						enumtype = (PassivePortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PassivePortStatus), name);
						break;
					case GraphValue.ServerPortStatus:
						enumtype = (ServerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ServerPortStatus), name);
						break;
				}
				// If valueType has no case, enumtype is still null and this call throws
				// NullReferenceException. The catch turns that into the raw name.
				result = enumtype.ToString();
			}
			catch
			{
				result = name;
			}
			return result;
		}

		#endregion
	}
}
