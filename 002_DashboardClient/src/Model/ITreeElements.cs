/*
 * Wraps company, site, server, graph, map and alarm objects in one tree-node shape with an id, a
 * name, a kind and a child list, so a tree can bind to all of them the same way. RadITreeElement
 * has one constructor per source type; each copies the id and name and picks which collection
 * becomes the children. FromObjectToItreeElement chooses the constructor from the object's runtime
 * type. TreeElementHelper flattens a subtree into a list and then uses that list to empty every
 * node's children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using Telerik.Windows.Controls.Map;
using DashboardClient.DashboardClientService;

namespace DashboardClient.Model
{
    namespace ITreeElements
    {

        #region ITreeElement

        /// <summary>
        /// Common shape a tree node exposes to bindings: a child list, a display name, a kind and a
        /// numeric id.
        /// </summary>
        public interface ITreeElement
        {
            System.Collections.IList BindingChildren { get; set; }
            string Name { get; set; }
            TreeElementType ElementType { get; set; }
            int Id { get; set; }
        }

        #endregion

        #region RadITreeElement
        public class RadITreeElement : ITreeElement
        {
            /// <summary>
            /// Public backing fields for the interface properties; the alarm constructor writes to
            /// these directly instead of going through the properties.
            /// </summary>
            public System.Collections.IList bindingChildern;
            public string name;
            public TreeElementType elementType;
            public int id;
            /// <summary>
            /// Set only by the alarm constructor; every other constructor leaves it null.
            /// </summary>
            private DashboardAlarm dashboardAlarms;


            public RadITreeElement() { }

            /// <summary>
            /// The children are the company's Sites list itself, assigned by reference, so changes
            /// to that list show up in this node.
            /// </summary>
            public RadITreeElement(Company comp)
            {
                this.Id = comp.Id;
                this.Name = comp.Name;
                this.ElementType = TreeElementType.Company;
                this.BindingChildren = comp.Sites;
                
            }
            public RadITreeElement(Site site)
            {
                this.Id = site.Id;
                this.Name = site.Name;
                this.ElementType = TreeElementType.GeoSite;
                this.BindingChildren = site.Servers;
            }
            public RadITreeElement(Server server)
            {
                this.Id = server.Id;
                this.Name = server.ServerName;
                this.ElementType = TreeElementType.Server;
                this.BindingChildren = server.Graphs;
            }
            /// <summary>
            /// Graphs are leaves, so their BindingChildren is null.
            /// </summary>
            public RadITreeElement(UserGraph graph)
            {
                this.Id = graph.Id;
                this.Name = graph.Name;
                this.ElementType = TreeElementType.Graph;
                this.BindingChildren = null;
            }

            /// <summary>
            /// Id is fixed at -1 rather than read from the map, and the children come from
            /// map.GetPinPoints().
            /// </summary>
            public RadITreeElement(Controls.Map map)
            {
                this.Id = -1;
                this.Name = map.Name;
                this.ElementType = TreeElementType.Map;
                this.BindingChildren = map.GetPinPoints();
            }

            /// <summary>
            /// Name is never set here and stays null. The node gets exactly one child, a new Server
            /// built from the alarm's ServerID and ServerName.
            /// </summary>
            public RadITreeElement(DashboardAlarm dashboardAlarms)
            {
                this.id = dashboardAlarms.Id;
                this.elementType = TreeElementType.Alarm;
                this.bindingChildern = new List<Server>();

                Server server = new Server();
                server.Id = dashboardAlarms.ServerID;
                server.ServerName = dashboardAlarms.ServerName;
                this.bindingChildern.Add(server);

                this.dashboardAlarms = dashboardAlarms;
            }

            /// <summary>
            /// Tests the runtime type in a fixed order and calls the matching constructor. Any
            /// other type, including null, gives null. No state of the instance it is called on is
            /// used.
            /// </summary>
            public RadITreeElement FromObjectToItreeElement(object obj)
            {
                if (obj is Company)
                {
                    return new RadITreeElement(obj as Company);

                }
                else if (obj is Site)
                {
                    return new RadITreeElement(obj as Site);

                }
                else if (obj is Server)
                {
                    return new RadITreeElement(obj as Server);

                }
                else if (obj is UserGraph)
                {
                    return new RadITreeElement(obj as UserGraph);

                }
                else if (obj is Controls.Map)
                {
                    return new RadITreeElement(obj as Controls.Map);

                }
                else if (obj is DashboardAlarm)
                {
                    return new RadITreeElement(obj as DashboardAlarm);

                }
                return null;
            }
            public System.Collections.IList BindingChildren
            {
                get { return bindingChildern; }
                set { bindingChildern = value; }
            }


            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public TreeElementType ElementType
            {
                get { return elementType; }
                set { elementType = value; }
            }

            public int Id
            {
                get { return id; }
                set { id = value; }
            }


        }
        #endregion

        #region TreeElementType
        /// <summary>
        /// Company is 1 and the following members count up from it: GeoSite 2, Server 3, Graph 4,
        /// All 5, Map 6, Alarm 7. None is -1.
        /// </summary>
        public enum TreeElementType
        {
            None = -1,
            Company = 1,
            GeoSite,
            Server,
            Graph,
            All,
            Map,
            Alarm
        };
        #endregion

        #region TreeElementHelper
        public static class TreeElementHelper
        {
            /// <summary>
            /// Empties the child list of the root and of every node below it. It returns early on a
            /// null root or on a root with no children.
            /// </summary>
            public static void ClearChildren(ITreeElement rootElement)
            {
                if (rootElement == null)
                {
                    return;
                }

                if ((int)rootElement.BindingChildren.Count < 1)
                {
                    return;
                }

                List<ITreeElement> treeElementList = new List<ITreeElement>();

                // The whole subtree is collected before anything is removed. Because of this,
                // nodes under the root are still reached after the root's own list has been
                // emptied.
                SubTreeToList(treeElementList, rootElement);
                foreach (ITreeElement item in treeElementList)
                {
                    // The children are copied to a separate list first, because removing from a
                    // list while a foreach is enumerating it would invalidate the enumerator.
                    List<object> removeList = new List<object>();
                    foreach (var subItem in item.BindingChildren)
                    {
                        removeList.Add(subItem);
                    }

                    foreach (var subItem in removeList)
                    {
                        item.BindingChildren.Remove(subItem);
                    }
                    removeList.Clear();
                }

                treeElementList.Clear();
            }

            /// <summary>
            /// Walks depth-first, parent before children. For a root with children A and B, where A
            /// has child C, the list becomes root, A, C, B. Each child is cast to ITreeElement.
            /// </summary>
            public static void SubTreeToList(List<ITreeElement> treeElementList, ITreeElement treeElem)
            {
                if (treeElem == null)
                {
                    return;
                }
                treeElementList.Add(treeElem);
                if (treeElem.BindingChildren.Count > 0)
                {
                    foreach (ITreeElement subItem in treeElem.BindingChildren)
                    {
                        SubTreeToList(treeElementList, subItem);
                    }
                }
            }
        }
        #endregion
    }
}
