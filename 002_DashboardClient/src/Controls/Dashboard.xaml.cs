using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
using DashboardClient.UserObjects;
using DashboardClient.DashboardClientService;
using CommonControlLib.UserControls;
using System.Collections.ObjectModel;
using DashboardClient.DashboardClientEvents;

namespace DashboardClient.Controls
{
    public partial class Dashboard : UserControl
    {
        #region Events

        public event EventHandler<ViewModeEventArgs> ViewModeChanged;

        #endregion        
        #region Fields

        // this value must be above 400
        // since the unload animation of the site/dashboard
        // will take 400 ms to complete
        // in case client set the lowest setting to be 5 sec
        const int FIRST_CHANCE_TIMEOUT = 1000;
        const int SECOND_CHANCE_TIMEOUT = 500;
        const int ONLINE_GRAPH_LOAD_AVG_TIME = 400;
        const int OFFLINE_GRAPH_LOAD_AVG_TIME = 10;
        const int SERVER_GRAPHS_LOAD_MINIMUM_TIME = 500;

        internal enum TransitionTrigger
        {
            toggle,
            nextClick,
            prevClick,
            treeSelection,
            pageLoad,
            firstLoad
        }
        private bool _firstLoad = true;
        private TransitionTrigger _transitionTrigger = TransitionTrigger.firstLoad;
        private DispatcherTimer _timer;
        private bool _isDocked;

        #endregion

        /// <summary>
        /// a simple object lock and 2 varibales to note progress bar status
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();
        object _progressLockObject = new object();
        private int _bwProgressCount { get; set; }
        private int _bwProgressSleepDuration { get; set; }

        #region Properties
        /// <summary>
        /// Current view mode of the Dashboard
        /// </summary>
        public DashboardClientService.ViewMode CurrentMode { get; set; }

        #region Instance
        private static Dashboard _instance;

        public static Dashboard Current
        {
            get { return Dashboard._instance; }
        }
        #endregion

        private TransitionControl _controlInFocus;
        public TransitionControl FocusedControl
        {
            get { return this._controlInFocus; }
            set
            {
                // Only the focused panel gets a white border; the border of the panel losing focus
                // is made transparent.
                if (this._controlInFocus != value)
                {
                    if (this._controlInFocus != null)
                        this._controlInFocus._scrollViewer.BorderBrush = new SolidColorBrush(Colors.Transparent);

                    this._controlInFocus = value;

                    if (this._controlInFocus != null)
                        this._controlInFocus._scrollViewer.BorderBrush = new SolidColorBrush(Colors.White);
                }
            }
        }

        internal TransitionTrigger Transition
        {
            get { return _transitionTrigger; }
        }

        internal bool IsToggling
        {
            get { return this._timer.IsEnabled; }
        }

        internal bool IsLoading
        {
            get
            {
                // Page load and first load both count as loading until another trigger replaces
                // them.
                return this._transitionTrigger == TransitionTrigger.firstLoad || this._transitionTrigger == TransitionTrigger.pageLoad;
            }
        }

        public bool IsBusyShown
        {
            get
            {
                return _busy.IsIndicatorBusy;
            }
        }

        internal bool EnableSelection
        {
            get;
            set;
        }
        #endregion

