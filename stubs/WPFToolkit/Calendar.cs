// Stand-in for the WPF Toolkit's calendar, which no package registry here serves. It maps the
// toolkit's XAML namespace to Microsoft.Windows.Controls and hands on to WPF's own Calendar,
// raising the toolkit's DisplayDateChanged whenever the displayed date changes.
using System;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
    public class Calendar : System.Windows.Controls.Calendar
    {
        public new event EventHandler<CalendarDateChangedEventArgs> DisplayDateChanged;

        protected override void OnDisplayDateChanged(System.Windows.Controls.CalendarDateChangedEventArgs e)
        {
            base.OnDisplayDateChanged(e);
            DisplayDateChanged?.Invoke(this, new CalendarDateChangedEventArgs());
        }
    }

    public class CalendarDateChangedEventArgs : EventArgs
    {
    }
}
