/*
 * Shows the graphs of a server bound as DataContext in a grid inside a scroll viewer, and lets the
 * user zoom with the wheel, ZoomIn, ZoomOut or Fit and pan by dragging. Zoom multiplies
 * _zoomGrid's Width and Height by _zoomValue against the unzoomed size kept in _size, then shifts
 * the scroll offsets so the point under the cursor, or the viewport centre, stays in place. Graph
 * sizes are recalculated from the configured row and column counts when the control loads or
 * resizes, when a Server becomes the DataContext, and when the grid resizes during a zoom. Wheel
 * zoom acts only while this control is the dashboard's FocusedControl, which FocusServer sets on
 * selection and mouse-up. _horOffset and _verOffset are shared between dragging and Zoom.
 */
using DashboardClient.UserObjects;
using DashboardClient.DashboardClientService;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System;
using CommonControlLib;
using CommonControlLib.Utility;
namespace DashboardClient.Controls
{
    public partial class TransitionControl : UserControl
    {

        /// <summary>
        /// Zoom in factor.
        /// </summary>
        private const double ZOOM_IN_FACTOR = 1.25;

        /// <summary>
        /// Zoom out factor.
        /// </summary>
        private const double ZOOM_OUT_FACTOR = 0.8;

        /// <summary>
        /// The zoom max value.
        /// </summary>
        private const double MAX_ZOOM_FACTOR = 3.5;

        /// <summary>
        /// Control dependency property.
        /// </summary>
        public static readonly DependencyProperty IsControlEmptyProperty =
        DependencyProperty.Register("IsControlEmpty",
                                    typeof(bool),
                                    typeof(TransitionControl),
                                    null);
        /// <summary>
        /// Gets or sets a value indicating whether the data context of this instance is empty.
        /// </summary>
        public bool IsControlEmpty
        {
            get
            {
                return (bool)GetValue(IsControlEmptyProperty);
            }
            set
            {
                SetValue(IsControlEmptyProperty, value);
            }
        }

        /// <summary>
        /// The default zoom value.
        /// </summary>
        private double _currentScale = 1.0;

        /// <summary>
        /// Horizontal scroll offset the control asks for; dragging and Zoom both update it and pass
        /// it to ScrollToHorizontalOffset, so it persists between the two.
        /// </summary>
        private double _horOffset;

        private double _verOffset;

        /// <summary>
        /// Zoom value
        /// </summary>
        private double _zoomValue = 1.0;

        /// <summary>
        /// Zoom fix factor
        /// </summary>
        private double _zoomFixFactor = 1.0;

        /// <summary>
        /// Width of one grid cell, set by SetCellSize as the available width divided by the column
        /// count.
        /// </summary>
        private double _cellWidth;

        private double _cellHeight;
        /// <summary>
        /// Is mouse wheel zoom.
        /// </summary>
        private bool _isWheelZoom;

        /// <summary>
        /// Is mouse in zoom.
        /// </summary>
        private bool _isInZoom;

        /// <summary>
        /// The last position.
        /// </summary>
        private Point _lastPos;

        /// <summary>
        /// Current position
        /// </summary>
        private Point _currentPos;

        /// <summary>
        /// Is left mouse down.
        /// </summary>
        private bool _isMouseLeftButtonDown;

        /// <summary>
        /// Mouse position.
        /// </summary>
        private Point _mousePosition;

        /// <summary>
        /// Last wheel event time stamp.
        /// </summary>
        private DateTime _lastWheeLEvent = System.DateTime.Now;