        public Dashboard()
        {
            InitializeComponent();

            // The last constructed instance becomes Current, so only one dashboard is expected to
            // exist at a time.
            _instance = this;

            try
            {
                // don't perform the followings if design view is shown
                if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                    return;
            }
            catch (Exception)
            {
                throw;
            }

            this.Unloaded += new RoutedEventHandler(Dashboard_Unloaded);
            this.Loaded += new RoutedEventHandler(Dashboard_Loaded);
            this.SizeChanged += new SizeChangedEventHandler(Dashboard_SizeChanged);

            // The controller singleton is the binding source for the XAML.
            this.DataContext = ServerController.Instance;
            
            _timer = new DispatcherTimer();

            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;

            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            // const class level to init transition control in code behind form designing support
            // otherwise it will be binding error dispaly in the output, becasue at the time
            // this transition control instance is already instantiated
            _emptyTransitionControlLeft._transitionControl.Transition = null;
            _emptyTransitionControlRight._transitionControl.Transition = null;


            // This subscription to the configuration singleton is never removed in this class, so
            // the singleton keeps a reference to this control.
            ConfigController.Instance.ConfigUpdated += new EventHandler<BooleanEventArgs>(ConfigUpdated);
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            //send message to transition control to adjust layout and set datacontext 
            //if this tacks a while to execute, will make sure that data context is set first
            //then control will not load

            #region Report Progress

            // sleep till the unload of the graph is complete
            System.Threading.Thread.Sleep(FIRST_CHANCE_TIMEOUT);

            worker.ReportProgress(FIRST_CHANCE_TIMEOUT);

            // sleep more till the loading of the graph is complete 
            System.Threading.Thread.Sleep(SECOND_CHANCE_TIMEOUT);

            worker.ReportProgress(FIRST_CHANCE_TIMEOUT + SECOND_CHANCE_TIMEOUT);

            #endregion

            #region Waiting between Graphs

            //Offline graphs have no timer refreshing mechanism,
            //so an approximated time per graph is used
            //e.g. if we have 5 graph, then sleep 10 ms x 5

            int bwProgressCount = 0;
            int bwProgressSleepDuration = 0;

            // The counts are copied under the lock once, so changes made on the UI thread during
            // the loop do not affect this run.
            lock (this._progressLockObject)
            {
                bwProgressCount = this._bwProgressCount;
                bwProgressSleepDuration = this._bwProgressSleepDuration;
            }

            // The loop reports i * 100 / count, so its values run 1..100 and never reach 1000 or
            // 1500; those two values are reserved for the timed stages above. Example: 5 graphs
            // report 20, 40, 60, 80, 100.
            for (int i = 1; i <= bwProgressCount; i++)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                System.Threading.Thread.Sleep(bwProgressSleepDuration);

                worker.ReportProgress(i * 100 / bwProgressCount);
            }

            #endregion

        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries stage markers, not a percentage: 1000 means the first
            // sleep is over, 1500 means the second is over. Changing either timeout changes the
            // values matched here and below.
            if (e.ProgressPercentage == FIRST_CHANCE_TIMEOUT)
            {
                // show progress bar

                lock (this._progressLockObject)
                {
                    // The busy indicator is shown only for user-driven changes whose estimated
                    // load time is at least 500 ms. Example: 2 online graphs give 2 * 400 = 800
                    // and show it; 5 offline graphs give 5 * 10 = 50 and do not.
                    if (this.SelectionInitiatedByUser() && (this._bwProgressCount * this._bwProgressSleepDuration >= 500))
                    {
                        this._busy.StartBusyIndicatorIfNotRunning(PropertiesHelper.Resources.Messages.MessageResources.Busy_LoadingGraphs);
                    }
                }
            }

            // Selection and buttons stay disabled from this point until RunWorkerCompleted, so
            // navigation cannot start a new load while the panels are rebinding.
            if (e.ProgressPercentage == FIRST_CHANCE_TIMEOUT + SECOND_CHANCE_TIMEOUT)
            {
                this.EnableSelection = false;

                this.EnableButtons(false);

                // The real panels are rebound only after 1500 ms, giving the placeholder panels
                // time for their animation before the new graphs load.
                this.SetTransitionControlDataContext();
            }
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs on the UI thread, so the sleep blocks the UI for 10 ms before selection is
            // enabled again.
            System.Threading.Thread.Sleep(OFFLINE_GRAPH_LOAD_AVG_TIME);

            EnableSelection = true;

            this.EnableButtons(true);

            // hide progress bar
            _busy.StopBusyIndicator();
        }

        private void ReloadTransitionControls(string triggeredServerName)
        {
            //Updates Transition Content
            bool isShown = false;

            if (triggeredServerName == "SelectedDashboard")
            {
                this._transitionControlLeft.DataContext = ServerController.Instance.SelectedDashboard;

                isShown = this.CurrentMode == ViewMode.Single && ServerController.Instance.SelectedDashboard != null;
            }
            else if(triggeredServerName == "NextData")
            {
                this._transitionControlRight.DataContext = ServerController.Instance.NextData;

                isShown = this.CurrentMode == DashboardClientService.ViewMode.Double && ServerController.Instance.NextData != null;
            }


            if (isShown)
            {
                // Cancels any running load when the shown panel changes, then waits briefly
                // because cancellation is only seen between steps.
                if (bw.IsBusy == true)
                {
                    bw.CancelAsync();
                    System.Threading.Thread.Sleep(OFFLINE_GRAPH_LOAD_AVG_TIME);
                }
            }
        }

