/*
 * A Grid that places UserGraph items into a rows-by-columns cell layout taken from configuration.
 * Setting GridRows or GridCols adds or removes row and column definitions and then passes the new
 * dimensions to every child graph. AddItem maps a point to a cell, refuses cells already holding a
 * visible graph, and sizes the item to fit that cell. Single and double view both read their
 * dimensions from the overridable GetGridDimentions, with double view swapping them. Children are
 * expected to be ListBoxItems carrying a UserGraph.
 */
using System.Windows;
using System.Windows.Controls;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
    public abstract partial class GridPanel : Grid
    {
        private int _gridRows;
        private int _gridCols;

        public int GridRows
        {
            get
            {
                return _gridRows;
            }
            set
            {
                _gridRows = value;
                SetRowsAndCols();
            }
        }

        public int GridCols
        {
            get
            {
                return _gridCols;
            }
            set
            {
                _gridCols = value;
                SetRowsAndCols();
            }
        }

        public GridPanel()
        {
            InitializeComponent();
            ShowGridLines = true;
            GridRows = ConfigController.Config.NumOfRows;
            GridCols = ConfigController.Config.NumOfCols;
            SetXY();
            UpdateSize();
        }

        public bool AddItem(UserGraph item, Point point)
        {
            // RenderSize is the size from the last layout pass, so the point must be in panel
            // coordinates.
            if (point.X >= RenderSize.Width || point.Y >= RenderSize.Height)
            {
                return false; //out ot panel boundries
            }
          
            double availableHeight = RenderSize.Height;
            double availableWidth = RenderSize.Width;
            double cellHeight = availableHeight / _gridRows;
            double cellWidth = availableWidth / _gridCols;
            // Example: an 800x600 panel with 2 rows and 4 cols gives 200x300 cells, so point
            // (450,320) lands in cellX 2, cellY 1.
            int cellX = (int)(point.X / cellWidth);
            int cellY = (int)(point.Y / cellHeight);

            // the target cell must not hold a visible graph
            foreach (var childEl in this.Children)
            {
                // A graph that is hidden but whose RestoreCopy is visible still blocks the cell.
                // Here the graph is read from DataContext, whereas the sizing methods read
                // Content.
                if ((int)childEl.GetValue(Grid.RowProperty) == cellY && 
                    (int)childEl.GetValue(Grid.ColumnProperty) == cellX   )
                {
                    UserGraph existingGraph = (childEl as ListBoxItem).DataContext as UserGraph;
                    if (existingGraph != null && 
                        (existingGraph.Visible || existingGraph.RestoreCopy.Visible))
                    {
                        return false;
                    }
                }
            }
            
            // The graph is chosen lazily, the first time the item is placed.
            if (item.Graph == null)
            {
                item.Graph = item.SelectGraph();
            }
            
            // Leaves a 10-pixel horizontal and 25-pixel vertical margin inside the cell.
            item.Width = item.Width = cellWidth - 10;
            item.Height = item.Height = cellHeight - 25;
            item.X = cellX;
            item.Y = cellY;

            // 1-based, row-major cell number; in the example above this is 2 + 1*4 + 1 = 7.
            item.LocationNum = cellX + (cellY * _gridCols) + 1;
            return true;
        }

        private void SetRowsAndCols()
        {
            // Example: with 3 rows defined, a value of 5 appends 2 rows and a value of 1 removes
            // the last 2. Trimming from the end keeps the indices of the remaining rows unchanged.
            int rowsDifference = _gridRows - RowDefinitions.Count;

            if (rowsDifference > 0)
            {
                //add rows
                while (rowsDifference > 0)
                {
                    RowDefinitions.Add(new RowDefinition());
                    rowsDifference--;
                }
            }
            else if (rowsDifference < 0)
            {
                //delete rows
                while (rowsDifference < 0)
                {
                    RowDefinitions.RemoveAt(RowDefinitions.Count - 1);
                    rowsDifference++;
                }
            }

            int colsDifference = _gridCols - ColumnDefinitions.Count;
            if (colsDifference > 0)
            {
                //add cols
                while (colsDifference > 0)
                {
                    ColumnDefinitions.Add(new ColumnDefinition());
                    colsDifference--;
                }
            }
            else if (colsDifference < 0)
            {
                //delete cols
                while (colsDifference < 0)
                {
                    ColumnDefinitions.RemoveAt(ColumnDefinitions.Count - 1);
                    colsDifference++;
                }
            }
            // Runs on every GridRows or GridCols change, so children see both intermediate and
            // final dimensions.
            SetXY();
        }

        public void UpdateSize()
        {
            double width = this.RenderSize.Width;
            double height = this.RenderSize.Height;
            double cellHeight = height / _gridRows;
            double cellWidth = width / _gridCols;
            UpdateChildrenSize(cellWidth, cellHeight);
        }

        public void UpdateChildrenSize(double cellWidth, double cellHeight)
        {
            foreach (var childEl in this.Children)
            {
                var childEl1 = childEl as ListBoxItem;
                if (childEl1 != null)
                {
                    var graph = childEl1.Content as UserGraph;
                    if (graph != null)
                    {
                        if (graph.Graph == null)
                        {
                            graph.Graph = graph.SelectGraph();
                        }
                        // The margin is subtracted only when the cell is larger than it; a cell 8
                        // pixels wide keeps its full 8.
                        graph.Width = cellWidth > 10 ? cellWidth - 10 : cellWidth;
                        graph.Height = cellHeight > 28 ? cellHeight - 28 : cellHeight;
                        graph.SetXY(_gridRows, _gridCols);
                    }
                }
            }
        }

        public void SetSingleView()
        {
            int rows = 0;
            int cols = 0;
            GetGridDimentions(ref rows, ref cols);
            this.GridRows = rows;
            this.GridCols = cols;
            SetXY();
        }

        /// <summary>
        /// Subclasses override this to supply their own dimensions; by default it returns the
        /// configured rows and cols.
        /// </summary>
        protected virtual void GetGridDimentions(ref int rows, ref int cols)
        {
            rows = ConfigController.Config.NumOfRows;
            cols = ConfigController.Config.NumOfCols;
        }

        public void SetDoubleView()
        {
            int rows = 0;
            int cols = 0;
            GetGridDimentions(ref rows, ref cols);
            // Example: a 2-row by 3-col configuration becomes 3 rows by 2 cols. Each setter
            // reshapes the grid on its own, so SetRowsAndCols runs twice.
            this.GridRows = cols; // switch rows/cols in double mode
            this.GridCols = rows;
            SetXY();
        }

        private void SetXY()
        {
            foreach (var childEl in this.Children)
            {
                var childEl1 = childEl as ListBoxItem;
                if (childEl1 != null)
                {
                    var graph = childEl1.Content as UserGraph;
                    if (graph != null)
                    {
                        graph.SetXY(_gridRows, _gridCols);
                    }
                }
            }
        }


    }
}