        /// <summary>
        /// Unzoomed size from the last SizeChanged; Zoom multiplies it by _zoomValue to size the
        /// grid.
        /// </summary>
        private Size _size;
        /// <summary>
        /// Set when a graph is picked so that the next FocusServer expands the server instead of
        /// only selecting it; mouse-up clears it again.
        /// </summary>
        private bool _isGraphSelected=false;
        public TransitionControl()
        {
            InitializeComponent();

            // Handlers are attached only if IsControlEmpty is false at this point; otherwise the
            // control has no sizing, wheel or drag handling.
            if (!IsControlEmpty)
            {
                DataContextChanged += Control_DataContextChanged;
                // In this case wheel input arrives through MouseWheelHelper, and the handler works
                // out the position itself.
                if (MouseWheelHelper.IsNetscape)
                {
                    MouseWheelHelper mwHelper1 = new MouseWheelHelper(this);
                    mwHelper1.Moved += _zoomGrid_MouseWheelNetscape;
                }

                this.SizeChanged += (s, e) =>
                {
                    // The grid goes back to the control's size, so the zoom goes back to 1 with it.
                    _size = e.NewSize;
                    _zoomValue = 1.0;
                    _zoomGrid.Width = this._size.Width;
                    _zoomGrid.Height = this._size.Height;
                    UpdateGraphSize();
                };

                // Only grid size changes that arrive while Zoom has _isInZoom set resize the
                // graphs.
                _zoomGrid.SizeChanged += (s, e) =>
                {
                    if (_isInZoom)
                    {
                        UpdateGraphSize();
                    }
                };
                 // The last argument is true, so a drag starts even when a child such as the list
                 // box has already handled the mouse-down.
                 _scrollViewer.AddHandler(Canvas.MouseLeftButtonDownEvent,
                              new
                                  MouseButtonEventHandler(_zoomGrid_MouseLeftButtonDown),
                              true);

                Loaded += TransitionControl_Loaded;
            }
        }
        public void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is Server)
            {
                UpdateGraphSize();
            }
        }
        void TransitionControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateGraphSize();

        }
        private void GridListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

            // FocusServer runs before _isGraphSelected is set, so the expand path takes effect on
            // the following FocusServer call, normally from mouse-up.
            FocusServer();
            if (e.AddedItems.Count > 0)
            {
                _isGraphSelected = true;
                GraphController.Instance.ChangeSelectedItemOnDemand( e.AddedItems[0] as  UserGraph);
            }
        }

        private void GridPanel_Loaded(object sender, RoutedEventArgs e)
        {
            GridPanel gp = sender as GridPanel;
            gp.UpdateSize();          
           
        }

        public void SetFlowDirection(FlowDirection direction)
        {
            
            _transitionControl.Transition = new Telerik.Windows.Controls.TransitionEffects.SlideAndZoomTransition { SlideDirection = direction };
        }

        public void CancelFlow()
        {
            // A wave with zero amplitude and zero fade, so the content changes without the slide
            // set by SetFlowDirection.
            _transitionControl.Transition = new Telerik.Windows.Controls.TransitionEffects.WaveTransition { Amplitude = 0, Fade = 0 };
           
        }

        /// <summary>
        /// Marks this control as focused when it shows a Server; otherwise clears the dashboard
        /// focus, which turns off wheel zoom here.
        /// </summary>
        private void FocusServer()
        {
            if (this.DataContext is Server)
            {
                if(!_isGraphSelected)
                    (this.DataContext as Server).IsSelected = true;
                else
                    (this.DataContext as Server).Expand();
                Dashboard.Current.FocusedControl = this;
            }

            else
            {
                Dashboard.Current.FocusedControl = null;
            }
        }

        /// <summary>
        /// Recalculates cell size, then gives each graph of the bound Server its width, height and
        /// grid position; with no Server bound, only the cell size changes.
        /// </summary>
        private void UpdateGraphSize()
        {
            SetCellSize();
            
            int numOfRows = DashboardClient.UserObjects.ConfigController.Config.NumOfRows;
            int numOfCols = DashboardClient.UserObjects.ConfigController.Config.NumOfCols;

            // In Double mode rows and columns are swapped, matching SetCellSize.
            if (DashboardClient.Controls.Dashboard.Current.CurrentMode == ViewMode.Double)
            {
                numOfRows = DashboardClient.UserObjects.ConfigController.Config.NumOfCols;
                numOfCols = DashboardClient.UserObjects.ConfigController.Config.NumOfRows;
            }
            DashboardClient.DashboardClientService.Server selectedServer = this.DataContext as DashboardClient.DashboardClientService.Server;
            if (selectedServer != null)
            {
                foreach (UserGraph userGraph in selectedServer.UserGraphs)
                {

                    // A margin of 10 by 28 is subtracted only if the cell is larger than it, so
                    // sizes never go negative: a 100x60 cell gives a 90x32 graph, an 8x20 cell
                    // stays 8x20.
                    userGraph.Width = this._cellWidth > 10 ? this._cellWidth - 10 : this._cellWidth;
                    userGraph.Height = this._cellHeight > 28 ? this._cellHeight - 28 : this._cellHeight;
                    userGraph.SetXY(numOfRows, numOfCols);
                }
            }
        }


        private void SetCellSize()
        {
            int numOfRows = DashboardClient.UserObjects.ConfigController.Config.NumOfRows;
            int numOfCols = DashboardClient.UserObjects.ConfigController.Config.NumOfCols;

            if (DashboardClient.Controls.Dashboard.Current.CurrentMode == ViewMode.Double)
            {
                numOfRows = DashboardClient.UserObjects.ConfigController.Config.NumOfCols;
                numOfCols = DashboardClient.UserObjects.ConfigController.Config.NumOfRows;
            }

            double zoomedWidth;
            double zoomedHeight;

            // While zooming, the transition control's actual size is used; otherwise the last size
            // from SizeChanged. Zero rows or columns divide to infinity here.
            if (_isInZoom)
            {
                zoomedWidth = this._transitionControl.ActualWidth;
                zoomedHeight = this._transitionControl.ActualHeight;
            }
            else
            {
                zoomedWidth = this._size.Width;
                zoomedHeight = this._size.Height;
            }

            this._cellHeight = zoomedHeight / numOfRows;
            this._cellWidth = zoomedWidth / numOfCols;
        }

        private void _zoomGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FocusServer();
            _isGraphSelected = false;
            if (_isMouseLeftButtonDown == true)
            {
                this._zoomGrid.ReleaseMouseCapture();
                this._isMouseLeftButtonDown = false;
            }
        }

        /// <summary>
        /// Positions are taken relative to the scroll viewer; movement is applied to the offsets
        /// only while the left button is down.
        /// </summary>
        private void _zoomGrid_MouseMove(object sender, MouseEventArgs e)
        {
            this._currentPos = e.GetPosition(this._scrollViewer);

            if (this._isMouseLeftButtonDown)
            {
                double deltaV = this._currentPos.Y - this._lastPos.Y;
                double deltaH = this._currentPos.X - this._lastPos.X;

                // A step is accepted only if the new offset stays within [0, ScrollableWidth).
                // Otherwise the offset is clamped, or left unchanged: at offset 5, a drag of +10
                // gives -5 and is rejected, so the offset stays 5 instead of moving to 0.
                if (this.CheckPanBoundryX(deltaH))
                {
                    this._horOffset -= deltaH;
                }
                else
                {
                    if (this._horOffset > _scrollViewer.ScrollableWidth)
                    {
                        this._horOffset = this._scrollViewer.ScrollableWidth;
                    }
                    else if (this._horOffset < 0)
                    {
                        this._horOffset = 0;
                        deltaH = 0;
                    }
                }

                if (this.CheckPanBoundryY(deltaV))
                {
                    this._verOffset -= deltaV;
                }
                else
                {
                    if (this._verOffset > this._scrollViewer.ScrollableHeight)
                    {
                        this._verOffset = this._scrollViewer.ScrollableHeight;
                    }
                    else if (this._verOffset < 0)
                    {
                        this._verOffset = 0;
                        deltaV = 0;
                    }
                }
                this._scrollViewer.ScrollToHorizontalOffset(this._horOffset);
                this._scrollViewer.ScrollToVerticalOffset(this._verOffset);

                // The reference point moves on only during a drag; mouse-down sets it again for
                // the next drag.
                this._lastPos = this._currentPos;
            }
        }

        private void _zoomGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            this._isMouseLeftButtonDown = false;
        }

        private void _zoomGrid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (Dashboard.Current.FocusedControl != this)
            {
                return;
            }
            // Wheel events less than 0.1 s after the last zoom are dropped but still marked
            // handled, so a quick series of notches counts as one step.
            if (this._lastWheeLEvent + TimeSpan.FromSeconds(0.1) < DateTime.Now)
            {
                // While this flag is set, Zoom keeps the mouse point fixed instead of the viewport
                // centre.
                this._isWheelZoom = true;

                this._mousePosition = e.GetPosition(this._scrollViewer);
                if (e.Delta > 0)
                {
                    this.ZoomIn();
                }

                if (e.Delta < 0)
                {
                    this.ZoomOut();
                }

                this._lastWheeLEvent = DateTime.Now;
                this._isWheelZoom = false;
            }
            e.Handled = true;
        }

        private void _zoomGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._lastPos = e.GetPosition(this._scrollViewer);
            this._isMouseLeftButtonDown = true;

            this._zoomGrid.CaptureMouse();
        }


        private void _zoomGrid_MouseWheelNetscape(object sender2, MouseWheelExEventArgs e2)
        {
            if (Dashboard.Current.FocusedControl != this)
            {
                return;
            }
            if (this._lastWheeLEvent + TimeSpan.FromSeconds(0.1) < DateTime.Now)
            {
                this._isWheelZoom = true;
                // The helper reports positions relative to the root visual; subtracting the scroll
                // viewer's origin in root coordinates gives the same frame the standard wheel
                // handler uses.
                GeneralTransform gt = this._scrollViewer.TransformToVisual(Application.Current.RootVisual);
                Point p = gt.Transform(new Point(0, 0));
                this._mousePosition = new Point(e2.Position.X - p.X, e2.Position.Y - p.Y);
                if (e2.Delta > 0)
                {
                    this.ZoomIn();
                }

                if (e2.Delta < 0)
                {
                    this.ZoomOut();
                }

                this._lastWheeLEvent = DateTime.Now;
                this._isWheelZoom = false;
            }
            e2.Handled = true;
        }

        /// <summary>
        /// Zooms by the reciprocal of the current scale, so the content fits the viewport on its
        /// more overflowing axis: extent 2000 on a 1000 viewport gives scale 2 and factor 0.5.
        /// </summary>
        internal void Fit()
        {
            this.CalculateCurrentScale();
            this.Zoom(1 / this._currentScale);
        }

        internal void ZoomIn()
        {
            this.CalculateCurrentScale();
            // With _zoomFixFactor at 1 the limit is 3.5. The check runs before the step, so from
            // 3.0 a step of 1.25 reaches 3.75, and further zoom-in stops there.
            if (this._zoomValue >= Math.Min(TransitionControl.MAX_ZOOM_FACTOR / this._zoomFixFactor, TransitionControl.MAX_ZOOM_FACTOR))
            {
                return;
            }

            this.Zoom(ZOOM_IN_FACTOR);
        }

        internal void ZoomOut()
        {
            this.CalculateCurrentScale();
            // Zoom-out is refused unless the content is larger than the viewport.
            if (!this.CheckZoomBoundries())
            {
                return;
            }

            double zoomFactor = ZOOM_OUT_FACTOR;
            // The factor is raised so one step never shrinks below fit: at scale 1.1, 1/1.1 ≈
            // 0.909 replaces 0.8, and the step lands exactly at fit.
            if (1 / this._currentScale > zoomFactor)
            {
                zoomFactor = 1 / this._currentScale;
            }

            this.Zoom(zoomFactor);
        }

        /// <summary>
        /// New offset = factor × (old offset + focus point) − focus point, which keeps the content
        /// under the focus point fixed: offset 100, point 200 and factor 1.25 give 1.25 × 300 − 200
        /// = 175.
        /// </summary>
        private void Zoom(double scaleFactor)
        {
            this._isInZoom = true;
            this._zoomValue *= scaleFactor;
            Point screenMidPoint = new Point(0.5 * this._scrollViewer.ViewportWidth, 0.5 * this._scrollViewer.ViewportHeight);
            if (this._isWheelZoom)
            {
                screenMidPoint.X = this._mousePosition.X;
                screenMidPoint.Y = this._mousePosition.Y;
            }

            this._horOffset = scaleFactor * (this._scrollViewer.HorizontalOffset + screenMidPoint.X) - screenMidPoint.X;
            this._verOffset = scaleFactor * (this._scrollViewer.VerticalOffset + screenMidPoint.Y) - screenMidPoint.Y;

            // Repeated multiplication can overflow; infinity resets the zoom to 1.
            if (double.IsInfinity(this._zoomValue))
            {
                this._zoomValue = 1;
            }

            {
                this._zoomGrid.Width = this._size.Width * this._zoomValue;
                this._zoomGrid.Height = this._size.Height * this._zoomValue;
            }

            // Layout is updated first so the scroll viewer measures the new grid size before the
            // offsets are applied.
            _scrollViewer.UpdateLayout();

            // Offsets are clamped only at zero; the scroll viewer limits the upper end.
            if (this._horOffset < 0)
            {
                this._horOffset = 0;
            }

            if (this._verOffset < 0)
            {
                this._verOffset = 0;
            }
            this._scrollViewer.ScrollToHorizontalOffset(this._horOffset);
            this._scrollViewer.ScrollToVerticalOffset(this._verOffset);

            _scrollViewer.UpdateLayout();

            // Cleared again after both layout passes, so grid size changes made during this zoom
            // have already resized the graphs.
            this._isInZoom = false;
        }

        private bool CheckZoomBoundries()
        {
            bool result = false;


            // A scale above 1 means the content extends past the viewport on its tighter axis.
            if (_currentScale > 1.0)
            {
                result = true;
            }

            return result;
        }

        private void CalculateCurrentScale()
        {

            // The axis where the content overflows more gives the scale: viewport 800x600 with
            // extent 1600x900 gives 0.5 < 0.667, so the scale is 1600/800 = 2.
            if (this._scrollViewer.ViewportWidth / this._scrollViewer.ExtentWidth <
                this._scrollViewer.ViewportHeight / this._scrollViewer.ExtentHeight)
            {
                this._currentScale = this._scrollViewer.ExtentWidth / this._scrollViewer.ViewportWidth;
            }
            else
            {
                this._currentScale = this._scrollViewer.ExtentHeight / this._scrollViewer.ViewportHeight;
            }
        }

        #region Check Pan Boundry
        /// <summary>
        /// True only if moving by x keeps the offset within [0, ScrollableWidth).
        /// </summary>
        private bool CheckPanBoundryX(double x)
        {
            if (this._horOffset - x >= 0 && this._horOffset - x < this._scrollViewer.ScrollableWidth)
            {
                return true;
            }

            return false;
        }

        private bool CheckPanBoundryY(double y)
        {
            // Vertical counterpart of CheckPanBoundryX, using ScrollableHeight.
            if (this._verOffset - y < this._scrollViewer.ScrollableHeight && 0 <= this._verOffset - y)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same reset as the control's own SizeChanged handler: a new size means zoom 1 and a grid
        /// sized to match.
        /// </summary>
        private void _transitionControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this._size = e.NewSize;
            this._zoomValue = 1.0;
            this._zoomGrid.Width = this._size.Width;
            this._zoomGrid.Height = this._size.Height;
            UpdateGraphSize();
        }

        private void _zoomGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Same rule as the lambda in the constructor: only size changes during a zoom resize
            // the graphs.
            if (_isInZoom)
            {
                UpdateGraphSize();
            }

        }
        #endregion
    }
}