        private void ReloadTransitionControlsAsync(string triggeredServerName)
        {
            // in single mode the selected dashboard is loaded
            // in double mode the next dashboard is loaded, or the selected one if it is the only server

            Server toBeLoadedServer = null;

            // In double mode with only one server, that server is loaded from SelectedDashboard
            // because no separate NextData is expected. These conditions must stay the same as
            // those in SetBWProgressParameters, or the step counts will not match the load.
            if ((triggeredServerName == "SelectedDashboard" &&
                 this.CurrentMode == DashboardClientService.ViewMode.Single &&
                 DashboardClient.UserObjects.ServerController.Instance.SelectedDashboard != null)
                 || (triggeredServerName == "SelectedDashboard" &&
                     this.CurrentMode == DashboardClientService.ViewMode.Double &&
                     DashboardClient.UserObjects.ServerController.ServerCollection.Count() == 1 &&
                     DashboardClient.UserObjects.ServerController.Instance.SelectedDashboard != null))
            {
                toBeLoadedServer = DashboardClient.UserObjects.ServerController.Instance.SelectedDashboard;
            }
            else if((triggeredServerName == "NextData" &&
                    this.CurrentMode == DashboardClientService.ViewMode.Double &&
                    DashboardClient.UserObjects.ServerController.Instance.NextData != null))
            {
                toBeLoadedServer = DashboardClient.UserObjects.ServerController.Instance.NextData;
            }

            // No load starts when the change does not affect a visible panel, for example a
            // NextData change in single mode.
            if (toBeLoadedServer != null)
            {
                // CancelAsync only sets a flag that the loop checks between steps, so the worker
                // may still be busy after this sleep; if so, the check below skips starting a new
                // run.
                if (bw.IsBusy == true)
                {
                    //send cancel signal but have no clue when the worker will stop doing
                    //so sleep for a short while
                    bw.CancelAsync();

                    System.Threading.Thread.Sleep(OFFLINE_GRAPH_LOAD_AVG_TIME);
                }

                if (bw.IsBusy == false)
                {
                    // go background
                    this.ResetTransitionControlDataContext();
                    bw.RunWorkerAsync();
                }
            }

            GC.Collect();

            // Wait for all finalizers to complete before continuing.
            GC.WaitForPendingFinalizers();

            // Call GC.Collect a second time to collect objects 
            // that were finalized at the end of the previous collection.
            GC.Collect();
        }

