/*
 * Runs the main window: at startup it either launches an installer and shuts down, or builds the
 * UI. Building it loads the city lists from the userSettings XML resource. It then shows a tray
 * balloon with today's holiday and any Punam Darshan entries from the online satsang feed, and
 * picks a random Guru Darshan image. Minimizing hides the window behind the tray icon, and
 * double-clicking the icon restores it. Tab changes load the streams or refetch the schedule, and
 * moving cities edits the settings XML in memory until the save handler writes it to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Windows.Controls;
using NityaDarshan2.Data;
using System.Windows.Navigation;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Permissions;
using System.Text.RegularExpressions;


namespace NityaDarshan2
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private List<string> GuruDarshanFileList;
        /// <summary>
        /// Stays null until a feed load succeeds; later failures keep the last loaded list.
        /// </summary>
        private List<ScheduleItem> SatsangScheduleList;
        /// <summary>
        /// Created in the constructor and hidden and disposed in Window_Closing.
        /// </summary>
        private System.Windows.Forms.NotifyIcon ni;
        private IndianCitiesList cities;

        public MainWindow()
        {
           // An argument "/u=<path>" starts msiexec on that package and shuts this app down
           // without building the window. The key is compared case-insensitively.
           bool updating = false;
           // An argument without '=' becomes its own key, so it never matches "/u".
           Environment.GetCommandLineArgs().ToList().ForEach(a => { if (a.Split('=')[0].ToLower() == "/u")
                                                    {
                                                         // Only the text between the first and second '=' is
                                                         // taken as the package path.
                                                         var installFile = a.Split('=')[1];
                                                         var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
                                                         ProcessStartInfo processInfo = new ProcessStartInfo(folderPath + "\\msiexec.exe", "/i \"" + installFile + "\"");
                                                         Process.Start(processInfo);
                                                         // Close and Shutdown don't stop the ForEach, so the
                                                         // rest of the arguments are still examined.
                                                         this.Close();
                                                         Application.Current.Shutdown();
                                                         updating = true;
                                                    }
                                                 });
            // Returning here skips InitializeComponent, so none of the controls or the tray icon
            // exist.
            if (updating)
                return;

            InitializeComponent();
            // FindResource needs the resources that InitializeComponent loads, and showCities
            // reads this field, so the order matters.
            cities = new IndianCitiesList(((XmlDataProvider)FindResource("userSettings")).Document);
            showCities();
            
            ni = new System.Windows.Forms.NotifyIcon();
            ni.Visible = true;
            ni.Icon = new System.Drawing.Icon("Images/favicon.ico");
            // Both read checkboxes from the XAML; the Punam text also downloads the feed
            // synchronously while the window is being built.
            string punamToolTip = getPunamToolTip();
            string thiteiToolTip = getThiteisToolTip();

            // When both texts are present the title is left empty, so the double-click handler
            // won't replay the balloon; with one text, its heading becomes the title.
            if (!String.IsNullOrEmpty(thiteiToolTip) && !String.IsNullOrEmpty(punamToolTip))
            {
                ni.BalloonTipTitle =  string.Empty;
                ni.BalloonTipText = "Today is:\n" + thiteiToolTip + "\n\nPunam Darshan in:\n" + punamToolTip;
                ni.ShowBalloonTip(30000);
            }
            else if (!String.IsNullOrEmpty(thiteiToolTip))
            {
                ni.BalloonTipTitle = "Today is:";
                ni.BalloonTipText = thiteiToolTip;
                ni.ShowBalloonTip(30000);
            }
            else if (!String.IsNullOrEmpty(punamToolTip)) 
            {
                ni.BalloonTipTitle = "Punam Darshan in:";
                ni.BalloonTipText = punamToolTip ;
                ni.ShowBalloonTip(30000);
            }

            ni.DoubleClick +=
                delegate(object sender, EventArgs args)
                {
                    // The window was hidden by OnStateChanged; setting Normal after Show lifts it
                    // out of the minimized state.
                    this.Show();
                    this.WindowState = WindowState.Normal;

                    if (!String.IsNullOrEmpty(ni.BalloonTipTitle))
                        ni.ShowBalloonTip(30000);
                };

            // Resolved against the current working directory, and every file in the folder becomes
            // a candidate, whatever its type.
            GuruDarshanFileList = new DirectoryInfo("Images/GuruDarshan").GetFiles().Select(f=>f.FullName).ToList();
            loadGuruDarshan();
        }

        private string getThiteisToolTip()
        {
            string thitei = string.Empty;

            // TryGetValue sets thitei to null when today has no entry, which the caller's
            // IsNullOrEmpty checks treat like empty.
            if (chk_wrat.IsChecked.Value)
                DataAccess.HolidayDict.TryGetValue(DateTime.Today, out thitei);
            
            return thitei;
        }

        private string getPunamToolTip()
        {
            if (!chk_city.IsChecked.Value)
                return string.Empty;

            var punams = new StringBuilder(string.Empty);

            // Loading the schedule here also fills ScheduleList, as a side effect.
            loadSatsangSchedule();
            
            if(SatsangScheduleList != null)
            {
                // Each description containing the phrase, compared upper-cased, becomes one line
                // of the balloon text.
                SatsangScheduleList.Where(s => s.Description.ToUpper().Contains("PUNAM DARASHAN"))
                    .Select(s => s.Description).ToList()
                    .ForEach(ps => { punams.Append(ps + "\n");});
            }
            return punams.ToString();
        }

        private void loadSatsangSchedule()
        {
            // This only says some interface is up; an unreachable feed still fails, and the catch
            // then leaves the list unchanged.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                try
                {
                    XDocument d = XDocument.Load("http://satsang.example/DesktopModules/Events/EventRSS.aspx?mid=968&tabid=331");
                    var items = d.Descendants("item");

                    SatsangScheduleList = items.Select(i => new ScheduleItem
                    {
                        Title = i.Element("title").Value,
                        Description = Regex.Replace(i.Element("description").Value, "<.*?>", string.Empty)
                    }).ToList();

                    ScheduleList.ItemsSource = SatsangScheduleList;
                }
                catch
                { }
            }
        }

        private void LoadAudioAndVideo()
        {
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                webBrowser1.Source = new Uri("http://cdn.livestream.com/embed/ashram?layout=4&color=0x006ccd&autoPlay=false&mute=false&iconColorOver=0xe4f2ff&iconColor=0xb5dcff&allowchat=false&height=340&width=560");
                WebAudio.Source = new Uri("http://cdn.livestream.com/embed/ashramlive?layout=4&color=0x9de691&autoPlay=false&mute=false&iconColorOver=0x57be46&iconColor=0x459738&allowchat=false&height=340&width=560");
            }
            else 
            {
                // Without a network, each browser shows the message as a plain HTML page instead
                // of a stream.
                webBrowser1.NavigateToString("No Internet Connection available on this computer");
                WebAudio.NavigateToString("No Internet Connection available on this computer");
            }
        }

        protected override void OnStateChanged(EventArgs e)
        {
            if (WindowState == WindowState.Minimized)
            {
                // Once hidden, the window comes back only through a double-click on the tray icon.
                this.Hide();
            }
            base.OnStateChanged(e);
        }

        private void Calendar_DisplayDateChanged(object sender, Microsoft.Windows.Controls.CalendarDateChangedEventArgs e)
        {
            // Runs whenever the calendar pages to another month, passing that month and year.
            DataAccess.UpdateHolidayList(this.Calendar1.DisplayDate.Month, this.Calendar1.DisplayDate.Year);
        }

        public void HideScriptErrors(WebBrowser wb, bool hide)
        {
            // Reads the WebBrowser's private ActiveX field by reflection and sets the COM Silent
            // property, which turns off script error dialogs; if the field isn't found or holds
            // null, nothing changes.
            FieldInfo fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fiComWebBrowser == null)
                return;
            object objComWebBrowser = fiComWebBrowser.GetValue(wb);
            if (objComWebBrowser == null)
                return;
            objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new object[] { hide });
        }

        private void webBrowser1_Navigated(object sender, NavigationEventArgs e)
        {
            // Runs after each navigation, once the COM object can be present.
            HideScriptErrors(webBrowser1, true);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Blanking each browser before Dispose unloads its page first.
            webBrowser1.Navigate("about:blank");
            webBrowser1.Dispose();

            WebAudio.Navigate("about:blank");
            WebAudio.Dispose();

            // Hiding the icon before Dispose keeps it from staying in the notification area.
            ni.Visible = false;
            ni.Dispose();
        }

        private void WebAudio_Navigated(object sender, NavigationEventArgs e)
        {
            HideScriptErrors(WebAudio, true); 
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
           
        }

        private void DarshanImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            loadGuruDarshan();
        }

        private void loadGuruDarshan()
        {
            Random random = new Random();
            // Next(0) returns 0, so an empty folder makes the index throw
            // ArgumentOutOfRangeException; each call builds its own time-seeded Random, and the
            // same image can come up twice in a row.
            int randomIdx = random.Next(GuruDarshanFileList.Count);
            this.DarshanImage.Source = new BitmapImage(new Uri(GuruDarshanFileList[randomIdx]));
        }

        private void LiveTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles, so a selection change in a nested selector also runs this
            // switch. Tabs 0, 1 and 4 reload both streams every time they are chosen, tab 2
            // refetches the feed, and other indexes do nothing.
            switch (LiveTab.SelectedIndex)
            {
                case 0:
                case 1:
                    LoadAudioAndVideo();
                    break;
                case 2:
                    loadSatsangSchedule();
                    break;
                case 3:
                    break;
                case 4:
                    LoadAudioAndVideo();
                    break;
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            moveCity(lstBox_Cities_Source, true);
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            moveCity(lstBox_Cities_Target, false);
        }

        /// <summary>
        /// Moves the city selected in the given list to the other one. With nothing selected,
        /// nothing changes.
        /// </summary>
        private void moveCity(ListBox from, bool select)
        {
            var city = from.SelectedItem as IndianCities;
            if (city == null)
                return;

            // GetCities returns plain lists that raise no change notifications, so both ListBoxes
            // are given fresh lists.
            cities.Choose(city, select);
            showCities();
        }

        private void showCities()
        {
            lstBox_Cities_Source.ItemsSource = cities.GetCities(false);
            lstBox_Cities_Target.ItemsSource = cities.GetCities(true);
        }

        private void saveConfig_click(object sender, RoutedEventArgs e)
        {
            XmlDataProvider xmlSource = this.FindResource("userSettings") as XmlDataProvider;
            // Writes the in-memory document, including choices made through Choose, to the
            // provider's Source path relative to the working directory; an absolute Source makes
            // the relative Uri throw UriFormatException.
            xmlSource.Document.Save(new Uri(xmlSource.Source.ToString(), UriKind.Relative).ToString());
        }

    }
}
