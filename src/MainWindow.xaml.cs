using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Timers;
using System.Threading;

namespace Beijing2008
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : System.Windows.Window
    {
        #region Private Fields

        // Timer to update the days
        private System.Timers.Timer timerMain;

        // Delegate method to update how many days until Beijing 2008
        public delegate void UpdateDaysDelegate(string days);
        UpdateDaysDelegate udd;

        #endregion

        public MainWindow()
        {
            InitializeComponent();

            // Add handler for the window closed event
            Closed += new EventHandler(MainWindow_Closed);

            // Initialize the update days delegate
            udd = new UpdateDaysDelegate(UpdateDaysMethod);

            // Initialize and start the timer
            timerMain = new System.Timers.Timer(2000);
            // Elapsed runs on a thread-pool thread, so the handler must not touch controls
            // directly.
            timerMain.Elapsed += new ElapsedEventHandler(timerMain_Elapsed);
            timerMain.Enabled = true; 
            timerMain.Start();

            // Add handler to set the description when mouse enters an item
            foreach (UIElement item in gridItems.Children)
                item.MouseEnter += new System.Windows.Input.MouseEventHandler(Image_MouseEnter);

        }

        private void Image_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // The source must be an Image whose Tag is bound to the Description attribute;
                // anything else throws and is ignored below.
                Image item = (Image)e.Source;

                // Get description from tag
                XmlAttribute des = (XmlAttribute)item.Tag;

                // Update the item description
                txtDescription.Text = "       " + des.Value;
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Removing the handler stops updates but leaves the timer itself running.
        /// </summary>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // Stop timer from update days
            timerMain.Elapsed -= new ElapsedEventHandler(timerMain_Elapsed);
        }

        public void UpdateDaysMethod(string days)
        {
            txtDays.Text = days;
        }

        /// <summary>
        /// Count down days until start Beijing 2008 games
        /// </summary>
        private void timerMain_Elapsed(object sender, ElapsedEventArgs e)
        {
            DateTime dStart = new DateTime(2008, 8, 8);
            // Time of day is dropped so the difference is whole days; a partial day would
            // otherwise round the count down by one.
            DateTime dCurrent = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            // Days is negative once the start date has passed, so the display then shows a
            // negative count.
            TimeSpan ts = dStart - dCurrent;

            // Update UI element on main dispatcher thread
            System.Windows.Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                udd, ts.Days.ToString());
        }

    }
}
