/*
 * Defines the dashboard data objects sent to clients and converts Template objects to and from the
 * configuration dataset's template rows. SupportChanges gives every object an Id, a Timestamp and
 * an ObjectType taken from its runtime class. Template fills itself from a TemplateRow, fetching
 * its graphs through GraphManager, and writes its scalar fields back to a row. Company answers
 * lookups with the single company from DataObjectManager. The template lookups open a
 * DashboardContext, read the rows, and dispose the context before returning.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DashboardServer.Web.Managers;
using System.Linq;

namespace DashboardServer.Web.DataObjects
{
  #region Support Classes
  [Serializable]
  [DataContract]
  // Mono's WCF host ignores the operations' ServiceKnownType attributes, so the changed objects
  // that KeepAlive sends are named here too.
  [KnownType(typeof(Site)), KnownType(typeof(Server)), KnownType(typeof(UserGraph)), KnownType(typeof(License)), KnownType(typeof(UserData))]
  [KnownType(typeof(Template)), KnownType(typeof(DashboardAlarm)), KnownType(typeof(DashboardConfiguration))]
  public abstract class SupportChanges
  {
    [DataMember]
    public int Id;

    [DataMember]
    public DateTime Timestamp;

    [DataMember]
    public virtual string ObjectType
    {
      get { return GetType().Name; }
      // The setter discards its input because the value is always recomputed from the runtime
      // type; for a Template this gives "Template".
      set { }
    }

  }
  #endregion

  #region Template
  public class Template : SupportChanges
  {
    private String _name;
    private String _description;
    private List<UserGraph> _graphs;

    private bool systemTemplate;
    private int designRows;
    private int designCols;

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }

    public List<UserGraph> Graphs
    {
      get { return _graphs; }
      set { _graphs = value; }
    }

    public bool SystemTemplate
    {
      get { return systemTemplate; }
      set { systemTemplate = value; }
    }

    public int DesignRows
    {
      get { return designRows; }
      set { designRows = value; }
    }

    public int DesignCols
    {
      get { return designCols; }
      set { designCols = value; }
    }

    internal Template()
    {

    }

    /// <summary>
    /// Copies the row's columns into this instance, then loads the graphs owned by this template,
    /// keyed by the row ID and the Template type, into a new list.
    /// </summary>
    internal void FromTemplateRow(DashboardConfig.TemplateRow templateRow)
    {
      Id = templateRow.ID;
      Name = templateRow.Name;
      Description = templateRow.Description;
      SystemTemplate = templateRow.SystemTemplate;
      DesignRows = templateRow.DesignRows;
      designCols = templateRow.DesignCols;
      Graphs = GraphManager.Instance.GetUserGraphs(templateRow.ID, typeof(Template)).ToList();
    }

    /// <summary>
    /// Writes only the scalar columns. The row's ID and the graph list are not written, so graphs
    /// must be stored by other means.
    /// </summary>
    internal void ToTemplateRow(DashboardConfig.TemplateRow templateRow)
    {
      templateRow.Name = Name;
      templateRow.Description = Description;
      templateRow.SystemTemplate = SystemTemplate;
      templateRow.DesignRows = DesignRows;
      templateRow.DesignCols = DesignCols;
    }

    public Template GetTemplate()
    {
      using (DashboardContext context = new DashboardContext())
      {
        // Looks up the row that matches this instance's Id and returns a new Template built from
        // it. The instance the method is called on is not changed.
        DashboardConfig.TemplateRow templateRow = context.DataSet.Template.FirstOrDefault(s => s.ID == Id);
        Template template = new Template();
        template.FromTemplateRow(templateRow);
        return template;
      }
    }

    public static List<SupportChanges> GetTemplates(List<int> ids)
    {
      using (DashboardContext context = new DashboardContext())
      {
        // The predicate keeps the rows whose ID appears in ids. An id with no row is skipped, so
        // the result can be shorter than ids.
        var predicate = CommonServersLib.Utility.ExpressionsHelper.BuildContainsExpression<DashboardConfig.TemplateRow, int>(s => s.ID, ids);
        IEnumerable<DashboardConfig.TemplateRow> rows = context.DataSet.Template.AsQueryable().Where(predicate);
        List<SupportChanges> list = new List<SupportChanges>();
        // The query is enumerated here while the context is still open; once the using block
        // disposes the context, the rows can no longer be read.
        foreach (DashboardConfig.TemplateRow templateRow in rows)
        {
          Template template = new Template();
          template.FromTemplateRow(templateRow);
          list.Add(template);
        }
        return list;
      }
    }

    /// <summary>
    /// Default template, will not be persisted
    /// </summary>
    /// <returns></returns>
    public static Template GetDefaultTemplate()
    {
      // Id stays 0 and Graphs stays null, so callers get a 3 by 4 grid, 12 cells, with no graphs
      // attached.
      return new Template
      {
        Name = "Default Template",
        Description = "Default Template",
        SystemTemplate = true,
        DesignRows = 3,
        DesignCols = 4,
      };
    }
  }
  #endregion

  #region Company
  public class Company : SupportChanges
  {
    private string _name;
    private List<Site> _sites;

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public List<Site> Sites
    {
      get { return _sites; }
      set { _sites = value; }
    }

    private Dictionary<IconMode, Uri> _iconsUri;

    public Dictionary<IconMode, Uri> IconsUri
    {
      get { return _iconsUri; }
      set { _iconsUri = value; }
    }

    /// <summary>
    /// The ids argument is not used; the list always holds exactly one company from
    /// DataObjectManager.
    /// </summary>
    public List<SupportChanges> GetCompanies(List<int> ids)
    {
      List<SupportChanges> companies = new List<SupportChanges>();
      Company c = DataObjectManager.Instance.GetCompany();
      companies.Add(c);
      return companies;
    }

    /// <summary>
    /// Used as the keys of IconsUri, so each mode can map to its own icon URI.
    /// </summary>
    public enum IconMode
    {
      Normal = 0,
      Grayscale = 1,
      OverlayErrorSign = 2,
    }
  }

  #endregion
}