        private bool SelectionInitiatedByUser()
        {
            // Timer toggles and the first load never show the busy indicator; page loads count as
            // user actions.
            switch (this._transitionTrigger)
            {
                case TransitionTrigger.prevClick:
                case TransitionTrigger.nextClick:
                case TransitionTrigger.treeSelection:
                case TransitionTrigger.pageLoad:
                    return true;
                case TransitionTrigger.toggle:
                case TransitionTrigger.firstLoad:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// set the count of the graph to the worker when process
        /// </summary>
        private void SetBWProgressParameters(string triggeredServerName)
        {
            // regardless how the graph server status is changing, include it into the caculation
            // so the progress bar and server loading will be align in the same pace.
            if ((triggeredServerName == "SelectedDashboard" &&
                 this.CurrentMode == DashboardClientService.ViewMode.Single &&
                 DashboardClient.UserObjects.ServerController.Instance.SelectedDashboard != null)
                 || (triggeredServerName == "SelectedDashboard" &&
                     this.CurrentMode == DashboardClientService.ViewMode.Double &&
                     DashboardClient.UserObjects.ServerController.ServerCollection.Count() == 1 &&
                     DashboardClient.UserObjects.ServerController.Instance.SelectedDashboard != null))
            {

                lock (this._progressLockObject)
                {
                    // In single mode the step count may be 0; the loop in bw_DoWork then runs no
                    // steps and the estimate stays 0, so no busy indicator is shown.
                    this._bwProgressCount = ServerController.Instance.SelectedDashboard.UserGraphs.Count;

                    // the wait per graph depends on whether the server is online
                    this._bwProgressSleepDuration = ServerController.Instance.SelectedDashboard.Online ?
                                                                ONLINE_GRAPH_LOAD_AVG_TIME :
                                                                OFFLINE_GRAPH_LOAD_AVG_TIME;
                }
            }
            else if ((triggeredServerName == "NextData" &&
                    this.CurrentMode == DashboardClientService.ViewMode.Double &&
                    DashboardClient.UserObjects.ServerController.Instance.NextData != null))
            {
                lock (this._progressLockObject)
                {
                    // Math.Max(1, ...) keeps the divisor below at 1 or more when both servers have
                    // no graphs. This branch reads SelectedDashboard without a null check, so it
                    // expects a selected server whenever NextData is set.
                    this._bwProgressCount = Math.Max(1, ServerController.Instance.SelectedDashboard.UserGraphs.Count + ServerController.Instance.NextData.UserGraphs.Count);

                    // total seleced dashboard graph count * miliseond  + total next data graph count * miliseond

                    // then divide the number of graph

                    int totalGraphTimeCount = (ServerController.Instance.NextData.Online ? ONLINE_GRAPH_LOAD_AVG_TIME : OFFLINE_GRAPH_LOAD_AVG_TIME) * ServerController.Instance.NextData.UserGraphs.Count +
                                              (ServerController.Instance.SelectedDashboard.Online ? ONLINE_GRAPH_LOAD_AVG_TIME : OFFLINE_GRAPH_LOAD_AVG_TIME) * ServerController.Instance.SelectedDashboard.UserGraphs.Count;

                    this._bwProgressSleepDuration = totalGraphTimeCount / this._bwProgressCount;

                }
            }
        }


        private void SetTransitionControlDataContext()
        {
            // The placeholder panels are used only with SlideAndZoomTransition. This reads
            // Transition.GetType(), so the left panel's Transition must not be null at this point.
            if (this._transitionControlLeft._transitionControl.Transition.GetType() == typeof(Telerik.Windows.Controls.TransitionEffects.SlideAndZoomTransition))
            {
                // The placeholder graphs are released before the placeholders are hidden, so they
                // do not stay in memory behind the collapsed controls.
                this.ClearEmpltyTransitionControlData();

                this._emptyTransitionControlLeft.UpdateLayout();
                this._emptyTransitionControlRight.UpdateLayout();

                this._emptyTransitionControlLeft.Visibility = Visibility.Collapsed;
                this._emptyTransitionControlRight.Visibility = Visibility.Collapsed;

                //set the visibility back to visible mode
                this._transitionControlLeft.Visibility = Visibility.Visible;
                this._transitionControlRight.Visibility = Visibility.Visible;
            }


            this._transitionControlLeft.DataContext = ServerController.Instance.SelectedDashboard;
            this._transitionControlRight.DataContext = ServerController.Instance.NextData;
        }

        private void ResetTransitionControlDataContext()
        {
            // The placeholders copy the layout of the panels being left, so the outgoing animation
            // shows the same grid while the real panels are collapsed.
            if (this._transitionControlLeft._transitionControl.Transition.GetType() == typeof(Telerik.Windows.Controls.TransitionEffects.SlideAndZoomTransition))
            {
                this._emptyTransitionControlLeft.DataContext = this.InitEmpltyTransitionControlData(_oldValueLeft);
                this._emptyTransitionControlRight.DataContext = this.InitEmpltyTransitionControlData(_oldValueRight);

                this._emptyTransitionControlLeft.Visibility = Visibility.Visible;
                this._emptyTransitionControlRight.Visibility = Visibility.Visible;

                //hide the main transition cotnrol so that the empty transition control can do their animation 
                this._transitionControlLeft.Visibility = Visibility.Collapsed;
                this._transitionControlRight.Visibility = Visibility.Collapsed;
            }


            // when SlideAndZoomTransition is used
            // the actual transition control will not be affected 
            // since all operation will be masked by the opening empty transition control

            // the following code will only effect the non-transition control , which means the 
            // control that use simple transition effect 
            this._transitionControlLeft.DataContext = null;
            this._transitionControlRight.DataContext = null;

            GC.Collect();

            // Wait for all finalizers to complete before continuing.
            GC.WaitForPendingFinalizers();

            // Call GC.Collect a second time to collect objects 
            // that were finalized at the end of the previous collection.
            GC.Collect();
        }

        private Server InitEmpltyTransitionControlData(Server refValue)
        {
            // the previous value of a panel may not have been set yet
            if (refValue == null)
                return null;

            Server emptyContainerValue = new Server();

            emptyContainerValue.UserGraphs = new ObservableCollection<UserGraph>();

            foreach (UserGraph ug in refValue.UserGraphs.Where(ug => ug.Visible).ToList())
            {
                UserGraph temp = new UserGraph();

                temp.Name = ug.Name;

                temp.Visible = true;
                temp.Graph = null;
                temp.LocationNum = ug.LocationNum;

                // Graph is set to null first so that SelectGraph creates a new graph for this copy
                // and does not reuse the graph of the source entry.
                temp.Graph = temp.SelectGraph();

                // Each placeholder graph is hidden and placed in the current grid size, so only
                // the panel animation is seen and no graph content appears.
                temp.Graph.Visibility = Visibility.Collapsed;

                // set the location to be the same as the others,
                // so that the animation effect * controls　are align
                int desireRow = DashboardGridPanel.CurrentInstance.GridRows;
                int desireCol = DashboardGridPanel.CurrentInstance.GridCols;
                temp.SetXY(desireRow, desireCol);

                emptyContainerValue.UserGraphs.Add(temp);
            }

            return emptyContainerValue;
        }

        private void ClearEmpltyTransitionControlData()
        {
            Server lefPanelValue = this._emptyTransitionControlLeft.DataContext as Server;
            Server rightPanelValue = this._emptyTransitionControlRight.DataContext as Server;

            this._emptyTransitionControlLeft.DataContext = null;
            this._emptyTransitionControlRight.DataContext = null;

            if (lefPanelValue != null)
            {
                ServerController.Instance.ClearGraphs(lefPanelValue.UserGraphs);
            }

            if (rightPanelValue != null)
            {
                ServerController.Instance.ClearGraphs(rightPanelValue.UserGraphs);
            }

            lefPanelValue = null;
            rightPanelValue = null;

            GC.Collect();

            // Wait for all finalizers to complete before continuing.
            GC.WaitForPendingFinalizers();

            // Call GC.Collect a second time to collect objects 
            // that were finalized at the end of the previous collection.
            GC.Collect();
        }

        #region EventHandler
        void ServerController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedDashboard")
            {
                FocusedControl = this._transitionControlLeft;
            }

            // Only the extended event args carry the old value; it is kept so that the next reset
            // can build placeholders from the server being left.
            if (e is PropertyChangedExEventArgs)
            {
                Server oldValue = (e as PropertyChangedExEventArgs).OldValue as Server;

                // A null old value does not overwrite the last recorded server, so the placeholder
                // still shows the last real content.
                if (oldValue != null)
                {
                    if (e.PropertyName == "SelectedDashboard")
                        this._oldValueLeft = oldValue;
                    else if (e.PropertyName == "NextData")
                        this._oldValueRight = oldValue;
                }
            }

            // The progress parameters must be set before the reload, because the worker reads them
            // when it starts.
            this.SetBWProgressParameters(e.PropertyName);

            this.ReloadTransitionControlsAsync(e.PropertyName);
        }

        void Dashboard_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.BtntoggleScreen.IsChecked == true)
            {
                SetSingleModeWidth();
            }
            else
            {
                SetDoubleModeWidth();
            }
        }

        private Server _oldValueLeft;
        private Server _oldValueRight;

        private void Dashboard_Loaded(object sender, RoutedEventArgs e)
        {
            ServerController.Instance.SelectedOnDemand += new EventHandler<ServerEventArgs>(ServerController_SelectedOnDemand);

            ServerController.Instance.PropertyChanged += new PropertyChangedEventHandler(ServerController_PropertyChanged);

            // On first load the view mode comes from the configuration; on later loads the
            // single-screen toggle state is kept across page navigation.
            if (_firstLoad)
            {
                this._firstLoad = false;

                this.SetViewMode(ConfigController.Config.DefaultView);
                this.SetTransition(TransitionTrigger.firstLoad);
            }
            else
            {
                //we need to get the viewmode from the past so that view mode may swap when 
                //users are navigating

                this.SetViewMode(this.BtntoggleScreen.IsChecked == true ? ViewMode.Single : ViewMode.Double);
                this.SetTransition(TransitionTrigger.pageLoad);

            }
        }

        /// <summary>
        /// Handlers are removed on unload and added again on load, so repeated navigation does not
        /// attach duplicate handlers.
        /// </summary>
        private void Dashboard_Unloaded(object sender, RoutedEventArgs e)
        {
            Stop();

            ServerController.Instance.SelectedOnDemand -= new EventHandler<ServerEventArgs>(ServerController_SelectedOnDemand);

            ServerController.Instance.PropertyChanged -= new PropertyChangedEventHandler(ServerController_PropertyChanged);
        }

        private void ServerController_SelectedOnDemand(object sender, ServerEventArgs e)
        {
            //the case is that user is selecting the page from page sequence animation
            //we need to stop the graph of next data and selected dashboard load.
            this.Stop();
        }

        private void ConfigUpdated(object sender, BooleanEventArgs e)
        {
            if (e.IsValid)
            {
                this.SetViewMode((this.BtntoggleScreen.IsChecked == true ? ViewMode.Single : ViewMode.Double));
            }
        }
        #endregion

        #region Event Handling Method (Timer)
        void timer_Tick(object sender, EventArgs e)
        {
            StartTransition(true);
        }
        #endregion

        private void StartTransition(bool forward)
        {
            // Ticks that arrive while a load is running are skipped and not queued, so the timer
            // never stacks transitions.
            if (this.EnableSelection == false) return;

            // to complete a chain process, we need to pass a trigger
            // to dashbaord first since the entire thing is interperated
            // as two separated block 
            this.SetTransition(TransitionTrigger.toggle);
            ServerController.Instance.SelectCurrent(forward , false);
        }

        /// <summary>
        /// Stop ONLY playing graphs
        /// </summary>
        internal void Stop()
        {
            if (_timer.IsEnabled == true)
            {
                this._btnPlay.IsChecked = false;

                this._txtBtnPlay.Text = PropertiesHelper.Resources.Messages.MessageResources.Dashboard_Play;
                // The Tick handler is removed each time the timer stops and added again in Start,
                // so it stays attached only once.
                _timer.Tick -= new EventHandler(timer_Tick);
                _timer.Stop();
            }
        }

        /// <summary>
        /// TO resume the Play after pause
        /// </summary>
        internal void Start()
        {
            if (_timer.IsEnabled == false)
            {
                this._btnPlay.IsChecked = true;
                this._txtBtnPlay.Text = PropertiesHelper.Resources.Messages.MessageResources.Dashboard_Pause;
                // The interval is read from the configuration on every start, so a changed
                // toggling time takes effect on the next Play.
                _timer.Interval = new TimeSpan(0 , 0, 0, DashboardClient.UserObjects.ConfigController.Config.TogglingTimeInSec,0);
                _timer.Tick += new EventHandler(timer_Tick);
                _timer.Start();
            }
        }

        /// <summary>
        /// Enable or disable the Play button and the next and prev button
        /// </summary>
        private void EnableButtons(bool isEnabled)
        {
            this._btnNext.IsEnabled = isEnabled;
            this._btnPrevious.IsEnabled = isEnabled;
            this._btnPlay.IsEnabled = isEnabled;
        }

        #region External Event Handling Methods

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.EnableSelection == false) return;

            this.Stop();

            //the event is initiated by user
            SetTransition(TransitionTrigger.nextClick);

            if (CurrentMode == DashboardClientService.ViewMode.Double)
            {
                // ServerController.Instance.NextData is always be binded to the right panel in waiting mode
                //we need to assign itis value to the Selected dashboard first
                ServerController.Instance.SelectCurrent(true, true);
            }
            else
            {
                // assign the next dsahboard which is already being selected (next data)
                ServerController.Instance.ChangeCurrent(ServerController.Instance.NextData);
            }
        }

        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.EnableSelection == false) return;

            this.Stop();

            SetTransition(TransitionTrigger.prevClick);
            ServerController.Instance.ChangeNext(ServerController.Instance.SelectedDashboard ,true);
        }


        private void PlayButton_Click(object sender, RoutedEventArgs e)
        {
            if (_timer.IsEnabled == true)
            {
                //user has clicked on pause button
                Stop();
            }
            else
            {
                // One transition is done at once, so Play does not wait a full interval before the
                // first change.
                StartTransition(true);
                // user has clicked on start button 
                Start();
            }
        }

        #endregion

        #region DashboardControl
        #region Set Dashboard into SingleMode 
        /// <summary>
        /// Internal use minize the users selections
        /// </summary>
        private void SetSingleMode()
        {
            this.CurrentMode = DashboardClientService.ViewMode.Single;

            this._txtServerName2.Visibility = Visibility.Collapsed;

            SetSingleModeWidth();

            if (ViewModeChanged != null)
                ViewModeChanged(this, new ViewModeEventArgs(ViewMode.Single));
        }

        /// <summary>
        /// set width in code so that i can dirty
        /// #hackBehind
        /// </summary>
        private void SetSingleModeWidth()
        {
            try
            {
                // Any failure here is ignored, for example when the column definitions are not
                // ready during an early size change.
                this.sp2Panels.ColumnDefinitions[0].Width = new GridLength(this.ActualWidth, GridUnitType.Pixel);
                this.sp2Panels.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Pixel);

                this.UpdateLayout();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Set Dashboard into DoubleMode
        /// <summary>
        /// Internal use minize the users selections
        /// </summary>
        private void SetDoubleMode()
        {
            this._txtServerName2.Visibility = Visibility.Visible;

            this.CurrentMode = DashboardClientService.ViewMode.Double;
            SetDoubleModeWidth();

            if (ViewModeChanged != null)
                ViewModeChanged(this, new ViewModeEventArgs(ViewMode.Double));
        }

        /// <summary>
        /// set width in code so that i can dirty #hackBehind
        /// </summary>
        private void SetDoubleModeWidth()
        {
            // Each column is sized in fixed pixels from ActualWidth, so Dashboard_SizeChanged has
            // to resize them on every size change.
            this.sp2Panels.ColumnDefinitions[0].Width = new GridLength(this.ActualWidth / 2, GridUnitType.Pixel);
            this.sp2Panels.ColumnDefinitions[1].Width = new GridLength(this.ActualWidth / 2, GridUnitType.Pixel);

            this.UpdateLayout();
        }
        #endregion
        #endregion

        #region External Event Handling Methods
        private void BtntoggleScreen_Checked(object sender, RoutedEventArgs e)
        {
            this.SetSingleMode();
        }

        private void Btntoggle2Screen_Checked(object sender, RoutedEventArgs e)
        {
            this.SetDoubleMode();
        }


        private void BtntoggleZoomout_Click(object sender, RoutedEventArgs e)
        {
            if (FocusedControl != null)
            {
                Stop();
                FocusedControl.ZoomOut();
            }
        }

        private void BtntoggleZoomin_Click(object sender, RoutedEventArgs e)
        {
            if (FocusedControl != null)
            {
                Stop();
                FocusedControl.ZoomIn();
            }
        }

        private void BtntoggleResize_Click(object sender, RoutedEventArgs e)
        {
            if (FocusedControl != null)
            {
                Stop();
                FocusedControl.Fit();
            }
        }
        #endregion

        #region Dock/undock
        private void _cmdDock_Click(object sender, RoutedEventArgs e)
        {
            if (this._isDocked == true)
            {
                // to undock
                DashboardClient.Pages.DashboardPage.Current.Undock();
                this._txtbtnDoc.Text = PropertiesHelper.Resources.Messages.MessageResources.ToolTip_StretchView;
            }
            else
            {
                // to dock 
                DashboardClient.Pages.DashboardPage.Current.Dock();
                this._txtbtnDoc.Text = PropertiesHelper.Resources.Messages.MessageResources.ToolTip_NormalView;
            }

            // The dock state is flipped only after the page call returns, so the button text and
            // the state change together.
            this._isDocked = !this._isDocked;
        }
        #endregion

        #region External Event Handling Methods (Server control method)
        /// <returns>
        ///       flag to tell if the current server was changed to the selected server
        /// </returns>
        internal bool Select(Server serverToSelect)
        {
            //the event is initiated by user
            SetTransition(TransitionTrigger.treeSelection); 

            // in waiting mode
            // we need to inform dashboard and transition controls which pane is focused
            if (CurrentMode == DashboardClientService.ViewMode.Double)
            {
                // This expects SelectedDashboard to be set in double mode; the ID is compared
                // without a null check.
                if(serverToSelect.Id == ServerController.Instance.SelectedDashboard.Id)
                {
                    FocusedControl = this._transitionControlLeft;
                }
                else if (ServerController.Instance.NextData != null && 
                         serverToSelect.Id == ServerController.Instance.NextData.Id)
                {
                    FocusedControl = this._transitionControlRight;
                }
            }

            // case 1) if is in single mode , change current server to the one being selected
            // case 2) if only customer clicks the one which is not the next view to the current one, change the current server
            if (CurrentMode == DashboardClientService.ViewMode.Single ||
                (CurrentMode == DashboardClientService.ViewMode.Double &&
                 ServerController.Instance.NextData == null) ||
                (CurrentMode == DashboardClientService.ViewMode.Double &&
                 ServerController.Instance.NextData != null &&
                 serverToSelect.Id != ServerController.Instance.NextData.Id))
            {
                ServerController.Instance.ChangeCurrent(serverToSelect);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Select the server of the tree element, and the graph of an alarm
        /// </summary>
        internal void Select(DashboardClient.Model.ITreeElements.ITreeElement contextMenuSubject)
        {
            if (this.EnableSelection == false) return;

            //the event is initiated by user
            SetTransition(TransitionTrigger.treeSelection); 


            Server selectedServer = ServerController.Instance.GetServer(contextMenuSubject);
            ServerController.Instance.ChangeCurrent(selectedServer);

            // only apply on ondemand service if user select the alarm

            //alarm can be select in eigther new alarm or closed alarm
            if (contextMenuSubject.ElementType == DashboardClient.Model.ITreeElements.TreeElementType.Alarm)
            {
                // The alarm is searched among new alarms first, then among closed ones. A GraphID
                // of 0 or below means the alarm has no graph to select.
                DashboardAlarm alarm = AlarmController.Instance.NewAlarms.FirstOrDefault(a => a.Id == contextMenuSubject.Id)
                                       ??
                                       AlarmController.Instance.ClosedAlarms.FirstOrDefault(a => a.Id == contextMenuSubject.Id);

                if (alarm != null && alarm.GraphID > 0)
                {
                    UserGraph alarmGraph = selectedServer.Graphs.FirstOrDefault(g => g.Id == alarm.GraphID);

                    if (alarmGraph != null)
                    {
                        GraphController.Instance.ChangeSelectedItemOnDemand(alarmGraph);
                    }
                }
            }
        }

        internal void SelectOnLeft(DashboardClient.Model.ITreeElements.ITreeElement contextMenuSubject)
        {
            if (this.EnableSelection == false) return;

            //the event is initiated by user
            SetTransition(TransitionTrigger.treeSelection); 

            Server selectedServer = ServerController.Instance.GetServer(contextMenuSubject);
            ServerController.Instance.ChangeCurrent(selectedServer);
        }

        internal void SelectOnRight(DashboardClient.Model.ITreeElements.ITreeElement contextMenuSubject)
        {
            if (this.EnableSelection == false) return;

            //the event is initiated by user
            SetTransition(TransitionTrigger.treeSelection); 

            Server selectedServer = ServerController.Instance.GetServer(contextMenuSubject);
            ServerController.Instance.ChangeNext(selectedServer, true);
        }

        internal void SelectFirst(DashboardClient.Model.ITreeElements.ITreeElement contextMenuSubject)
        {
            if (this.EnableSelection == false) return;

            //the event is initiated by user
            SetTransition(TransitionTrigger.treeSelection);

            // to get site data, donot use contextMenuSubject.Site.Id instead
            Site refSite = SiteController.Instance.SitesCollection.FirstOrDefault(st => st.Id == contextMenuSubject.Id);

            // Sites with no servers are ignored, so the current selection does not change.
            if (refSite != null && refSite.Servers.Count > 0)
            {
                ServerController.Instance.ChangeCurrent(refSite.Servers[0]);
            }
        }

        internal void SetTransition(TransitionTrigger trigger)
        {
            _transitionTrigger = trigger;

            // Forward moves (next and timer) slide right to left and previous slides left to
            // right; tree selection and page loads use no direction.
            switch (_transitionTrigger)
            {
                case TransitionTrigger.nextClick:
                    this.SetFlow(FlowDirection.RightToLeft);
                    break;
                case TransitionTrigger.prevClick:
                    this.SetFlow(FlowDirection.LeftToRight);
                    break;
                case TransitionTrigger.toggle:
                    this.SetFlow(FlowDirection.RightToLeft);
                    break;
                case TransitionTrigger.treeSelection:
                case TransitionTrigger.pageLoad:
                case TransitionTrigger.firstLoad:
                    this.CancelFlow();
                    break;
            }
        }

        private void SetFlow(FlowDirection dir)
        {
            this._transitionControlRight.SetFlowDirection(dir);
            this._transitionControlLeft.SetFlowDirection(dir);
        }

        private void CancelFlow()
        {
            this._transitionControlRight.CancelFlow();
            this._transitionControlLeft.CancelFlow();
        }
        #endregion

        #region Internal methods (set view mode)
        private void SetViewMode(ViewMode mode)
        {
            if (mode == ViewMode.Double)
            {
                this.Btntoggle2Screen.IsChecked = true;
                this.SetDoubleMode();
            }
            else
            {
                this.BtntoggleScreen.IsChecked = true;
                this.SetSingleMode();
            }
        }

        #endregion

    }
}
